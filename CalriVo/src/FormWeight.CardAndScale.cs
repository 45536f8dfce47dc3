/*
 * Runs a self-service weighing checkout form with two background polling loops and keyboard
 * handling. WeightFood reads the scale about every 300 ms and subtracts the tray weight. Once it
 * sees a run of equal readings, it binds the order grid and moves the order to WaitPay. ICCardPay
 * polls about every 500 ms; for an order in WaitPay it reads a member card, validates the member,
 * applies member pricing, writes local card flow records and debits the card. Both loops share
 * orderPayType through payStateLock: the card loop switches WaitPay to Paying under it, and the
 * scale loop holds it for a whole pass and skips while Paying. ProcessCmdKey groups scanner
 * keystrokes by timing and maps shortcut keys to order actions, and closing the form clears both
 * loop flags and releases the scale and display port.
 */
using BLL.HuiYuan;
using BLL.QianTai;
using Models.HuiYuan;
using Models.LanveRex;
using Models.QianTai;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Tools;
using Tools.http;
using PosPrint;
using CL.BaseModel;
using Models;
using JalriTia;
using JalriTia.Extension;
using System.Linq;
using System.Data.SQLite;
using Tools.Weight;

namespace CalriVo
{
    /// <summary>   
    /// 自动称重商品
    /// </summary>   
    public partial class FormWeight : FormBase
    {

        /// <summary>
        /// Supplies the POS number, warehouse, accounting date and card settings that the card loop
        /// reads; that loop dereferences it without null checks, so it must be set before ICCardPay
        /// starts.
        /// </summary>
        public MyBaseInfo myBaseInfo;

        /// <summary>
        /// Built from the current working directory rather than the executable's directory, so the
        /// path changes if the process is started from elsewhere.
        /// </summary>
        public string iniPath = Environment.CurrentDirectory + "\\CalriVo.ini";

        /// <summary>
        /// Order lines shown in the grid; the card payment passes this list by ref to the promotion
        /// and discount steps, which may rewrite it in place, and an empty list stops a payment
        /// from starting.
        /// </summary>
        public List<TDFoodInfo> orderData = new List<TDFoodInfo>();
        public List<TDFoodInfo> orderDataForPay = new List<TDFoodInfo>();

        /// <summary>
        /// Order state shared by the UI thread and both loops: WaitPay lets a card pay, Paying
        /// makes weighing skip, and PayEnd keeps a finished order while weight stays on the scale.
        /// The card loop switches WaitPay to Paying only while holding payStateLock.
        /// </summary>
        public OrderPayType orderPayType;
        /// <summary>
        /// Index of the selected grid row, -1 before any selection; the Up and Down keys update it.
        /// </summary>
        public int orderFoodIndex = -1;

        /// <summary>
        /// 客显口
        /// </summary>
        public SerialPort custDisplayerPort;

        /// <summary>
        /// Holds the form size from the designer, captured before the constructor maximizes the
        /// window.
        /// </summary>
        double formInitWidth;
        double formInitHeight;

        /// <summary>
        /// Product bound to automatic weighing; when it is null the scale loop turns itself off and
        /// shows a message.
        /// </summary>
        TDFoodInfo WeightFoodInfo; // 称重商品
        /// <summary>
        /// Item count of the order; together with orderAmt and a non-empty grid it must be nonzero
        /// before the card loop touches the reader.
        /// </summary>
        private decimal orderCnt = 0; // 订单 - 数量
        /// <summary>
        /// Order total charged to the card; the card loop compares it with balance minus the type's
        /// floor and debits it, and the scale loop moves to WaitPay only when it is above zero.
        /// </summary>
        public decimal orderAmt = 0; // 订单 - 金额
        /// <summary>
        /// Set to orderAmt after a successful card payment, before PayEnd runs on the UI thread.
        /// </summary>
        public decimal payAmt = 0; // 订单实际支付金额

        /// <summary>
        /// 扫码枪最近一个字符输入时间
        /// </summary>
        private long _barcodeSTime = 0;
        /// <summary>
        /// Characters from fast consecutive keystrokes, joined into scanBarCode when Enter arrives
        /// within the allowed gap.
        /// </summary>
        private List<string> _barcode = new List<string>();   //扫码枪输入的条码

        /// <summary>
        /// Filled by ProcessCmdKey just before DoScanBarCodeEvent runs for the same Enter key; if
        /// the gap was too long, the previous value stays.
        /// </summary>
        public string scanBarCode = "";   //扫码枪输入的条码

        /// <summary>
        /// Keeps the card loop running; it is cleared when the form closes, and the loop exits at
        /// its next check.
        /// </summary>
        private bool readICCard = false; // 是否处于读卡会员支付状态
        /// <summary>
        /// Guards orderPayType between the card loop's WaitPay-to-Paying switch and a whole
        /// scale-loop pass, so a weighing that rebinds the order cannot overlap the start of a card
        /// payment.
        /// </summary>
        private readonly object payStateLock = new object(); // 支付状态切换与自动取重互斥
        string upLoadRslt = "";

        /// <summary>
        /// A card still on the reader with this ID is refused. The ID is cleared when a search
        /// finds no card, so lifting the card and placing it again allows its next use.
        /// </summary>
        private string lastPayCardID = ""; // 上笔支付的会员卡号
        /// <summary>
        /// Split payments already taken; while any exist, the card loop declines with a message
        /// instead of charging the whole order.
        /// </summary>
        public List<OnePayInfo> payedList = new List<OnePayInfo>(); // 已付金额明细

        #region 读卡操作

        /// <summary>
        /// 读卡会员支付
        /// </summary>
        void ICCardPay()
        {
            // Each pass sleeps first, then checks in order: payment state, shift, an order with
            // rows and nonzero count and total, and no split payments. Only after all of these
            // pass is the reader opened, so an idle form never talks to the reader.
            while (readICCard)
            {
                Thread.Sleep(500);

                if (this.orderPayType != OrderPayType.WaitPay)
                {
                    continue;
                }

                // The shift check runs before any card I/O; on failure it shows a message and
                // tries again next pass.
                var shiftRslt = this.CheckShift();
                if (!shiftRslt.IsDefaultBizSuccess)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        lbErroMessage.Text = "班别信息不正确";
                    }));
                    continue;
                }

                // Empty or zero-value orders are never charged; the loop simply waits.
                if (this.gridOrderList.Rows.Count < 1 || orderCnt == 0 || orderAmt == 0)
                {
                    continue;
                }

                if (payedList.Count > 0)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        lbErroMessage.Text = "存在组合支付";
                    }));
                    continue;
                }

                var msg = "";

                try
                {
                    Rslt<bool> boolRslt = default(Rslt<bool>);

                    // A failed connect shows the reader's message; the outer finally still closes
                    // the reader for this pass.
                    boolRslt = IcCardHelper.Connect();
                    if (!boolRslt.Data)
                    {
                        this.Invoke(new MethodInvoker(() => { lbErroMessage.Text = boolRslt.Message; }));
                        continue;
                    }

                    // When no card is found, lastPayCardID is cleared, so a card that was removed
                    // and placed again is treated as a new payment.
                    boolRslt = IcCardHelper.SearchCard();
                    if (!boolRslt.Data)
                    {
                        this.Invoke(new MethodInvoker(() =>
                        {
                            lbErroMessage.Text = boolRslt.Message;
                        }));
                        IcCardHelper.CloseConnect();
                        lastPayCardID = "";
                        continue;
                    }

                    // When online, pending card flows and logs are uploaded first, except when
                    // IcCardHQDefOffline and DownMbInfo are both set and SPC_IcCardAsMagcard is
                    // not. A failed upload blocks every card payment until it succeeds.
                    if (WebConnectHelper.IsOnLine())
                    {
                        if (!myBaseInfo.IcCardHQDefOffline || !TDConfig.DownMbInfo || myBaseInfo.SPC_IcCardAsMagcard)
                        {
                            var rslt = new ActMbCard().UploadCardFlowAndLog(myBaseInfo.MaxMbCardFlowTId, myBaseInfo.MaxMbLogTId);
                            if (!rslt.IsDefaultBizSuccess)
                            {
                                this.Invoke(new MethodInvoker(() =>
                                {
                                    lbErroMessage.Text = "尚有会员交易未上传,不可继续会员交易。\r\n上传出错：" + rslt.Message;
                                }));
                                IcCardHelper.CloseConnect();
                                continue;
                            }
                        }
                    }

                    //2. 读卡，判断合法性
                    string cardID = "";
                    Rslt<string> strRslt = default(Rslt<string>);
                    decimal mbDiscAmt = 0;
                    TDMbType mbType = null;
                    TDMbInfo mbInfo = null;
                    TDMbCard mbCard = null;

                    // The flow-number key is the POS number followed by the accounting date as
                    // yyyyMMdd; the Data from GetMaxFlowNo becomes this payment's TranFlowNo on
                    // every record.
                    var curParam = string.Concat(myBaseInfo.PosNo, Convert.ToDateTime(myBaseInfo.AccDate).ToString("yyyyMMdd"));
                    var maxFlowNoRslt = new ActTranPay().GetMaxFlowNo(curParam);
                    var newFlowNo = maxFlowNoRslt.Data;
                    decimal tmpCardAmtRead = 0;
                    decimal ye_beforePay = 0;
                    // The card ID is read with the configured private key; on failure the reader
                    // is closed and the next pass retries.
                    strRslt = IcCardHelper.ReadCardID(myBaseInfo.IcCardPrivateKey);
                    if (!strRslt.IsDefaultBizSuccess)
                    {
                        this.Invoke(new MethodInvoker(() =>
                        {
                            lbErroMessage.Text = strRslt.Message;
                        }));
                        IcCardHelper.CloseConnect();
                        continue;
                    }

                    cardID = strRslt.Data;

                    // Only the pass that switches WaitPay to Paying under the lock goes on. If the
                    // state changed after the earlier unlocked check, or the order emptied, the
                    // card is read but nothing is charged.
                    bool startPay = false;
                    lock (payStateLock)
                    {
                        if (orderPayType == OrderPayType.WaitPay && orderData.Count > 0)
                        {
                            orderPayType = OrderPayType.Paying;
                            startPay = true;
                        }
                    }
                    if (startPay)
                    {

                        // With SPC_IcCardAsMagcard, the card ID is handed to DoBarCodeMbPay, and
                        // none of the balance, flow-record or card-write steps below run.
                        if (myBaseInfo.SPC_IcCardAsMagcard)
                        {
                            IcCardHelper.Beep();
                            this.DoBarCodeMbPay(cardID, false);
                            IcCardHelper.CloseConnect();
                        }
                        else
                        {
                            GuestDisplaysHelper.WritePayMent(custDisplayerPort, "会员支付");

                            // Every failure below sets msg before continue. The finally then
                            // closes the reader, sets the state back to WaitPay and shows msg in
                            // red. A branch that continued with msg empty would leave the order in
                            // Paying.
                            try
                            {
                                #region --卡消费--

                                #region 0 读取本地卡信息
                                mbType = null;
                                mbInfo = null;
                                mbCard = null;

                                // With downloaded data and the offline default, card, member and
                                // type are read from local tables as a chain: card ID to member
                                // number, then to type ID. Otherwise the online API returns all
                                // three at once, and being offline counts as a failure.
                                if (TDConfig.DownMbInfo && myBaseInfo.IcCardHQDefOffline)
                                {
                                    var cardRslt = new ActMbCard().GetOneByCardID(cardID);
                                    if (!cardRslt.IsDefaultBizSuccess)
                                    {
                                        msg = cardRslt.Message;
                                        continue;
                                    }
                                    mbCard = cardRslt.Data;
                                    var infoRslt = new ActMbInfo().GetOneByMbNo(mbCard.MbNo);
                                    if (!infoRslt.IsDefaultBizSuccess)
                                    {
                                        msg = infoRslt.Message;
                                        continue;
                                    }
                                    mbInfo = infoRslt.Data;
                                    var typeRslt = new ActMbType().GetOneByTypeID(mbInfo.Mbtype);
                                    if (!typeRslt.IsDefaultBizSuccess)
                                    {
                                        msg = typeRslt.Message;
                                        continue;
                                    }
                                    mbType = typeRslt.Data;
                                }
                                else
                                {
                                    if (WebConnectHelper.IsOnLine())
                                    {
                                        var mbInfoAPIRslt = new ActMbInfo().GetOneMbInfo(cardID);

                                        if (mbInfoAPIRslt.isSucceed)
                                        {
                                            mbType = mbInfoAPIRslt.entity.mbType;
                                            mbInfo = mbInfoAPIRslt.entity.mbInfo;
                                            mbCard = mbInfoAPIRslt.entity.mbCard;
                                        }
                                        else
                                        {

                                            msg = mbInfoAPIRslt.message;
                                            continue;
                                        }
                                    }
                                    else
                                    {

                                        msg = "网络已断开";
                                        continue;
                                    }
                                }

                                #endregion

                                #region 1 基础判断

                                // 1.1 会员必须是本门店的
                                if (mbType.LcMbFlag.Value == 1 && mbInfo.WarehouseID != myBaseInfo.WarehouseId)
                                {
                                    msg = "该会员不是本店会员,不可消费";
                                    continue;
                                }

                                // 1.2 必须是持卡会员
                                if (mbType.MbCardProp.ToUpper() != "LC")
                                {
                                    msg = "该会员不是持卡类型会员,不可消费";
                                    continue;
                                }

                                // 1.3 必须是有金额处理
                                if (mbType.AmtFlag.ToUpper() != "Y")
                                {
                                    msg = "该会员不是储值会员,不可消费";
                                    continue;
                                }

                                // 1.4 状态必须是：正常
                                if (mbInfo.CardState != "正常")
                                {
                                    msg = "该会员状态为[" + mbInfo.CardState + "],不可消费";
                                    continue;
                                }

                                // 1.5 有效期限制判断
                                if (myBaseInfo.IcCardDateLimit)
                                {
                                    // A missing limit is treated as today and passes. Both sides
                                    // are cut to the day, so a card still pays on its last valid
                                    // day and is refused from the next day on.
                                    mbInfo.MbDateLimit = mbInfo.MbDateLimit == null ? DateTime.Now : mbInfo.MbDateLimit;
                                    var nowTime = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd"));
                                    var endTime = Convert.ToDateTime(Convert.ToDateTime(mbInfo.MbDateLimit).ToString("yyyy-MM-dd"));
                                    if (DateTime.Compare(nowTime, endTime) > 0)
                                    {
                                        msg = "该会员已超过有效期,不可消费";
                                        continue;
                                    }
                                }

                                #region 2.1.1 会员促销

                                // 会员促销

                                var discSaleChangeRslt = new DiscSaleChange().Pm_ChangeDetail(ref orderData, true, mbType.SpPriceFlag.NotNullOrEmpty("N").ToUpper() == "Y");
                                if (!discSaleChangeRslt.IsDefaultBizSuccess)
                                {
                                    Tools._ErrorLog.Insert("会员促销出错：\r\n" + discSaleChangeRslt.Message);
                                }

                                mbDiscAmt = 0;

                                // 会员折扣
                                var actMbCardBLL = new ActMbCard();
                                // The discount amount from MbDisc is kept even when the call
                                // reports failure; a nonzero value adds a second flow record and a
                                // second log entry below.
                                var mbDiscRslt = actMbCardBLL.MbDisc(mbType, ref orderData);
                                if (!mbDiscRslt.IsDefaultBizSuccess)
                                {
                                    Tools._ErrorLog.Insert("会员折扣出错：\r\n" + mbDiscRslt.Message);
                                }
                                mbDiscAmt = mbDiscRslt.Data;

                                // 判断会员促销后，金额发生变化的话，需要重新计算订单 金额
                                GetOrderDetails();

                                #endregion

                                #region 2 读卡余额判断

                                tmpCardAmtRead = 0;
                                // The balance is read only after repricing, so the sufficiency
                                // check uses the final total.
                                var ye_beforePayRslt = IcCardHelper.ReadCardAmt();
                                if (!ye_beforePayRslt.IsDefaultBizSuccess)
                                {
                                    msg = ye_beforePayRslt.Message;
                                    continue;
                                }
                                tmpCardAmtRead = ye_beforePayRslt.Data;
                                ye_beforePay = tmpCardAmtRead;

                                // The customer display shows the balance before the check, so even
                                // a refused card shows it.
                                GuestDisplaysHelper.WritePayMent(custDisplayerPort, "会员余额:" + ye_beforePay.ToString("0.00"));

                                // 判断卡余额
                                decimal CardCostAmt = 0;
                                // Example: a balance of 50.00, a CardCostAmt of 10.00 and an order
                                // of 45.00 give 40.00 < 45.00, so payment is refused. An order of
                                // 40.00 passes and leaves exactly the floor on the card.
                                ConvertHelper.TryParseDecimal(mbType.CardCostAmt.ToString(), out CardCostAmt);
                                if (tmpCardAmtRead - CardCostAmt < orderAmt)
                                {
                                    msg = string.Concat("卡余额(", tmpCardAmtRead.ToString("0.00"), ")不足,保底金额[", CardCostAmt.ToString("0.00"), "]\r\n本次消费：", orderAmt.ToString(), " 元");
                                    GuestDisplaysHelper.WriteOrderRemark(custDisplayerPort, "卡余额(" + tmpCardAmtRead.ToString("0.00") + ")不足");
                                    continue;
                                }

                                // If the card just charged is still on the reader, a dialog is
                                // shown on the UI thread. The card must be lifted, which clears
                                // lastPayCardID, before it can pay again.
                                if (!string.IsNullOrEmpty(this.lastPayCardID) && cardID == this.lastPayCardID)
                                {
                                    msg = "该卡已消费过,请重新刷卡";
                                    var formL = new FormLoading(this, msg, 0, 0, -99999, FormLoading.WorkMode.MbCardPay);
                                    MethodInvoker form = new MethodInvoker(() =>
                                    {
                                        formL.ShowDialog(this);
                                        formL.Dispose();
                                    });
                                    this.Invoke(form);
                                    continue;
                                }
                                #endregion

                                #region 3，写卡交易流水，写卡余额
                                // One timestamp is shared by every record of this payment,
                                // alongside the shared TranFlowNo.
                                var nowDt = DateTime.Now;

                                var cardflowList = new List<TDMbCardFlow>();
                                var cardflow_1 = new TDMbCardFlow()
                                {
                                    TAccount = mbCard.TAccount,
                                    WarehouseID = myBaseInfo.WarehouseId,
                                    CardID = cardID,
                                    MbNo = mbCard.MbNo,
                                    PhysiNo = "",
                                    OperDate = nowDt,
                                    AddType = "S",
                                    AddAmt = -orderAmt,
                                    RealAmt = -orderAmt,
                                    RemainAmt = 0,
                                    LastCardAmt = tmpCardAmtRead - orderAmt,
                                    OperId = TDConfig.LoginUserID,
                                    Remark = "前台消费",
                                    PosNo = myBaseInfo.PosNo,
                                    UploadStatus = "N",
                                    Accdate = myBaseInfo.AccDate,
                                    ShiftFlowNo = "",    // 班别流水号，会员消费不用考虑班别
                                    TranFlowNo = newFlowNo,
                                    AddScore = 0,
                                    TranFlowNoHD = "",
                                    PaidFlag = "N",
                                    DiscountAmt = 0,
                                    PayWay = "",
                                    MbExt = mbCard.MbExt,
                                    SalesMan = "",
                                    OutTradeNo = "",
                                    OrgCardId = "",
                                };
                                // The unique number is the POS number, AddType, the time to the
                                // millisecond and a sequence suffix. The 001 and 002 suffixes,
                                // along with the different AddType, keep the sale record and
                                // discount record apart although they share a timestamp.
                                cardflow_1.UniqueFlowNo = myBaseInfo.PosNo + cardflow_1.AddType + nowDt.ToString("yyyyMMddHHmmssfff") + "001";
                                cardflowList.Add(cardflow_1);

                                // The discount record carries no balance change; it stores the
                                // discount and the paid amount and links to the sale through
                                // TranFlowNo.
                                if (mbDiscAmt != 0)
                                {
                                    var cardflow_2 = new TDMbCardFlow()
                                    {
                                        TAccount = mbCard.TAccount,
                                        WarehouseID = myBaseInfo.WarehouseId,
                                        CardID = cardID,
                                        MbNo = mbCard.MbNo,
                                        PhysiNo = mbCard.MbNo,
                                        OperDate = nowDt,
                                        AddType = "Y",
                                        AddAmt = 0,
                                        RealAmt = 0,
                                        RemainAmt = 0,
                                        LastCardAmt = 0,

                                        OperId = TDConfig.LoginUserID,
                                        Remark = "会员折扣(正常销售)",
                                        PosNo = myBaseInfo.PosNo,
                                        UploadStatus = "N",
                                        Accdate = myBaseInfo.AccDate,
                                        ShiftFlowNo = "",    // 班别流水号，会员消费不用考虑班别
                                        TranFlowNo = newFlowNo,
                                        AddScore = 0,
                                        TranFlowNoHD = "",
                                        PaidFlag = "N",
                                        DiscountAmt = mbDiscAmt,
                                        PaidAmt = orderAmt,
                                        PayWay = "",
                                        MbExt = mbCard.MbExt,
                                        SalesMan = "",
                                        OutTradeNo = "",
                                        OrgCardId = "",
                                        TranSaleAmt = orderAmt,
                                    };
                                    cardflow_2.UniqueFlowNo = myBaseInfo.PosNo + cardflow_2.AddType + nowDt.ToString("yyyyMMddHHmmssfff") + "002";
                                    cardflowList.Add(cardflow_2);
                                }

                                // The member log mirrors the flow list: one consumption entry with
                                // the negative amount, plus a discount entry when mbDiscAmt is
                                // nonzero.
                                var logList = new List<TDMbLog>();
                                var log_1 = new TDMbLog()
                                {
                                    TAccount = mbCard.TAccount,
                                    WarehouseID = myBaseInfo.WarehouseId,
                                    MbNo = mbCard.MbNo,
                                    MbState = "消费",
                                    MbRemark = string.Format("-{0}前台消费", orderAmt.ToString("0.00")),
                                    OperID = TDConfig.LoginUserID,
                                    OperDate = nowDt,
                                    MbExt = mbCard.MbExt,
                                };
                                logList.Add(log_1);
                                if (mbDiscAmt != 0)
                                {
                                    var log_2 = new TDMbLog()
                                    {
                                        TAccount = mbCard.TAccount,
                                        WarehouseID = myBaseInfo.WarehouseId,
                                        MbNo = mbCard.MbNo,
                                        MbState = "会员折扣(正常销售)",
                                        MbRemark = mbDiscAmt.ToString("0.00"),
                                        OperID = TDConfig.LoginUserID,
                                        OperDate = nowDt,
                                        MbExt = mbCard.MbExt,
                                    };
                                    logList.Add(log_2);
                                }

                                SQLiteConnection conn_Mb; SQLiteTransaction trans_Mb;
                                // WriteCard hands back its connection and open transaction through
                                // out parameters, so the local records stay uncommitted until the
                                // card itself has been debited. On failure, whichever of the two
                                // was opened is released here.
                                var wrtieCardRslt = new ActMbCard().WriteCard(cardflowList, logList, cardID, tmpCardAmtRead - orderAmt, out conn_Mb, out trans_Mb);
                                if (!wrtieCardRslt.IsDefaultBizSuccess)
                                {
                                    if (trans_Mb != null)
                                    {
                                        trans_Mb.Dispose();
                                    }
                                    if (conn_Mb != null)
                                    {
                                        conn_Mb.Close();
                                        conn_Mb.Dispose();
                                    }

                                    msg = wrtieCardRslt.Message;
                                    continue;
                                }

                                // 消费dll

                                ye_beforePayRslt = IcCardHelper.JianAmt((uint)(orderAmt * 100), (uint)(tmpCardAmtRead * 100));
                                // The debit call above passes amounts in hundredths, so 12.34
                                // becomes 1234, and the uint cast drops any further digits (12.345
                                // also becomes 1234). If the debit fails, the transaction is
                                // rolled back so the database records no charge the card did not
                                // take.
                                if (!ye_beforePayRslt.IsDefaultBizSuccess)
                                {
                                    trans_Mb.Rollback();
                                    trans_Mb.Dispose();
                                    conn_Mb.Close();
                                    conn_Mb.Dispose();

                                    msg = ye_beforePayRslt.Message;
                                    continue;
                                }
                                // The returned data is taken as the new card balance and shown on
                                // the customer display.
                                tmpCardAmtRead = ye_beforePayRslt.Data;

                                // The commit happens only after a successful card debit, keeping
                                // the local flow records in step with the card balance.
                                trans_Mb.Commit();
                                trans_Mb.Dispose();
                                conn_Mb.Close();
                                conn_Mb.Dispose();
                                #endregion

                                // The SMS runs on a separate task so the loop does not wait for
                                // it; it receives the balance read before payment, not the new
                                // one.
                                new Task(() => //添加Task
                                {
                                    SendMbSms(MbSmsType.MbSaleAmtSms, mbInfo.MbName, mbInfo.MbMobile, orderAmt, ye_beforePay, (decimal)mbCard.CardCurrScore);
                                }).Start();

                                #region 后续处理

                                msg = "支付成功";
                                GuestDisplaysHelper.WriteOrderRemark(custDisplayerPort, "支付成功,卡余额:" + tmpCardAmtRead.ToString("0.00"));

                                IcCardHelper.Beep();

                                #endregion

                                // Recorded only after success, so the next pass refuses the same
                                // card if it is still on the reader.
                                lastPayCardID = cardID;

                                #endregion

                                #endregion

                            }
                            catch (Exception ex)
                            {
                                // Any exception inside the payment becomes msg, so the finally
                                // restores WaitPay and shows the error.
                                Tools._ErrorLog.Insert("IC卡支付出错\r\n" + ex.Message);
                                msg = ex.Message;
                                continue;
                            }
                            finally
                            {
                                IcCardHelper.CloseConnect();

                                // This runs on every exit from the payment block, including each
                                // continue; the outer finally closes the reader once more.
                                if (!msg.IsNullOrEmpty())
                                {
                                    MethodInvoker method;
                                    if (msg != "支付成功")
                                    {
                                        orderPayType = OrderPayType.WaitPay;
                                        method = new MethodInvoker(() =>
                                        {
                                            this.lbErroMessage.ForeColor = Color.Red;
                                            this.lbErroMessage.Text = msg;
                                        });
                                    }
                                    else
                                    {
                                        // On success, payAmt is set on this thread. Then the local
                                        // member name update and PayEnd run on the UI thread with
                                        // type D, the flow number and the card ID; the card ID is
                                        // passed a second time only when a discount was given.
                                        this.payAmt = orderAmt;
                                        method = new MethodInvoker(() =>
                                        {
                                            new ActMbInfo().UpdateLocalMbName(mbInfo);
                                            this.PayEnd("D", "", newFlowNo, mbCard.CardID, mbDiscAmt == 0 ? "" : mbCard.CardID, 0);
                                        });
                                    }
                                    this.Invoke(method);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Tools._ErrorLog.Insert("读卡出错\r\n" + ex.Message);
                    // An exception outside the inner payment block returns a Paying order to
                    // WaitPay so a later pass can try again.
                    if (orderPayType == OrderPayType.Paying)
                    {
                        orderPayType = OrderPayType.WaitPay;
                    }
                }
                finally
                {
                    // The reader is closed at the end of every pass, even after the inner finally
                    // already closed it.
                    Tools.IcCardHelper.CloseConnect();
                }
            } // end while
        }
        #endregion

        #region 更新 半连 商品

        /// <summary>
        /// The net weight stored from an earlier pass; a new reading must equal it for the
        /// stability count to grow.
        /// </summary>
        decimal weightValueOne = 0;

        /// <summary>
        /// The net weight accepted once the reading is stable; it is set on the UI thread before
        /// the grid is rebound.
        /// </summary>
        decimal weightValue = 0;

        /// <summary>
        /// Keeps the scale loop running; it is cleared when the form closes.
        /// </summary>
        bool WeightKeepWork = false;

        /// <summary>
        /// Gate for automatic weighing. The loop clears it itself when the shift check fails or no
        /// product is bound, and never sets it back to true.
        /// </summary>
        public bool CanWeightWork = false;

        /// <summary>
        /// Counts passes whose reading matched the stored candidate.
        /// </summary>
        int WeightCnt = 0;

        /// <summary>
        /// 编辑状态 - 自动取重时不操作
        /// </summary>
        public bool OrderEditing = false;

        /// <summary>
        /// Monitor.Enter with a ref flag lets the finally release the lock only if it was actually
        /// taken. The lock is held across the Invoke calls, so the UI work of a pass completes
        /// before a card payment can switch the state.
        /// </summary>
        void WeightFood()
        {
            while (WeightKeepWork)
            {
                string msg = "";

                Thread.Sleep(300);
                bool payStateLocked = false;
                try
                {
                    Monitor.Enter(payStateLock, ref payStateLocked);
                    // While a payment is in progress, weighing skips so the grid is not rebound
                    // under it.
                    if (orderPayType == OrderPayType.Paying)
                    {
                        continue;
                    }

                    if (!CanWeightWork || OrderEditing)
                    {
                        continue;
                    }

                    var rsltShift = CheckShift();
                    if (!rsltShift.IsDefaultBizSuccess)
                    {
                        CanWeightWork = false;
                        this.Invoke(new MethodInvoker(() =>
                        {
                            lbAIRslt.Text = rsltShift.Message;
                        }));
                        continue;
                    }


                    // A scale that is not in automatic mode makes the pass skip quietly, without
                    // clearing CanWeightWork.
                    if (!WeightHelper.IsAutoWeightWorking())
                    {
                        continue;
                    }

                    if (WeightFoodInfo == null)
                    {
                        CanWeightWork = false;
                        this.Invoke(new MethodInvoker(() =>
                        {
                            lbAIRslt.Text = string.Concat("未绑定称重商品");
                        }));
                        continue;
                    }

                    // Net weight is the scale reading minus the configured tray weight; for
                    // example, a reading of 0.650 with a tray of 0.150 gives 0.500.
                    var weightValueThisTime = WeightHelper.weightValue - TDConfig.CanPanWeight;
                    this.Invoke(new MethodInvoker(() =>
                    {
                        // 餐盘重量 已减去
                        lbWeight.Text = weightValueThisTime.ToString();
                    }));

                    // A finished order stays on screen while anything remains on the scale. Only a
                    // reading of zero or below reaches the restart below and clears it.
                    if (orderPayType == OrderPayType.PayEnd && weightValueThisTime > 0)
                    {
                        continue;
                    }

                    // This reads as (stored value nonzero and reading differs) or reading not
                    // positive. With 0.500 stored, a reading of 0.510 restarts with 正在取重..., and a
                    // reading of zero or below restarts with 请放置餐盘. A positive reading while the
                    // stored value is 0 falls through and is stored.
                    if (weightValueOne != 0 && weightValueThisTime != weightValueOne || weightValueThisTime <= 0)
                    {
                        msg = weightValueThisTime <= 0 ? "请放置餐盘" : "正在取重...";
                        this.Invoke(new MethodInvoker(() =>
                        {
                            ReStart(OrderPayType.CanNotPay);
                        }));
                        continue;
                    }

                    weightValueOne = weightValueThisTime;

                    // Acceptance happens only on the pass where the count equals AICheckTimes
                    // exactly; any other count skips the pass. With AICheckTimes 3 and a count
                    // starting at 0, the third matching pass accepts.
                    WeightCnt++;
                    if (WeightCnt != TDConfig.AICheckTimes)
                    {
                        continue;
                    }

                    // Setting OrderEditing stops this loop at the gate above until OrderEditing is
                    // cleared.
                    if (TDConfig.AIEditingAfterAI)
                    {
                        OrderEditing = true;
                    }

                    // 安全起见，这那么一下，提示AI成功
                    if (TDConfig.PayAfterPayButton)
                    {
                        // A single space is not empty, so the finally writes it to lbAIRslt and
                        // blanks the previous prompt.
                        msg = " ";
                    }

                    // All grid and state changes run on the UI thread while this thread still
                    // holds payStateLock.
                    this.Invoke(new MethodInvoker(() =>
                    {
                        ClearThisTimeAIRslt();

                        this.weightValue = weightValueThisTime;

                        BindGridOrder();

                        // Only a positive total moves the order to WaitPay here; with
                        // PayAfterPayButton the state is left unchanged.
                        if (orderAmt > 0 && !TDConfig.PayAfterPayButton)
                        {
                            orderPayType = OrderPayType.WaitPay;

                            if (TDConfig.PlayPayPlease)
                            {
                                if (TDConfig.PlayOrderAmt)
                                {
                                    // The total is rounded to two decimals through its text form
                                    // before it is spoken.
                                    SoundHelper.PlayPayPlease(orderAmt.ToString("F2").ConvertToDecimal());
                                }
                                else
                                {
                                    SoundHelper.PlaySound(TDConfig.Sound_PayPlease);
                                }
                            }
                        }
                    }));
                }
                catch (Exception e)
                {
                    // Errors are logged and shown in lbAIRslt, and the loop keeps running.
                    Tools._ErrorLog.Insert("自动取重\r\n" + e.Message);
                    msg = e.Message;
                }
                finally
                {
                    if (payStateLocked)
                    {
                        Monitor.Exit(payStateLock);
                    }
                    // The message is shown after the lock is released; the continue statements in
                    // this pass also run through here.
                    if (!msg.IsNullOrEmpty())
                    {
                        this.Invoke(new MethodInvoker(() =>
                        {
                            lbAIRslt.Text = msg;
                        }));
                    }
                }
            } // end and while
        }


        #endregion

        /// <summary>
        /// 初始化
        /// </summary>
        public FormWeight()
        {
            InitializeComponent();
            panelOrderDiv.Dock = DockStyle.Fill;
            SetAllBackColor(this);
            lbAIRslt.Text = "";
            StartPosition = FormStartPosition.CenterScreen;
            // The size is recorded before the window is maximized at the end of the constructor.
            this.formInitWidth = this.Width;
            this.formInitHeight = this.Height;

            // Columns come from the designer; turning off generation stops data binding from
            // adding more, and the code below addresses them by index.
            gridOrderList.AutoGenerateColumns = false;

            {
                gridOrderList.ColumnHeadersDefaultCellStyle.Font = new Font("微软雅黑", 15, FontStyle.Bold);
                gridOrderList.DefaultCellStyle.Font = new Font("微软雅黑", 15, FontStyle.Bold);

                gridOrderList.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridOrderList.Columns[2].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridOrderList.Columns[3].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;

                // 数量，重量，金额 的排序
                gridOrderList.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
                gridOrderList.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
                gridOrderList.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;

                // 重量的展示
                gridOrderList.Columns[2].DefaultCellStyle.Format = TDConfig.WtDevRoundOp;


                int space = 5;
                // Five equal buttons with 5-pixel gaps: a 520-pixel panel gives (520 − 20) / 5 =
                // 100-pixel buttons at x = 0, 105, 210, 315 and 420. Both button panels use the
                // width measured from panelCameraButtons.
                int BtnWidth = (panelCameraButtons.Width - space * 4) / 5;
                int BtnHeight = panelCameraButtons.Height - space;
                for (int i = 0; i < panelCameraButtons.Controls.Count; i++)
                {
                    panelCameraButtons.Controls[i].Width = BtnWidth;
                    panelCameraButtons.Controls[i].Height = BtnHeight;
                    panelCameraButtons.Controls[i].Location = new Point((BtnWidth + space) * i, 0);
                }
                for (int i = 0; i < panelAIMoreButtons.Controls.Count; i++)
                {
                    panelAIMoreButtons.Controls[i].Width = BtnWidth;
                    panelAIMoreButtons.Controls[i].Height = BtnHeight;
                    panelAIMoreButtons.Controls[i].Location = new Point((BtnWidth + space) * i, 0);
                }
                // The right panel takes what remains after four buttons with their gaps, plus one
                // gap; with 520 pixels, 520 − 420 + 5 = 105.
                panelOrderRight.Width = (panelCameraButtons.Width - (BtnWidth + space) * 4) + space;
            }

            // 等待结算的图
            pictureBoxWaitPay.Dock = DockStyle.Fill;
            pictureBoxWaitPay.SizeMode = PictureBoxSizeMode.Zoom;
            // The path is built from the application base directory; Load throws if the image file
            // is missing.
            pictureBoxWaitPay.Load(AppDomain.CurrentDomain.BaseDirectory + "/BackImg/WeightFood.png");
            this.WindowState = FormWindowState.Maximized;
        }


        #region 快捷键

        // 扫码枪动作
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // This local named Convert hides System.Convert for the rest of the method.
            KeysConverter Convert = new KeysConverter();
            var input = Convert.ConvertToString(keyData);
            // Mono names the digit keys "D0".."D9" where .NET gives "0".."9".
            if (keyData >= Keys.D0 && keyData <= Keys.D9)
            {
                input = ((char)keyData).ToString();
            }

            #region 扫码枪

            // Environment.TickCount counts milliseconds; the gap since the last buffered character
            // decides whether keystrokes belong to one scan.
            var ticks = System.Environment.TickCount;
            var diffTicks = ticks - _barcodeSTime;

            // A long gap means typing or a new scan, so the buffer is discarded; an Enter that
            // arrives with stale characters is logged.
            if (diffTicks > TDConfig.ScanBarcodeTimes)// 已经中断
            {
                if (keyData == Keys.Enter && _barcode.Count > 0)
                {
                    Tools._ErrorLog.Insert("时间间隔(" + diffTicks + ")过大-----------------------清空扫码");
                }
                _barcode.Clear();
            }
            else
            {
                // Within the gap, Enter completes the scan. For example, with ScanBarcodeTimes at
                // 50, characters arriving 10 ms apart followed by Enter give their concatenation
                // in scanBarCode.
                if (keyData == Keys.Enter && _barcode.Count > 0)
                {
                    // 读取扫码枪信息
                    // 更新提示信息
                    scanBarCode = String.Join("", (string[])_barcode.ToArray());
                    _barcode.Clear();
                }
            }

            // Only one-character key names are buffered, so Enter and modifier combinations are
            // left out; each buffered key restarts the gap timer.
            if (input.Length == 1)
            {
                _barcode.Add(input);
                _barcodeSTime = ticks;
            }

            #endregion

            // 快捷键
            switch (keyData)
            {
                // This key combination is consumed with no action.
                case Keys.Control | Keys.Back | Keys.LButton:
                    return true;
                case Keys.Up:
                    // 上
                    if (gridOrderList.Rows.Count > 0)
                    {
                       // With no selection the first row becomes current; otherwise the cursor
                       // moves one row up unless it is already at the top.
                       if (gridOrderList.SelectedRows.Count < 1)
                        {
                            gridOrderList.CurrentCell = gridOrderList.Rows[0].Cells[0];
                        }
                        else
                        {
                            var rowIndex = gridOrderList.SelectedRows[0].Index;
                            if (rowIndex != 0)
                            {
                                gridOrderList.CurrentCell = gridOrderList.Rows[rowIndex - 1].Cells[0];
                            }
                        }
                        // Stores the new row index for actions on the selected line.
                        this.orderFoodIndex = gridOrderList.SelectedRows[0].Index;
                        return true;
                    }
                    break;
                case Keys.Down:
                    // 下
                    if (gridOrderList.Rows.Count > 0)
                    {
                        // With no selection the first row becomes current; otherwise the cursor
                        // moves one row down unless it is already on the last row.
                        if (gridOrderList.SelectedRows.Count < 1)
                        {
                            gridOrderList.CurrentCell = gridOrderList.Rows[0].Cells[0];
                        }
                        else
                        {
                            var rowIndex = gridOrderList.SelectedRows[0].Index;
                            if (rowIndex != gridOrderList.Rows.Count - 1)
                            {
                                gridOrderList.CurrentCell = gridOrderList.Rows[rowIndex + 1].Cells[0];
                            }
                        }
                        this.orderFoodIndex = gridOrderList.SelectedRows[0].Index;
                        return true;
                    }
                    break;
                // Subtract starts payment and still passes the key on to the base handler.
                case Keys.Subtract:
                    Tools._ErrorLog.Insert("[结算]--快捷键");
                    this.BtnPayClick();
                    break;
                case Keys.Add:
                    BtnAddFoodClick();
                    return true;
                case Keys.Multiply: // 数量修改
                    BtnSaleQtyClick();
                    return true;
                case Keys.Delete: // 删除
                    BtnOrderDelClick();
                    break;
                case Keys.F2:
                    BtnOrderClearClick();
                    break;
                case Keys.F3: // 重新识别
                    Tools._ErrorLog.Insert("重新识别--快捷键");
                    DoBtnRePictureClick();
                    break;
                // Enter always arrives here after the buffer logic above and is consumed, so it
                // never reaches the focused control.
                case Keys.Enter: // 扫码枪 && 快捷键排队
                    DoScanBarCodeEvent();
                    return true;
                default:
                    break;
            }
            // Keys not handled above go on to default processing.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion

        #region MyRegion

        /// <summary>
        /// A control whose foreground or background equals the color (248,192,148) takes the
        /// configured colors. A control with no children whose background matched also gets
        /// TDConfig.ForeColor.
        /// </summary>
        void SetBackColor(Control control)
        {
            // 如果是字体的话，不改
            if (control.ForeColor == Color.FromArgb(248, 192, 148))
            {
                control.ForeColor = TDConfig.BackColor;
            }
            if (control.BackColor == Color.FromArgb(248, 192, 148))
            {
                control.BackColor = TDConfig.BackColor;
                if (control.Controls.Count == 0)
                {
                    control.ForeColor = TDConfig.ForeColor;
                }
            }
        }

        /// <summary>
        /// 无论传进来的是哪个control，都会继续遍历 该 control 里所有 control
        /// 
        /// </summary>
        /// <param name="fatherControl"></param>
        public void SetAllBackColor(Control fatherControl)
        {
            // When the configured back color is that same color, nothing would change, so the walk
            // is skipped.
            if (TDConfig.BackColor == Color.FromArgb(248, 192, 148))
            {
                return;
            }

            SetBackColor(fatherControl);

            // Each child is recolored and, if it has children, recursed into. The recursive call
            // recolors it again, which changes nothing once its colors no longer match.
            foreach (Control control in fatherControl.Controls)
            {
                SetBackColor(control);

                if (control.Controls.Count > 0)
                {
                    SetAllBackColor(control);
                }
            }
        }
        #endregion

        private void FormAIFood_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing the flags ends both loops at their next check; the scale is closed right
            // away, so a pass already running may still finish.
            WeightKeepWork = false;
            this.readICCard = false;
            this.ClosetCustDisplayerPort();
            WeightHelper.CloseWeight();
        }


    }
}
