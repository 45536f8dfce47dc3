/*
 * Payment record with totals, customer counts, card and voucher references, and strings for dates
 * and codes. Two computed labels turn codes into display text. SellWayName maps SellWay, and
 * TranTypeName maps TranType but falls back to SellWayName when TranType is null or empty. Neither
 * label has a setter, so both always reflect the current codes. TDUploadTranPay carries lists of
 * these together with TDTranFlow records.
 */
namespace Models.QianTai
{
    /// <summary>
    /// 付款主表
    /// </summary>
    public class TDTranPay
    {
        public int TId
        {
            get;
            set;
        }

        public int TAccount
        {
            get;
            set;
        }

        public string WarehouseId
        {
            get;
            set;
        }

        public string FlowNo
        {
            get;
            set;
        }

        public int ItemSeq
        {
            get;
            set;
        }

        /// <summary>
        /// GrosalAmt, DiscAmt, SaleAmt and AfterDiscAmt are set independently; nothing in this
        /// class derives one from another.
        /// </summary>
        public decimal GrosalAmt
        {
            get;
            set;
        }

        public decimal DiscAmt
        {
            get;
            set;
        }

        public decimal SaleAmt
        {
            get;
            set;
        }

        public string RoomNo
        {
            get;
            set;
        }

        public string DeskNo
        {
            get;
            set;
        }

        public string IsInRoom
        {
            get;
            set;
        }

        public int CustNumber
        {
            get;
            set;
        }

        public int CustManNumber
        {
            get;
            set;
        }

        public int CustWoManNumber
        {
            get;
            set;
        }

        public int CustChildNumber
        {
            get;
            set;
        }

        /// <summary>
        /// PayWay, PayName and NetPay are plain strings; PayName and NetPay are not derived from
        /// PayWay here.
        /// </summary>
        public string PayWay
        {
            get;
            set;
        }


        /// <summary>
        /// Feeds SellWayName and, when TranType is null or empty, TranTypeName too, so changing it
        /// can change both labels.
        /// </summary>
        public string SellWay
        {
            get;
            set;
        }

        public string CardNo
        {
            get;
            set;
        }

        public string VipNo
        {
            get;
            set;
        }

        public string CoinNo
        {
            get;
            set;
        }

        /// <summary>
        /// Non-nullable, so an unset rate reads as 0; nothing here applies it to PayAmt.
        /// </summary>
        public decimal CoinRate
        {
            get;
            set;
        }

        public decimal PayAmt
        {
            get;
            set;
        }

        public decimal OverAmt
        {
            get;
            set;
        }

        /// <summary>
        /// OperDate, AccDate and OpenDeskDate are strings, as on TDTranFlow, with no parsing here.
        /// </summary>
        public string OperDate
        {
            get;
            set;
        }

        public string OperId
        {
            get;
            set;
        }

        public string SaleMan
        {
            get;
            set;
        }

        public string Remark
        {
            get;
            set;
        }

        public string VoucherNo
        {
            get;
            set;
        }

        public string UploadFlag
        {
            get;
            set;
        }

        public string ShiftFlowNo
        {
            get;
            set;
        }

        public string AccDate
        {
            get;
            set;
        }

        public string OpenDeskDate
        {
            get;
            set;
        }

        public decimal AfterDiscAmt
        {
            get;
            set;
        }

        public string IsDirectDisc
        {
            get;
            set;
        }

        public string DiscStr
        {
            get;
            set;
        }

        public string DiscStrCn
        {
            get;
            set;
        }

        public string RtnFlowNo
        {
            get;
            set;
        }

        public string DeskProperty
        {
            get;
            set;
        }

        public decimal GiveAmt
        {
            get;
            set;
        }

        public string TimeBand
        {
            get;
            set;
        }

        public string FlowNoExt
        {
            get;
            set;
        }

        public string PrePayFlag
        {
            get;
            set;
        }

        public string DeskRemark
        {
            get;
            set;
        }

        public string CounterNo
        {
            get;
            set;
        }

        public string PaidID
        {
            get;
            set;
        }

        public decimal SpDiscAmt
        {
            get;
            set;
        }

        public string CustType
        {
            get;
            set;
        }

        public string PaiHao
        {
            get;
            set;
        }

        public string PayRemark
        {
            get;
            set;
        }

        public string OutTradeNo
        {
            get;
            set;
        }

        public string ADiscAuthId
        {
            get;
            set;
        }

        public string AuthId
        {
            get;
            set;
        }

        public string InvoiceFlag
        {
            get;
            set;
        }

        public string PayOperId
        {
            get;
            set;
        }

        public string PayNoExt
        {
            get;
            set;
        }

        public decimal SaleQty
        {
            get;
            set;
        }

        public decimal GiveQty
        {
            get;
            set;
        }

        /// <summary>
        /// The only nullable decimal in this class, so it alone can tell an absent value (null)
        /// from 0.
        /// </summary>
        public decimal? WmIncomeAmt
        {
            get;set; 
        }

        public string FromDev
        {
            get;
            set;
        }

        /// <summary>
        /// When non-empty, decides TranTypeName on its own; an empty string counts as unset, just
        /// like null.
        /// </summary>
        public string TranType
        {
            get;
            set;
        }

        /// <summary>
        /// RtnPayAmt and BfRtnPayAmt are independent decimals; this class does not compute one from
        /// the other.
        /// </summary>
        public decimal RtnPayAmt
        {
            get;
            set;
        }

        public decimal BfRtnPayAmt
        {
            get;
            set;
        }

        public string StepPayFlowNo
        {
            get;
            set;
        }

        public decimal PayDiscAmt
        {
            get;
            set;
        }

        /// <summary>
        /// Computed from SellWay on each read; having no setter, it can't be assigned when an
        /// instance is populated.
        /// </summary>
        public string SellWayName
        {
            get
            {
                // Recognises ten codes: O 开班借零 (opening float), F 交款下班 (hand in cash, end shift),
                // A 销售付款 (sale payment), D 销售找零 (sale change), I 非营收入 (non-operating income), U
                // 非营支出 (non-operating expense), M 充值收款 (top-up receipt), N 退卡付款 (card refund
                // payment), B 退货 (return) and C 赠送 (gift).
                switch (SellWay)
                {
                    case "O":
                        return "开班借零";
                    case "F":
                        return "交款下班";
                    case "A":
                        return "销售付款";
                    case "D":
                        return "销售找零";
                    case "I":
                        return "非营收入";
                    case "U":
                        return "非营支出";
                    case "M":
                        return "充值收款";
                    case "N":
                        return "退卡付款";

                    case "B":
                        return "退货";
                    case "C":
                        return "赠送";
                    // Unknown codes return unchanged, so "Z" gives "Z"; a null SellWay matches no
                    // case and gives null.
                    default:
                        return SellWay;
                }
            }

        }

        /// <summary>
        /// Prefers TranType and uses SellWayName only as a fallback, so the same record can show
        /// different text depending on which code is filled.
        /// </summary>
        public string TranTypeName
        {
            get {
                // A null or empty TranType falls back to SellWayName. For example, with TranType
                // "" and SellWay "M", the result is 充值收款.
                if (string.IsNullOrEmpty(TranType))
                {
                    return SellWayName ;
                }
             
                // These codes differ from SellWay's. S is 销售 (sale), R is 退货 (return) and P is
                // 部分退货 (partial return). O gives 开班 (shift open), where SellWay O gives 开班借零.
                switch (TranType)
                {
                    case "S":
                        return "销售";
                    case "R":
                        return "退货";
                    case "O":
                        return "开班";
                    case "F":
                        return "交班";
                    case "M":
                        return "充值";
                    case "N":
                        return "退卡";
                    case "I":
                        return "非营收入";
                    case "U":
                        return "非营支出";
                    case "P":
                        return "部分退货";
                    // An unknown non-empty TranType is returned unchanged, so "Z" yields "Z"
                    // without consulting SellWay.
                    default:
                        return TranType;
                }
                
            }
        }

        public string PayName
        {
            get;
            set;
        }

        public string NetPay
        {
            get;
            set;
        }

       
    }
}
