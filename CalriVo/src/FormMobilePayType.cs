namespace CalriVo
{
    /// <summary>
    /// 是否移动支付设置
    /// </summary>
    public enum FormMobilePayType
    {
        /// <summary>
        /// 订单付款
        /// </summary>
        OrderPay = 0,
        /// <summary>
        /// 会员充值
        /// </summary>
        MbAddAmt = 1,
        /// <summary>
        /// 移动支付
        /// </summary>
        MobilePay = 2
    }
}
