namespace CalriVo
{
    public enum FormOneTextType
    {
        /// <summary>
        /// 生成付款二维码或条码
        /// </summary>
        GetMobilePayCode = 0,
        /// <summary>
        /// Payment code used when a member tops up an account by mobile payment.
        /// </summary>
        MobilePayForMbAmtAdd = 1,
        /// <summary>
        /// 读身份编号
        /// </summary>
        ReadCardID = 2,
        /// <summary>
        /// 获得付款二维码或条码
        /// </summary>
        GetPayBarCode = 3
    }
}
