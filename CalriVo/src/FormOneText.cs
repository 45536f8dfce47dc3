/*
 * A one-line input dialog that collects a card number or a scanned payment code and hands it back
 * to the form that opened it. Each constructor stores one caller form plus a mode in formType,
 * sets the title, and for card-number entry unmasks the input when myBaseInfo.IcCardViewCardNo is
 * set. Pressing Enter or OK runs DoEnter, which rejects blank input and then routes by mode. Card
 * numbers and barcodes are written to a field on the caller. A member top-up code goes to
 * MobilePayForMbAmtAdd, which picks a payment method and opens FormMobilePay. Top-up failures are
 * not thrown; they are reported by setting mbAddAmtRslt on the caller.
 */
using CL.BaseModel;
using JalriTia.Extension;
using Models.HuiYuan;
using Models.LanveRex;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MELMEMEX.Common.Client.Pay;

namespace CalriVo
{
    /// <summary>
    /// 弹出输入框，要求输入一行无格式的文本
    /// </summary>
    public partial class FormOneText : FormBase
    {
        /// <summary>
        /// Chooses the branch taken in DoEnter; the parameterless constructor leaves it at the
        /// enum's default value.
        /// </summary>
        private FormOneTextType formType;
        /// <summary>
        /// Main form, set by every constructor except the parameterless one; used for colours, the
        /// app name in messages, barcode classification and as the target for GetPayBarCode.
        /// </summary>
        public FormWeight formAIFood;
        public FormPayHistory formPayHistory;
        public FormSysSet formSysSet;
        public FormPayWayTogether formPayWayTogether;
        private FormMbInfo formMbInfo;

        /// <summary>
        /// At most one of formNumber and formMbAddAmt is set; MobilePayForMbAmtAdd checks
        /// formNumber first and reports results to whichever is present.
        /// </summary>
        private FormNumber formNumber;
        private FormMbAddAmt formMbAddAmt;

        /// <summary>
        /// Top-up context, stored only by the two top-up constructors and forwarded unchanged to
        /// FormMobilePay; the two amounts are sent as "0.00" strings, e.g. 50m becomes "50.00".
        /// </summary>
        private Models.HuiYuan.TDMbType addAmtMbType;
        private Models.HuiYuan.TDMbInfo addAmtMbInfo;
        private decimal mbAddPayAmt;//赠送前金额
        private decimal mbAddAmt;//赠送金额
        private decimal mbCardYE;
        private decimal mbCardScore;
        /// <summary>
        /// 构建函数-（退出、电子秤指令用）
        /// </summary>
        public FormOneText()
        {
            InitializeComponent();
        }

        #region 会员充值专用

        /// <summary>
        /// Top-up started from FormNumber; the scanned payment code stays masked because this
        /// constructor keeps the designer's password-char setting.
        /// </summary>
        public FormOneText(FormNumber formNumber, FormOneTextType formType,
            TDMbType addAmtMbType, TDMbInfo mbInfo,
            decimal mbAddPayAmt, decimal mbAddAmt,
            decimal mbCardYE, decimal mbCardScore)
        {
            InitializeComponent();
            this.formAIFood = formNumber.formAIFood;
            this.formAIFood.SetAllBackColor(this);
            this.formNumber = formNumber;

            this.addAmtMbType = addAmtMbType;
            this.addAmtMbInfo = mbInfo;
            this.formType = formType;
            this.mbAddPayAmt = mbAddPayAmt;//赠送前金额
            this.mbAddAmt = mbAddAmt;
            this.mbCardYE = mbCardYE;
            this.mbCardScore = mbCardScore;
            this.Text = "请扫描支付条码";
        }
        /// <summary>
        /// Same top-up flow as the FormNumber variant, except that results go back to FormMbAddAmt.
        /// </summary>
        public FormOneText(FormMbAddAmt formMbAddAmt, FormOneTextType formType,
            TDMbType addAmtMbType, TDMbInfo mbInfo,
            decimal mbAddPayAmt, decimal mbAddAmt,
            decimal mbCardYE, decimal mbCardScore)
        {
            InitializeComponent();

            this.formAIFood = formMbAddAmt.formAIFood;
            this.formAIFood.SetAllBackColor(this);
            this.formMbAddAmt = formMbAddAmt;

            this.addAmtMbType = addAmtMbType;
            this.addAmtMbInfo = mbInfo;
            this.formType = formType;
            this.mbAddPayAmt = mbAddPayAmt;//赠送前金额
            this.mbAddAmt = mbAddAmt;
            this.mbCardYE = mbCardYE;
            this.mbCardScore = mbCardScore;
            this.Text = "请扫描支付条码";
        }



        /// <summary>
        /// Card-number entry for FormNumber; DoEnter writes the result to formNumber.CardID.
        /// </summary>
        public FormOneText(FormNumber formNumber, FormOneTextType formType)
        {
            InitializeComponent();
            this.formAIFood = formNumber.formAIFood;
            this.formAIFood.SetAllBackColor(this);
            this.formNumber = formNumber;
            this.formType = formType;

            this.Text = "请输入卡号";
            if (this.formAIFood.myBaseInfo.IcCardViewCardNo)
            {
                this.tbText.UseSystemPasswordChar = false;
            }
        }

        #endregion 会员充值专用

        #region 会员卡管理

        /// <summary>
        /// Card-number entry for the pay-history form; DoEnter writes the result to rtnCardId.
        /// </summary>
        public FormOneText(FormPayHistory formPayHistory, FormOneTextType formType)
        {
            InitializeComponent();
            this.formAIFood = formPayHistory.formAIFood;
            this.formAIFood.SetAllBackColor(this);
            this.formPayHistory = formPayHistory;
            this.formType = formType;

            this.Text = "请输入卡号";
            if (this.formAIFood.myBaseInfo.IcCardViewCardNo)//查看卡号
            {
                this.tbText.UseSystemPasswordChar = false;
            }
        }

        /// <summary>
        /// Always uses ReadCardID mode, so DoEnter writes the result to formMbInfo.readCardID.
        /// </summary>
        public FormOneText(FormMbInfo formMbInfo)
        {
            InitializeComponent();
            this.formAIFood = formMbInfo.formAIFood;
            this.formAIFood.SetAllBackColor(this);
            this.formMbInfo = formMbInfo;

            this.formType = FormOneTextType.ReadCardID;

            this.Text = "请输入卡号";
            if (this.formAIFood.myBaseInfo.IcCardViewCardNo)
            {
                this.tbText.UseSystemPasswordChar = false;
            }
        }

        #endregion 会员卡管理

        /// <summary>
        /// Used by the combined-payment form either to read a card number (payCardID) or to scan a
        /// mobile pay code (payBarCode).
        /// </summary>
        public FormOneText(FormPayWayTogether formPayWayTogether, FormOneTextType formType)
        {
            InitializeComponent();
            this.formPayWayTogether = formPayWayTogether;
            this.formType = formType;

            this.formAIFood = formPayWayTogether.formAIFood;
            this.formAIFood.SetAllBackColor(this);
            // Only the ReadCardID and GetMobilePayCode modes set a title here; any other mode keeps the
            // designer title.
            if (formType == FormOneTextType.ReadCardID) {
                this.Text = "请输入卡号";
                if (this.formAIFood.myBaseInfo.IcCardViewCardNo)
                {
                    this.tbText.UseSystemPasswordChar = false;
                }
            }
            else if (formType == FormOneTextType.GetMobilePayCode) {
                this.Text = "请扫描支付码";
            }
        }

        /// <summary>
        /// Generic scan prompt for the main form; with GetPayBarCode the code lands in
        /// formAIFood.scanBarCode.
        /// </summary>
        public FormOneText(FormWeight formAIFood, FormOneTextType formType)
        {
            InitializeComponent();
            this.formAIFood = formAIFood;
            this.formAIFood.SetAllBackColor(this);
            this.formType = formType;

            this.Text = "请扫码";
        }

        /// <summary>
        /// Closes without writing anything back; the designer also makes this the CancelButton, so
        /// Esc has the same effect.
        /// </summary>
        private void BtnCal_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            DoEnter();
        }

        /// <summary>
        /// Lets a barcode scanner, which typically ends its input with Enter, submit without a
        /// click.
        /// </summary>
        private void TextBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                DoEnter();
            }
        }

        /// <summary>
        /// Callers learn the outcome only through the fields set here, read after the dialog
        /// closes; modes or callers that match no branch close with nothing written.
        /// </summary>
        private void DoEnter()
        {
            // Trimming means whitespace-only input counts as empty, and " 6201 " is stored as
            // "6201".
            var tempTxt = this.tbText.Text.Trim();
            if (tempTxt.IsNullOrEmpty())
            {
                // Returns without closing so the user can retry.
                MessageBox.Show("数据为空", this.formAIFood.myBaseInfo.AppName);
                return;
            }
            if (this.formType == FormOneTextType.MobilePayForMbAmtAdd)
            {
                MobilePayForMbAmtAdd(tempTxt);
            }
            else if (this.formType == FormOneTextType.ReadCardID)
            {
                // Only one caller reference is set per constructor, so the order of these checks
                // only matters if that ever changes.
                if (this.formPayHistory != null)
                {
                    this.formPayHistory.rtnCardId = tempTxt;
                }
                else if (this.formPayWayTogether != null)
                {
                    this.formPayWayTogether.payCardID = tempTxt;
                }
                else if (this.formNumber != null)
                {
                    this.formNumber.CardID = tempTxt;
                }
                else if (this.formMbInfo != null)
                {
                    this.formMbInfo.readCardID = tempTxt;
                }
            }
            else if (this.formType == FormOneTextType.GetMobilePayCode)
            {
                if (this.formPayWayTogether != null)
                {
                    this.formPayWayTogether.payBarCode = tempTxt;
                }
            }
            else if (this.formType == FormOneTextType.GetPayBarCode)
            {
                if (this.formAIFood != null)
                {
                    this.formAIFood.scanBarCode = tempTxt;
                }
            }
            // For top-ups this runs only after the modal payment form has returned, or after an
            // error has been recorded on the caller.
            this.Close();
        }

        /// <summary>
        /// Classifies the scanned code, finds the configured payment method for that channel, and
        /// then runs the payment in a modal FormMobilePay.
        /// </summary>
        private void MobilePayForMbAmtAdd(string codeStr)
        {
            var codeType = this.formAIFood.GetPayWayByBarcode(codeStr);
            // Only WeChat codes set this to true; Alipay and Ysf codes both set it to false.
            bool aliOrWx = true;//true=wx
            if (FormWeight.BarcodeType.WxBarcode == codeType || FormWeight.BarcodeType.AliBarcode == codeType || FormWeight.BarcodeType.YsfBarcode == codeType)
            {
                if (FormWeight.BarcodeType.WxBarcode == codeType)
                {
                    aliOrWx = true;
                }
                else
                {
                    aliOrWx = false;
                }
            }
            else
            {
                // An unrecognised code records an error on the caller and returns; if neither
                // caller is set it returns silently, and DoEnter still closes.
                if (this.formNumber != null)
                {
                    this.formNumber.mbAddAmtRslt = new Rslt<string>().BizErrorRslt("支付条码不合法!【" + codeStr + "】", null);
                    return;
                }
                if (this.formMbAddAmt != null)
                {
                    this.formMbAddAmt.mbAddAmtRslt = new Rslt<string>().BizErrorRslt("支付条码不合法!【" + codeStr + "】", null);
                    return;
                }
                return;
            }
            var rslt = new Rslt<string>();
            Rslt<List<TDPayment>> payRslt;
            var paymentName = "";
            if (FormWeight.BarcodeType.WxBarcode == codeType)
            {
                // The lookup key is the barcode type name, so the payment configuration must
                // contain an entry under that exact key.
                payRslt = new BLL.LanveRex.ActPayment().GetPaymentList("", "WxBarcode");
                paymentName = "微信";
            }
            else if (FormWeight.BarcodeType.AliBarcode == codeType)
            {
                payRslt = new BLL.LanveRex.ActPayment().GetPaymentList("", "AliBarcode");
                paymentName = "支付宝";
            }
            else
            {
                payRslt = new BLL.LanveRex.ActPayment().GetPaymentList("", "YsfBarcode");
                paymentName = "云闪付";
            }

            // A failed lookup is reported together with the service message, placed on a new line.
            if (!payRslt.IsDefaultBizSuccess)
            {
                var errRslt = new Rslt<string>().BizErrorRslt("获取支付方式出错!" + "\r\n" + payRslt.Message, null);
                if (this.formNumber != null)
                {
                    this.formNumber.mbAddAmtRslt = errRslt;
                }
                else if (this.formMbAddAmt != null)
                {
                    this.formMbAddAmt.mbAddAmtRslt = errRslt;
                }
                return;
            }

            // A successful lookup with no rows means the channel is not configured; the message
            // names the channel for the user.
            if (payRslt.Data.Count == 0)
            {
                var errRslt = new Rslt<string>().BizErrorRslt("没有设置该付款方式[" + paymentName + "]", null);
                if (this.formNumber != null)
                {
                    this.formNumber.mbAddAmtRslt = errRslt;
                }
                else if (this.formMbAddAmt != null)
                {
                    this.formMbAddAmt.mbAddAmtRslt = errRslt;
                }
                return;
            }
            // If several payment methods match, only the first one's PayNo is used.
            var methodType = payRslt.Data[0].PayNo;
            // A new client trade number is generated for each attempt and stored on the main form
            // before the payment form opens.
            this.formAIFood.clientTradeNo = PayClientUtils.GenOutTradeNo();
            if (this.formNumber != null)
            {
                // Shown modally with this dialog as owner, then disposed explicitly because
                // ShowDialog does not dispose the form when it closes.
                FormMobilePay formMobilePay = new FormMobilePay(this, this.formNumber, FormMobilePayType.MbAddAmt, methodType, codeStr, aliOrWx,
                    this.mbAddPayAmt.ToString("0.00"), this.mbAddAmt.ToString("0.00"), this.addAmtMbType,
                    this.addAmtMbInfo, this.mbCardYE, this.mbCardScore, "");
                formMobilePay.ShowDialog(this);
                formMobilePay.Dispose();
            }
            else if (this.formMbAddAmt != null)
            {
                FormMobilePay formMobilePay = new FormMobilePay(this, this.formMbAddAmt, FormMobilePayType.MbAddAmt, methodType, codeStr, aliOrWx,
                    this.mbAddPayAmt.ToString("0.00"), this.mbAddAmt.ToString("0.00"), this.addAmtMbType,
                    this.addAmtMbInfo, this.mbCardYE, this.mbCardScore, "");
                formMobilePay.ShowDialog(this);
                formMobilePay.Dispose();
            }
        }
    }
}
