using System;

namespace Models.AIPrint
{
    /// <summary>
    /// Bill payment row for receipt printing. It is serialized to JSON with the rest of the print
    /// model.
    /// </summary>
    public class MyPosBillPayInfo
    {
        /// <summary>
        /// Every field starts non-null, so a freshly built object serializes with zeros, empty
        /// strings and fixed dates instead of nulls. A printer template reading any field then
        /// never meets a missing value unless a caller assigns null later.
        /// </summary>
        public MyPosBillPayInfo() 
        {
            this.TId = new int?(0);
            this.TAccount = new int?(0);
            this.WarehouseID = string.Empty;
            this.flowno = string.Empty;
            // This is the same as setting 0m. The nullable type still lets a caller clear the
            // value to null afterwards.
            decimal _itemseq = default(decimal);
            this.itemseq = new decimal?(_itemseq);
            decimal _GrosalAmt = default(decimal);
            this.GrosalAmt = new decimal?(_GrosalAmt);
            decimal _DiscAmt = default(decimal);
            this.DiscAmt = new decimal?(_DiscAmt);
            decimal _SaleAmt = default(decimal);
            this.SaleAmt = new decimal?(_SaleAmt);
            this.roomNo = string.Empty;
            this.deskNo = string.Empty;
            this.isInRoom = string.Empty;

            this.CustNumber = new int?(0);
            this.CustManNumber = new int?(0);
            this.CustWoManNumber = new int?(0);
            this.CustChildNumber = new int?(0);

            this.payWay = string.Empty;
            this.sellWay = string.Empty;
            this.cardNo = string.Empty;
            this.vipNo = string.Empty;
            this.coinNo = string.Empty;

            decimal _coinRate = default(decimal);
            this.coinRate = new decimal?(_coinRate);
            decimal _payAmt = default(decimal);
            this.payAmt = new decimal?(_payAmt);
            decimal _OverAmt = default(decimal);
            this.OverAmt = new decimal?(_OverAmt);

            // Unset dates start at 1900-01-01 rather than null. Receipt code must treat that date
            // as "not set".
            this.operDate = new DateTime?(new DateTime(1900, 1, 1));
            this.operId = string.Empty;
            this.saleMan = string.Empty;
            this.Remark = string.Empty;
            this.voucherNo = string.Empty;

            this.UploadFlag = string.Empty;
            this.ShiftFlowNo = string.Empty;
            this.AccDate = string.Empty;
            // The same 1900-01-01 placeholder as operDate. An unopened table shows this date
            // unless it is overwritten.
            this.OpenDeskDate = new DateTime?(new DateTime(1900, 1, 1));

            decimal _AfterDiscAmt = default(decimal);
            this.AfterDiscAmt = new decimal?(_AfterDiscAmt);

            this.IsDirectDisc = string.Empty;
            this.DiscStr = string.Empty;
            this.DiscStrCn = string.Empty;
            this.RtnFlowNo = string.Empty;
            this.DeskProperty = string.Empty;

            decimal _GiveAmt = default(decimal);
            this.GiveAmt = new decimal?(_GiveAmt);
            this.TimeBand = string.Empty;
            this.flownoExt = string.Empty;
            this.PrePayFlag = string.Empty;
            this.DeskRemark = string.Empty;

            this.CounterNo = string.Empty;
            this.PaidID = string.Empty;

            decimal _SpDiscAmt = default(decimal);
            this.SpDiscAmt = new decimal?(_SpDiscAmt);

            this.CustType = string.Empty;
            this.PaiHao = string.Empty;
            this.PayRemark = string.Empty;
            this.OutTradeNo = string.Empty;
            this.ADiscAuthId = string.Empty;

            this.AuthId = string.Empty;
            this.InvoiceFlag = string.Empty;
            this.PayOperId = string.Empty;
            this.PayNoExt = string.Empty;

            decimal _saleQty = default(decimal);
            this.saleQty = new decimal?(_saleQty);
            decimal _giveQty = default(decimal);
            this.giveQty = new decimal?(_giveQty);
            decimal _wmIncomeAmt = default(decimal);
            this.wmIncomeAmt = new decimal?(_wmIncomeAmt);

            this.payName = string.Empty;
            this.mbNo = string.Empty;
            this.mbName = string.Empty;

            decimal _cardCurrAmt = default(decimal);
            this.cardCurrAmt = new decimal?(_cardCurrAmt);
            decimal _cardCurrScore = default(decimal);
            this.cardCurrScore = new decimal?(_cardCurrScore);
            decimal _cardCostAmt = default(decimal);
            this.cardCostAmt = new decimal?(_cardCostAmt);

            this.mbMobile = string.Empty;
            this.operIdName = string.Empty;
            this.saleManName = string.Empty;
        }

        //页码	TId	INT		是
        public Nullable<int> TId { get; set; }

        //账号	TAccount	INT		是
        public Nullable<int> TAccount { get; set; }

        //门店号	WarehouseID	varchar	20	是
        public string WarehouseID { get; set; }

        //单据号	flowno	varchar	20	是
        public string flowno { get; set; }

        //顺序号	itemseq	INT		是
        public Nullable<decimal> itemseq { get; set; }

        //班次流水	ShiftFlowNo	varchar	20	是
        public string ShiftFlowNo { get; set; }

        //总金额	GrosalAmt	decimal	18,2	是
        public Nullable<decimal> GrosalAmt { get; set; }

        //折让金额	DiscAmt	decimal	18,2	是
        public Nullable<decimal> DiscAmt { get; set; }

        //合计金额	SaleAmt	decimal	18,2	是
        public Nullable<decimal> SaleAmt { get; set; }

        //房间号	roomNo	varchar	20	是
        public string roomNo { get; set; }
        
        //餐台号	deskNo	varchar	20	是
        public string deskNo { get; set; }

        //独立包间	isInRoom	varchar	1	是
        public string isInRoom { get; set; }

        //就餐人数	CustNumber	smallint		是
        public Nullable<int> CustNumber { get; set; }

        //男士人数	CustManNumber	smallint		是
        public Nullable<int> CustManNumber { get; set; }

        //女士人数	CustWoManNumber	smallint		是
        public Nullable<int> CustWoManNumber { get; set; }

        //儿童人数	CustChildNumber	smallint		是
        public Nullable<int> CustChildNumber { get; set; }

        //结算方式	payWay	varchar	20	是
        public string payWay { get; set; }

        //可否折扣	sellWay	varchar	20	是
        public string sellWay { get; set; }

        //实体券号	cardNo	varchar	20	是
        public string cardNo { get; set; }
        
        //会员卡号	vipNo	varchar	20	是
        public string vipNo { get; set; }

        //电子券号	coinNo	varchar	20	是
        public string coinNo { get; set; }

        //固定汇率	coinRate	decimal	18,2	是
        public Nullable<decimal> coinRate { get; set; }

        //缴纳金额	payAmt	decimal	18,2	是
        public Nullable<decimal> payAmt { get; set; }

        //找零金额	OverAmt	decimal	18,2	是
        public Nullable<decimal> OverAmt { get; set; }

        //操作日期	operDate	DATETIME	是
        public Nullable<System.DateTime> operDate { get; set; }

        //操作人员	operId	varchar	20	是
        public string operId { get; set; }

        //营业员	saleMan	varchar	20	是
        public string saleMan { get; set; }

        //备注	Remark	varchar	50	是
        public string Remark { get; set; }

        //凭证编号	voucherNo	varchar	20	是
        public string voucherNo { get; set; }

        //上传标志	UploadFlag	varchar	1	是
        public string UploadFlag { get; set; }

        //营业日	AccDate	varchar	10	是
        public string AccDate { get; set; }

        //开台时间	OpenDeskDate	DATETIME	是
        public Nullable<System.DateTime> OpenDeskDate { get; set; }

        //折让后金额	AfterDiscAmt	decimal	18,2	是
        public Nullable<decimal> AfterDiscAmt { get; set; }

        //是否允许账单折扣(折上折)	IsDirectDisc	varchar	1	是
        public string IsDirectDisc { get; set; }

        //付款信息(以$分割)	DiscStr	Varchar	200	是
        public string DiscStr { get; set; }

        //付款信息(以$分割)	DiscStrCn	Varchar	200	是
        public string DiscStrCn { get; set; }
        
        //退单号	RtnFlowNo	varchar	20	是
        public string RtnFlowNo { get; set; }

        //餐台属性	DeskProperty	varchar	100	是
        public string DeskProperty { get; set; }

        //赠送金额	GiveAmt	decimal	18, 2	是
        public Nullable<decimal> GiveAmt { get; set; }

        //时段类型	TimeBand	Varchar	20	是
        public string TimeBand { get; set; }

        //展示用单号	flownoExt	varchar	20	是
        public string flownoExt { get; set; }

        //是否预支付订单	PrePayFlag	varchar	1	是
        public string PrePayFlag { get; set; }

        //配送地址	DeskRemark	varchar	500	是
        public string DeskRemark { get; set; }

        //收银台	CounterNo	varchar	20	是
        public string CounterNo { get; set; }

        //排号单号	PaidID	varchar	20	是
        public string PaidID { get; set; }

        //特殊折抵让	SpDiscAmt	decimal	18, 2	是
        public Nullable<decimal> SpDiscAmt { get; set; }

        //顾客类型	CustType	varchar	20	是
        public string CustType { get; set; }

        //派号	PaiHao	varchar	20	是
        public string PaiHao { get; set; }

        //结账备注	PayRemark	varchar	100	是
        public string PayRemark { get; set; }

        //支付流水号	OutTradeNo	varchar	50	是
        public string OutTradeNo { get; set; }

        //菜品优惠操作授权	ADiscAuthId	varchar	20	是
        public string ADiscAuthId { get; set; }

        //授权人	AuthId	varchar	20	是
        public string AuthId { get; set; }

        //是否开发票的标志	InvoiceFlag	varchar	1	是
        public string InvoiceFlag { get; set; }

        //付款人编号	PayOperId	varchar	20	是
        public string PayOperId { get; set; }

        //付款方式编号	PayNoExt	varchar	20	是
        public string PayNoExt { get; set; }

        //下单总数量	saleQty	decimal	18,2	是
        public decimal? saleQty { get; set; }
        /// <summary>
        /// Like saleQty, this starts at 0 from the constructor.
        /// </summary>
        public decimal? giveQty { get; set; }
        public decimal? wmIncomeAmt { get; set; }

        //结算方式名称	payName	varchar	16	是
        public string payName { get; set; }

        //会员编号	mbNo	varchar	20	是
        public string mbNo { get; set; }

        //会员姓名	mbName	varchar	20	是
        public string mbName { get; set; }

        //会员剩余金额	cardCurrAmt	decimal	18,2	是
        public Nullable<decimal> cardCurrAmt { get; set; }
        //可用积分	cardCurrScore	decimal	18,2	是
        public Nullable<decimal> cardCurrScore { get; set; }
        //成本总金额	cardCostAmt	decimal	18,2	是
        public Nullable<decimal> cardCostAmt { get; set; }

        //顾客手机号码	mbMobile	varchar	20	是
        public string mbMobile { get; set; }

        //操作员姓名	operIdName	varchar	20	是
        public string operIdName { get; set; }

        //营业员姓名	saleManName	varchar	20	是
        public string saleManName { get; set; }
    }
}
