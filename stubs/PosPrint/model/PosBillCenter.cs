// STAND-IN for PosPrint.model.PosBillCenter of the receipt printing library PosPrint, which is not
// in the repository: one sold item of the bill that PrintSetting.Print lays out.
namespace PosPrint.model
{
    /// <summary>
    /// One sold item on a receipt.
    /// </summary>
    public class PosBillCenter
    {
        public string PosBillItemSeq { get; set; }
        public string PosBillFoodNo { get; set; }
        public string PosBillFoodName { get; set; }
        public string PosBillFoodSubName { get; set; }
        public string PosBillFoodUnit { get; set; }
        public string PosBillFoodTasteStr { get; set; }
        public string PosBillFoodDiscRate { get; set; }
        public decimal PosBillFoodQty { get; set; }
        public decimal PosBillSalePrice { get; set; }
        public decimal PosBillFoodPrice { get; set; }
        public decimal PosBillSubAmt { get; set; }
        public decimal PosBillSubAmtExt { get; set; }
        public decimal PosBillSpOrgPrice { get; set; }
        public decimal PosBillFoodDiscAmt { get; set; }
    }
}
