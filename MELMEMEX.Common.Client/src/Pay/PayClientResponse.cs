/*
 * XML shapes for a payment reply with root element "Pospay", read or written by XmlSerializer.
 * PayClientResponse holds the result code, the message and one nested PayClientResponseVal with
 * trade numbers, amounts, QR data and status flags. Many string properties in the nested value
 * read back as an empty string when unset. A derived flag combines the code, the fund-change
 * marker and the success flag to say when the caller must check the payment again.
 */
using System.Xml.Serialization;

namespace MELMEMEX.Common.Client.Pay
{
    [XmlRootAttribute("Pospay", Namespace = "", IsNullable = false)]
    public class PayClientResponse
    {
        [XmlElement("ResultCode")]
        public int ResultCode { get; set; }
        [XmlElement("ResultMsg")]
        public string ResultMsg { get; set; }
        [XmlElement("ResultVal")]
        public PayClientResponseVal ResultVal { get; set; }

        /// <summary>
        /// This is true only when ResultCode is 1, ResultVal exists, FundChange equals "n" in any
        /// case, and IsPaySuccess is false. For example, code 1 with "N" and no success gives true,
        /// while code 0 gives false. FundChange never returns null, so the ToLower call is safe
        /// when the element is missing.
        /// </summary>
        [XmlIgnore]
        public bool NeedClientCheck { get { if (ResultCode == 1 && ResultVal != null && ResultVal.FundChange.ToLower() == "n" && !ResultVal.IsPaySuccess) { return true; } return false; } }
    }

    public class PayClientResponseVal
    {
        [XmlElement("ClientTradeNo")]
        public string ClientTradeNo { get { return this.clientTradeNo ?? string.Empty; } set { this.clientTradeNo = value; } }
        [XmlElement("Out_trade_no")]
        public string OutTradeNo { get { return this.outTradeNo ?? string.Empty; } set { this.outTradeNo = value; } }
        [XmlElement("Trade_no")]
        public string TradeNo { get { return this.tradeNo ?? string.Empty; } set { this.tradeNo = value; } }
        [XmlElement("Message")]
        public string Message { get { return this.message ?? string.Empty; } set { this.message = value; } }
        [XmlElement("Pic_url")]
        public string PicUrl { get { return this.picUrl ?? string.Empty; } set { this.picUrl = value; } }
        [XmlElement("Qr_code")]
        public string QrCode { get { return this.qrCode ?? string.Empty; } set { this.qrCode = value; } }
        [XmlElement("Small_pic_url")]
        public string SmallPicUrl { get { return this.smallPicUrl ?? string.Empty; } set { this.smallPicUrl = value; } }
        [XmlElement("Fund_change")]
        public string FundChange { get { return this.fundChange ?? string.Empty; } set { this.fundChange = value; } }
        [XmlElement("Total_fee")]
        public string TotalFee { get { return this.totalFee ?? string.Empty; } set { this.totalFee = value; } }
        [XmlElement("Receipt_Amount")]
        public string ReceiptAmount { get { return this.receiptAmount ?? string.Empty; } set { this.receiptAmount = value; } }

        /// <summary>
        /// These properties have no XmlElement attribute, so XmlSerializer uses the property name
        /// itself as the element name.
        /// </summary>
        public string AliWxTradeNo { get; set; }
        public string ThirdTradeNo { get; set; }
        public string UserId { get; set; }
        public string PayType { get; set; }
        public string EndTime { get; set; }
        public string TranStatus { get; set; }

        /// <summary>
        /// IsPaySuccess is marked XmlIgnore, so deserialization never sets it. The XML value is
        /// kept only as a string in IsPaySuccessXmlRaw, and this class never copies it across.
        /// </summary>
        [XmlIgnore]
        public bool IsPaySuccess { get; set; }
        [XmlElement("IsPaySuccess")]
        public string IsPaySuccessXmlRaw { get; set; }

        public bool IsPayProcessing { get; set; }
        public bool IsClosed { get; set; }
        public string MpWxpayData { get; set; }
        public string AliZfbpayData { get; set; }
        public string FaceAuthInfo { get; set; }
        public string RawClientTradeNo { get; set; }

        public string BizData { get; set; }
        public string RefundFlowNo { get; set; }
        public string RefundAmt { get; set; }

        public string LcsbTerminalTime { get; set; }

        private string clientTradeNo;
        private string outTradeNo;
        private string tradeNo;
        private string message;
        private string picUrl;
        private string qrCode;
        private string smallPicUrl;
        private string fundChange;
        private string totalFee;
        private string receiptAmount;
    }
}
