namespace MELMEMEX.Common.Client.Pay
{
    /// <summary>
    /// Pay channel numbers as MyBaseInfo.PaywayChannel gives them from the store setting
    /// SysThirdPayWay (G=0, T=1, L=2, S=3, X=4, F=9); keep the values stable.
    /// </summary>
    public enum PayChannel
    {
        Alipay = 0,
        Duolabao = 1,
        SaoBeiPay = 2,
        Leshuawxali = 3,
        Suixingfu = 4,
        YufengPay = 9,
    }
}
