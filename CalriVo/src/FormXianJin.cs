/*
 * Runs a cash payment dialog over the shared FormWeight order. The due amount is read once and
 * offered as the tendered amount, and the change is recomputed on every edit. Typed keys and the
 * on-screen keypad both pass through IsAmtText. Enter or OK runs DoPay, which checks the amount,
 * writes the paid amount and the change back to FormWeight and calls PayEnd. On success it locks
 * the input and counts down to closing. Closing resets an unpaid order to WaitPay and always turns
 * weighing back on.
 */
using System;
using System.Windows.Forms;
using Tools;

namespace CalriVo
{
    /// <summary>
    /// 现金支付
    /// Shows the amount due, takes the cash tendered and the change, then settles the order through
    /// FormWeight.PayEnd("A"). After payment the change stays on screen for
    /// SysSet/CloseZhaoLingFormSecondes seconds.
    /// </summary>
    public partial class FormXianJin : FormBase
    {
        /// <summary>
        /// Shared order state: orderAmt is read at construction, while payAmt, sellDAmt,
        /// orderPayType and CanWeightWork are written here.
        /// </summary>
        private FormWeight formAIFood;
        /// <summary>
        /// 应收金额
        /// </summary>
        private decimal dueAmt;
        /// <summary>
        /// 已结算
        /// </summary>
        private bool isPayEnd = false;
        /// <summary>
        /// Seconds left before the change screen closes; DoPay sets it and each timer tick lowers
        /// it.
        /// </summary>
        private int closeSeconds;

        public FormXianJin(FormWeight formAIFood)
        {
            InitializeComponent();
            this.formAIFood = formAIFood;
            this.formAIFood.SetAllBackColor(this);
            // Captured once, so a later change to orderAmt is not seen by this dialog.
            this.dueAmt = formAIFood.orderAmt;
        }

        private void FormXianJin_Load(object sender, EventArgs e)
        {
            this.Text = "现金支付";
            lbDueAmt.Text = dueAmt.ToString("0.00");
            tbRealAmt.Text = dueAmt.ToString("0.00");
            ShowZhaoLing();
            // The prefilled amount is selected, so the first typed digit replaces it, because
            // KeyPress removes the selection before inserting.
            this.ActiveControl = tbRealAmt;
            tbRealAmt.SelectAll();
        }

        #region 输入

        private void TbRealAmt_TextChanged(object sender, EventArgs e)
        {
            ShowZhaoLing();
        }

        private void ShowZhaoLing()
        {
            decimal realAmt;
            // Due 23.50 and tendered 50 shows 26.50; unparsable text or an amount below due shows
            // 0.00, never a negative change.
            if (decimal.TryParse(tbRealAmt.Text.Trim(), out realAmt) && realAmt >= dueAmt)
            {
                lbZhaoLing.Text = (realAmt - dueAmt).ToString("0.00");
            }
            else
            {
                lbZhaoLing.Text = "0.00";
            }
        }

        private void TbRealAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace and other control keys pass unfiltered so normal editing keeps working.
            if (char.IsControl(e.KeyChar))
            {
                return;
            }
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != '.')
            {
                e.Handled = true;
                return;
            }
            // Builds the text as it would be after the key. With "12.3" and the caret at the end,
            // '4' gives "12.34" and is accepted, then '5' gives "12.345" and is rejected.
            string newText = tbRealAmt.Text.Remove(tbRealAmt.SelectionStart, tbRealAmt.SelectionLength).Insert(tbRealAmt.SelectionStart, e.KeyChar.ToString());
            if (!IsAmtText(newText))
            {
                e.Handled = true;
            }
        }

        private void TbRealAmt_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Stops the Enter key from also reaching KeyPress.
                e.SuppressKeyPress = true;
                DoPay();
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
                case "btnXj_Back":
                    // Any selection makes Back clear the whole text, not just the selected part.
                    if (tbRealAmt.SelectionLength > 0)
                    {
                        tbRealAmt.Text = "";
                    }
                    else if (tbRealAmt.Text.Length > 0)
                    {
                        tbRealAmt.Text = tbRealAmt.Text.Substring(0, tbRealAmt.Text.Length - 1);
                    }
                    break;
                case "btnXj_Clear":
                    tbRealAmt.Text = "";
                    break;
                default:
                    // The preset amount is selected, so the first key typed replaces it.
                    string newText = (tbRealAmt.SelectionLength > 0 && tbRealAmt.SelectionLength == tbRealAmt.Text.Length) ? btn.Text : tbRealAmt.Text + btn.Text;
                    if (IsAmtText(newText))
                    {
                        tbRealAmt.Text = newText;
                    }
                    break;
            }
            tbRealAmt.Focus();
            // Moves the caret to the end with no selection, so later physical keys append instead
            // of replacing.
            tbRealAmt.SelectionStart = tbRealAmt.Text.Length;
            tbRealAmt.SelectionLength = 0;
        }

        /// <summary>
        /// 金额最多两位小数 (also FormMbAddAmt's keypad)
        /// </summary>
        internal static bool IsAmtText(string text)
        {
            if (text.IndexOf('.') != text.LastIndexOf('.'))
            {
                return false;
            }
            int pointIndex = text.IndexOf('.');
            // For "1.234" the point is at 1 and the length is 5, so 5-1-1 = 3 decimals and the
            // text is rejected.
            if (pointIndex >= 0 && text.Length - pointIndex - 1 > 2)
            {
                return false;
            }
            // The limit of nine characters counts the point too.
            return text.Length <= 9;
        }

        #endregion

        #region 结算

        private void BtnOK_Click(object sender, EventArgs e)
        {
            if (isPayEnd)
            {
                Close();
                return;
            }
            DoPay();
        }

        private void DoPay()
        {
            // After payment the box is read-only, but Enter still reaches KeyDown; this guard
            // makes it close the dialog instead of paying twice.
            if (isPayEnd)
            {
                Close();
                return;
            }
            decimal realAmt;
            if (!decimal.TryParse(tbRealAmt.Text.Trim(), out realAmt))
            {
                MessageBox.Show("请输入实收金额", formAIFood.myBaseInfo.AppName);
                tbRealAmt.Focus();
                tbRealAmt.SelectAll();
                return;
            }
            if (realAmt < dueAmt)
            {
                MessageBox.Show("实收金额不能小于应收金额 " + dueAmt.ToString("0.00"), formAIFood.myBaseInfo.AppName);
                tbRealAmt.Focus();
                tbRealAmt.SelectAll();
                return;
            }
            // Never negative, because of the check above.
            decimal zhaoLing = realAmt - dueAmt;

            // PayEnd books the cash handed over as the payment and the change as the sell-way "D" row
            // (销售找零), which the shift, the returns and the receipt take off again.
            formAIFood.payAmt = realAmt;
            formAIFood.sellDAmt = zhaoLing;
            formAIFood.PayEnd("A");

            // PayEnd puts the order back to WaitPay whenever it could not book the sale; the reason
            // is shown on the main screen.
            if (formAIFood.orderPayType == FormWeight.OrderPayType.WaitPay)
            {
                // Clears the change so a failed attempt does not carry it into another pay way.
                formAIFood.sellDAmt = 0;
                MessageBox.Show("现金结算失败,请查看主界面提示", formAIFood.myBaseInfo.AppName);
                Close();
                return;
            }

            isPayEnd = true;
            // Shows the change on the customer display.
            GuestDisplaysHelper.WriteOrderRemark(formAIFood.custDisplayerPort, "找零:" + zhaoLing.ToString("0.00"));
            lbTitle.Text = "支付成功,请找零";
            lbZhaoLing.Text = zhaoLing.ToString("0.00");
            tbRealAmt.ReadOnly = true;
            panelKeyBox.Enabled = false;
            btnCancel.Hide();
            // Esc now closes through OK, since Cancel is hidden.
            this.CancelButton = btnOK;

            closeSeconds = TDConfig.CloseZhaoLingFormSecondes;
            // A setting of zero or less closes the dialog at once instead of counting down.
            if (closeSeconds <= 0)
            {
                Close();
                return;
            }
            btnOK.Text = "关闭(" + closeSeconds + ")";
            btnOK.Focus();
            timerClose.Start();
        }

        private void TimerClose_Tick(object sender, EventArgs e)
        {
            // With 5, DoPay shows 关闭(5), the next ticks show 4 to 1, and the fifth tick closes.
            closeSeconds--;
            if (closeSeconds <= 0)
            {
                timerClose.Stop();
                Close();
                return;
            }
            btnOK.Text = "关闭(" + closeSeconds + ")";
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Closing without payment hands the order back for another pay way. Weighing goes on
        /// either way (after a sale it waits for the paid tray to be lifted).
        /// </summary>
        private void FormXianJin_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stops the timer so no pending tick calls Close on a closed form.
            timerClose.Stop();
            if (!isPayEnd)
            {
                // Reached by Cancel, the window's close box or the countdown before payment.
                formAIFood.orderPayType = FormWeight.OrderPayType.WaitPay;
            }
            formAIFood.CanWeightWork = true;
        }

        #endregion
    }
}
