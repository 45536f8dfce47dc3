/*
 * Record with its own TId and TAccount and no DradaRoModelBase inheritance. Every total and count
 * is non-nullable and defaults to 0. Dates and times such as AccDate, BTime, ETime and OperDate
 * are strings with no parsing or format checks here, so any comparison between them is textual
 * unless callers parse them.
 */
namespace Models.QianTai
{
    public class TDPosShift
    {
        public int TId { get; set; }
        public int TAccount { get; set; }
        public string WarehouseID { get; set; }
        public string FlowNo { get; set; }
        public string CashierId { get; set; }
        public string AccDate { get; set; }
        public decimal GrosalAmt { get; set; }
        public decimal DiscAmt { get; set; }
        public decimal RtnAmt { get; set; }
        public decimal SaleAmt { get; set; }
        public int TranInCount { get; set; }
        public int TranOutCount { get; set; }
        public int CustNumber { get; set; }
        public int CustManNumber { get; set; }
        public int CustWoManNumber { get; set; }
        public int CustChildNumber { get; set; }
        public string PayWay { get; set; }
        public decimal PayAmt { get; set; }
        public decimal OverAmt { get; set; }
        public decimal ShiftAmt { get; set; }
        public decimal PaidInAmt { get; set; }
        public decimal PaidOutAmt { get; set; }
        public decimal CardAddAmt { get; set; }
        public decimal CardRealAmt { get; set; }
        public int CardAddCnt { get; set; }
        public decimal CardRtnAmt { get; set; }
        public decimal CardRealRtnAmt { get; set; }
        /// <summary>
        /// CardRtnCnt is a decimal while CardAddCnt is an int, so copying between them needs a
        /// cast.
        /// </summary>
        public decimal CardRtnCnt { get; set; }
        public int PayCnt { get; set; }
        public string BTime { get; set; }
        public string ETime { get; set; }
        public string OperDate { get; set; }
        public string Remark { get; set; }
        public string UploadFlag { get; set; }
        public string AccDateID { get; set; }
        public decimal UniqueID { get; set; }
        public decimal GiveAmt { get; set; }
        public string TimeBand { get; set; }
        public string MinFlowNo { get; set; }
        public string MaxFlowNo { get; set; }
        public decimal RealRmbAmt { get; set; }
        public int LkCount { get; set; }
        public int FkCount { get; set; }
        public int TkCount { get; set; }
        /// <summary>
        /// MeCnt is also decimal, unlike the int LkCount, FkCount and TkCount beside it.
        /// </summary>
        public decimal MeCnt { get; set; }
        public decimal AgentAmt { get; set; }
        public string ShiftUpdateFlag { get; set; }
        /// <summary>
        /// PayName, UserName and WareHouseName are plain settable strings kept alongside the IDs;
        /// nothing in this class derives them.
        /// </summary>
        public string PayName { get; set; }
        public string UserName { get; set; }
        public string WareHouseName { get; set; }
    }
}
