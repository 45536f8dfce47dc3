/*
 * Declares its own TId and TAccount rather than inheriting DradaRoModelBase. Prices, quantities
 * and amounts are all nullable decimals and dates are nullable DateTime, while times of day are
 * separate strings, so combining or parsing them falls to callers.
 */
using System;

namespace Models.QianTai
{
    public class TDChangeDetail
    {

        public int TId { get; set; }
        public int TAccount { get; set; }
        public string WarehouseID { get; set; }
        public string sheetno { get; set; }
        public string productno { get; set; }
        public int ItemSeq { get; set; }
        public string priceType { get; set; }
        public decimal? oldPrice { get; set; }
        public decimal? newPrice { get; set; }
        public decimal? discount { get; set; }
        public decimal? buyQty { get; set; }
        public DateTime? startDate { get; set; }
        public DateTime? endDate { get; set; }
        public String startTime { get; set; }
        public String endTime { get; set; }
        public string other3 { get; set; }
        /// <summary>
        /// An int, the same type as the TId that TDChangeMaster inherits; nothing here checks that
        /// the two match.
        /// </summary>
        public int ChangeMasterTId { get; set; }
        public String MasterOther1 { get; set; }
        public String MasterOther2 { get; set; }
        public String MasterOther3 { get; set; }
        public decimal? BuyAmt { get; set; }
        public decimal? AddAmt { get; set; }
        public string SpStyle { get; set; }


    }
}
