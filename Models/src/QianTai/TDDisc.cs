/*
 * Every field is a string, including TAccount, DiscAmt and the dates, unlike the int TAccount and
 * DateTime? audit fields on DradaRoModelBase, so arithmetic or date comparison needs parsing
 * first.
 */
namespace Models.QianTai
{
    public class TDDisc
    {
        public string TAccount { get; set; }
        public string DiscNo { get; set; }
        public string DiscName { get; set; }
        public string DiscType { get; set; }
        public string DiscUse { get; set; }
        public string DiscStatus { get; set; }
        public string DiscAmt { get; set; }
        public string CreateMan { get; set; }
        public string CreateDate { get; set; }
        public string ModifyMan { get; set; }
        public string ModifyDate { get; set; }
        public string Remark { get; set; }
    }
}
