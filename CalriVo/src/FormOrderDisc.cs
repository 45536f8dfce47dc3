/*
 * Collects a discount for a single order line or for the whole order, either as the percentage to
 * keep or as a target amount (a new unit price for a line, the amount receivable for an order).
 * The constructor fills the labels, adds preset buttons from formAIFood.discZkblList and starts in
 * percentage mode. The keypad, preset buttons and physical typing all edit tbValue. DoOK parses
 * and range-checks that text, writes the mode and value into formAIFood's food or order fields,
 * then closes the form. Cancel closes without writing anything.
 */
using JalriTia.Extension;
using Models.LanveRex;
using Models.QianTai;
using System;
using System.Drawing;
using System.Windows.Forms;
using Tools;

namespace CalriVo
{
    /// <summary>
    /// 折扣：单品折扣(FoodDisc) 或 整单折扣(OrderDisc)
    /// </summary>
    public partial class FormOrderDisc : Form
    {
        /// <summary>
        /// FoodDisc 写 formAIFood.foodDiscType/foodDiscQty，OrderDisc 写 formAIFood.orderDiscType/orderDiscQty
        /// </summary>
        public enum WorkMode
        {
            FoodDisc,
            OrderDisc
        }

        /// <summary>
        /// Host form that receives the result; it also supplies the selected grid row, orderData,
        /// the preset list and the application name used in messages.
        /// </summary>
        FormWeight formAIFood;
        WorkMode workMode;
        /// <summary>
        /// Used only for display and as the upper bound when validating an amount in DoOK.
        /// </summary>
        decimal baseAmt;

        /// <summary>
        /// 单品折扣时选中的品项（与 btnOneDisc_Click 取同一行）
        /// </summary>
        TDFoodInfo discFood;

        /// <summary>
        /// Current input mode; SetDiscType is the only place that changes it, and it also clears
        /// the input.
        /// </summary>
        FormWeight.SgDiscType discType = FormWeight.SgDiscType.DiscPercent;

        /// <summary>
        /// baseAmt：单品折扣为该行原金额(SalePrice1*SaleQty)，整单折扣为整单折扣前的订单金额。
        /// 关闭时未确定则不改 FormWeight 的折扣字段，调用方据 DiscNo 判断未折扣。
        /// </summary>
        public FormOrderDisc(FormWeight formAIFood, WorkMode workMode, decimal baseAmt)
        {
            InitializeComponent();
            this.formAIFood = formAIFood;
            this.formAIFood.SetAllBackColor(this);
            this.workMode = workMode;
            this.baseAmt = baseAmt;

            if (workMode == WorkMode.FoodDisc)
            {
                this.Text = "单品折扣";
                btnDiscAmt.Text = "改单价";
                // With no selected row, discFood stays null and DoOK skips the new-unit-price
                // bound check.
                if (formAIFood.gridOrderList.SelectedRows.Count > 0)
                {
                    // The grid row index is used directly as an index into orderData, so the grid
                    // rows must stay in the same order as orderData.
                    discFood = formAIFood.orderData[formAIFood.gridOrderList.SelectedRows[0].Index];
                    lbFoodInfo.Text = discFood.FoodName + "   原价:" + discFood.SalePrice1.ToString("F2")
                        + "   数量:" + discFood.SaleQty.ToString(TDConfig.WtDevRoundOp);
                }
            }
            else
            {
                this.Text = "整单折扣";
                btnDiscAmt.Text = "折后金额";
                lbFoodInfo.Text = "整单折扣(分摊到可折扣的商品)";
            }
            lbBaseAmt.Text = "原金额：" + baseAmt.ToString("F2");

            AddDiscPresetButtons();
            // Runs after the presets are added so the percentage button is highlighted and tbValue
            // starts empty and focused.
            SetDiscType(FormWeight.SgDiscType.DiscPercent);
        }

        /// <summary>
        /// 后台折扣比例(tbl_discount 类型1)做成快捷按钮；DiscAmt 为保留的百分比(90=九折)，不大于1时按小数比例(0.9)处理
        /// </summary>
        void AddDiscPresetButtons()
        {
            if (formAIFood.discZkblList == null)
            {
                return;
            }
            foreach (TDDisc disc in formAIFood.discZkblList)
            {
                // Values in (0,1] are scaled to percent, so 0.85 becomes 85 and 1 becomes 100,
                // while 85 stays 85; anything outside (0,100] after scaling, such as 0 or 150,
                // gets no button.
                decimal percent = disc.DiscAmt.ConvertToDecimal(-1);
                if (percent > 0 && percent <= 1)
                {
                    percent = percent * 100;
                }
                if (percent <= 0 || percent > 100)
                {
                    continue;
                }
                Button btn = new Button();
                btn.Font = new Font("微软雅黑", 14F);
                btn.Size = new Size(110, 50);
                btn.Margin = new Padding(4);
                btn.Text = disc.DiscName.IsNullOrEmpty() ? percent.ToString("0.##") + "%" : disc.DiscName;
                // Stored boxed as decimal; BtnPreset_Click unboxes it with a decimal cast, so the
                // Tag type must not change.
                btn.Tag = percent;
                btn.UseVisualStyleBackColor = true;
                btn.Click += new EventHandler(BtnPreset_Click);
                flowPreset.Controls.Add(btn);
            }
        }

        private void BtnPreset_Click(object sender, EventArgs e)
        {
            // Must come before setting the text, because SetDiscType clears tbValue and would
            // otherwise wipe the preset value.
            SetDiscType(FormWeight.SgDiscType.DiscPercent);
            tbValue.Text = ((decimal)((Button)sender).Tag).ToString("0.##");
        }

        void SetDiscType(FormWeight.SgDiscType type)
        {
            discType = type;
            // 选中的方式用主界面颜色标出
            btnDiscPercent.BackColor = type == FormWeight.SgDiscType.DiscPercent ? TDConfig.BackColor : SystemColors.Control;
            btnDiscPercent.ForeColor = type == FormWeight.SgDiscType.DiscPercent ? TDConfig.ForeColor : SystemColors.ControlText;
            btnDiscAmt.BackColor = type == FormWeight.SgDiscType.DiscAmt ? TDConfig.BackColor : SystemColors.Control;
            btnDiscAmt.ForeColor = type == FormWeight.SgDiscType.DiscAmt ? TDConfig.ForeColor : SystemColors.ControlText;
            if (type == FormWeight.SgDiscType.DiscPercent)
            {
                lbValue.Text = "保留(%)";
            }
            else
            {
                // In amount mode, the value is a new unit price for a line or the total receivable
                // for the whole order.
                lbValue.Text = workMode == WorkMode.FoodDisc ? "新单价" : "应收金额";
            }
            tbValue.Text = "";
            tbValue.Focus();
        }

        private void BtnDiscPercent_Click(object sender, EventArgs e)
        {
            SetDiscType(FormWeight.SgDiscType.DiscPercent);
        }

        private void BtnDiscAmt_Click(object sender, EventArgs e)
        {
            SetDiscType(FormWeight.SgDiscType.DiscAmt);
        }

        private void BtnKey_Click(object sender, EventArgs e)
        {
            string key = ((Button)sender).Text;
            // Allows at most one decimal point; digits are appended with no other length or format
            // limit.
            if (key == "." && tbValue.Text.Contains("."))
            {
                return;
            }
            tbValue.Text += key;
            // Moves the caret to the end so later physical typing appends after the keypad input.
            tbValue.SelectionStart = tbValue.Text.Length;
            tbValue.Focus();
        }

        private void BtnBack_Click(object sender, EventArgs e)
        {
            if (tbValue.Text.Length > 0)
            {
                tbValue.Text = tbValue.Text.Substring(0, tbValue.Text.Length - 1);
            }
            tbValue.SelectionStart = tbValue.Text.Length;
            tbValue.Focus();
        }

        private void BtnClear_Click(object sender, EventArgs e)
        {
            tbValue.Text = "";
            tbValue.Focus();
        }

        private void TbValue_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the text box confirms in the same way as the OK button.
            if (e.KeyCode == Keys.Enter)
            {
                DoOK();
            }
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            DoOK();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // Closes without touching formAIFood's discount fields.
            Close();
        }

        void DoOK()
        {
            decimal value;
            // An empty or non-numeric entry fails here and keeps the dialog open.
            if (!decimal.TryParse(tbValue.Text.Trim(), out value))
            {
                MessageBox.Show("请输入正确的数值", formAIFood.myBaseInfo.AppName);
                tbValue.Focus();
                return;
            }

            if (discType == FormWeight.SgDiscType.DiscPercent)
            {
                // Both bounds are inclusive: 100 keeps the full amount and 0 keeps nothing.
                if (value < 0 || value > 100)
                {
                    MessageBox.Show("折扣比例须在0-100之间", formAIFood.myBaseInfo.AppName);
                    tbValue.Focus();
                    return;
                }
            }
            else
            {
                if (value < 0)
                {
                    MessageBox.Show("金额不能小于0", formAIFood.myBaseInfo.AppName);
                    tbValue.Focus();
                    return;
                }
                // 单品：新单价不能高于原价（新单价*数量不超过原金额）；整单：应收不能高于原金额
                if (workMode == WorkMode.FoodDisc)
                {
                    // Checks the new line total against baseAmt: with SaleQty 2 and baseAmt 30, a
                    // value of 16 gives 32 and is rejected, while 15 gives 30 and is accepted.
                    if (discFood != null && value * discFood.SaleQty > baseAmt)
                    {
                        MessageBox.Show("新单价不能高于原价(" + discFood.SalePrice1.ToString("F2") + ")", formAIFood.myBaseInfo.AppName);
                        tbValue.Focus();
                        return;
                    }
                }
                else if (value > baseAmt)
                {
                    MessageBox.Show("折后金额不能高于原金额(" + baseAmt.ToString("F2") + ")", formAIFood.myBaseInfo.AppName);
                    tbValue.Focus();
                    return;
                }
            }

            // The fields are written only after every check has passed, so an error message always
            // leaves the host's values as they were.
            if (workMode == WorkMode.FoodDisc)
            {
                formAIFood.foodDiscType = discType;
                formAIFood.foodDiscQty = value;
            }
            else
            {
                formAIFood.orderDiscType = discType;
                formAIFood.orderDiscQty = value;
            }
            Close();
        }
    }
}
