/*
 * Holds one numbered item of a solution keyed by SoluType and SoluNo, with a key, a time window,
 * an amount range and printer fields. SoluItem is a non-nullable int, so an unset item reads as 0.
 */
namespace Models.HuiYuan
{
	public class TDSoluDetail : DradaRoModelBase
	{
		public string WarehouseID { get; set; }

		public string SoluType { get; set; }

		public string SoluNo { get; set; }

		public int SoluItem { get; set; }

		public string KeyNo { get; set; }

		public string BTime { get; set; }

		public string ETime { get; set; }

		public string SoluProp4 { get; set; }

		public decimal? SoluAmt { get; set; }

		public string KitPrt1 { get; set; }

		public string KitPrt2 { get; set; }

		public string KitPrt3 { get; set; }

		public string KitPrtKc { get; set; }

		public decimal? StartAmt { get; set; }

		public decimal? EndAmt { get; set; }

		public string GiftType { get; set; }

		public string Remark { get; set; }
	}
}
