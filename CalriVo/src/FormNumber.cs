/*
 * Reusable numeric keypad dialog. One of four constructors ties it to a calling form and a
 * FormNumberType, then sets the title, info text, preset value and allowed decimal places (3 for
 * quantities, otherwise 2). Physical keys are filtered in TbNumber_KeyPress and on-screen buttons
 * in KeyBoxButtonClick; both check the resulting text with IsNumberText. Enter or 确定 runs DoEnter,
 * which parses and range-checks the value for the type, writes it into a field of the caller (or
 * calls into the main window) and closes with DialogResult.OK. Cancel closes without writing
 * anything.
 */
using CL.BaseModel;
using Models.LanveRex;
using System;
using System.Windows.Forms;
using Tools;

namespace CalriVo
{
    /// <summary>
    /// 数字键盘
    /// One number is typed and written back to the form that opened the keypad; what it means is
    /// given by the FormNumberType.
    /// </summary>
    public partial class FormNumber : FormBase
    {
        public FormWeight formAIFood;
        /// <summary>
        /// 会员充值：FormOneText 写回读到的卡号
        /// </summary>
        public string CardID;
        /// <summary>
        /// 会员充值：FormLoading 写回充值结果；null 表示没有充值
        /// </summary>
        public Rslt<string> mbAddAmtRslt;

        /// <summary>
        /// Chooses both the setup text in the constructor and the branch DoEnter takes.
        /// </summary>
        private FormNumberType formType;
        /// <summary>
        /// Of formChangeFood, formOrderBfRtn and formPayWayTogether, only the one passed to the
        /// constructor in use is set; the others stay null. DoEnter's branch for the type reads
        /// only that caller.
        /// </summary>
        private FormChangeFood formChangeFood;
        private FormOrderBfRtn formOrderBfRtn;
        private FormPayWayTogether formPayWayTogether;
        private TDFoodInfo foodInfo;
        private int foodIndex;
        /// <summary>
        /// Upper bound for return quantity, refund amount and split payment, and it is inclusive.
        /// Other constructors leave it at 0, and DoEnter never checks it for their types.
        /// </summary>
        private decimal maxNumber;
        /// <summary>
        /// 允许的小数位数
        /// </summary>
        private int decimalPlaces = 2;

        /// <summary>
        /// 换货/添加商品时输入售价(ChangeFoodAndSalePrice)，结果写入 changeFood，取消时为 null
        /// </summary>
        public FormNumber(FormChangeFood formChangeFood, FormNumberType formType, TDFoodInfo foodInfo)
        {
            InitializeComponent();
            this.formChangeFood = formChangeFood;
            this.formAIFood = formChangeFood.formAIFood;
            this.formAIFood.SetAllBackColor(this);
            this.formType = formType;
            this.foodInfo = foodInfo;

            // The price is preset only when positive, so an unset or zero price leaves the box
            // empty.
            lbTitle.Text = "请输入售价";
            lbInfo.Text = foodInfo.FoodName;
            if (foodInfo.SalePrice1 > 0)
            {
                tbNumber.Text = foodInfo.SalePrice1.ToString("0.00");
            }
        }

        /// <summary>
        /// 反结账：退货数量(BfRtnPluQty)或退款金额(BfRtnPluAmt)，不能大于 max
        /// </summary>
        public FormNumber(FormOrderBfRtn formOrderBfRtn, FormNumberType formType, string name, decimal max)
        {
            InitializeComponent();
            this.formOrderBfRtn = formOrderBfRtn;
            this.formAIFood = formOrderBfRtn.formAIFood;
            this.formAIFood.SetAllBackColor(this);
            this.formType = formType;
            this.maxNumber = max;

            if (formType == FormNumberType.BfRtnPluQty)
            {
                // "0.###" drops trailing zeros, so a quantity of 1.500 is shown as "1.5".
                decimalPlaces = 3;
                lbTitle.Text = "请输入退货数量";
                lbInfo.Text = name + "\r\n最多可退: " + max.ToString("0.###");
                tbNumber.Text = formOrderBfRtn.thisTimeRtnQty.ToString("0.###");
            }
            else
            {
                lbTitle.Text = "请输入退款金额";
                lbInfo.Text = name + "\r\n最多可退: " + max.ToString("0.00");
                tbNumber.Text = formOrderBfRtn.thisTimeRtnAmt.ToString("0.00");
            }
        }

        /// <summary>
        /// 组合支付：本次支付金额，结果写入 thisTimePayAmt，取消时保持 0
        /// </summary>
        public FormNumber(FormPayWayTogether formPayWayTogether, decimal max)
        {
            InitializeComponent();
            this.formPayWayTogether = formPayWayTogether;
            this.formAIFood = formPayWayTogether.formAIFood;
            this.formAIFood.SetAllBackColor(this);
            // This constructor has no type parameter; the type is always the split-payment one.
            this.formType = FormNumberType.OrderPaymentTogether;
            this.maxNumber = max;

            lbTitle.Text = "请输入支付金额";
            lbInfo.Text = "未付金额: " + formPayWayTogether.unPayedAmt.ToString("0.00");
            // The unpaid amount is offered as the default only when something is still owed.
            if (formPayWayTogether.unPayedAmt > 0)
            {
                tbNumber.Text = formPayWayTogether.unPayedAmt.ToString("0.00");
            }
        }

        /// <summary>
        /// 主界面：开班借零(OpenShift)、交班实点现金(CloseShift)、修改第 index 行商品数量(SetSaleQty)
        /// </summary>
        public FormNumber(FormWeight formAIFood, FormNumberType formType, TDFoodInfo foodInfo, int index)
        {
            InitializeComponent();
            this.formAIFood = formAIFood;
            this.formAIFood.SetAllBackColor(this);
            this.formType = formType;
            this.foodInfo = foodInfo;
            this.foodIndex = index;

            switch (formType)
            {
                case FormNumberType.OpenShift:
                    lbTitle.Text = "开班-请输入借零金额";
                    lbInfo.Text = "员工编号: " + TDConfig.LoginUserID;
                    // Shift opening starts at 0.00, while CloseShift leaves the box empty so the
                    // counted cash must be typed.
                    tbNumber.Text = "0.00";
                    break;
                case FormNumberType.CloseShift:
                    lbTitle.Text = "交班-请输入钱箱现金";
                    lbInfo.Text = "员工编号: " + TDConfig.LoginUserID + "\r\n借零金额: " + formAIFood.myBaseInfo.ShiftJieLing;
                    break;
                case FormNumberType.SetSaleQty:
                    decimalPlaces = 3;
                    lbTitle.Text = "请输入数量";
                    lbInfo.Text = foodInfo.FoodName + "\r\n单价: " + foodInfo.SalePrice.ToString("0.00");
                    tbNumber.Text = foodInfo.SaleQty.ToString("0.###");
                    break;
                default:
                    // Any other type is refused here, before the dialog is shown, so DoEnter never
                    // meets a type this caller cannot take.
                    throw new ArgumentException("主界面不支持此输入类型:" + formType, "formType");
            }
        }

        private void FormNumber_Load(object sender, EventArgs e)
        {
            // Every constructor sets formAIFood, so myBaseInfo is reachable here whichever caller
            // opened the dialog.
            this.Text = formAIFood.myBaseInfo.AppName;
            // The dialog ends below the keypad as scaled (Mono scales the form's height less).
            this.ClientSize = new System.Drawing.Size(this.ClientSize.Width, panelKeyBox.Bottom + panelKeyBox.Left);
            this.ActiveControl = tbNumber;
            // Selecting the preset lets the first digit replace it: KeyPress removes the
            // selection, and the button handler uses the whole-selection rule.
            tbNumber.SelectAll();
        }

        #region 输入

        private void TbNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control characters such as Backspace pass through unfiltered.
            if (char.IsControl(e.KeyChar))
            {
                return;
            }
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != '.')
            {
                e.Handled = true;
                return;
            }
            // Builds the text as it would read after this key replaces the selection. With 2
            // decimal places, "12.3" plus '4' gives "12.34" and is kept; a following '5' would
            // give "12.345" and is dropped.
            string newText = tbNumber.Text.Remove(tbNumber.SelectionStart, tbNumber.SelectionLength).Insert(tbNumber.SelectionStart, e.KeyChar.ToString());
            if (!IsNumberText(newText))
            {
                e.Handled = true;
            }
        }

        private void TbNumber_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Suppressing the key stops the Enter character from reaching the text box after
                // DoEnter has run.
                e.SuppressKeyPress = true;
                DoEnter();
            }
        }

        /// <summary>
        /// 键盘点击
        /// </summary>
        private void KeyBoxButtonClick(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            switch (btn.Name)
            {
                case "btnNum_Ok":
                    DoEnter();
                    return;
                case "btnNum_Cal":
                    Close();
                    return;
                case "btnNum_Back":
                    // With any selection, Back clears the whole text, not only the selected part.
                    if (tbNumber.SelectionLength > 0)
                    {
                        tbNumber.Text = "";
                    }
                    else if (tbNumber.Text.Length > 0)
                    {
                        tbNumber.Text = tbNumber.Text.Substring(0, tbNumber.Text.Length - 1);
                    }
                    break;
                case "btnNum_Clear":
                    tbNumber.Text = "";
                    break;
                default:
                    // A key pressed while the whole value is selected replaces it, so a preset
                    // value can be typed over directly.
                    string newText = (tbNumber.SelectionLength > 0 && tbNumber.SelectionLength == tbNumber.Text.Length) ? btn.Text : tbNumber.Text + btn.Text;
                    // A key whose result would be invalid leaves the text unchanged.
                    if (IsNumberText(newText))
                    {
                        tbNumber.Text = newText;
                    }
                    break;
            }
            // Focus goes back to the box with the caret at the end, so the next physical key
            // appends rather than replacing.
            tbNumber.Focus();
            tbNumber.SelectionStart = tbNumber.Text.Length;
            tbNumber.SelectionLength = 0;
        }

        private bool IsNumberText(string text)
        {
            // More than one decimal point is rejected.
            if (text.IndexOf('.') != text.LastIndexOf('.'))
            {
                return false;
            }
            int pointIndex = text.IndexOf('.');
            // Counts the digits after the point: for "0.125" the point is at 1, 5 - 1 - 1 = 3,
            // which is more than 2, so it is rejected.
            if (pointIndex >= 0 && text.Length - pointIndex - 1 > decimalPlaces)
            {
                return false;
            }
            // At most 10 characters, point included.
            return text.Length <= 10;
        }

        #endregion

        /// <summary>
        /// 确定：检查输入并写回调用窗体。
        /// </summary>
        private void DoEnter()
        {
            decimal number;
            // Empty text or a lone "." fails to parse. The minus sign cannot be typed, but this
            // check still refuses negatives.
            if (!decimal.TryParse(tbNumber.Text.Trim(), out number) || number < 0)
            {
                ShowMessage("请输入数字");
                return;
            }

            switch (formType)
            {
                case FormNumberType.ChangeFoodAndSalePrice:
                    // Zero passes the general check, so the price needs its own positive test.
                    if (number <= 0)
                    {
                        ShowMessage("售价必须大于0");
                        return;
                    }
                    foodInfo.SalePrice1 = number;
                    // foodInfo is the object the caller passed in, changed in place and then
                    // handed back through changeFood.
                    formChangeFood.changeFood = foodInfo;
                    break;

                case FormNumberType.BfRtnPluQty:
                    if (number > maxNumber)
                    {
                        ShowMessage("退货数量不能大于" + maxNumber.ToString("0.###"));
                        return;
                    }
                    formOrderBfRtn.thisTimeRtnQty = number;
                    break;

                case FormNumberType.BfRtnPluAmt:
                    if (number > maxNumber)
                    {
                        ShowMessage("退款金额不能大于" + maxNumber.ToString("0.00"));
                        return;
                    }
                    formOrderBfRtn.thisTimeRtnAmt = number;
                    break;

                case FormNumberType.OrderPaymentTogether:
                    // Zero is refused before the upper bound is checked.
                    if (number == 0)
                    {
                        ShowMessage("支付金额不能为0");
                        return;
                    }
                    if (number > maxNumber)
                    {
                        ShowMessage("支付金额不能大于" + maxNumber.ToString("0.00"));
                        return;
                    }
                    formPayWayTogether.thisTimePayAmt = number;
                    break;

                case FormNumberType.OpenShift:
                    // Stored as a two-decimal string before OpenShift runs, since OpenShift reads
                    // newShiftJieLing.
                    formAIFood.newShiftJieLing = number.ToString("0.00");
                    // OpenShift shows its own result or error.
                    formAIFood.OpenShift();
                    break;

                case FormNumberType.CloseShift:
                    // Any non-negative count is accepted, zero included.
                    formAIFood.RealRmbAmt = number;
                    break;

                case FormNumberType.SetSaleQty:
                    if (number == 0)
                    {
                        ShowMessage("数量不能为0");
                        return;
                    }
                    // The quantity is set on the row's object first, then the main window is given
                    // the row index to update.
                    foodInfo.SaleQty = number;
                    formAIFood.ShouDongEditFoodQty(foodInfo, foodIndex);
                    break;
            }
            // Every validation failure returns earlier and keeps the dialog open, so OK is set
            // only after a value was written.
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void ShowMessage(string msg)
        {
            // After the message the text is selected again so the user can retype straight away.
            MessageBox.Show(msg, formAIFood.myBaseInfo.AppName);
            tbNumber.Focus();
            tbNumber.SelectAll();
        }
    }
}
