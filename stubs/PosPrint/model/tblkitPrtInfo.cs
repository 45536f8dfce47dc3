// STAND-IN for PosPrint.model.tblkitPrtInfo of the receipt printing library PosPrint, which is not
// in the repository: one printer that PrintSetting.Print prints on.
namespace PosPrint.model
{
    /// <summary>
    /// One printer a bill goes to. kitInter "DRV" is a printer driver installed on the system,
    /// named by prtIpAddr (or, when that is empty, by the bill's PrinterName).
    /// </summary>
    public class tblkitPrtInfo
    {
        /// <summary>
        /// Copies printed.
        /// </summary>
        public int billCount { get; set; }
        public string PaperStyle { get; set; }
        public string PaperHeightStyle { get; set; }
        public string kitInter { get; set; }
        public string prtIpAddr { get; set; }
        public string prtPort { get; set; }
        public string portRate { get; set; }
        public string prtType { get; set; }
        public string KitBillName { get; set; }
    }
}
