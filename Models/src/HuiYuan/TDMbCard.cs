/*
 * Carries one member card record: the owner and card identifiers, passwords, validity dates, use
 * counts and status. It also holds money and score balances split into total, added, subtracted
 * and current figures, plus discount settings and last-activity dates. It derives from
 * DradaRoModelBase and has no logic of its own, so every value is set and read by callers.
 */
using System;

namespace Models.HuiYuan
{
    public class TDMbCard : DradaRoModelBase
    {
        public string WarehouseID { get; set; }

        public string MbNo { get; set; }

        public string CardID { get; set; }

        public string MbExt { get; set; }

        public string CardTypeID { get; set; }

        public string MarkNo { get; set; }

        public string PhysiNo { get; set; }

        public string CardPwd { get; set; }

        public string CardRePwd { get; set; }

        public string CardIDFlow { get; set; }

        public DateTime? CardDeliveryDate { get; set; }

        public DateTime? CardStartDate { get; set; }

        public DateTime? CardEndDate { get; set; }

        public int? CardUseTime { get; set; }

        public int? CardUseedTime { get; set; }

        public string CardStatus { get; set; }

        /// <summary>
        /// The amount fields are independent nullable decimals, and the class never computes
        /// CardCurrAmt from CardTAmt, CardAddAmt or CardSubAmt, so callers must keep those figures
        /// consistent with each other.
        /// </summary>
        public decimal? CardTAmt { get; set; }

        public decimal? CardAddAmt { get; set; }

        public decimal? CardSubAmt { get; set; }

        public decimal? CardCurrAmt { get; set; }

        public decimal? CardTScore { get; set; }

        public decimal? CardSubScore { get; set; }

        public decimal? CardCurrScore { get; set; }

        public string SellWay { get; set; }

        public decimal? Discount { get; set; }

        public string ScoreFlag { get; set; }

        public string AmtFlag { get; set; }

        public string WriteCardFlag { get; set; }

        public string Remark { get; set; }

        public string CardUpFlag { get; set; }

        public string OrgCardId { get; set; }

        public decimal? CardAmt_up { get; set; }

        public decimal? CardAmt_b { get; set; }

        public decimal? CardAmt_g { get; set; }

        public decimal? CardAmt_blst { get; set; }

        public decimal? CardAmt_glst { get; set; }

        public DateTime? LstSaleDate { get; set; }

        public DateTime? LstAddDate { get; set; }
        //会员卡成长值
        public int? CardGrowUp { get; set; }

    }
}
