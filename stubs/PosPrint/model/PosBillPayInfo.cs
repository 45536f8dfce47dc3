// STAND-IN for PosPrint.model.PosBillPayInfo of the receipt printing library PosPrint, which is
// not in the repository: one payment row of the bill that PrintSetting.Print lays out.
using System;

namespace PosPrint.model
{
    /// <summary>
    /// One payment of the bill, read from the JSON of Models.AIPrint.MyPosBillPayInfo; only the
    /// members the receipt prints.
    /// </summary>
    public class PosBillPayInfo
    {
        /// <summary>
        /// 结算方式名称
        /// </summary>
        public string payName { get; set; }
        /// <summary>
        /// 缴纳金额
        /// </summary>
        public decimal? payAmt { get; set; }
        /// <summary>
        /// 找零金额
        /// </summary>
        public decimal? OverAmt { get; set; }
        /// <summary>
        /// 销售方式 ("D": 找零, the change of a split payment)
        /// </summary>
        public string sellWay { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime? operDate { get; set; }
        /// <summary>
        /// 会员编号
        /// </summary>
        public string mbNo { get; set; }
        /// <summary>
        /// 会员姓名
        /// </summary>
        public string mbName { get; set; }
        /// <summary>
        /// 顾客手机号码
        /// </summary>
        public string mbMobile { get; set; }
        /// <summary>
        /// 会员剩余金额
        /// </summary>
        public decimal? cardCurrAmt { get; set; }
    }
}
