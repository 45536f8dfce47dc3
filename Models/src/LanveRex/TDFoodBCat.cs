/*
 * Inherits DradaRoModelBase; the three flags are plain strings with no allowed values checked
 * here, and fIndex is nullable.
 */
namespace Models.LanveRex
{
    public class TDFoodBCat : DradaRoModelBase
    {
      
        public string BCatNo { get; set; }

        public string BCatName { get; set; }

        public string DisableFlag { get; set; }

        public string CanViewFlag { get; set; }

        public string CpViewFlag { get; set; }
    
  
        public string Remark { get; set; }

        public int? fIndex { get; set; }

    }


}
