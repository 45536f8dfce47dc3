/*
 * Records one movement on a member card: the card and store, when and by whom, the added, real,
 * remaining and previous amounts, the score added, payment details, split amounts, and transfer
 * and upload markers. It derives from DradaRoModelBase and is a plain property bag with every
 * numeric value nullable, so a null must be read as unset rather than zero.
 */
using System;

namespace Models.HuiYuan
{
	public class TDMbCardFlow : DradaRoModelBase
	{
		public string WarehouseID { get; set; }

		public string MbNo { get; set; }

		public string CardID { get; set; }

		public string PhysiNo { get; set; }

		public DateTime? OperDate { get; set; }

		public string AddType { get; set; }

		public decimal? AddAmt { get; set; }

		public decimal? RealAmt { get; set; }

		/// <summary>
		/// RemainAmt is stored as given, and nothing here derives it from LastCardAmt and AddAmt.
		/// </summary>
		public decimal? RemainAmt { get; set; }

		public decimal? LastCardAmt { get; set; }

		public string OperId { get; set; }

		public string Remark { get; set; }

		public string MbMobile { get; set; }

		public string PosNo { get; set; }

		public string UploadStatus { get; set; }

		public string Accdate { get; set; }

		public string ShiftFlowNo { get; set; }

		public string TranFlowNo { get; set; }

		public decimal? AddScore { get; set; }

		public string TranFlowNoHD { get; set; }

		public string PaidFlag { get; set; }

		public decimal? DiscountAmt { get; set; }

		public decimal? PaidAmt { get; set; }

		public string PayWay { get; set; }

		public string MbExt { get; set; }

		public string SalesMan { get; set; }

		public decimal? AddTcAmt { get; set; }

		public decimal? ShiftAmt { get; set; }

		public int? CardCnt { get; set; }

		public string OutTradeNo { get; set; }

		public string OrgCardId { get; set; }

		public decimal? CardAmt_b { get; set; }

		public decimal? CardAmt_g { get; set; }

		public decimal? CardAmtLeft_b { get; set; }

		public decimal? CardAmtLeft_g { get; set; }

		public decimal? CardAmt_up { get; set; }

		public decimal? TranSaleAmt { get; set; }

		/// <summary>
		/// 唯一流水号
		/// </summary>
		public string UniqueFlowNo { get; set; }
	}
}
