/*
 * Runs a split-payment dialog in which the order total taken from a FormWeight parent is settled
 * by several payments of different kinds. GetPaymentList builds one button per allowed method, and
 * BtnPayMent_Click sends each payment down one of three paths: member cards through a FormLoading
 * dialog, WxBarcode, AliBarcode and ysfbarcode methods through DoMobilePay, and all others through
 * DoPay, each ending with a OnePayInfo on payedList. ShowPayListInfo redraws the paid rows and
 * totals them, then ShowPayAmtInfo derives what is unpaid and the change. Undo and clear route
 * entries through DoRtnPayInfo and ReadCard, and checkout hands off to the parent's
 * PayEndForPayTogether.
 */
using BLL;
using BLL.HuiYuan;
using BLL.LanveRex;
using BLL.QianTai;
using CL.BaseModel;
using JalriTia.Extension;
using Models.HuiYuan;
using Models.LanveRex;
using Models.QianTai;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Models;
using Tools;
using MELMEMEX.Common.Client.Pay;


namespace CalriVo
{
    public partial class FormPayWayTogether : FormBase
    {
        /// <summary>
        /// Only builds the controls: formAIFood stays null and no payment buttons or amounts are
        /// loaded, while most handlers in this class dereference formAIFood.
        /// </summary>
        public FormPayWayTogether()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The order of the calls below matters: GetPaymentList sizes its buttons from
        /// panelPayment, which InitializeComponent must already have laid out, and ShowPayListInfo
        /// must total payedList before ShowPayAmtInfo can derive unPayedAmt, which BtnPayMent_Click
        /// and btnPayEnd_Click test.
        /// </summary>
        public FormPayWayTogether(FormWeight formAIFood)
        {
            InitializeComponent();
            this.formAIFood = formAIFood;

            // This is the parent's list object itself, not a copy, so every Add or RemoveAt in
            // this form also changes formAIFood.payedList, and payments already on that list when
            // the form opens are shown and counted.
            this.payedList= formAIFood.payedList;

            this.payedAmt = 0;
            // Read once here; a later change to the parent's orderAmt is not picked up while this
            // form is open.
            this.orderAmt = this.formAIFood.orderAmt;

          

            this.payCardID = "";

            //加载付款方式
            this.GetPaymentList();

            //显示付款信息
            this.ShowPayListInfo();
            //显示付款金额信息
            this.ShowPayAmtInfo();
        }

        /// <summary>
        /// Parent form; this form reads its order amount, payment list and myBaseInfo settings, and
        /// writes sellDAmt and orderPayType back to it.
        /// </summary>
        public FormWeight formAIFood;

        //订单金额
        public decimal orderAmt = 0;
        //已付金额
        public decimal payedAmt = 0;
        //未付金额
        public decimal unPayedAmt = 0;

        /// <summary>
        /// 付款列表
        /// </summary>
        public List<TDPayment> paymentList = new List<TDPayment>();


        //本次操作支付方式
        public TDPayment thisTimePayment;
        //本次操作支付金额
        public decimal thisTimePayAmt = 0M;
        //本次操作支付会员卡或支付条码
        public string payCardID;
        /// <summary>
        /// Cleared by DoMobilePay and DoPay before each attempt; DoMobilePay reads it after the
        /// barcode dialog closes and classifies it with formAIFood.GetPayWayByBarcode.
        /// </summary>
        public string payBarCode;
        //本次操作支付结果
        public Rslt<bool> thisTimePayRslt;


        //已付款列表
        public List<OnePayInfo> payedList = new List<OnePayInfo>();



        //会员卡列表
        public List<TDMbTypeInfoCard> mbTypeInfoCardList = new List<TDMbTypeInfoCard>();
        /// <summary>
        /// Member chosen in the FormMbInfoList dialog during DoMbPay's online lookup; DoMbPay sets
        /// it to null before showing the dialog, so null afterwards means nobody was picked.
        /// </summary>
        public TDMbTypeInfoCard mbTypeInfoCard;
      

        /// <summary>
        /// Trade number of a finished mobile payment. DoMobilePay treats an empty value after
        /// FormMobilePay closes as failure, and otherwise stores it on the TDTranPay so that
        /// DoRtnPayInfo can pass it to ReturnPay when the payment is undone.
        /// </summary>
        public string outTradeNo;
        /// <summary>
        /// Clears the designer placeholder text so the message line starts blank.
        /// </summary>
        private void FormPayWayTogether_Load(object sender, EventArgs e)
        {
            lbPayMsg.Text = "";
        }

        #region 付款列表

        /// <summary>
        /// Fetches all payment methods, keeps the allowed ones and fills panelPayment with a grid
        /// of five buttons per row; a button's position in the grid equals its method's index in
        /// paymentList, and that index is carried in the button name.
        /// </summary>
        private void GetPaymentList()
        {
            // Reset first, so when the fetch fails or nothing passes the filter, paymentList is
            // empty rather than holding stale methods.
            paymentList = new List<TDPayment>();

            Rslt<List<TDPayment>> rsltTDPayment = new ActPayment().GetPaymentList("", "");
            if (!rsltTDPayment.IsDefaultBizSuccess)
            {
                MessageBox.Show(rsltTDPayment.Message);
                return;
            }

            // Every method must have PayStatus "Y" and none of the excluded PayNo values, and
            // then either no NetPay or one of the barcode NetPay values. An empty NetPay is
            // accepted before the ToLower call is reached.
            paymentList = rsltTDPayment.Data.Where(p => p.PayStatus == "Y"
                  && p.PayNo != "0"
                  && p.PayNo != "1"
                  && p.PayNo != "E"
                  && (p.NetPay.IsNullOrEmpty() || p.NetPay == "WxBarcode"
                  || p.NetPay == "AliBarcode"
                  || p.NetPay.ToLower() == "ysfbarcode")
            ).ToList();



            if (paymentList == null || paymentList.Count == 0)
            {
                MessageBox.Show("未获取到付款方式");
                return;
            }





            // btnTotal gives at least a full 5×5 grid, padded with blank buttons. Above 25
            // methods, the count is raised to the next multiple of five: 27 gives 27 + 5 − 2 = 30.
            // A count that is already a multiple of five gains a whole row: 30 gives 35.
            int btnPerLine = 5;
            int btnTotal = paymentList.Count <= 25 ? 25 : paymentList.Count + btnPerLine - paymentList.Count % btnPerLine;




            for (int i = 0; i < btnTotal; i++)
            {
                int row = i / btnPerLine;
                int col = i % btnPerLine;

                Button newButton = new Button();
                // Each button takes a fifth of the panel minus six 3-pixel gaps. For a 508×479
                // panel: width (508 − 18) / 5 = 98, height (479 − 18) / 5 = 92, and column 2
                // starts at X = 3 + 101 × 2 = 205.
                newButton.Height = (panelPayment.Height - 3 * (btnPerLine + 1)) / btnPerLine;
                newButton.Width = (panelPayment.Width - 3 * (btnPerLine + 1)) / btnPerLine;
                newButton.Location = new Point() { X = 3 + (newButton.Width + 3) * col, Y = 3 + (newButton.Height + 3) * row };
                // The numeric suffix after "_" is how BtnPayMent_Click finds the method again, so
                // the name format and the index must stay in step with paymentList.
                newButton.Name = "btnPayment_" + i.ToString();
                if (i < paymentList.Count)
                {
                    newButton.Text = paymentList[i].PayName;
                    newButton.Click += this.BtnPayMent_Click;
                }
                else
                {
                    // Blank filler buttons get no Click handler, so clicking one does nothing.
                    newButton.Text = "";
                }

                this.panelPayment.Controls.Add(newButton);
            }

            // With more than 25 buttons the grid runs past five rows, and panelPayment, which has
            // AutoScroll on, is widened by 20 pixels.
            if (btnTotal > 25)
            {
                panelPayment.Width = panelPayment.Width + 20;
            }
        }

        /// <summary>
        /// Handles one payment: picks the method from the button name, asks for an amount with
        /// FormNumber, records it through the member, mobile or plain path, optionally opens the
        /// cash drawer, and redraws the paid list. Any exception is shown in a message box.
        /// </summary>
        private void BtnPayMent_Click(object sender, EventArgs e)
        {
            Button btnPayMent = (Button)sender;




            // unPayedAmt is updated only by ShowPayAmtInfo, so this check depends on the list
            // having been redrawn after the last change; zero or negative (change is already due)
            // blocks any further payment.
            if (unPayedAmt <= 0)
            {
                MessageBox.Show("无需支付更多金额");
                return;
            }

            try
            {

                int btnIndex;
                // "btnPayment_3".Split('_')[1] gives "3", which is the index into paymentList.
                if (!ConvertHelper.TryParseInt(btnPayMent.Name.Split('_')[1], out btnIndex))
                {
                    MessageBox.Show("支付方式有误");
                    return;
                }
                thisTimePayment = paymentList[btnIndex];

                // PayNo "D" is the member-card method, which is refused while the parent's
                // IcCard_Using setting is "0".
                if (thisTimePayment.PayNo == "D" && formAIFood.myBaseInfo.IcCard_Using == "0")
                {
                    MessageBox.Show("尚未开通会员支付功能");
                    return;
                }





                // Zeroed before the dialog so that an amount left from an earlier payment is not
                // reused; after the dialog, zero means nothing was entered and the method does
                // nothing more.
                this.thisTimePayAmt = 0M;

                // Up to 1000 over the unpaid amount is allowed, and the excess shows as change.
                // Methods whose FlagGroup starts with "x" or "X" are capped at exactly the unpaid
                // amount; for example, with 80.00 unpaid the cap is 1080.00 normally and 80.00 for
                // such a method.
                decimal thisTimeMaxPayAmt = unPayedAmt + 1000;//此次支付最大金额

                if(thisTimePayment.FlagGroup[0].ToString().ToUpper() == "X")//不允许多付的支付方式
                {
                    thisTimeMaxPayAmt = unPayedAmt;
                }
                FormNumber frmNum = new FormNumber(this, thisTimeMaxPayAmt);
                frmNum.ShowDialog();
                frmNum.Dispose();

                if (thisTimePayAmt > 0)
                {
                    // Checked again after the dialog, so that a method whose first FlagGroup
                    // character is X never takes more than is unpaid, even if the dialog returned
                    // more.
                    if (thisTimePayAmt > unPayedAmt)
                    {
                        if (thisTimePayment.FlagGroup[0].ToString().ToUpper() == "X")//不允许多付的支付方式
                        {
                            MessageBox.Show("支付金额过大");
                            return;
                        }
                    }


                    // Member payments run in a FormLoading dialog; this method assigns no value to
                    // thisTimePayRslt on that branch, so the check below reads whatever value the
                    // field holds once the dialog closes.
                    if (thisTimePayment.PayNo == "D")
                    {
                        FormLoading frmLoading = new FormLoading(this, FormLoading.WorkMode.MbCardPayForPayTogether);
                        frmLoading.ShowDialog();
                        frmLoading.Dispose();

                    }
                    else
                    {

                        if (!thisTimePayment.NetPay.IsNullOrEmpty())
                        {
                            if (thisTimePayment.NetPay == "AliBarcode" || thisTimePayment.NetPay == "WxBarcode" || thisTimePayment.NetPay.ToLower() == "ysfbarcode")
                            {
                                // Barcode methods need a network; when offline the attempt ends
                                // here and nothing is recorded.
                                if (!Tools.http.WebConnectHelper.IsOnLine())
                                {
                                    MessageBox.Show("您的电脑处于断网状态,无法使用移动支付方式!", formAIFood.myBaseInfo.AppName);
                                    return;
                                }
                                thisTimePayRslt = DoMobilePay();
                            }
                            else
                            {
                                thisTimePayRslt = DoPay();
                            }
                        }
                        else
                        {
                            thisTimePayRslt = DoPay();

                        }
                    }



                    // A failed result shows its message and skips the cash-drawer step and the
                    // redraw; each recorder adds to payedList only on success, so the list is
                    // unchanged.
                    if (!thisTimePayRslt.Data)
                    {
                        MessageBox.Show(thisTimePayRslt.Message);
                        return;
                    }



                    // A FlagGroup of at least 11 characters whose 11th character (index 10) is 'Y'
                    // opens the cash drawer with the configured printer and drawer. Shorter
                    // strings skip the step.
                    if (thisTimePayment.FlagGroup.Length > 10 )
                    {
                        if (thisTimePayment.FlagGroup.ToArray()[10] == 'Y')
                        {
                            DriverCashHelper.OpenDriverCash(TDConfig.PrinterName, TDConfig.CashBox);
                        }
                    }
                   


                    // Redraws the rows, which also recomputes payedAmt, unPayedAmt and the change.
                    this.ShowPayListInfo();


                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }


        #region  支付处理

        /// <summary>
        /// Pays thisTimePayAmt from a stored-value member card. It reads the card ID from the IC
        /// reader or from a text dialog, loads the member from the local database or online, runs
        /// the eligibility and balance checks, debits the chip when there is one, and appends a
        /// OnePayInfo with one card flow and one log entry. Each failure puts its message on
        /// lbPayMsg and returns a false result.
        /// </summary>
        public Rslt<bool> DoMbPay(bool isICCard)
        {
            lbPayMsg.Text = "";
            // Cleared so that in the dialog branch an empty payCardID afterwards means no card
            // number was given, which the check below rejects.
            payCardID = "";
            // Starts as a failure. Only the final success path replaces it, so the finally block
            // beeps for successful payments alone.
            Rslt<bool> mbPayRslt = new Rslt<bool>().BizErrorRslt(null, false);
            try
            {
                string strError;
                #region 读卡号
                if (isICCard)
                {
                    Rslt<bool> rsltConnect = IcCardHelper.Connect();
                    if (!rsltConnect.Data)
                    {
                        strError = rsltConnect.Message;
                        lbPayMsg.Text = strError;
                        return rsltConnect;
                    }
                    rsltConnect = IcCardHelper.SearchCard();
                    if (!rsltConnect.Data)
                    {
                        strError = rsltConnect.Message;
                        lbPayMsg.Text = strError;
                        return rsltConnect;
                    }
                    // The chip ID is read with the private key from the parent's base info; if any
                    // of the three reader steps fails, the method returns with that step's message
                    // before anything is debited.
                    Rslt<string> rsltReadCardID = IcCardHelper.ReadCardID(formAIFood.myBaseInfo.IcCardPrivateKey);
                    if (!rsltReadCardID.IsDefaultBizSuccess)
                    {
                        strError = rsltReadCardID.Message;
                        lbPayMsg.Text = strError;
                        return new Rslt<bool>().BizErrorRslt(strError, false);
                    }
                    payCardID = rsltReadCardID.Data;
                }
                else
                {
                    FormOneText frmOneText = new FormOneText(this, FormOneTextType.ReadCardID);
                    frmOneText.ShowDialog();
                    frmOneText.Dispose();
                }

                #endregion
                if (payCardID.IsNullOrEmpty())
                {
                    lbPayMsg.Text = "卡号不能为空";
                    return new Rslt<bool>().BizErrorRslt(lbPayMsg.Text, false);
                }
                #region 使用本地数据库

                TDMbType ret_mbType = null;
                TDMbInfo ret_mbInfo = null;
                TDMbCard ret_mbCard = null;

                // Local tables are used only for a chip card (not in magnetic-card mode) when
                // IcCardHQDefOffline is set and TDConfig.DownMbInfo is true; every other case
                // needs the online lookup below, or stops when offline.
                if (isICCard && formAIFood.myBaseInfo.IcCardHQDefOffline && !formAIFood.myBaseInfo.SPC_IcCardAsMagcard && TDConfig.DownMbInfo)
                {
                    Rslt<TDMbCard> rsltOneCard = new ActMbCard().GetOneByCardID(payCardID);
                    if (!rsltOneCard.IsDefaultBizSuccess)
                    {
                        lbPayMsg.Text = rsltOneCard.Message;
                        return new Rslt<bool>().BizErrorRslt(lbPayMsg.Text, false);
                    }
                    ret_mbCard = rsltOneCard.Data;

                    Rslt<TDMbInfo> rsltOneMb = new ActMbInfo().GetOneByMbNo(ret_mbCard.MbNo);
                    if (!rsltOneMb.IsDefaultBizSuccess)
                    {
                        lbPayMsg.Text = rsltOneMb.Message;
                        return new Rslt<bool>().BizErrorRslt(lbPayMsg.Text, false);
                    }
                    ret_mbInfo = rsltOneMb.Data;


                    Rslt<TDMbType> rsltOneType = new ActMbType().GetOneByTypeID(ret_mbInfo.Mbtype);
                    if (!rsltOneType.IsDefaultBizSuccess)
                    {
                        lbPayMsg.Text = rsltOneType.Message;
                        return new Rslt<bool>().BizErrorRslt(lbPayMsg.Text, false);
                    }
                    ret_mbType = rsltOneType.Data;
                }
                else
                {
                    #region 使用云端连接

                    if (Tools.http.WebConnectHelper.IsOnLine())
                    {
                        mbTypeInfoCardList = new List<TDMbTypeInfoCard>();
                        mbTypeInfoCard = null;
                        // The typed or read ID is sent as the phone argument of GetMbByPhone, and
                        // all matches are kept in mbTypeInfoCardList for the FormMbInfoList
                        // dialog, which gets this form and is expected to leave the chosen match
                        // in mbTypeInfoCard.
                        APIRslt<List<TDMbTypeInfoCard>> rslt = ((ActBase)(new ActMbInfo())).GetMbByPhone(payCardID, "", "application/json");
                        if (!rslt.isSucceed)
                        {
                            lbPayMsg.Text = rslt.message;
                            return new Rslt<bool>().BizErrorRslt(lbPayMsg.Text, false);
                        }
                        else
                        {
                            mbTypeInfoCardList = rslt.entity;
                        }
                        FormMbInfoList frmMbInfoList = new FormMbInfoList(this);
                        frmMbInfoList.ShowDialog();
                        frmMbInfoList.Dispose();
                        if (mbTypeInfoCard != null)
                        {
                            ret_mbType = mbTypeInfoCard.mbType;
                            ret_mbInfo = mbTypeInfoCard.mbInfo;
                            ret_mbCard = mbTypeInfoCard.mbCard;
                            // payCardID is replaced by the chosen card's own ID, so the flow
                            // records below use the matched card rather than whatever was entered.
                            payCardID = ret_mbCard.CardID;
                        }
                        else
                        {
                            lbPayMsg.Text = "未选择会员";
                            return new Rslt<bool>().BizErrorRslt(lbPayMsg.Text, false);
                        }
                    }
                    else
                    {
                        lbPayMsg.Text = "网络已断开";
                        return new Rslt<bool>().BizErrorRslt(lbPayMsg.Text, false);
                    }



                    #endregion
                }


                #endregion






                #region 条件判断

                if (!isICCard && formAIFood.myBaseInfo.IcCard_Using == "2" && !formAIFood.myBaseInfo.SPC_IcCardAsMagcard && ret_mbInfo.MbExt.ToUpper() != "WX")//全部线上模式且此卡没有真实读卡(不是磁条卡)
                {
                    lbPayMsg.Text = "未找到该会员";
                    return new Rslt<bool>().BizErrorRslt(lbPayMsg.Text, false);
                }



                // Checked as an else-if chain: a member type with LcMbFlag 1 must belong to this
                // warehouse, the card property must be LC or WX (any case), and AmtFlag must be Y.
                // The first rule that fails sets the message.
                if (ret_mbType.LcMbFlag.Value == 1 && ret_mbInfo.WarehouseID != formAIFood.myBaseInfo.WarehouseId)
                {
                    lbPayMsg.Text = "该会员不是本店会员,不可消费";
                    return new Rslt<bool>().BizErrorRslt(lbPayMsg.Text, false);
                }
                else if (ret_mbType.MbCardProp.ToUpper() != "LC" && ret_mbType.MbCardProp.ToUpper() != "WX")
                {
                    lbPayMsg.Text = "该会员不是持卡会员,不可消费";
                    return new Rslt<bool>().BizErrorRslt(lbPayMsg.Text, false);
                }
                else if (ret_mbType.AmtFlag.ToUpper() != "Y")
                {
                    lbPayMsg.Text = "该会员不是储值会员,不可消费";
                    return new Rslt<bool>().BizErrorRslt(lbPayMsg.Text, false);
                }

                if (ret_mbInfo.CardState != "正常")
                {
                    lbPayMsg.Text = "该会员状态为[" + ret_mbInfo.CardState + "],不可操作";
                    return new Rslt<bool>().BizErrorRslt(lbPayMsg.Text, false);
                }

                if (formAIFood.myBaseInfo.IcCardDateLimit)
                {
                    // A missing expiry date is treated as today. Only the date parts are compared,
                    // so a card expiring today still passes; one that expired yesterday is
                    // refused.
                    ret_mbInfo.MbDateLimit = ret_mbInfo.MbDateLimit == null ? DateTime.Now : ret_mbInfo.MbDateLimit;
                    if (DateTime.Compare(Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd")), Convert.ToDateTime(Convert.ToDateTime(ret_mbInfo.MbDateLimit).ToString("yyyy-MM-dd"))) > 0)
                    {
                        lbPayMsg.Text = "该会员已超过有效期,不可操作";
                        return new Rslt<bool>().BizErrorRslt(lbPayMsg.Text, false);
                    }
                }




                //多次支付时,检查是否已用该卡支付过
                for (int i = 0; i < payedList.Count; i++)
                {
                    // A card may be used only once per order. Only entries that carry card flows
                    // and member data take part in the comparison, so other payment kinds are
                    // ignored.
                    if (payedList[i].MbCardFlowList.Count > 0 && payedList[i].MbTypeInfoCard != null)
                    {
                        if (payedList[i].MbTypeInfoCard.mbCard.CardID == ret_mbCard.CardID)
                        {
                            lbPayMsg.Text = "该会员已消费过,不可操作\r\n可撤销后重新消费";
                            return new Rslt<bool>().BizErrorRslt(lbPayMsg.Text, false);
                        }
                    }

                }



                //本次消费金额是否超出余额

                decimal thisTimeCalAmt = 0;
                #region


                // The balance is read from the chip for real IC cards and from the record's
                // CardCurrAmt for others, and it is the value the chip debit and LastCardAmt below
                // are based on.
                if (isICCard && !formAIFood.myBaseInfo.SPC_IcCardAsMagcard)
                {
                    Rslt<decimal> rsltReadCardAmt = IcCardHelper.ReadCardAmt();
                    if (!rsltReadCardAmt.IsDefaultBizSuccess)
                    {
                        lbPayMsg.Text = rsltReadCardAmt.Message;
                        return new Rslt<bool>().BizErrorRslt(lbPayMsg.Text, false);
                    }
                    thisTimeCalAmt = rsltReadCardAmt.Data;
                }
                else
                {
                    thisTimeCalAmt = ret_mbCard.CardCurrAmt.Value;
                }





                //卡保留金额检查
                decimal CardCostAmt = 0;
                ConvertHelper.TryParseDecimal(ret_mbType.CardCostAmt.ToString(), out CardCostAmt, 0M);
                // The reserve amount stays on the card. With a balance of 100.00, CardCostAmt
                // 20.00 and a payment of 90.00: 100 − 20 = 80 < 90, so the payment is refused.
                if (thisTimeCalAmt - CardCostAmt < thisTimePayAmt)
                {
                    lbPayMsg.Text = "卡余额(" + thisTimeCalAmt.ToString("0.00") + ")不足,保底金额[" + CardCostAmt.ToString("0.00") + "]\r\n本次消费：" + thisTimePayAmt.ToString() + " 元";
                    return new Rslt<bool>().BizErrorRslt(lbPayMsg.Text, false);
                }

                #endregion


                #endregion

                #region 付款处理



                //更新会员卡姓名
                new ActMbInfo().UpdateLocalMbName(ret_mbInfo);


                //IC卡扣款
                if (isICCard && !formAIFood.myBaseInfo.SPC_IcCardAsMagcard)
                {
                    // The chip takes whole cents: 12.34 becomes 1234 for the payment and for the
                    // current balance. This happens before the payment record is added, and a
                    // failed debit returns without adding one.
                    Rslt<decimal> rsltJianAmt = IcCardHelper.JianAmt((uint)(thisTimePayAmt * 100), (uint)(thisTimeCalAmt * 100));
                    if (!rsltJianAmt.IsDefaultBizSuccess)
                    {
                        lbPayMsg.Text = rsltJianAmt.Message;
                        return new Rslt<bool>().BizErrorRslt(lbPayMsg.Text, false);
                    }
                }



                OnePayInfo onePayInfo = new OnePayInfo();
                onePayInfo.MbTypeInfoCard = new TDMbTypeInfoCard() { mbCard = ret_mbCard, mbInfo = ret_mbInfo, mbType = ret_mbType };
                onePayInfo.Payment = thisTimePayment;
                onePayInfo.TranPayInfo = new TDTranPay()
                {
                    TAccount = Convert.ToInt32(formAIFood.myBaseInfo.TAccount),
                    WarehouseId = formAIFood.myBaseInfo.WarehouseId,
                    FlowNo = "",
                    AccDate = formAIFood.myBaseInfo.AccDate,
                    ItemSeq = 0,
                    GrosalAmt = 0,
                    DiscAmt = 0,
                    SaleAmt = 0,
                    RoomNo = "",
                    DeskNo = "",
                    IsInRoom = "N",
                    PayWay = "D",
                    SellWay = "A",
                    CardNo = payCardID,
                    VipNo = "",
                    CoinNo = "RMB",
                    CoinRate = 1,
                    PayAmt = thisTimePayAmt,
                    OperDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                    OperId = TDConfig.LoginUserID,
                    SaleMan = TDConfig.LoginUserID,
                    Remark = "",
                    VoucherNo = "",
                    ShiftFlowNo = formAIFood.myBaseInfo.ShiftNo,
                    UploadFlag = "N",
                    SaleQty = 0,
                    OutTradeNo = "",
                };
                DateTime dtNow = DateTime.Now;
                List<TDMbCardFlow> mbCardFlowList = new List<TDMbCardFlow>();
                // AddAmt and RealAmt are negative for the spend, and LastCardAmt is the balance
                // afterwards; DoRtnPayInfo later negates AddAmt to find how much to refund.
                TDMbCardFlow mbCardFlow = new TDMbCardFlow
                {
                    TAccount = ret_mbCard.TAccount,
                    WarehouseID = formAIFood.myBaseInfo.WarehouseId,
                    CardID = payCardID,
                    MbNo = ret_mbCard.MbNo,
                    PhysiNo = "",
                    OperDate = dtNow,
                    AddType = "S",
                    AddAmt = -thisTimePayAmt,
                    RealAmt = -thisTimePayAmt,
                    RemainAmt = 0,
                    LastCardAmt = thisTimeCalAmt - thisTimePayAmt,
                    OperId = TDConfig.LoginUserID,
                    Remark = "前台消费",
                    PosNo = formAIFood.myBaseInfo.PosNo,
                    UploadStatus = "N",
                    Accdate = formAIFood.myBaseInfo.AccDate,
                    ShiftFlowNo = "",
                    TranFlowNo = "",
                    AddScore = 0,
                    TranFlowNoHD = "",
                    PaidFlag = "N",
                    DiscountAmt = 0,
                    PayWay = "",
                    MbExt = ret_mbCard.MbExt,
                    SalesMan = "",
                    OutTradeNo = "",
                    OrgCardId = "",
                };
                mbCardFlowList.Add(mbCardFlow);
                // The unique number is PosNo, then "S", then the time to the millisecond, then
                // "001"; for example PosNo "01" gives "01S" + yyyyMMddHHmmssfff + "001".
                mbCardFlow.UniqueFlowNo = formAIFood.myBaseInfo.PosNo + mbCardFlow.AddType + dtNow.ToString("yyyyMMddHHmmssfff") + "001";



                onePayInfo.MbCardFlowList = mbCardFlowList;
                List<TDMbLog> mbLogList = new List<TDMbLog>();
                TDMbLog mbLog = new TDMbLog
                {
                    TAccount = ret_mbCard.TAccount,
                    WarehouseID = formAIFood.myBaseInfo.WarehouseId,
                    MbNo = ret_mbCard.MbNo,
                    MbState = "消费",
                    MbRemark = string.Format("-{0}前台消费", thisTimePayAmt.ToString("0.00")),
                    OperID = TDConfig.LoginUserID,
                    OperDate = dtNow,
                    MbExt = ret_mbCard.MbExt,
                };
                mbLogList.Add(mbLog);
                onePayInfo.MbLogList = mbLogList;
                // Added only after every check and the chip debit have succeeded, so payedList
                // gains an entry only when the card payment went through.
                payedList.Add(onePayInfo);


                #endregion


                mbPayRslt = new Rslt<bool>().BizSuccessRslt(null, true);
                return mbPayRslt;

            }
            catch (Exception ex)
            {
                lbPayMsg.Text = ex.Message;
                return new Rslt<bool>().BizErrorRslt(lbPayMsg.Text, false);
            }
            finally
            {
                // The reader is closed on every exit of an IC-card attempt, including failures and
                // exceptions; the beep sounds only when mbPayRslt was set to success.
                if (isICCard)
                {
                    if (mbPayRslt.Data)
                    {
                        IcCardHelper.Beep();
                    }

                    IcCardHelper.CloseConnect();
                }


            }
        }



        /// <summary>
        /// Takes a scanned payment code, checks that its type matches the chosen method's NetPay,
        /// runs the payment through FormMobilePay, and records it together with the trade number
        /// that payment produced.
        /// </summary>
        private Rslt<bool> DoMobilePay()
        {
            lbPayMsg.Text = "";
            payBarCode = "";
            try
            {
                FormOneText frmOneText = new FormOneText(this, FormOneTextType.GetMobilePayCode);
                frmOneText.ShowDialog();
                frmOneText.Dispose();

                //检查条码是否和所选支付方式匹配
                FormWeight.BarcodeType payWay = formAIFood.GetPayWayByBarcode(payBarCode);
                bool isMicroWeb = true;
                switch (payWay)
                {
                    case FormWeight.BarcodeType.WxBarcode:
                        if (thisTimePayment.NetPay.ToLower() != "wxbarcode")
                        {
                            return new Rslt<bool>().BizErrorRslt("支付条码不合法!【" + payBarCode + "】", false);
                        }
                        isMicroWeb = true;
                        break;
                    case FormWeight.BarcodeType.AliBarcode:
                        if (thisTimePayment.NetPay.ToLower() != "alibarcode")
                        {
                            return new Rslt<bool>().BizErrorRslt("支付条码不合法!【" + payBarCode + "】", false);
                        }
                        isMicroWeb = false;
                        break;
                    case FormWeight.BarcodeType.YsfBarcode:
                        if (thisTimePayment.NetPay.ToLower() != "ysfbarcode")
                        {
                            return new Rslt<bool>().BizErrorRslt("支付条码不合法!【" + payBarCode + "】", false);
                        }
                        isMicroWeb = false;
                        break;
                    default:
                        return new Rslt<bool>().BizErrorRslt("支付条码不合法!【" + payBarCode + "】", false);

                }

                // A new client trade number is put on the parent before each attempt, ahead of
                // FormMobilePay being opened.
                formAIFood.clientTradeNo = PayClientUtils.GenOutTradeNo();
                FormMobilePay frmPayProgress = new FormMobilePay(this, FormMobilePayType.MobilePay, thisTimePayment.PayNo, payBarCode, isMicroWeb, thisTimePayAmt.ToString("0.00"));
                frmPayProgress.ShowDialog(this);
                frmPayProgress.Dispose();

                // FormMobilePay clears outTradeNo when it is made, so only this attempt can set it.
                if (this.outTradeNo.IsNullOrEmpty())
                {
                    return new Rslt<bool>().BizErrorRslt("支付失败", false);
                }


                OnePayInfo newPayInfo = new OnePayInfo();
                newPayInfo.Payment = this.thisTimePayment;
                newPayInfo.TranPayInfo = new TDTranPay()
                {
                    TAccount = Convert.ToInt32(formAIFood.myBaseInfo.TAccount),
                    WarehouseId = formAIFood.myBaseInfo.WarehouseId,
                    FlowNo = "",
                    AccDate = formAIFood.myBaseInfo.AccDate,
                    ItemSeq = 0,
                    GrosalAmt = 0,
                    DiscAmt = 0,
                    SaleAmt = 0,
                    RoomNo = "",
                    DeskNo = "",
                    IsInRoom = "N",
                    PayWay = thisTimePayment.PayNo,
                    SellWay = "A",
                    CardNo = "",
                    VipNo = "",
                    CoinNo = "RMB",
                    CoinRate = 1,
                    PayAmt = thisTimePayAmt,
                    OperDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                    OperId = TDConfig.LoginUserID,
                    SaleMan = TDConfig.LoginUserID,
                    Remark = "",
                    VoucherNo = "",
                    ShiftFlowNo = formAIFood.myBaseInfo.ShiftNo,
                    UploadFlag = "N",
                    SaleQty = 0,
                    OutTradeNo = outTradeNo,
                };
                newPayInfo.MbCardFlowList = new List<TDMbCardFlow>();
                newPayInfo.MbLogList = new List<TDMbLog>();
                payedList.Add(newPayInfo);


                return new Rslt<bool>().BizSuccessRslt(null, true);

            }
            catch (Exception ex)
            {
                lbPayMsg.Text = ex.Message;
                return new Rslt<bool>().BizErrorRslt(lbPayMsg.Text, false);
            }
        }


        /// <summary>
        /// Records a payment that needs no card or network step: it appends one OnePayInfo with the
        /// method's PayNo as PayWay and empty card-flow and log lists, and fails only if building
        /// the entry throws.
        /// </summary>
        private Rslt<bool> DoPay()
        {
            lbPayMsg.Text = "";
            payBarCode = "";
            try
            {



                OnePayInfo newPayInfo = new OnePayInfo();
                newPayInfo.Payment = this.thisTimePayment;
                newPayInfo.TranPayInfo = new TDTranPay()
                {
                    TAccount = Convert.ToInt32(formAIFood.myBaseInfo.TAccount),
                    WarehouseId = formAIFood.myBaseInfo.WarehouseId,
                    FlowNo = "",
                    AccDate = formAIFood.myBaseInfo.AccDate,
                    ItemSeq = 0,
                    GrosalAmt = 0,
                    DiscAmt = 0,
                    SaleAmt = 0,
                    RoomNo = "",
                    DeskNo = "",
                    IsInRoom = "N",
                    PayWay = thisTimePayment.PayNo,
                    SellWay = "A",
                    CardNo = "",
                    VipNo = "",
                    CoinNo = "RMB",
                    CoinRate = 1,
                    PayAmt = thisTimePayAmt,
                    OperDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                    OperId = TDConfig.LoginUserID,
                    SaleMan = TDConfig.LoginUserID,
                    Remark = "",
                    VoucherNo = "",
                    ShiftFlowNo = formAIFood.myBaseInfo.ShiftNo,
                    UploadFlag = "N",
                    SaleQty = 0,
                    OutTradeNo = "",
                };
                // Empty rather than null lists, because DoMbPay, DoRtnPayInfo and ShowPayListInfo
                // read Count and iterate these without a null check.
                newPayInfo.MbCardFlowList = new List<TDMbCardFlow>();
                newPayInfo.MbLogList = new List<TDMbLog>();
                payedList.Add(newPayInfo);


                return new Rslt<bool>().BizSuccessRslt(null, true);

            }
            catch (Exception ex)
            {
                lbPayMsg.Text = ex.Message;
                return new Rslt<bool>().BizErrorRslt(lbPayMsg.Text, false);
            }
        }


        #endregion




        #region 显示付款信息

        //显示付款金额信息
        private void ShowPayAmtInfo()
        {
            lbOrderAmt.Text = orderAmt.ToString("0.00");
            lbPayedAmt.Text = payedAmt.ToString("0.00");

            // Negative when more has been paid than is owed. For an order of 100.00 with 120.00
            // paid, unpaid is −20.00: the label shows 0.00, the change shows 20.00 and the
            // parent's sellDAmt becomes 20.
            unPayedAmt = orderAmt - payedAmt;
            lbUnPayAmt.Text = (unPayedAmt >= 0 ? unPayedAmt : 0).ToString("0.00");

            if (unPayedAmt >= 0)
            {
                lbZhaoLing.Text = "0.00";
                formAIFood.sellDAmt = 0;
            }
            else
            {
                lbZhaoLing.Text = (-unPayedAmt).ToString("0.00");
                formAIFood.sellDAmt = -unPayedAmt;
            }


        }

        //显示付款信息
        private void ShowPayListInfo()
        {
            // payedAmt is rebuilt from scratch on each call, so it always equals the sum of PayAmt
            // over payedList when ShowPayAmtInfo runs at the end.
            payedAmt = 0;

            this.panelPayed.Controls.Clear();


            // Each row is split into quarters of the panel width minus 20. With the 401-pixel
            // panel, lbW is 381 and a quarter is 95: the name label is 90 wide at X 5, the amount
            // box 185 wide at X 100, and the undo button 90 wide at X 290.
            int lbW = panelPayed.Width - 20;

            for (int i = payedList.Count - 1; i >= 0; i--)
            {
                payedAmt += payedList[i].TranPayInfo.PayAmt;


                

                Panel newPanel = new Panel();
                newPanel.Height = 50;
                newPanel.Dock = DockStyle.Top;

                this.panelPayed.Controls.Add(newPanel);


               

                Label newLableName = new Label();

                newLableName.Width = lbW / 4 - 5;
                newLableName.TextAlign = ContentAlignment.BottomRight;
                newLableName.Text = payedList[i].Payment.PayName;
                newLableName.Location = new Point() { X = 5, Y = (newPanel.Height - newLableName.Height) / 2 };


                newPanel.Controls.Add(newLableName);


                TextBox txbValue = new TextBox();
                txbValue.BackColor = Control.DefaultBackColor;
                txbValue.ReadOnly = true;
                txbValue.Width = lbW / 4 * 2 - 5;
                txbValue.TextAlign = HorizontalAlignment.Right;
                txbValue.Font = new Font(txbValue.Font.FontFamily, 15, txbValue.Font.Style);
                txbValue.Text = payedList[i].TranPayInfo.PayAmt.ToString("0.00");
                txbValue.Location = new Point() { X = 5 + lbW / 4, Y = (newPanel.Height - txbValue.Height) / 2 };

                newPanel.Controls.Add(txbValue);




                Button btnReturn = new Button();
                btnReturn.Height = 30;
                btnReturn.Width = lbW / 4 - 5;
                btnReturn.Location = new Point() { X = 5 + lbW / 4 * 3, Y = (newPanel.Height - btnReturn.Height) / 2 };
                // The suffix is the entry's index in payedList, which Btn_Click passes on as the
                // entry to reverse; the rows are rebuilt after every change, so the index stays
                // current.
                btnReturn.Name = "btnReturn_" + i.ToString();
                btnReturn.Text = "撤销";
                btnReturn.Click += this.Btn_Click;

                this.panelPayment.Controls.Add(btnReturn);

                newPanel.Controls.Add(btnReturn);






            }

            


            ShowPayAmtInfo();

        }

        #endregion

        #region 撤销付款
        /// <summary>
        /// Reverses one payment after the operator confirms. The row index travels on the button
        /// name into a FormLoading dialog in RtnPayInfo mode, and the list is redrawn in finally
        /// whether the reversal succeeds, fails or throws.
        /// </summary>
        private void Btn_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确定要撤销付款吗?", formAIFood.myBaseInfo.AppName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                return;
            }

            Button btnReturn = (Button)sender;

            try
            {


                int btnIndex;
                if (!ConvertHelper.TryParseInt(btnReturn.Name.Split('_')[1], out btnIndex))
                {
                    MessageBox.Show("支付方式有误");
                    return;
                }

                FormLoading frmLoading = new FormLoading(this, btnIndex, FormLoading.WorkMode.RtnPayInfo);
                frmLoading.ShowDialog();
                frmLoading.Dispose();






            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                ShowPayListInfo();
            }



        }


        #region 反结账
        /// <summary>
        /// Reverses one payedList entry. For member-card entries it re-reads the same card, totals
        /// the refund from its flows and puts the money back on the chip for real IC cards. For
        /// wallet methods it asks ActPay.ReturnPay to refund the stored trade number, and it can
        /// open the cash drawer. It does not remove the entry from payedList.
        /// </summary>
        public Rslt<string> DoRtnPayInfo(int tranPayIndex, bool isICCard, ref decimal cardYe, ref decimal cardRtnAmt)
        {
            OnePayInfo rtnPayInfo = payedList[tranPayIndex];

            List<TDMbCardFlow> cardFlow = rtnPayInfo.MbCardFlowList;
            string mbcardID = "";
            if (cardFlow.Count > 0)
            {
                // Only the first flow's card is read, because DoMbPay stores exactly one flow per
                // payment.
                mbcardID = cardFlow[0].CardID;
                Rslt<TDMbTypeInfoCard> rsltReadCard = ReadCard(mbcardID, isICCard);
                if (!rsltReadCard.IsDefaultBizSuccess)
                {
                    return new Rslt<string>().BizErrorRslt(rsltReadCard.Message, null);
                }
                TDMbTypeInfoCard mbTypeInfoCard = rsltReadCard.Data;
                TDMbType ret_mbType = mbTypeInfoCard.mbType;
                TDMbInfo ret_mbInfo = mbTypeInfoCard.mbInfo;
                TDMbCard ret_mbCard = mbTypeInfoCard.mbCard;

                cardYe = ret_mbCard.CardCurrAmt.Value;

                foreach (TDMbCardFlow cFlow in cardFlow)
                {
                    // Adds to what the caller passed in; a flow with AddAmt −30.00 adds 30.00.
                    cardRtnAmt += -cFlow.AddAmt.Value;
                }

                if (!isICCard || (isICCard && formAIFood.myBaseInfo.SPC_IcCardAsMagcard))
                {
                    // For non-chip cards, and for chips read as magnetic cards, cardYe is lowered
                    // by cardRtnAmt; a real chip keeps the balance ReadCard read from it, and that
                    // balance is passed to AddCardAmt below.
                    cardYe -= cardRtnAmt;
                }




                //退款操作芯片卡
                if (isICCard && !formAIFood.myBaseInfo.SPC_IcCardAsMagcard && cardFlow.Count > 0 && cardRtnAmt > 0)
                {
                    Rslt<decimal> rsltAddCardAmt = IcCardHelper.AddCardAmt(formAIFood.myBaseInfo.IcCardPrivateKey, mbcardID, cardRtnAmt, cardYe);
                    if (!rsltAddCardAmt.IsDefaultBizSuccess)
                    {
                        return new Rslt<string>().BizErrorRslt(rsltAddCardAmt.Message, null);
                    }
                }

            }



            #region  对于线上支付,执行线上反结账


            TDTranPay thisTimeTranPayInfo = rtnPayInfo.TranPayInfo;

            bool doRtnPayment = false;
            bool doMicroPayment = false;
            // Only these five NetPay values (any case) trigger an online refund, and only the two
            // wx values set the micro flag. Every other method is reversed locally, without a
            // network call.
            switch (rtnPayInfo.Payment.NetPay.ToLower())
            {

                case "alipay":
                case "alibarcode":
                case "ysfbarcode":
                    doRtnPayment = true;
                    doMicroPayment = false;
                    break;
                case "wxpay":
                case "wxbarcode":
                    doRtnPayment = true;
                    doMicroPayment = true;
                    break;


            }

            if (doRtnPayment)
            {
                Rslt<PayClientResponse> rsltReturnPay =
                    new ActPay().ReturnPay(formAIFood.myBaseInfo.TAccount.ConvertToInt(0), formAIFood.myBaseInfo.WarehouseId,
                    thisTimeTranPayInfo.PayAmt.ToString("0.00"), formAIFood.myBaseInfo.PaywayChannel,
                    thisTimeTranPayInfo.OutTradeNo, doMicroPayment
                    );
                if (!rsltReturnPay.IsDefaultBizSuccess)
                {
                    _ErrorLog.Insert("反结账失败：outTradeNo[" + thisTimeTranPayInfo.OutTradeNo + "]\r\n" + rsltReturnPay.Message);


                    return new Rslt<string>().BizErrorRslt(rsltReturnPay.Message, null);
                }
                // A call that succeeds at transport level can still be refused; any ResultCode
                // other than 1 is logged with the trade number and treated as failure.
                if (rsltReturnPay.Data.ResultCode != 1)
                {

                    _ErrorLog.Insert("反结账失败：outTradeNo[" + thisTimeTranPayInfo.OutTradeNo + "]\r\n" + rsltReturnPay.Data.ResultMsg);

                    return new Rslt<string>().BizErrorRslt(rsltReturnPay.Message, null);
                }
            }
            #endregion

            if(rtnPayInfo.Payment.FlagGroup.Length > 10 && rtnPayInfo.Payment.FlagGroup[10] == 'Y')
            {
                DriverCashHelper.OpenDriverCash(TDConfig.PrinterName, TDConfig.CashBox);
            }



            return new Rslt<string>().BizSuccessRslt(null, null);

        }
        #endregion  



        /// <summary>
        /// 读卡返回会员信息
        /// </summary>
        /// <param name="oldCardID"></param>
        /// <param name="isICCard"></param>
        /// <returns></returns>
        private Rslt<TDMbTypeInfoCard> ReadCard(string oldCardID, bool isICCard)
        {
            this.payCardID = "";


            try
            {
                string strError;
                #region 读卡号
                if (isICCard)
                {
                    Rslt<bool> rsltConnect = IcCardHelper.Connect();
                    if (!rsltConnect.Data)
                    {
                        strError = rsltConnect.Message;

                        return new Rslt<TDMbTypeInfoCard>().BizErrorRslt(strError, null);
                    }
                    rsltConnect = IcCardHelper.SearchCard();
                    if (!rsltConnect.Data)
                    {
                        strError = rsltConnect.Message;

                        return new Rslt<TDMbTypeInfoCard>().BizErrorRslt(strError, null);
                    }
                    Rslt<string> rsltReadCardID = IcCardHelper.ReadCardID(formAIFood.myBaseInfo.IcCardPrivateKey);
                    if (!rsltReadCardID.IsDefaultBizSuccess)
                    {
                        strError = rsltReadCardID.Message;

                        return new Rslt<TDMbTypeInfoCard>().BizErrorRslt(strError, null);
                    }
                    this.payCardID = rsltReadCardID.Data;
                }
                else
                {
                    this.payCardID = oldCardID;
                }
                #endregion

                // Stops a refund from going onto a different card than the one that paid.
                if (this.payCardID != oldCardID)
                {
                    return new Rslt<TDMbTypeInfoCard>().BizErrorRslt("此卡不是原支付会员卡", null);
                }

                #region 获取会员信息

                TDMbType ret_mbType = null;
                TDMbInfo ret_mbInfo = null;
                TDMbCard ret_mbCard = null;

                if (isICCard && formAIFood.myBaseInfo.IcCardHQDefOffline && !formAIFood.myBaseInfo.SPC_IcCardAsMagcard
                    && TDConfig.DownMbInfo)
                {
                    Rslt<TDMbCard> rsltOneCard = new ActMbCard().GetOneByCardID(this.payCardID);
                    if (!rsltOneCard.IsDefaultBizSuccess)
                    {
                        strError = rsltOneCard.Message;

                        return new Rslt<TDMbTypeInfoCard>().BizErrorRslt(strError, null);
                    }
                    ret_mbCard = rsltOneCard.Data;

                    Rslt<TDMbInfo> rsltOneMb = new ActMbInfo().GetOneByMbNo(ret_mbCard.MbNo);
                    if (!rsltOneMb.IsDefaultBizSuccess)
                    {
                        strError = rsltOneMb.Message;

                        return new Rslt<TDMbTypeInfoCard>().BizErrorRslt(strError, null);
                    }
                    ret_mbInfo = rsltOneMb.Data;


                    Rslt<TDMbType> rsltOneType = new ActMbType().GetOneByTypeID(ret_mbInfo.Mbtype);
                    if (!rsltOneType.IsDefaultBizSuccess)
                    {
                        strError = rsltOneType.Message;

                        return new Rslt<TDMbTypeInfoCard>().BizErrorRslt(strError, null);
                    }
                    ret_mbType = rsltOneType.Data;
                }
                else
                {
                    #region 使用云端连接

                    if (Tools.http.WebConnectHelper.IsOnLine())
                    {
                        Models.APIRslt<TDMbTypeInfoCard> rsltGetMb = ((ActBase)(new ActMbInfo())).GetOneMbInfo(this.payCardID, "", "application/json");
                        if (rsltGetMb.isSucceed)
                        {
                            ret_mbType = rsltGetMb.entity.mbType;
                            ret_mbInfo = rsltGetMb.entity.mbInfo;
                            ret_mbCard = rsltGetMb.entity.mbCard;

                        }
                        else
                        {
                            strError = rsltGetMb.message;

                            return new Rslt<TDMbTypeInfoCard>().BizErrorRslt(strError, null);
                        }
                    }
                    else
                    {
                        strError = "网络已断开";

                        return new Rslt<TDMbTypeInfoCard>().BizErrorRslt(strError, null);
                    }

                    #endregion
                }


                #endregion



                #region 条件判断

                if (!isICCard && formAIFood.myBaseInfo.IcCard_Using == "2" && !formAIFood.myBaseInfo.SPC_IcCardAsMagcard && ret_mbInfo.MbExt.ToUpper() != "WX")//全部线上模式且此卡没有真实读卡(不是磁条卡)
                {
                    strError = "未找到该会员";

                    return new Rslt<TDMbTypeInfoCard>().BizErrorRslt(strError, null);
                }



                if (ret_mbType.LcMbFlag.Value == 1 && ret_mbInfo.WarehouseID != formAIFood.myBaseInfo.WarehouseId)
                {
                    strError = "该会员不是本店会员,不可消费";

                    return new Rslt<TDMbTypeInfoCard>().BizErrorRslt(strError, null);
                }
                else if (ret_mbType.MbCardProp.ToUpper() != "LC" && ret_mbType.MbCardProp.ToUpper() != "WX")
                {
                    strError = "该会员不是持卡会员,不可反结账";

                    return new Rslt<TDMbTypeInfoCard>().BizErrorRslt(strError, null);
                }
                else if (ret_mbType.AmtFlag.ToUpper() != "Y")
                {
                    strError = "该会员不是储值会员,不可反结账";

                    return new Rslt<TDMbTypeInfoCard>().BizErrorRslt(strError, null);
                }

                if (ret_mbInfo.CardState != "正常")
                {
                    strError = "该会员状态为[" + ret_mbInfo.CardState + "],不可操作";

                    return new Rslt<TDMbTypeInfoCard>().BizErrorRslt(strError, null);
                }

                if (formAIFood.myBaseInfo.IcCardDateLimit)
                {
                    ret_mbInfo.MbDateLimit = ret_mbInfo.MbDateLimit == null ? DateTime.Now : ret_mbInfo.MbDateLimit;
                    if (DateTime.Compare(Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd")), Convert.ToDateTime(Convert.ToDateTime(ret_mbInfo.MbDateLimit).ToString("yyyy-MM-dd"))) > 0)
                    {
                        strError = "该会员已超过有效期,不可操作";

                        return new Rslt<TDMbTypeInfoCard>().BizErrorRslt(strError, null);
                    }
                }


                if (isICCard && !formAIFood.myBaseInfo.SPC_IcCardAsMagcard)
                {
                    Rslt<decimal> rsltReadCardAmt = IcCardHelper.ReadCardAmt();
                    if (!rsltReadCardAmt.IsDefaultBizSuccess)
                    {
                        strError = rsltReadCardAmt.Message;

                        return new Rslt<TDMbTypeInfoCard>().BizErrorRslt(strError, null);
                    }
                    // For real chip cards the balance on the chip overrides the database value, so
                    // DoRtnPayInfo's cardYe is what the card itself holds.
                    ret_mbCard.CardCurrAmt = rsltReadCardAmt.Data;
                }

                #endregion



                return new Rslt<TDMbTypeInfoCard>().BizSuccessRslt(null, new TDMbTypeInfoCard() { mbCard = ret_mbCard, mbInfo = ret_mbInfo, mbType = ret_mbType });

            }
            catch (Exception ex)
            {
                string strError = ex.Message;

                return new Rslt<TDMbTypeInfoCard>().BizErrorRslt(strError, null);
            }
            finally
            {
                // CloseConnect runs on every exit, including for non-IC cards; the beep sounds
                // only for a read chip card in magnetic-card mode, whether or not the checks
                // passed.
                if (!payCardID.IsNullOrEmpty() && isICCard && formAIFood.myBaseInfo.SPC_IcCardAsMagcard)
                {

                    IcCardHelper.Beep();
                }


                IcCardHelper.CloseConnect();
            }
        }




        #endregion

        private void btnCal_Click(object sender, EventArgs e)
        {

            Close();
        }

        /// <summary>
        /// Undoes all payments after the operator confirms. Barcode payments, and member payments
        /// under IcCard_Using "2" when not in magnetic-card mode, are reversed through the loading
        /// dialog; other entries are just removed from the list.
        /// </summary>
        private void btnClearPayList_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确定要清空付款吗?", formAIFood.myBaseInfo.AppName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                return;
            }
            try
            {
             

                // Walks backwards, so that RemoveAt(i) only moves entries that have already been
                // visited and the indexes still to come stay valid; an exception stops the loop,
                // and finally still redraws whatever remains.
                for (int i = payedList.Count - 1; i >= 0; i--)
                {
                    OnePayInfo rtnPayInfo = payedList[i];

                    if ((rtnPayInfo.Payment.PayNo == "D" && formAIFood.myBaseInfo.IcCard_Using == "2" && !formAIFood.myBaseInfo.SPC_IcCardAsMagcard)
                        || !rtnPayInfo.Payment.NetPay.IsNullOrEmpty() && (rtnPayInfo.Payment.NetPay == "WxBarcode" || rtnPayInfo.Payment.NetPay == "AliBarcode" || rtnPayInfo.Payment.NetPay.ToLower()== "ysfbarcode"))
                    {
                        FormLoading frmLoading = new FormLoading(this, i, FormLoading.WorkMode.RtnPayInfo);
                        frmLoading.ShowDialog();
                        frmLoading.Dispose();

                    }
                    else
                    {
                        payedList.RemoveAt(i);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                ShowPayListInfo();
            }



        }

        /// <summary>
        /// Checkout is refused while anything is unpaid; otherwise the parent's
        /// PayEndForPayTogether finishes the order, and the form closes only when that call
        /// succeeds.
        /// </summary>
        private void btnPayEnd_Click(object sender, EventArgs e)
        {
            if (unPayedAmt > 0)
            {
                MessageBox.Show("支付金额不足,不可结账");
                return;
            }

            if (!btnPayEnd.Enabled)
            {
                return;
            }

            try
            {
                // The button stays disabled while the parent finishes the order, and the Enabled
                // check above turns away a second click in that time; finally enables it again on
                // every exit.
                btnPayEnd.Enabled = false;

                #region 更新已付款列表


                Rslt<string> rsltPayEnd = formAIFood.PayEndForPayTogether();
                if (rsltPayEnd.IsDefaultBizSuccess)
                {
                    this.Close();
                }
                else
                {
                    MessageBox.Show(rsltPayEnd.Message);
                }


                #endregion


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            finally
            {
                btnPayEnd.Enabled = true;
            }




        }

        /// <summary>
        /// Closing by any route, including after a successful checkout, moves the parent from
        /// Paying back to WaitPay; if the parent's state is no longer Paying, it is left as it is.
        /// </summary>
        private void FormPayWayTogether_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (formAIFood.orderPayType == FormWeight.OrderPayType.Paying)
            {
                formAIFood.orderPayType = FormWeight.OrderPayType.WaitPay;
            }
        }
        #endregion

    }
}
