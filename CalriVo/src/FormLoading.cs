/*
 * Runs in one of six modes. MbCardPay only shows the values passed to its constructor. Every other
 * mode first shows a waiting text, then runs its work from a timer tick after the form is shown,
 * and then either shows a result or closes. Each constructor stores its calling form and inputs in
 * fields, and most modes preset the caller's result field to a failure that the matching Do method
 * later replaces. ShowResult is the one place that paints an outcome, shows the OK button and arms
 * auto-close on success. The calls always run in this order: Load, Shown, TimerWork_Tick, one Do
 * method, then ShowResult or Close.
 */
using CL.BaseModel;
using JalriTia.Extension;
using Models.HuiYuan;
using Models.QianTai;
using System;
using System.Windows.Forms;
using Tools;

namespace CalriVo
{
    /// <summary>
    /// 处理中/处理结果
    /// Either shows a member-card result handed in by the caller, or runs one piece of card or
    /// refund work once the form is on screen and then shows its result. The work result is always
    /// written back to the calling form.
    /// </summary>
    public partial class FormLoading : FormBase
    {
        /// <summary>
        /// 工作模式
        /// </summary>
        public enum WorkMode
        {
            /// <summary>
            /// 会员卡消费结果(只显示)
            /// </summary>
            MbCardPay = 0,
            /// <summary>
            /// 会员充值
            /// </summary>
            MbCardAdd = 1,
            /// <summary>
            /// 组合支付中的会员卡支付
            /// </summary>
            MbCardPayForPayTogether = 2,
            /// <summary>
            /// 组合支付撤销一笔付款
            /// </summary>
            RtnPayInfo = 3,
            /// <summary>
            /// 反结账-非会员卡付款退款
            /// </summary>
            RtnBfPayInfo = 4,
            /// <summary>
            /// 反结账-会员卡付款退款
            /// </summary>
            RtnBfCardPayInfo = 5
        }

        /// <summary>
        /// Marks a balance the caller does not know; no balance lines are shown then.
        /// </summary>
        private const decimal UnknownYe = -99999M;

        /// <summary>
        /// Set once by the constructor. It chooses the waiting text in Load, the Do method run by
        /// TimerWork_Tick, and whether Shown starts any work at all.
        /// </summary>
        private WorkMode workMode;
        /// <summary>
        /// Every constructor sets this, either directly, through InitMbCardAdd or from the calling
        /// form, and Load reads its settings at once. It must not be null.
        /// </summary>
        private FormWeight formAIFood;
        /// <summary>
        /// For a recharge only one of formNumber and formMbAddAmt is set. DoMbCardAdd writes the
        /// result to whichever is non-null, checking formNumber first.
        /// </summary>
        private FormNumber formNumber;
        private FormMbAddAmt formMbAddAmt;
        private FormOrderBfRtn formOrderBfRtn;
        /// <summary>
        /// Set by both pay-together constructors: one pays by member card, the other undoes the
        /// entry at payIndex in payedList.
        /// </summary>
        private FormPayWayTogether formPayWayTogether;

        // 只显示模式
        private string showMsg;
        /// <summary>
        /// Used only in MbCardPay mode. A yeAfter equal to UnknownYe makes Load take the failure
        /// display.
        /// </summary>
        private decimal showYeBefore, showAmt, showYeAfter;

        // 会员充值
        private TDMbType addAmtMbType;
        private TDMbInfo addAmtMbInfo;
        /// <summary>
        /// mbCardYE is treated as the balance before the recharge. The success display adds
        /// mbAddAmt to it to get the new balance rather than reading one back.
        /// </summary>
        private decimal mbAddPayAmt, mbAddAmt, mbCardYE, mbCardScore;
        /// <summary>
        /// A non-empty addOutTradeNo marks a recharge whose money was already collected. It changes
        /// how DoMbCardAdd logs and words a failure.
        /// </summary>
        private string addPayNo, addOutTradeNo;

        // 退款
        private TDTranPay rtnTranPay;
        /// <summary>
        /// Passed on only to DoRtnOrderMb, so the non-card refund mode ignores it.
        /// </summary>
        private string rtnNewFlowNo;
        /// <summary>
        /// Index into formPayWayTogether.payedList. It must still point at the same entry when
        /// DoRtnPayInfo runs, because that entry is removed by this index after a successful undo.
        /// </summary>
        private int payIndex;

        /// <summary>
        /// 会员卡消费结果，只显示。yeAfter 为 -99999 时表示失败信息，不显示余额。
        /// </summary>
        public FormLoading(FormWeight formAIFood, string msg, decimal yeBefore, decimal amt, decimal yeAfter, WorkMode workMode)
        {
            InitializeComponent();
            this.formAIFood = formAIFood;
            this.formAIFood.SetAllBackColor(this);
            this.workMode = workMode;
            this.showMsg = msg;
            this.showYeBefore = yeBefore;
            this.showAmt = amt;
            this.showYeAfter = yeAfter;
        }

        /// <summary>
        /// 会员充值(由数字键盘发起)，结果写入 formNumber.mbAddAmtRslt
        /// </summary>
        public FormLoading(FormNumber formNumber, FormWeight formAIFood, TDMbType mbType, TDMbInfo mbInfo,
            decimal payAmt, decimal addAmt, string payNo, decimal cardYE, decimal cardScore, string outTradeNo, WorkMode workMode)
        {
            InitializeComponent();
            this.formNumber = formNumber;
            // Preset to a failure, so if the dialog closes before DoMbCardAdd writes its result,
            // the number pad reads an unfinished recharge.
            this.formNumber.mbAddAmtRslt = new Rslt<string>().BizErrorRslt("充值未完成", null);
            // Both recharge constructors end here; they differ only in which caller field is
            // preset and later receives the result.
            InitMbCardAdd(formAIFood, mbType, mbInfo, payAmt, addAmt, payNo, cardYE, cardScore, outTradeNo, workMode);
        }

        /// <summary>
        /// 会员充值(由会员充值界面发起)，结果写入 formMbAddAmt.mbAddAmtRslt
        /// </summary>
        public FormLoading(FormMbAddAmt formMbAddAmt, FormWeight formAIFood, TDMbType mbType, TDMbInfo mbInfo,
            decimal payAmt, decimal addAmt, string payNo, decimal cardYE, decimal cardScore, string outTradeNo, WorkMode workMode)
        {
            InitializeComponent();
            this.formMbAddAmt = formMbAddAmt;
            this.formMbAddAmt.mbAddAmtRslt = new Rslt<string>().BizErrorRslt("充值未完成", null);
            InitMbCardAdd(formAIFood, mbType, mbInfo, payAmt, addAmt, payNo, cardYE, cardScore, outTradeNo, workMode);
        }

        /// <summary>
        /// 反结账退款，结果写入 formOrderBfRtn.RtnOrderPayRslt
        /// </summary>
        public FormLoading(FormOrderBfRtn formOrderBfRtn, TDTranPay tranPay, string newFlowNo, WorkMode workMode)
        {
            InitializeComponent();
            this.formOrderBfRtn = formOrderBfRtn;
            // The main form is taken from the refund form, so this mode needs no separate argument
            // for it.
            this.formAIFood = formOrderBfRtn.formAIFood;
            this.formAIFood.SetAllBackColor(this);
            this.rtnTranPay = tranPay;
            this.rtnNewFlowNo = newFlowNo;
            this.workMode = workMode;
            // The caller reads the result after the dialog closes, so it holds a failure until the
            // refund has really run.
            this.formOrderBfRtn.RtnOrderPayRslt = new Rslt<string>().BizErrorRslt("退款未完成", null);
        }

        /// <summary>
        /// 组合支付-会员卡支付，结果写入 formPayWayTogether.thisTimePayRslt
        /// </summary>
        public FormLoading(FormPayWayTogether formPayWayTogether, WorkMode workMode)
        {
            InitializeComponent();
            this.formPayWayTogether = formPayWayTogether;
            this.formAIFood = formPayWayTogether.formAIFood;
            this.formAIFood.SetAllBackColor(this);
            this.workMode = workMode;
            // Preset with Data false. DoMbCardPayForPayTogether always overwrites it, even when
            // DoMbPay returns null.
            this.formPayWayTogether.thisTimePayRslt = new Rslt<bool>().BizErrorRslt("支付未完成", false);
        }

        /// <summary>
        /// 组合支付-撤销第 index 笔付款，成功后从 payedList 中移除
        /// </summary>
        public FormLoading(FormPayWayTogether formPayWayTogether, int index, WorkMode workMode)
        {
            InitializeComponent();
            this.formPayWayTogether = formPayWayTogether;
            this.formAIFood = formPayWayTogether.formAIFood;
            this.formAIFood.SetAllBackColor(this);
            // No result field is preset in this mode; the caller sees a successful undo through
            // payedList losing the entry.
            this.payIndex = index;
            this.workMode = workMode;
        }

        private void InitMbCardAdd(FormWeight formAIFood, TDMbType mbType, TDMbInfo mbInfo,
            decimal payAmt, decimal addAmt, string payNo, decimal cardYE, decimal cardScore, string outTradeNo, WorkMode workMode)
        {
            this.formAIFood = formAIFood;
            this.formAIFood.SetAllBackColor(this);
            this.addAmtMbType = mbType;
            this.addAmtMbInfo = mbInfo;
            this.mbAddPayAmt = payAmt;
            this.mbAddAmt = addAmt;
            this.addPayNo = payNo;
            this.mbCardYE = cardYE;
            this.mbCardScore = cardScore;
            this.addOutTradeNo = outTradeNo;
            this.workMode = workMode;
        }

        /// <summary>
        /// 是否使用IC卡读卡器
        /// </summary>
        private bool IsICCard
        {
            // True only when the setting equals the string "2". The pay-together card payment, the
            // undo and the card refund pass it on to their calls.
            get { return formAIFood.myBaseInfo.IcCard_Using == "2"; }
        }

        private void FormLoading_Load(object sender, EventArgs e)
        {
            // The title comes from the settings and replaces the designer text.
            this.Text = formAIFood.myBaseInfo.AppName;
            // OK stays hidden while work is pending; only ShowResult shows it again.
            btnOK.Hide();
            lbYeInfo.Text = "";
            if (workMode == WorkMode.MbCardPay)
            {
                // An unknown balance after the payment means the caller is showing a failure.
                if (showYeAfter != UnknownYe)
                {
                    // Example: yeBefore 200.00, amt 35.50 and yeAfter 164.50 show three balance
                    // lines under the caller's message.
                    ShowResult(true, showMsg, showYeBefore, showAmt, showYeAfter, "本次消费");
                }
                else
                {
                    // The message appears in red with no amount line and no auto-close, so the
                    // cashier must press OK.
                    ShowResult(false, showMsg, UnknownYe, 0M, UnknownYe, "");
                }
                // Returning here skips the waiting text. Shown starts no timer in this mode
                // either, so no work ever runs.
                return;
            }
            switch (workMode)
            {
                case WorkMode.MbCardAdd:
                    lbMessage.Text = "正在充值,请稍候...";
                    break;
                case WorkMode.MbCardPayForPayTogether:
                    lbMessage.Text = "正在进行会员卡支付...";
                    break;
                case WorkMode.RtnPayInfo:
                    lbMessage.Text = "正在撤销付款...";
                    break;
                // Covers both checkout-reversal refund modes, RtnBfPayInfo and RtnBfCardPayInfo.
                default:
                    lbMessage.Text = "正在退款,请稍候...";
                    break;
            }
        }

        /// <summary>
        /// The work starts from a timer after Shown, so the waiting text is painted before the
        /// blocking call.
        /// </summary>
        private void FormLoading_Shown(object sender, EventArgs e)
        {
            // MbCardPay has nothing to run, so its result painted in Load stays on screen.
            if (workMode != WorkMode.MbCardPay)
            {
                timerWork.Start();
            }
        }

        private void TimerWork_Tick(object sender, EventArgs e)
        {
            // Stopped first so the work runs exactly once.
            timerWork.Stop();
            // MbCardPay has no case here and would do nothing, but it never reaches this tick
            // because Shown skips the timer for it.
            switch (workMode)
            {
                case WorkMode.MbCardAdd:
                    DoMbCardAdd();
                    break;
                case WorkMode.MbCardPayForPayTogether:
                    DoMbCardPayForPayTogether();
                    break;
                case WorkMode.RtnPayInfo:
                    DoRtnPayInfo();
                    break;
                case WorkMode.RtnBfPayInfo:
                    DoRtnBfPayInfo();
                    break;
                case WorkMode.RtnBfCardPayInfo:
                    DoRtnBfCardPayInfo();
                    break;
            }
        }

        #region 工作

        /// <summary>
        /// 会员充值：payAmt 为实付金额，addAmt 为到账金额(含赠送)
        /// </summary>
        private void DoMbCardAdd()
        {
            Rslt<string> rslt;
            try
            {
                // The paid amount and the credited amount are passed separately. mbCardYE and
                // mbCardScore are the card's values before the recharge.
                rslt = formAIFood.MbAddAmt(addAmtMbType, addAmtMbInfo, addPayNo, mbAddAmt, mbAddPayAmt, mbCardYE, mbCardScore, addOutTradeNo);
            }
            catch (Exception ex)
            {
                _ErrorLog.Insert("会员充值失败\r\n" + ex.Message);
                // An exception becomes an ordinary failure result, so the caller field and the
                // display below handle both kinds of failure the same way.
                rslt = new Rslt<string>().BizErrorRslt(ex.Message, null);
            }

            if (!rslt.IsDefaultBizSuccess && !addOutTradeNo.IsNullOrEmpty())
            {
                // The money was already taken by the mobile payment; the trade number is kept in
                // the message and the log so the payment can be refunded.
                _ErrorLog.Insert("会员充值失败(已付款)：outTradeNo[" + addOutTradeNo + "] 卡号[" + addAmtMbInfo.MbCardNo + "]\r\n" + rslt.Message);
                // This prefixed message is the text the opening form later shows to the cashier.
                rslt.Message = "已付款(交易号:" + addOutTradeNo + ")但充值失败:\r\n" + rslt.Message;
            }

            if (formNumber != null)
            {
                formNumber.mbAddAmtRslt = rslt;
            }
            else if (formMbAddAmt != null)
            {
                formMbAddAmt.mbAddAmtRslt = rslt;
            }

            if (rslt.IsDefaultBizSuccess)
            {
                // Example: balance 20.00, paid 100.00, credited 110.00 shows 20.00, 110.00 and
                // 130.00. The new balance is computed here, not read back from the card.
                ShowResult(true, "充值成功", mbCardYE, mbAddAmt, mbCardYE + mbAddAmt, "本次到账");
            }
            else
            {
                // The opening form shows the failure from mbAddAmtRslt.
                Close();
            }
        }

        private void DoMbCardPayForPayTogether()
        {
            Rslt<bool> rslt;
            try
            {
                // An exception is logged and turned into a failure with Data false.
                rslt = formPayWayTogether.DoMbPay(IsICCard);
            }
            catch (Exception ex)
            {
                _ErrorLog.Insert("会员卡支付失败\r\n" + ex.Message);
                rslt = new Rslt<bool>().BizErrorRslt(ex.Message, false);
            }
            // A null result is turned into a failure, so thisTimePayRslt is not left null after
            // this point.
            if (rslt == null)
            {
                rslt = new Rslt<bool>().BizErrorRslt("会员卡支付失败", false);
            }
            formPayWayTogether.thisTimePayRslt = rslt;

            // The business success flag and Data must both be true. A success with Data false
            // takes the close path.
            if (rslt.IsDefaultBizSuccess && rslt.Data)
            {
                // No balance is known here, so ShowResult prints only the amount line, for example
                // "本次支付: 25.00".
                ShowResult(true, "会员卡支付成功", UnknownYe, formPayWayTogether.thisTimePayAmt, UnknownYe, "本次支付");
            }
            else
            {
                // FormPayWayTogether shows the message of a failed payment itself.
                Close();
            }
        }

        private void DoRtnPayInfo()
        {
            // Both are filled through ref. If the call throws they stay 0, but the failure branch
            // does not read them.
            decimal cardYe = 0M;
            decimal cardRtnAmt = 0M;
            Rslt<string> rslt;
            try
            {
                rslt = formPayWayTogether.DoRtnPayInfo(payIndex, IsICCard, ref cardYe, ref cardRtnAmt);
            }
            catch (Exception ex)
            {
                _ErrorLog.Insert("撤销付款失败\r\n" + ex.Message);
                rslt = new Rslt<string>().BizErrorRslt(ex.Message, null);
            }

            if (!rslt.IsDefaultBizSuccess)
            {
                // Unlike the pay-together payment, this failure is shown here, and payedList keeps
                // the entry.
                ShowResult(false, "撤销失败:\r\n" + rslt.Message, UnknownYe, 0M, UnknownYe, "");
                return;
            }

            // DoRtnPayInfo leaves the entry in the list; it is removed only once the reversal has
            // gone through.
            formPayWayTogether.payedList.RemoveAt(payIndex);
            // A positive amount means money went back onto the member card. Example: cardYe 30.00
            // and cardRtnAmt 12.50 show 30.00, 12.50 and 42.50. Otherwise only the success text is
            // shown.
            if (cardRtnAmt > 0)
            {
                ShowResult(true, "撤销成功", cardYe, cardRtnAmt, cardYe + cardRtnAmt, "退回卡内");
            }
            else
            {
                ShowResult(true, "撤销成功", UnknownYe, 0M, UnknownYe, "");
            }
        }

        private void DoRtnBfPayInfo()
        {
            Rslt<string> rslt;
            try
            {
                // The result, success or failure, is written to the caller below and replaces the
                // preset failure.
                rslt = formOrderBfRtn.DoRtnOrderOtherPay(rtnTranPay);
            }
            catch (Exception ex)
            {
                _ErrorLog.Insert("退款失败\r\n" + ex.Message);
                rslt = new Rslt<string>().BizErrorRslt(ex.Message, null);
            }
            formOrderBfRtn.RtnOrderPayRslt = rslt;

            if (rslt.IsDefaultBizSuccess)
            {
                // The amount shown is BfRtnPayAmt from the payment record, not a value returned by
                // the refund call.
                ShowResult(true, "[" + rtnTranPay.PayName + "]退款成功", UnknownYe, rtnTranPay.BfRtnPayAmt, UnknownYe, "退款金额");
            }
            else
            {
                ShowResult(false, "[" + rtnTranPay.PayName + "]退款失败:\r\n" + rslt.Message, UnknownYe, 0M, UnknownYe, "");
            }
        }

        private void DoRtnBfCardPayInfo()
        {
            decimal cardYe = 0M;
            Rslt<string> rslt;
            try
            {
                // cardYe is filled through ref and is shown as the balance before the refund.
                rslt = formOrderBfRtn.DoRtnOrderMb(rtnTranPay, rtnNewFlowNo, IsICCard, ref cardYe);
            }
            catch (Exception ex)
            {
                _ErrorLog.Insert("会员卡退款失败\r\n" + ex.Message);
                rslt = new Rslt<string>().BizErrorRslt(ex.Message, null);
            }
            formOrderBfRtn.RtnOrderPayRslt = rslt;

            if (rslt.IsDefaultBizSuccess)
            {
                // Example: cardYe 50.00 and BfRtnPayAmt 18.00 show 50.00, 18.00 and 68.00.
                ShowResult(true, "会员卡退款成功", cardYe, rtnTranPay.BfRtnPayAmt, cardYe + rtnTranPay.BfRtnPayAmt, "退款金额");
            }
            else
            {
                ShowResult(false, "会员卡退款失败:\r\n" + rslt.Message, UnknownYe, 0M, UnknownYe, "");
            }
        }

        #endregion

        /// <summary>
        /// Shows the result. A success closes by itself after a few seconds; a failure stays until
        /// the cashier presses OK.
        /// </summary>
        private void ShowResult(bool isOk, string msg, decimal yeBefore, decimal amt, decimal yeAfter, string amtName)
        {
            lbMessage.ForeColor = isOk ? System.Drawing.Color.Green : System.Drawing.Color.Red;
            lbMessage.Text = msg;

            string info = "";
            // Three lines need both balances known. If either is UnknownYe, a non-empty amtName
            // gives one amount line, and an empty amtName leaves the info label blank.
            if (yeBefore != UnknownYe && yeAfter != UnknownYe)
            {
                info = "原余额: " + yeBefore.ToString("0.00") + "\r\n"
                    + amtName + ": " + amt.ToString("0.00") + "\r\n"
                    + "现余额: " + yeAfter.ToString("0.00");
            }
            else if (!amtName.IsNullOrEmpty())
            {
                info = amtName + ": " + amt.ToString("0.00");
            }
            lbYeInfo.Text = info;

            btnOK.Show();
            // Focus on OK lets Enter close the message; the designer also makes this button the
            // form's AcceptButton.
            btnOK.Focus();
            if (isOk)
            {
                // timerClose fires after 3000 ms. A failure arms nothing and waits for OK.
                timerClose.Start();
            }
        }

        private void TimerClose_Tick(object sender, EventArgs e)
        {
            // Stopped before Close, so the timer does not tick again on the closing form.
            timerClose.Stop();
            Close();
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            // Stopping timerClose here keeps a pending auto-close tick from calling Close a second
            // time.
            timerClose.Stop();
            Close();
        }

        /// <summary>
        /// The form cannot be closed while the work is still running.
        /// </summary>
        private void FormLoading_FormClosing(object sender, FormClosingEventArgs e)
        {
            // timerWork is enabled only from Shown until its first tick, which stops it before the
            // work starts, so this guard covers just that wait.
            if (timerWork.Enabled)
            {
                e.Cancel = true;
            }
        }
    }
}
