/*
 * Links a FoodNo within a SuitNo to a replacement ChangeFoodNo with a ChangeAmt, an optional
 * detail quantity, a size code and required and default flags. ChangeAmt is non-nullable, so an
 * unset value reads as 0.
 */
namespace Models.LanveRex
{
    public class TDFoodSuitExt
    {
        public int TId { get; set; }
        public int TAccount { get; set; }
        public string SuitNo { get; set; }
        public string FoodNo { get; set; }
        public string ChangeFoodNo { get; set; }
        public decimal ChangeAmt { get; set; }
        public string YSWarehouseNo { get; set; }
        public decimal? FoodDtlQty { get; set; }
        public string ItemsizeNo { get; set; }
        public string RequiredFlag { get; set; }
        public string DefaultFlag { get; set; }
    }
}
