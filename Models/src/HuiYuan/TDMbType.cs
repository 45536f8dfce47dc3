/*
 * Describes a member card type: pricing mode, discount, score and top-up rules, birthday, weekday,
 * time and date limits, and three special-time windows. It derives from DradaRoModelBase. Two
 * read-only properties map the single-letter AmtFlag and SellWay codes to Chinese display labels.
 */
namespace Models.HuiYuan
{
	public class TDMbType : DradaRoModelBase
	{
		public string WarehouseID { get; set; }

		public string TypeID { get; set; }

		public string TypeName { get; set; }

		public string MbCardProp { get; set; }

		public string SellWay { get; set; }

		public decimal? Discount { get; set; }

		public string ScoreFlag { get; set; }

		public decimal? ScoreUnit { get; set; }

		public string AmtFlag { get; set; }

		public string AutoUpCardFlag { get; set; }

		public decimal? UpCardMoney { get; set; }

		public string SpPriceFlag { get; set; }

		public string MbExt { get; set; }

		public string DiscSolution { get; set; }

		public string RoundScore { get; set; }

		public decimal? CardCostAmt { get; set; }

		public string SpPluFlag { get; set; }

		public string DbirthFlag { get; set; }

		public int? DbirthNum { get; set; }

		public string MbirthFlag { get; set; }

		public int? MbirthNum { get; set; }

		public string WeekStr { get; set; }

		public int? WeekNum { get; set; }

		public string TimeFlag { get; set; }

		public string StartTime { get; set; }

		public string EndTime { get; set; }

		public int? TimeNum { get; set; }

		public string DateFlag { get; set; }

		public string StartDate { get; set; }

		public string EndDate { get; set; }

		public int? DateNum { get; set; }

		public string ScoreSolu { get; set; }

		public string AddSolu { get; set; }

		public string RtnType { get; set; }

		public decimal? AddGiveRate { get; set; }

		/// <summary>
		/// The LmtSTime/LmtETime/LmtSpNum triples are plain strings and ints, and nothing in this
		/// class compares a start time with its end.
		/// </summary>
		public string LmtSpTime { get; set; }

		public string LmtSTime { get; set; }

		public string LmtETime { get; set; }

		public int? LmtSpNum { get; set; }

		public string LmtSTime1 { get; set; }

		public string LmtETime1 { get; set; }

		public int? LmtSpNum1 { get; set; }

		public string LmtSTime2 { get; set; }

		public string LmtETime2 { get; set; }

		public int? LmtSpNum2 { get; set; }

		public string Remark { get; set; }

		public string WxCardSetId { get; set; }

		public int? LcMbFlag { get; set; }

		public int? LcMbView { get; set; }

		public int? LmtDayTime { get; set; }

		public string AmtFlagExt
		{
			get
			{
				// Matching on N, Y, H and E is exact and case-sensitive. Null, lowercase or any
				// other code returns the unknown label instead of throwing.
				switch (this.AmtFlag)
				{
					case "N":
						return "优惠卡";
					case "Y":
						return "充值卡";
					case "H":
						return "挂账卡";
					case "E":
						return "电子钱包";
					default:
						return "未知";
				}

			}
		}

		public string SellWayExt
		{
			get
			{
				// Each of N, D, M and S maps to its own label, and any other value, null included,
				// yields the unknown label. A new code needs its own case here or it will display
				// as unknown.
				switch (this.SellWay)
				{
					case "N":
						return "无优惠";
					case "D":
						return "固定折扣";
					case "M":
						return "会员价";
					case "S":
						return "折扣方案";
					default:
						return "未知";
				}
			}
		}
	}
}
