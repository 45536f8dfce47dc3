using System;

namespace Models.HuiYuan
{
	/// <summary>
	/// Member status log entry. It has no base class, so it carries its own key fields.
	/// </summary>
	public class TDMbLog
	{
        public int TId{ get; set; }
		public int TAccount{ get; set; }
		/// <summary>
		/// 连锁号
		/// </summary>
		public string WarehouseID { get; set; }

		/// <summary>
		/// 会员号
		/// </summary>
		public string MbNo { get; set; }

		/// <summary>
		/// 状态
		/// </summary>
		public string MbState { get; set; }

		/// <summary>
		/// 备注
		/// </summary>
		public string MbRemark { get; set; }

		/// <summary>
		/// 操作人员
		/// </summary>
		public string OperID { get; set; }

		/// <summary>
		/// 操作日期
		/// </summary>
		public DateTime? OperDate { get; set; }

		/// <summary>
		/// 备注
		/// </summary>
		public string MbExt { get; set; }
	}
}
