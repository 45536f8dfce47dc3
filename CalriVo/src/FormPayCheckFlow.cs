/*
 * Lets the cashier settle the current order with an earlier mobile payment whose outcome was
 * unclear. BindPayCheckList loads the payment-check records, keeps those with no CheckTime and
 * binds them to the grid, while payNames turns each PayNo into a display name. DoCheck takes the
 * selected row by index into payCheckList, requires its TotalFee to equal amountF2, and looks up
 * the payment method to tell WeChat apart. It then asks ActPay.PayCheck whether the payment went
 * through. A paid result goes to formAIFood.PayEnd and sets isPayEnd before closing; any other
 * close puts orderPayType back to WaitPay.
 */
using BLL.LanveRex;
using BLL.QianTai;
using CL.BaseModel;
using JalriTia.Extension;
using MELMEMEX.Common.Client.Pay;
using Models.QianTai;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace CalriVo
{
    /// <summary>
    /// 支付核销：一天内结果不明或被取消的移动支付(td_PayCheckFlow)，重新查询，已付款的记为本单的付款
    /// </summary>
    public partial class FormPayCheckFlow : Form
    {
        FormWeight formAIFood;
        string amountF2;
        /// <summary>
        /// Bound directly as the grid's DataSource, so a grid row index is also an index into this
        /// list; DoCheck relies on that.
        /// </summary>
        List<TdPayCheckFlow> payCheckList;
        /// <summary>
        /// Starts empty, so if the payment list cannot be loaded the grid simply shows the raw
        /// PayNo codes.
        /// </summary>
        Dictionary<string, string> payNames = new Dictionary<string, string>();

        /// <summary>
        /// 调用方打开前已置 orderPayType=Paying；未核销成功关闭时恢复为 WaitPay。
        /// </summary>
        bool isPayEnd = false;

        /// <summary>
        /// amountF2：本单应付金额(两位小数)，只有金额相同的记录可以核销到本单
        /// </summary>
        public FormPayCheckFlow(FormWeight formAIFood, string amountF2)
        {
            InitializeComponent();
            this.formAIFood = formAIFood;
            this.formAIFood.SetAllBackColor(this);
            this.amountF2 = amountF2;

            lbOrderAmt.Text = "本单应付：" + amountF2;
            gridPayCheck.AutoGenerateColumns = false;
        }

        private void FormPayCheckFlow_Shown(object sender, EventArgs e)
        {
            BindPayCheckList();
        }

        /// <summary>
        /// 只列出尚未核销(CheckTime 为空)的记录
        /// </summary>
        void BindPayCheckList()
        {
            var rslt = new ActPayCheckFlow().Get24HoursList();
            if (!rslt.IsDefaultBizSuccess)
            {
                MessageBox.Show(rslt.Message, formAIFood.myBaseInfo.AppName);
                return;
            }
            // If loading fails above, the previous list and grid stay as they were.
            payCheckList = rslt.Data.Where(p => p.CheckTime == null).ToList();
            var paymentRslt = new ActPayment().GetPaymentList();
            if (paymentRslt.IsDefaultBizSuccess)
            {
                // Grouping first keeps duplicate PayNo entries from making ToDictionary throw; the
                // first name in each group is the one shown.
                payNames = paymentRslt.Data.GroupBy(p => p.PayNo).ToDictionary(g => g.Key, g => g.First().PayName);
            }
            // Clearing the source first makes the grid drop the old rows before it attaches the
            // new list.
            gridPayCheck.DataSource = null;
            gridPayCheck.DataSource = payCheckList;
            lbMessage.Text = payCheckList.Count == 0 ? "没有需要核销的支付" : "";
        }

        private void GridPayCheck_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // 付款方式列显示名称
            if (gridPayCheck.Columns[e.ColumnIndex] == PayNo_gridPayCheck && e.Value != null && payNames.ContainsKey(e.Value.ToString()))
            {
                e.Value = payNames[e.Value.ToString()];
                e.FormattingApplied = true;
            }
        }

        private void GridPayCheck_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The row index is -1 for a header double-click, which has no record behind it.
            if (e.RowIndex < 0)
            {
                return;
            }
            // Selecting the clicked row lets DoCheck read it as SelectedRows[0].
            gridPayCheck.Rows[e.RowIndex].Selected = true;
            DoCheck();
        }

        private void BtnRefresh_Click(object sender, EventArgs e)
        {
            BindPayCheckList();
        }

        private void BtnCheck_Click(object sender, EventArgs e)
        {
            DoCheck();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        void DoCheck()
        {
            if (gridPayCheck.SelectedRows.Count == 0)
            {
                MessageBox.Show("请选择要核销的支付", formAIFood.myBaseInfo.AppName);
                return;
            }
            var payCheck = payCheckList[gridPayCheck.SelectedRows[0].Index];

            // Compared as decimals, so "12.50" and "12.5" match; the differing fallbacks -1 and 0
            // keep an unreadable TotalFee from matching an unreadable order amount.
            if (payCheck.TotalFee.ConvertToDecimal(-1) != amountF2.ConvertToDecimal(0))
            {
                MessageBox.Show("支付金额(" + payCheck.TotalFee + ")与本单应付金额(" + amountF2 + ")不一致,不可核销", formAIFood.myBaseInfo.AppName);
                return;
            }

            // 微信或支付宝(云闪付)按该付款方式的 NetPay 区分
            var paymentRslt = new ActPayment().GetPaymentList(payCheck.PayNo, "");
            if (!paymentRslt.IsDefaultBizSuccess)
            {
                MessageBox.Show(paymentRslt.Message, formAIFood.myBaseInfo.AppName);
                return;
            }
            if (paymentRslt.Data.Count == 0)
            {
                MessageBox.Show("没有设置该付款方式[" + payCheck.PayNo + "]", formAIFood.myBaseInfo.AppName);
                return;
            }
            // Lower-cased so the match below ignores case; an empty or any other NetPay is treated
            // as not WeChat.
            string netPay = paymentRslt.Data[0].NetPay.NotNullOrEmpty("").ToLower();
            bool isWxPay = netPay == "wxbarcode" || netPay == "wxpay";

            // 支付失败时记录里的 OutTradeNo 是 clientTradeNo，这时只按 clientTradeNo 查询
            string outTradeNo = payCheck.OutTradeNo == payCheck.ClientTradeNo ? "" : payCheck.OutTradeNo.NotNullOrEmpty("");

            // The query runs synchronously in the click handler, so the buttons are disabled to
            // block a second check, a refresh or a close meanwhile; the finally block restores
            // them even if PayCheck throws.
            lbMessage.Text = "正在查询付款...";
            btnCheck.Enabled = false;
            btnCancel.Enabled = false;
            btnRefresh.Enabled = false;
            Cursor = Cursors.WaitCursor;
            Rslt<PayClientResponse> checkRslt;
            try
            {
                checkRslt = new ActPay().PayCheck(formAIFood.myBaseInfo.TAccount.ConvertToInt(0), formAIFood.myBaseInfo.WarehouseId,
                    payCheck.PaywayChannel, isWxPay, payCheck.ClientTradeNo, outTradeNo);
            }
            finally
            {
                Cursor = Cursors.Default;
                btnCheck.Enabled = true;
                btnCancel.Enabled = true;
                btnRefresh.Enabled = true;
            }

            if (!checkRslt.IsDefaultBizSuccess)
            {
                lbMessage.Text = checkRslt.Message;
                return;
            }
            // The query itself succeeded but reports no payment, so nothing is recorded and the
            // form stays open for another choice.
            if (!checkRslt.Data.ResultVal.IsPaySuccess)
            {
                lbMessage.Text = "未付款：" + checkRslt.Data.ResultVal.Message;
                return;
            }

            lbMessage.Text = "支付成功";
            var payVal = checkRslt.Data.ResultVal;
            // PayEnd 写交易成功后用 TId 标记该核销记录(ActPayCheckFlow.CheckOne)
            formAIFood.PayEnd(payCheck.PayNo, payVal.OutTradeNo, "", "", "",
                payCheck.TId, "核销成功", payVal.AliWxTradeNo, payVal.ThirdTradeNo);
            // Set before Close so that FormClosed does not reset orderPayType.
            isPayEnd = true;
            Close();
        }

        private void FormPayCheckFlow_FormClosed(object sender, FormClosedEventArgs e)
        {
            // PayEnd 失败时自己置回 WaitPay
            if (!isPayEnd)
            {
                // Reached on every close without a successful check, including Cancel.
                formAIFood.orderPayType = FormWeight.OrderPayType.WaitPay;
            }
        }
    }
}
