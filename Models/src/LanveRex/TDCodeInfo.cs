/*
 * Inherits DradaRoModelBase's keys and audit fields and adds string code columns plus a nullable
 * fIndex, so a missing index reads as null, not 0.
 */
namespace Models.LanveRex
{
    public class TDCodeInfo : DradaRoModelBase
    {
        public string CodeNo { get; set; }
        public string CodeType { get; set; }
        public string codeName { get; set; }
        public string Other1 { get; set; }
        public string Other2 { get; set; }
        public string OrgName { get; set; }
        public int? fIndex { get; set; }
        public string RsBcatName { get; set; }
        public string Remark { get; set; }
    }
}
