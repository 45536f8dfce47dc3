/*
 * Sale record with string identifiers and dates, and decimal prices, quantities and amounts that
 * default to 0. It has no DradaRoModelBase inheritance. Its only logic is SellWayName, which maps
 * the SellWay code to a display label each time it is read. TDUploadTranPay carries lists of these
 * alongside TDTranPay, which also has FlowNo, ShiftFlowNo, WarehouseId and ItemSeq.
 */
namespace Models.QianTai
{
    /// <summary>
    /// 销售主表
    /// </summary>
    public class TDTranFlow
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

        public string FoodWareId { get; set; }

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

        public string ShiftFlowNo
        {
            get;
            set;
        }

        public string PluNo
        {
            get;
            set;
        }

        /// <summary>
        /// UnitPrice, SalePrice, AvPrice and OrgUnitPrice are independent values; nothing in this
        /// class derives one from another or from SaleQty.
        /// </summary>
        public decimal UnitPrice
        {
            get;
            set;
        }

        public decimal SalePrice
        {
            get;
            set;
        }

        public decimal AvPrice
        {
            get;
            set;
        }

        public decimal SaleQty
        {
            get;
            set;
        }

        /// <summary>
        /// DiscAmt, BeforeDiscAmt and AfterDiscAmt are set separately; no setter here recomputes or
        /// checks one against the others, so this class does not keep them consistent.
        /// </summary>
        public decimal DiscAmt
        {
            get;
            set;
        }

        public decimal BeforeDiscAmt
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

        /// <summary>
        /// DiscStr and DiscStrCn are parallel strings with no link enforced. The same holds for the
        /// amount and Cn pairs below, such as TXAmt and TXAmtCn.
        /// </summary>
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

        public decimal SaleAmt
        {
            get;
            set;
        }

        public string SuitNo
        {
            get;
            set;
        }

        public string FoodType
        {
            get;
            set;
        }

        public string OrgSuitDetail
        {
            get;
            set;
        }

        /// <summary>
        /// A free string; SellWayName recognises only A, B and C and passes anything else through
        /// unchanged.
        /// </summary>
        public string SellWay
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

        /// <summary>
        /// OperDate, AccDate and OpenDeskDate are strings, so no date parsing or validation happens
        /// on assignment.
        /// </summary>
        public string OperDate
        {
            get;
            set;
        }

        public string UploadFlag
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

        public string DeskProperty
        {
            get;
            set;
        }

        public string BCatNo
        {
            get;
            set;
        }

        public string SCatNo
        {
            get;
            set;
        }

        public decimal OrgUnitPrice
        {
            get;
            set;
        }

        public string TXMan
        {
            get;
            set;
        }

        /// <summary>
        /// TXAmt, DCAmt and FWAmt are non-nullable, so an absent amount reads as 0 and can't be
        /// told apart from a real zero.
        /// </summary>
        public decimal TXAmt
        {
            get;
            set;
        }

        public string TXAmtCn
        {
            get;
            set;
        }

        public string DCMan
        {
            get;
            set;
        }

        public decimal DCAmt
        {
            get;
            set;
        }

        public string DCAmtCn
        {
            get;
            set;
        }

        public decimal FWAmt
        {
            get;
            set;
        }

        public string FWAmtCn
        {
            get;
            set;
        }

        public string TCStr
        {
            get;
            set;
        }

        public decimal StockPrice
        {
            get;
            set;
        }

        public decimal SpMemberPrice
        {
            get;
            set;
        }

        public string TimeBand
        {
            get;
            set;
        }

        /// <summary>
        /// FlowNoExt and DeskNo also appear on TDTranPay under the same names and types.
        /// </summary>
        public string FlowNoExt
        {
            get;
            set;
        }

        public string DeskNo
        {
            get;
            set;
        }

        public decimal SpDiscAmt
        {
            get;
            set;
        }

        public string AuthId
        {
            get;
            set;
        }

        public string SpDiscType
        {
            get;
            set;
        }

        public decimal StockRate
        {
            get;
            set;
        }

        public string ItemSize
        {
            get;
            set;
        }

        public string JsMan
        {
            get;
            set;
        }

        public string JsManDZ
        {
            get;
            set;
        }

        public string ZlMan
        {
            get;
            set;
        }

        public string JsTcCn
        {
            get;
            set;
        }

        public decimal JsTcAmt
        {
            get;
            set;
        }

        public decimal JsDZAmt
        {
            get;
            set;
        }

        public decimal ZlTcAmt
        {
            get;
            set;
        }

        public decimal CutTcAmt
        {
            get;
            set;
        }

        public string TmpPluName
        {
            get;
            set;
        }

        /// <summary>
        /// SpUnitQty, LdRtnQty, PluRtnQty and BfPluRtnQty are decimals, so fractional quantities
        /// are allowed.
        /// </summary>
        public decimal SpUnitQty
        {
            get;
            set;
        }

        public decimal LdRtnQty
        {
            get;
            set;
        }

        public decimal TasteAmt
        {
            get;
            set;
        }

        public decimal PluRtnQty
        {
            get;
            set;
        }

        public decimal BfPluRtnQty
        {
            get;
            set;
        }


        /// <summary>
        /// Sits beside PluNo and TmpPluName; all three are independent settable strings.
        /// </summary>
        public string PluName
        {
            get;
            set;
        }

        /// <summary>
        /// Read-only and computed from SellWay on every access, so it can't be set when an instance
        /// is populated and always follows the current SellWay.
        /// </summary>
        public string SellWayName
        {
            get
            {
                // Maps A to 销售 (sale), B to 退货 (return) and C to 赠送 (gift); for example, SellWay
                // "B" yields 退货.
                switch (SellWay)
                {
                    case "A":
                        return "销售";
                    case "B":
                        return "退货";
                    case "C":
                        return "赠送";

                    // Unknown codes come back as they are, so "X" yields "X"; a null SellWay
                    // matches no case and yields null.
                    default:
                        return SellWay;
                }
            }

        }
        
      
    }
}
