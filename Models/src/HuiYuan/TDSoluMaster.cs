/*
 * Holds the header of a solution keyed by SoluType and SoluNo: a name, four property strings,
 * validity text and an optional start and end date. It derives from DradaRoModelBase.
 */
using System;

namespace Models.HuiYuan
{
	public class TDSoluMaster : DradaRoModelBase
	{
		public string WarehouseID { get; set; }

		public string SoluType { get; set; }

		public string SoluNo { get; set; }

		public string SoluName { get; set; }

		public string SoluProp1 { get; set; }

		public string SoluProp2 { get; set; }

		public string SoluProp3 { get; set; }

		public string SoluProp4 { get; set; }

		public string Remark { get; set; }

		public string ValidDay { get; set; }

		public DateTime? StartDate { get; set; }

		public DateTime? EndDate { get; set; }

		public string ValidDayStr { get; set; }

	}
}
