// STAND-IN for PosPrint.model.TblPosBill of the receipt printing library PosPrint, which is not in
// the repository: one line of the receipt template that PrintSetting.Print lays out.
namespace PosPrint.model
{
    /// <summary>
    /// One line of a receipt template (tbl_posBill) as the printing code lays it out.
    /// </summary>
    public class TblPosBill
    {
        public int TId { get; set; }
        public int? TId_local { get; set; }
        public int TAccount { get; set; }
        public string warehouseId { get; set; }
        public string itemno { get; set; }
        public string itemName { get; set; }
        public string itemAlias { get; set; }
        public int itemWidth { get; set; }
        public int itemIndex { get; set; }
        public string itemVisible { get; set; }
        public string ParentNo { get; set; }
        public string AreaNo { get; set; }
        public string AreaName { get; set; }
        public string StepFlag { get; set; }
        public string SysFlag { get; set; }
        public string lineMarkStr { get; set; }
        public string spLineStyle { get; set; }
        public string FlagGroup { get; set; }
        public string overRange { get; set; }
        public string alignment { get; set; }
        public string codeDeepFlag { get; set; }
        public string codeFontStyle { get; set; }
        public string drvFontStyle { get; set; }
        public string drvFontName { get; set; }
        public int drvFontSize { get; set; }
        public int disColor { get; set; }
        public string disFormat { get; set; }
        public string ItemAndValue { get; set; }
        public string ValueStyle { get; set; }
        public int LineHeight { get; set; }
        public int LFCount { get; set; }
        public string LineLF { get; set; }
        public string ItemRemark { get; set; }
    }
}
