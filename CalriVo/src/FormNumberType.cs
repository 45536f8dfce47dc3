namespace CalriVo
{
    /// <summary>
    /// 数字输入的界面类型
    /// </summary>
    public enum FormNumberType
    {
        /// <summary>
        /// 开班
        /// </summary>
        OpenShift = 0,
        /// <summary>
        /// 交班
        /// </summary>
        CloseShift = 1,
        /// <summary>
        /// 商品改价
        /// </summary>
        SetSalePrice = 2,
        /// <summary>
        /// 商品调量
        /// </summary>
        SetSaleQty = 3,
        /// <summary>
        /// 商品换货改价
        /// </summary>
        ChangeFoodAndSalePrice = 4,
        /// <summary>
        /// 会员充值
        /// </summary>
        MbAddAmt = 5,
        /// <summary>
        /// 订单合并付款
        /// </summary>
        OrderPaymentTogether = 6,
        /// <summary>
        /// 退货商品数量
        /// </summary>
        BfRtnPluQty = 7,
        /// <summary>
        /// 退货商品金额
        /// </summary>
        BfRtnPluAmt = 8
    }
}
