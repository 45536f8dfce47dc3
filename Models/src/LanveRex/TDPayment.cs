/*
 * Describes one settlement method with code, name, status and group strings, a NetPay flag, a
 * remark, and three decimal settings for an amount, a score rate and a maximum extra-discount
 * ratio. It derives from DradaRoModelBase and holds no logic.
 */
namespace Models.LanveRex
{
    public class TDPayment : DradaRoModelBase
    {
        /// <summary>
        /// 编号
        /// </summary>
        public string PayNo
        {
            get; set;
        }

        /// <summary>
        /// 结算方式名称
        /// </summary>
        public string PayName
        {
            get; set;
        }

        public string PayStatus
        {
            get; set;
        }

        public string FlagGroup
        {
            get; set;
        }

        public string NetPay
        {
            get; set;
        }

        /// <summary>
        /// 行政欠金额
        /// </summary>
        public decimal FLQAmt
        {
            // FLQAmt, ScoreRate and PDiscRate are non-nullable, so a record that never sets them
            // carries 0 rather than an absent value, and a score rate of 0 cannot be told apart
            // from an unset one.
            get; set;
        }

        /// <summary>
        /// 积分倍率
        /// </summary>
        public decimal ScoreRate
        {
            get; set;
        }

        /// <summary>
        /// 最大允许折上折比例
        /// </summary>
        public decimal PDiscRate
        {
            get; set;
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get; set;
        }
    }
}
