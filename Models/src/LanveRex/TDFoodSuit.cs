/*
 * Links a FoodNo to a SuitNo with a size, a quantity FoodQty, a position FIndex, flags, and
 * creation and modification audit fields. It does not derive from DradaRoModelBase and carries TId
 * and TAccount itself. All of its numbers and dates are non-nullable, so unset values read as
 * defaults.
 */
using System;

namespace Models.LanveRex
{
    public class TDFoodSuit
    {
        public int TId { get; set; }
        public int TAccount { get; set; }
        public string ModifyMan { get; set; }
        public DateTime ModifyDate { get; set; }
        public string CreateMan { get; set; }
        public DateTime CreateDate { get; set; }
        public string SuitNo { get; set; }
        public string FoodNo { get; set; }
        public string ItemSize { get; set; }
        public decimal FoodQty { get; set; }
        public string ForceChange { get; set; }
        public int FIndex { get; set; }
        public string YSWarehouseNo { get; set; }
        public string GroupFlag { get; set; }
        public string DtlDupFlag { get; set; }
    }
}
