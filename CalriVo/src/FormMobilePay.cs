/*
 * Runs one barcode mobile payment and routes its result to whichever caller started it. The caller
 * picks a mode with FormMobilePayType and a matching constructor: MobilePay hands the trade number
 * back to a combined-payment form, OrderPay finishes the order through formAIFood.PayEnd, and
 * MbAddAmt opens a FormLoading to credit a member card. Once the form is shown, a timer fires
 * MobilePay, which sends the payment through ActPay.RealPay; on failure the Cancel and Check
 * buttons appear. Check queries the same clientTradeNo with PayCheck and on success takes the same
 * mode-specific path, while Cancel records the payment for later reconciliation. Every finishing
 * path closes through timerClose rather than directly.
 */
using BLL.QianTai;
using CL.BaseModel;
using JalriTia.Extension;
using Models.HuiYuan;
using System;
using System.IO.Ports;
using System.Windows.Forms;
using Tools;
using MELMEMEX.Common.Client.Pay;

namespace CalriVo
{
    /// <summary>
    /// 付款中
    /// </summary>
    public partial class FormMobilePay : FormBase
    {
        FormMobilePayType formType;
        int payCheckTimes = 0;
        bool payChecking = false;
        FormWeight formAIFood;
        FormNumber formNumber;
        FormMbAddAmt formMbAddAmt;
        FormPayWayTogether formPayWayTogether;
        /// <summary>
        /// Result of the last RealPay call; BtnCal_Click reads its trade numbers from it when
        /// writing the reconciliation record.
        /// </summary>
        Rslt<PayClientResponse> orderPayRslt;
        string payMentNo, barcode, payAmt, mbAddAmt;
        bool isWxPay;

        TDMbType addAmtMbType;
        TDMbInfo addAmtMbInfo;
        decimal mbCardYE, mbCardScore;

        private string mbAddMobilePayOutTradeNo;

        public FormMobilePay()
        {
            InitializeComponent();
        }

        /// <summary>
        /// OrderPay mode: on success, formAIFood.PayEnd finishes the order.
        /// </summary>
        public FormMobilePay(FormWeight formAIFood, FormMobilePayType formMobilePayType, string payNo, string barcode, bool isWxPay, string payAmt)
        {
            InitializeComponent();
            this.formType = formMobilePayType;
            this.formAIFood = formAIFood;
            this.formAIFood.SetAllBackColor(this);
            this.payMentNo = payNo;
            this.barcode = barcode;
            this.payAmt = payAmt;
            this.isWxPay = isWxPay;
        }
        /// <summary>
        /// Combined-payment mode: on success the trade number is handed back through
        /// formPayWayTogether.outTradeNo.
        /// </summary>
        public FormMobilePay(FormPayWayTogether formPayWayTogether, FormMobilePayType formMobilePayType, string payNo, string barcode, bool isWxPay, string payAmt)
        {
            InitializeComponent();
            this.formType = formMobilePayType;
            this.formPayWayTogether = formPayWayTogether;
            this.formAIFood = formPayWayTogether.formAIFood;
            this.formAIFood.SetAllBackColor(this);
            this.payMentNo = payNo;
            this.barcode = barcode;
            this.payAmt = payAmt;
            this.isWxPay = isWxPay;
            // Cleared up front so that a value found there after this dialog closes was set by one
            // of its success branches.
            this.formPayWayTogether.outTradeNo = "";
        }
        /// <summary>
        /// Member top-up started from a FormNumber. payAmt and mbAddAmt must parse as decimals,
        /// because the success path passes them to decimal.Parse.
        /// </summary>
        public FormMobilePay(FormOneText formOneText, FormNumber formNumber, FormMobilePayType formMobilePayType, string payNo, string barcode, bool isWxPay, string payAmt, string mbAddAmt, TDMbType addAmtMbType, TDMbInfo addAmtMbInfo, decimal mbCardYE, decimal mbCardScore, string outTradeNo = "")
        {
            InitializeComponent();
            this.formType = formMobilePayType;
            this.formAIFood = formOneText.formAIFood;
            this.formNumber = formNumber;
            this.formAIFood.SetAllBackColor(this);
            this.payMentNo = payNo;
            this.barcode = barcode;
            this.payAmt = payAmt;
            this.mbAddAmt = mbAddAmt;

            this.addAmtMbType = addAmtMbType;
            this.addAmtMbInfo = addAmtMbInfo;

            this.isWxPay = isWxPay;
            this.mbCardYE = mbCardYE;
            this.mbCardScore = mbCardScore;
            this.mbAddMobilePayOutTradeNo = outTradeNo;
        }
        /// <summary>
        /// Same top-up mode as the constructor above, but the FormLoading shown on success is given
        /// formMbAddAmt instead of formNumber.
        /// </summary>
        public FormMobilePay(FormOneText formOneText, FormMbAddAmt formMbAddAmt, FormMobilePayType formMobilePayType, string payNo, string barcode, bool isWxPay, string payAmt, string mbAddAmt, TDMbType addAmtMbType, TDMbInfo addAmtMbInfo, decimal mbCardYE, decimal mbCardScore, string outTradeNo = "")
        {
            InitializeComponent();
            this.formType = formMobilePayType;
            this.formAIFood = formOneText.formAIFood;
            this.formMbAddAmt = formMbAddAmt;
            this.formAIFood.SetAllBackColor(this);
            this.payMentNo = payNo;
            this.barcode = barcode;
            this.payAmt = payAmt;
            this.mbAddAmt = mbAddAmt;

            this.addAmtMbType = addAmtMbType;
            this.addAmtMbInfo = addAmtMbInfo;

            this.isWxPay = isWxPay;
            this.mbCardYE = mbCardYE;
            this.mbCardScore = mbCardScore;
            this.mbAddMobilePayOutTradeNo = outTradeNo;
        }
        #region 查询付款
        /// <summary>
        /// 付款结果依然不明确，需要检查付款
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCheck_Click(object sender, EventArgs e)
        {
            // Both buttons stay disabled unless the query fails or reports no payment, in which
            // case they are enabled again for another try.
            btnCal.Enabled = false;
            btnCheck.Enabled = false;
            lbMessage.Text = "正在检查付款...";

            // Queries by formAIFood.clientTradeNo, the same key RealPay was given, so the query
            // looks up the payment this dialog started.
            var checkRslt = new ActPay().PayCheck(formAIFood.myBaseInfo.TAccount.ConvertToInt(0), formAIFood.myBaseInfo.WarehouseId, formAIFood.myBaseInfo.PaywayChannel, isWxPay, formAIFood.clientTradeNo, "");
            // IsDefaultBizSuccess only says the query itself went through; whether money moved is
            // read from ResultVal.IsPaySuccess.
            if (checkRslt.IsDefaultBizSuccess)
            {
                if (!checkRslt.Data.ResultVal.IsPaySuccess)
                {
                    lbMessage.Text = checkRslt.Data.ResultVal.Message;
                    btnCal.Enabled = true;
                    btnCheck.Enabled = true;
                    return;
                }

                lbMessage.Text = "支付成功";

                if (formType == FormMobilePayType.MobilePay)
                {
                    formPayWayTogether.outTradeNo = checkRslt.Data.ResultVal.OutTradeNo;
                }
                else if (formType == FormMobilePayType.OrderPay)
                {
                    formAIFood.PayEnd(payMentNo, checkRslt.Data.ResultVal.OutTradeNo, "", "", "", 0, "", "", "");
                }
                else if (formType == FormMobilePayType.MbAddAmt)
                {
                    if (formNumber != null)
                    {
                        // ShowDialog blocks, so the close timer below starts only after the
                        // card-credit dialog has been dismissed.
                        var loadingForm = new FormLoading(formNumber, formAIFood, addAmtMbType, addAmtMbInfo, decimal.Parse(payAmt), decimal.Parse(mbAddAmt), payMentNo, mbCardYE, mbCardScore, checkRslt.Data.ResultVal.OutTradeNo, FormLoading.WorkMode.MbCardAdd);
                        loadingForm.ShowDialog();
                        loadingForm.Dispose();
                    }
                    else if (formMbAddAmt != null)
                    {
                        var loadingForm = new FormLoading(formMbAddAmt, formAIFood, addAmtMbType, addAmtMbInfo, decimal.Parse(payAmt), decimal.Parse(mbAddAmt), payMentNo, mbCardYE, mbCardScore, checkRslt.Data.ResultVal.OutTradeNo, FormLoading.WorkMode.MbCardAdd);
                        loadingForm.ShowDialog();
                        loadingForm.Dispose();
                    }
                }

                // Closing is deferred by timerClose's 500 ms interval so the 支付成功 message stays
                // visible briefly.
                timerClose.Start();
            }
            else
            {
                lbMessage.Text = checkRslt.Message;
                btnCal.Enabled = true;
                btnCheck.Enabled = true;
            }
        }
        #endregion

        /// <summary>
        /// The payment is started from a timer after Shown, so the form is already on screen with
        /// its message before the blocking RealPay call runs.
        /// </summary>
        private void FormLoading_Shown(object sender, EventArgs e)
        {
            //移动付款
            myTimer.Start();
        }

        private void MobilePay()
        {
            // Stopped first so the 200 ms timer sends this payment once; nothing in this class
            // restarts myTimer.
            myTimer.Stop();
            // The call runs on the UI thread and blocks it until the gateway answers.
            orderPayRslt = new ActPay().RealPay(formAIFood.myBaseInfo.TAccount.ConvertToInt(0), formAIFood.myBaseInfo.WarehouseId, barcode, payAmt, formAIFood.myBaseInfo.PaywayChannel, formAIFood.clientTradeNo, isWxPay);
            if (orderPayRslt.IsDefaultBizSuccess)
            {
                if (orderPayRslt.Data.ResultVal.IsPaySuccess)
                {
                    lbMessage.Text = "支付成功";

                    if (formType == FormMobilePayType.MobilePay)
                    {
                        formPayWayTogether.outTradeNo = orderPayRslt.Data.ResultVal.OutTradeNo;
                    }
                    else if (formType == FormMobilePayType.OrderPay)
                    {
                        formAIFood.PayEnd(payMentNo, orderPayRslt.Data.ResultVal.OutTradeNo, "", "", "", 0, "", "", "");
                    }
                    else if (formType == FormMobilePayType.MbAddAmt)
                    {
                        if (formNumber != null)
                        {
                            var loadingForm = new FormLoading(formNumber, formAIFood, addAmtMbType, addAmtMbInfo, decimal.Parse(payAmt), decimal.Parse(mbAddAmt), payMentNo, mbCardYE, mbCardScore, orderPayRslt.Data.ResultVal.OutTradeNo, FormLoading.WorkMode.MbCardAdd);
                            loadingForm.ShowDialog();
                            loadingForm.Dispose();
                        }
                        else if (formMbAddAmt != null)
                        {
                            var loadingForm = new FormLoading(formMbAddAmt, formAIFood, addAmtMbType, addAmtMbInfo, decimal.Parse(payAmt), decimal.Parse(mbAddAmt), payMentNo, mbCardYE, mbCardScore, orderPayRslt.Data.ResultVal.OutTradeNo, FormLoading.WorkMode.MbCardAdd);
                            loadingForm.ShowDialog();
                            loadingForm.Dispose();
                        }
                    }
                     

                    timerClose.Start();
                }
                else
                {
                    // The failure is logged with both the client and outgoing trade numbers so the
                    // payment can be traced later.
                    _ErrorLog.Insert("付款失败：clientTradeNo[" + formAIFood.clientTradeNo + "]   outTradeNo[" + orderPayRslt.Data.ResultVal.OutTradeNo + "]\r\n原因:" + orderPayRslt.Data.ResultVal.Message);
                    lbMessage.Text = orderPayRslt.Data.ResultVal.Message;
                    // The buttons hidden in FormLoading_Load become visible only on a failed
                    // payment, letting the user either re-check or cancel.
                    btnCal.Show();
                    btnCheck.Show();
                }
            }
            else
            {
                _ErrorLog.Insert("付款失败：clientTradeNo[" + formAIFood.clientTradeNo + "]\r\n原因:" + orderPayRslt.Message);
                lbMessage.Text = orderPayRslt.Message;
                btnCal.Show();
                btnCheck.Show();
            }

        }

        private void MyTimer_Tick(object sender, EventArgs e)
        {
            MobilePay();
        }

        #region 取消
        private void BtnCal_Click(object sender, EventArgs e)
        {
            // Confirming writes a reconciliation record so the open payment can be settled later
            // under 支付核销. If RealPay's result succeeded, its trade numbers are recorded; otherwise
            // clientTradeNo fills the out-trade field and the other two are empty. The current
            // message text is stored with the record.
            if (MessageBox.Show("取消后可在【支付核销】中重新核销该笔支付\r\n确定取消吗?", formAIFood.myBaseInfo.AppName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                //需要写支付核销记录
                var addFlowRslt = new ActPayCheckFlow().AddOne(payMentNo, formAIFood.clientTradeNo, orderPayRslt.IsDefaultBizSuccess ? orderPayRslt.Data.ResultVal.OutTradeNo : formAIFood.clientTradeNo, orderPayRslt.IsDefaultBizSuccess ? orderPayRslt.Data.ResultVal.AliWxTradeNo : "", orderPayRslt.IsDefaultBizSuccess ? orderPayRslt.Data.ResultVal.ThirdTradeNo : "", barcode, payAmt, formAIFood.myBaseInfo.PaywayChannel, TDConfig.LoginUserID, lbMessage.Text);
                // If the record cannot be written, the dialog stays open and the payment is not
                // dropped.
                if (!addFlowRslt.IsDefaultBizSuccess)
                {
                    MessageBox.Show(addFlowRslt.Message, formAIFood.myBaseInfo.AppName);
                    return;
                }
            }
            else
            {
                // Not confirmed: the payment stays open, to be checked again or cancelled.
                return;
            }
            if (formType == FormMobilePayType.OrderPay)
            {
                // For an order, this marks it as waiting for payment instead of finishing it
                // through PayEnd.
                formAIFood.orderPayType = FormWeight.OrderPayType.WaitPay;
            }
            timerClose.Start();
        }
        #endregion

        /// <summary>
        /// The buttons start hidden; only a failed payment in MobilePay shows them.
        /// </summary>
        private void FormLoading_Load(object sender, EventArgs e)
        {
            btnCal.Hide();
            btnCheck.Hide();
            lbMessage.Text = "正在发起付款...";
        }


        private void TimerClose_Tick(object sender, EventArgs e)
        {
            Close();
        }


        private void FormMobilePay_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void FormMobilePay_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Each status message is also written to the customer display on
        /// formAIFood.custDisplayerPort.
        /// </summary>
        private void lbMessage_TextChanged(object sender, EventArgs e)
        {
            GuestDisplaysHelper.WriteOrderRemark(this.formAIFood.custDisplayerPort, this.lbMessage.Text); ;
        }
    }
}
