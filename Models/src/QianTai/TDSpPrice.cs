/*
 * Has its own TId, TAccount and nullable TId_local. Prices, quantities and dates are nullable,
 * while times of day are strings with no format checked here.
 */
using System;

namespace Models.QianTai
{
    public class TDSpPrice
    {
        public int TId { get; set; }
        public int? TId_local { get; set; }
        public int TAccount { get; set; }
        public string WarehouseID { get; set; }
        public string productno { get; set; }
        public string pmSheetNo { get; set; }
        public string SpType { get; set; }
        public string SpStyle { get; set; }
        public decimal? oldPrice { get; set; }
        public decimal? spPrice { get; set; }
        public decimal? discount { get; set; }
        public decimal? saleQty { get; set; }
        public decimal? soldQty { get; set; }
        public DateTime? startDate { get; set; }
        public DateTime? endDate { get; set; }
        public string startTime { get; set; }
        public string endTime { get; set; }
        /// <summary>
        /// A plain string; no parsing or allowed characters are defined in this class.
        /// </summary>
        public string weekStr { get; set; }
        public string dtlPluNo { get; set; }
        public string grpID { get; set; }
    }
}
