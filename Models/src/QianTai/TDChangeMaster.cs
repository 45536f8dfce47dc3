/*
 * Header row inheriting DradaRoModelBase's keys and audit fields; every date and amount is
 * nullable, so unset values read as null rather than a default.
 */
using System;

namespace Models.QianTai
{
    public class TDChangeMaster : DradaRoModelBase
    {
        public string WarehouseID { get; set; }
        public string sheetno { get; set; }
        public string priceType { get; set; }
        public DateTime? operDate { get; set; }
        public string operId { get; set; }
        public string CheckStatus { get; set; }
        public string Remark { get; set; }
        public string other1 { get; set; }
        /// <summary>
        /// other2 and other3 are DateTime? here while other1 is a string, and TDChangeDetail's
        /// other3 is a string; converting between them is left to callers.
        /// </summary>
        public DateTime? other2 { get; set; }
        public DateTime? other3 { get; set; }
        public string WareList { get; set; }
        public String Assessor { get; set; }
        public DateTime? AssesTime { get; set; }
        public decimal? BuyAmt { get; set; }
        public decimal? AddAmt { get; set; }
        public string mbTypeID { get; set; }
        public string SpStyle { get; set; }
        public string productno { get; set; }

    }
}
