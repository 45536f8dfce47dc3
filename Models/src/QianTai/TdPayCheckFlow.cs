/*
 * Holds several trade reference strings and keeps TotalFee as a string, so the amount needs
 * parsing before arithmetic. CheckTime is nullable but CreateTime is not, so an unset CreateTime
 * reads as DateTime.MinValue.
 */
using System;

namespace Models.QianTai
{
    public class TdPayCheckFlow
    {
        public int TId { get; set; }
        public string PayNo { get; set; }
        public string ClientTradeNo { get; set; }
        public string OutTradeNo { get; set; }
        public string AliWxTradeNo { get; set; }
        public string ThirdTradeNo { get; set;}
        public string PayBarcode { get; set; }
        public string TotalFee { get; set; }
        public string ErrMsg { get; set; }
        public int PaywayChannel { get; set; }
        public string CheckFlowNo { get; set; }
        public DateTime? CheckTime { get; set; }
        public string CheckMan { get; set; }
        public DateTime CreateTime { get; set; }
        public string CreateMan { get; set; }
    }

}
