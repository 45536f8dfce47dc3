// STAND-IN for PosPrint.model.PosBillModel of the receipt printing library PosPrint, which is not
// in the repository: the bill's printable values that PrintSetting.Print lays out.
using System.Collections.Generic;

namespace PosPrint.model
{
    /// <summary>
    /// The bill's printable values. Each PosBill* property fills the template line whose item
    /// name is the property name; the amounts come already formatted as text.
    /// </summary>
    public class PosBillModel
    {
        public string PrinterName { get; set; }
        /// <summary>
        /// Name of the template (the itemno of its root row).
        /// </summary>
        public string PosBill { get; set; }
        public string BillPrintCount { get; set; }
        /// <summary>
        /// Blank lines before the first line.
        /// </summary>
        public string HeaderEnterCount { get; set; }
        /// <summary>
        /// Blank lines after the last line.
        /// </summary>
        public string FooterEnterCount { get; set; }
        public string PosBillTitle { get; set; }
        public string PosBillTips { get; set; }
        public string PosBillType { get; set; }
        public string PosBillPaiHao { get; set; }
        public string PosBillCompanyName { get; set; }
        public string PosBillStoreName { get; set; }
        public string PosBillComAddr { get; set; }
        public string PosBillComTel { get; set; }
        public string PosBillVenderInfo { get; set; }
        public string PosBillCloseDeskTime { get; set; }
        public string PosBillFlowNo { get; set; }
        public string PosBillSalesManName { get; set; }
        public string PosBillCashierName { get; set; }
        public string PosBillPosNo { get; set; }
        public string PosBillGrosalAmt { get; set; }
        public string PosBillTotalAmt { get; set; }
        public string PosBillGiveAmt { get; set; }
        public string PosBillFooterStr { get; set; }
        /// <summary>
        /// The sold items, one set of center lines each.
        /// </summary>
        public List<PosBillCenter> CenterList { get; set; }
    }
}
