/*
 * Runs a partial return against one earlier sale. ShowDetail loads the sale's item lines and
 * payment lines into two grids and works out how much quantity and money can still be returned.
 * The operator types or keypads a return quantity per item and a refund amount per payment.
 * GetBfRtnQtyAndAmt keeps the running totals bfRtnQty and bfRtnAmt that every later check compares
 * against. On OK, DoRtnOrderList validates, rewrites the chosen rows as return rows under a new
 * flow number, and refunds each payment through a FormLoading dialog before saving the goods side
 * in one SQLite transaction. DoRtnOrderMb and DoRtnOrderOtherPay each carry out a single payment's
 * refund in its own transaction and report back through RtnOrderPayRslt.
 */
using PosPrint;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELMEMEX.Common.Client.Pay;
using Tools;
using Tools.http;
using Models.QianTai;
using BLL.QianTai;
using BLL.HuiYuan;
using CL.BaseModel;
using JalriTia.Extension;
using Models.HuiYuan;
using MELMEMEX.Common.Client;
using System.Data.SQLite;

namespace CalriVo
{
    public partial class FormOrderBfRtn : Form
    {
        /// <summary>
        /// Parent form; DoRtnOrderMb reads the member card through its ReadCardAmt. Only the
        /// two-argument constructor sets this and formAIFood.
        /// </summary>
        public FormPayHistory formPayHistory;
        /// <summary>
        /// Supplies myBaseInfo (app name, POS number, account date, shift, warehouse). It is used
        /// in every message box and in every return row built here.
        /// </summary>
        public FormWeight formAIFood;

        /// <summary>
        /// Handed to the FormNumber keypad through `this`: set to the row's current value before
        /// the keypad opens and read back after it closes. The keypad must leave its result here.
        /// </summary>
        public decimal thisTimeRtnQty = 0;
        public decimal thisTimeRtnAmt = 0;

        string flowNo;
        /// <summary>
        /// Flow number of the original sale. ShowDetail reloads from it on Load and again after
        /// every return attempt.
        /// </summary>
        string tranFlowNo;
        /// <summary>
        /// Quantity and amount still returnable over the whole sale, computed in ShowDetail;
        /// btnOk_Click uses them as upper bounds.
        /// </summary>
        decimal canRtnQty = 0;
        decimal canRtnAmt = 0;
        /// <summary>
        /// Totals of the return being entered now. They are recomputed from the item grid by
        /// GetBfRtnQtyAndAmt, and the payment handlers check refund amounts against bfRtnAmt.
        /// </summary>
        decimal bfRtnQty = 0;
        decimal bfRtnAmt = 0;

        /// <summary>
        /// Bound as dgvTranPay's DataSource. Grid row index equals list index, which every handler
        /// uses to find the row's record.
        /// </summary>
        List<TDTranPay> tranPayList;
        /// <summary>
        /// Bound as dgvTranFlow's DataSource, with the same row-index-to-list-index rule as
        /// tranPayList.
        /// </summary>
        List<TDTranFlow> tranFlowList;
        public string rtnCardId;

        /// <summary>
        /// Read by DoRtnOrderList after each refund dialog closes; the first failed result stops
        /// the refund loop.
        /// </summary>
        public Rslt<string> RtnOrderPayRslt;
        public TDTranPay RtnTranPay;
        /// <summary>
        /// Reset to null before each payment's refund dialog, so a value left here belongs only to
        /// the latest payment.
        /// </summary>
        public TDMbCardFlow RtnCardFlow;

        /// <summary>
        /// Leaves formPayHistory, formAIFood and tranFlowNo unset, so Load passes a null flow
        /// number to ShowDetail.
        /// </summary>
        public FormOrderBfRtn()
        {
            InitializeComponent();
        }

        public FormOrderBfRtn(FormPayHistory formPayHistory, string flowNo)
        {
            InitializeComponent();
            this.formPayHistory = formPayHistory;
            this.formAIFood = formPayHistory.formAIFood;

            // The argument goes into tranFlowNo; the separate flowNo field is not assigned.
            this.tranFlowNo = flowNo;
        }

        /// <summary>
        /// The designer also makes this the form's CancelButton with DialogResult.Cancel, so Esc
        /// closes the dialog as well.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FormOrderBfRtn_Load(object sender, EventArgs e)
        {
            // Columns must stop auto-generating before ShowDetail binds the lists. Only the
            // designer columns, mapped by DataPropertyName, then appear, and the fixed column
            // indexes 3 and 4 used below stay valid.
            FormInit();
            ShowDetail(this.tranFlowNo);
        }

        void FormInit()
        {
            dgvTranFlow.AutoGenerateColumns = false;
            dgvTranPay.AutoGenerateColumns = false;
        }


        /// <summary>
        /// Loads both lists for the given flow number and stops at the first failed query. When it
        /// stops early, the grids keep whatever they showed before.
        /// </summary>
        void ShowDetail(string flowNo)
        {
            var tranListRslt = new ActTranPay().GetTranFlowListByFlowNo(flowNo);
            if (!tranListRslt.IsDefaultBizSuccess)
            {
                MessageBox.Show(tranListRslt.Message, formAIFood.myBaseInfo.AppName);
                return;
            }
            tranFlowList = tranListRslt.Data;


            var tranPayListRslt = new ActTranPay().GetTranPayListByFlowNo(flowNo);
            if (!tranPayListRslt.IsDefaultBizSuccess)
            {
                MessageBox.Show(tranPayListRslt.Message, formAIFood.myBaseInfo.AppName);
                return;
            }
            var tempTranPayList = tranPayListRslt.Data;
            // 去掉抹零 、支付宝组合支付 补齐的会员
            for (int i = tempTranPayList.Count - 1; i >= 0; i--)
            {
                if (tempTranPayList[i].SellWay == "D")
                {// 组合支付补齐的会员支付
                    // Worked example: a removed row with PayAmt 30 and OverAmt 0 gives diffAmt 30.
                    // If the row before it nets 100, that row's PayAmt drops by 30 to 70; if it
                    // nets 30 or less, it is left as is.
                    var diffAmt = tempTranPayList[i].PayAmt - tempTranPayList[i].OverAmt;
                    // The loop runs backward because RemoveAt shifts later items down; index i-1
                    // is still the row just before the removed one.
                    tempTranPayList.RemoveAt(i);
                    if (i > 0 && (tempTranPayList[i - 1].PayAmt - tempTranPayList[i - 1].OverAmt) > diffAmt)
                    {
                        tempTranPayList[i - 1].PayAmt -= diffAmt;
                    }

                }
            }
            tranPayList = tempTranPayList;
            this.canRtnAmt = 0;
            foreach (var pay in tranPayList)
            {
                // Each payment can still refund PayAmt minus OverAmt minus what was already
                // refunded, e.g. 70 - 0 - 20 = 50.
                this.canRtnAmt += pay.PayAmt - pay.OverAmt - pay.RtnPayAmt;
            }
            this.canRtnQty = 0;
            foreach (var flow in tranFlowList)
            {
                // Quantity left to return per line is sold minus already returned, e.g. 5 - 2 = 3.
                this.canRtnQty += flow.SaleQty - flow.PluRtnQty;
            }

            // Clearing first makes the grids rebind when the same list instances come back after a
            // reload; plain List<T> raises no change notifications.
            dgvTranFlow.DataSource = null;
            dgvTranPay.DataSource = null;

            dgvTranFlow.DataSource = this.tranFlowList;
            dgvTranPay.DataSource = this.tranPayList;
            // Binding makes the first cell current, and its selection handler opens the cell's own
            // editor there: a press on that cell then goes to the editor and never opens the keypad.
            dgvTranFlow.CurrentCell = null;
            dgvTranPay.CurrentCell = null;


            // Labels go back to 0.00 on every load, including the reload in DoRtnOrderList's
            // finally block.
            this.lbRtnQty.Text = 0.ToString("F2");
            this.lbRtnAmt.Text = 0.ToString("F2");
        }




        #region 货品退货

        /// <summary>
        /// Pins the current cell to column 4 (the return-quantity column). Setting CurrentCell
        /// raises this event again, and on that pass the column is already 4, so it does not loop.
        /// </summary>
        private void dgvTranFlow_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvTranFlow.CurrentCell == null)
            {
                return;
            }
            if (dgvTranFlow.CurrentCell.ColumnIndex != 4)
            {
                dgvTranFlow.CurrentCell = dgvTranFlow.Rows[dgvTranFlow.CurrentCell.RowIndex].Cells[4];
            }

            var tranFlow = this.tranFlowList[dgvTranFlow.CurrentCell.RowIndex];
            // Fully returned lines are locked. Any other line gets its editor opened right away,
            // so typing goes straight into the quantity.
            if (tranFlow.SaleQty <= tranFlow.PluRtnQty)
            {
                dgvTranFlow.CurrentCell.ReadOnly = true;
            }
            else
            {
                dgvTranFlow.CurrentCell.ReadOnly = false;
                dgvTranFlow.BeginEdit(true);
            }
        }

        /// <summary>
        /// Opens the keypad on the return-quantity column, capped at the quantity still returnable.
        /// For SaleQty 5 and PluRtnQty 2 the cap is 3.
        /// </summary>
        private void dgvTranFlow_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 4)
            {
                var tranFlow = this.tranFlowList[e.RowIndex];
                if (tranFlow.SaleQty > tranFlow.PluRtnQty)
                {
                    this.thisTimeRtnQty = tranFlow.BfPluRtnQty;
                    FormNumber fNumber = new FormNumber(this, FormNumberType.BfRtnPluQty, tranFlow.PluName, tranFlow.SaleQty - tranFlow.PluRtnQty);
                    fNumber.ShowDialog();
                    fNumber.Dispose();
                    // With an editor open, the value goes into the editor text so that CellEndEdit
                    // validates it and recomputes totals. Without one, no CellEndEdit fires, so
                    // the cell is set and totals recomputed here.
                    if (dgvTranFlow.EditingControl != null)
                    {
                        dgvTranFlow.EditingControl.Text = thisTimeRtnQty.ToString();
                    }
                    else
                    {
                        dgvTranFlow.CurrentCell.Value = thisTimeRtnQty;
                        GetBfRtnQtyAndAmt();
                    }
                }
            }
        }


        /// <summary>
        /// Text that will not parse into the decimal column is replaced by 0 in both the editor and
        /// the cell. CellEndEdit's decimal cast therefore finds a number.
        /// </summary>
        private void dgvTranFlow_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.ColumnIndex == 4)
            {
                if (dgvTranFlow.EditingControl != null)
                {
                    TextBox tb = (TextBox)dgvTranFlow.EditingControl;
                    tb.Text = "0";
                    tb.SelectAll();
                }
                dgvTranFlow.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = decimal.Zero;
            }
        }

        /// <summary>
        /// Validates a typed return quantity. Negatives become 0 and return before any recompute.
        /// Above the remaining quantity, e.g. 4 when 5 - 2 = 3 remain, the value becomes 0 and a
        /// warning shows. Otherwise the value is copied into the list and totals are recomputed.
        /// </summary>
        private void dgvTranFlow_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            var cell = dgvTranFlow.Rows[e.RowIndex].Cells[e.ColumnIndex];
            var bfRtnQty = (decimal)cell.Value;
            var tranFlow = this.tranFlowList[cell.RowIndex];
            if (bfRtnQty < decimal.Zero)
            {
                cell.Value = decimal.Zero;
                return;
            }
            else if ((tranFlow.SaleQty - tranFlow.PluRtnQty) < bfRtnQty)
            {
                cell.Value = decimal.Zero;
                MessageBox.Show("【" + tranFlow.PluName + "】超出可退数量(" + (tranFlow.SaleQty - tranFlow.PluRtnQty).ToString() + ")", formAIFood.myBaseInfo.AppName);
            }

            this.tranFlowList[e.RowIndex].BfPluRtnQty = (decimal)cell.Value;
            GetBfRtnQtyAndAmt();
        }

        /// <summary>
        /// Sums the return-quantity cells and money for every row. It then pushes the money total
        /// into the single payment row when there is only one payment.
        /// </summary>
        void GetBfRtnQtyAndAmt()
        {
            this.bfRtnQty = 0;
            this.bfRtnAmt = 0;
            foreach (DataGridViewRow row in this.dgvTranFlow.Rows)
            {
                var tempBfRtnQty = (decimal)row.Cells[4].Value;
                this.bfRtnQty += tempBfRtnQty;
                // 退货金额 = 售价 * 退货数量,且不大于[(销售金额 - 售价 * 已退数量)]
                var tempBfRtnAmt = tranFlowList[row.Index].SalePrice * tempBfRtnQty;
                // The cap is the line's sale amount minus what earlier returns took at full price.
                // SalePrice 10, SaleAmt 27, PluRtnQty 1 gives a cap of 17, so returning 2 yields
                // 17, not 20.
                if (tempBfRtnAmt > (tranFlowList[row.Index].SaleAmt - (tranFlowList[row.Index].SalePrice * tranFlowList[row.Index].PluRtnQty)))
                {
                    tempBfRtnAmt = tranFlowList[row.Index].SaleAmt - (tranFlowList[row.Index].SalePrice * tranFlowList[row.Index].PluRtnQty);
                }
                this.bfRtnAmt += tempBfRtnAmt;
            }
            this.lbRtnQty.Text = this.bfRtnQty.ToString("F2");
            this.lbRtnAmt.Text = this.bfRtnAmt.ToString("F2");
            // With one payment the refund cell is read-only (see dgvTranPay_SelectionChanged), so
            // it always receives the full return amount. The cell is assigned 0 and then the
            // total.
            if (this.dgvTranPay.Rows.Count == 1)
            {
                tranPayList[0].BfRtnPayAmt = this.bfRtnAmt;
                dgvTranPay.Rows[0].Cells[3].Value = decimal.Zero;
                dgvTranPay.Rows[0].Cells[3].Value = this.bfRtnAmt;
            }
        }

        #endregion 货品退货




        #region 支付方式退款

        /// <summary>
        /// Same fallback as the item grid, for the refund column 3: unparseable input becomes 0.
        /// </summary>
        private void dgvTranPay_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.ColumnIndex == 3)
            {
                if (dgvTranPay.EditingControl != null)
                {
                    TextBox tb = (TextBox)dgvTranPay.EditingControl;
                    tb.Text = "0";
                    tb.SelectAll();
                }
                dgvTranPay.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = decimal.Zero;
            }
        }

        /// <summary>
        /// A refund must be non-negative, must fit that payment's remaining amount, and must not
        /// push the sum of all refunds past bfRtnAmt. With bfRtnAmt 50 and 30 on another row,
        /// entering 25 gives 55, so the cell is reset to 0.
        /// </summary>
        private void dgvTranPay_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            var cell = dgvTranPay.Rows[e.RowIndex].Cells[e.ColumnIndex];
            var bfRtnPayAmt = (decimal)cell.Value;
            var tranPay = this.tranPayList[cell.RowIndex];

            if (bfRtnPayAmt < decimal.Zero)
            {
                cell.Value = decimal.Zero;
            }
            else if ((tranPay.PayAmt - tranPay.OverAmt - tranPay.RtnPayAmt) < bfRtnPayAmt)
            {
                cell.Value = decimal.Zero;
                MessageBox.Show("【" + tranPay.PayName + "】退款金额超出可退金额(" + (tranPay.PayAmt - tranPay.OverAmt - tranPay.RtnPayAmt).ToString() + ")", formAIFood.myBaseInfo.AppName);
            }
            else if (this.GetTranPayRtnAmt(-1) > this.bfRtnAmt)
            {
                cell.Value = decimal.Zero;
                MessageBox.Show("【" + tranPay.PayName + "】退款金额过大", formAIFood.myBaseInfo.AppName);
            }
        }

        /// <summary>
        /// Pins the current cell to column 3, the refund column. It locks the cell when there is no
        /// return amount yet, when a single payment row is auto-filled, or when the payment is
        /// fully refunded. Otherwise the editor opens.
        /// </summary>
        private void dgvTranPay_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvTranPay.CurrentCell == null)
            {
                return;
            }
            if (dgvTranPay.CurrentCell.ColumnIndex != 3)
            {
                dgvTranPay.CurrentCell = dgvTranPay.Rows[dgvTranPay.CurrentCell.RowIndex].Cells[3];
            }

            var tranPay = this.tranPayList[dgvTranPay.CurrentCell.RowIndex];
            if (bfRtnAmt <= decimal.Zero || this.dgvTranPay.Rows.Count == 1 || (tranPay.PayAmt - tranPay.OverAmt) <= tranPay.RtnPayAmt)
            {
                dgvTranPay.CurrentCell.ReadOnly = true;
            }
            else
            {
                dgvTranPay.CurrentCell.ReadOnly = false;
                dgvTranPay.BeginEdit(true);
            }

        }

        /// <summary>
        /// 计算除了攸选定行以外，其他已退款金额
        /// </summary>
        /// <param name="selectedRowIndex">选定行号</param>
        /// <returns></returns>
        decimal GetTranPayRtnAmt(int selectedRowIndex)
        {
            decimal rtnAmt = 0;
            for (int i = 0; i < this.tranPayList.Count; i++)
            {
                if (i != selectedRowIndex)
                {
                    rtnAmt += this.tranPayList[i].BfRtnPayAmt;
                }
            }
            return rtnAmt;
        }

        /// <summary>
        /// Keypad entry for a refund. The cap is the smaller of the payment's remaining amount and
        /// the part of bfRtnAmt not yet covered by other rows.
        /// </summary>
        private void dgvTranPay_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 3)
            {
                // 退货金额
                var rtnPayAmt = GetTranPayRtnAmt(e.RowIndex);
                // Nothing is left to assign when the other rows already cover the whole return
                // amount.
                if (rtnPayAmt >= this.bfRtnAmt)
                {
                    return;
                }
                var tranPay = this.tranPayList[e.RowIndex];
                if (this.dgvTranPay.Rows.Count > 1 && (tranPay.PayAmt - tranPay.OverAmt) > tranPay.RtnPayAmt)
                {
                    var maxRtnPayAmt = tranPay.PayAmt - tranPay.OverAmt - tranPay.RtnPayAmt;
                    // Example: bfRtnAmt 50, other rows 30, payment remaining 40, so the cap is
                    // min(40, 20) = 20.
                    if (maxRtnPayAmt > (this.bfRtnAmt - rtnPayAmt))
                    {
                        maxRtnPayAmt = this.bfRtnAmt - rtnPayAmt;
                    }
                    this.thisTimeRtnAmt = tranPay.BfRtnPayAmt;
                    FormNumber fNumber = new FormNumber(this, FormNumberType.BfRtnPluAmt, tranPay.PayName, maxRtnPayAmt);
                    fNumber.ShowDialog();
                    fNumber.Dispose();
                    if (dgvTranPay.EditingControl != null)
                    {
                        dgvTranPay.EditingControl.Text = thisTimeRtnAmt.ToString();
                    }
                    else
                    {
                        dgvTranPay.CurrentCell.Value = thisTimeRtnAmt;
                    }
                }
            }

        }

        #endregion 支付方式退款







        #region 确定退货


        /// <summary>
        /// EndEdit commits any open cell first, so the CellEndEdit checks run before the totals are
        /// recomputed and validated.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            this.dgvTranFlow.EndEdit();
            this.dgvTranPay.EndEdit();
            GetBfRtnQtyAndAmt();

            if (this.bfRtnQty <= decimal.Zero) { MessageBox.Show("退货数量必须大于0", formAIFood.myBaseInfo.AppName); return; }
            if (this.bfRtnQty > this.canRtnQty) { MessageBox.Show("退货数量(" + bfRtnQty.ToString() + ")超出可退总数(" + canRtnQty.ToString() + ")", formAIFood.myBaseInfo.AppName); return; }
            if (this.bfRtnAmt <= decimal.Zero) { MessageBox.Show("退货金额必须大于0", formAIFood.myBaseInfo.AppName); return; }
            if (this.bfRtnAmt > this.canRtnAmt) { MessageBox.Show("退货金额(" + bfRtnAmt.ToString() + ")超出可退金额(" + canRtnAmt.ToString() + ")", formAIFood.myBaseInfo.AppName); return; }


            DoRtnOrderList();
        }
        /// <summary>
        /// Clears the selection left on the first row after the form appears, so no row starts
        /// highlighted.
        /// </summary>
        private void FormOrderBfRtn_Shown(object sender, EventArgs e)
        {
            this.dgvTranFlow.ClearSelection();
            this.dgvTranPay.ClearSelection();
        }



        /// <summary>
        /// Builds and runs the return. It picks a new flow number, turns the selected payment and
        /// item records into return rows in place, refunds each payment, then saves the goods side,
        /// opens the cash box and prints.
        /// </summary>
        public void DoRtnOrderList()
        {
            this.rtnCardId = null;
            //获取本地数据库附加数据库中的posCode和accdate
            var posNo = formAIFood.myBaseInfo.PosNo;
            var accdate = Convert.ToDateTime(formAIFood.myBaseInfo.AccDate);
            // The attached database name is the POS number followed by the account date as
            // yyyyMMdd. The next flow number is read from it.
            var attachDB = posNo + accdate.ToString("yyyyMMdd");
            var newFlowNo = new ActTranPay().GetMaxFlowNo(attachDB, null).Data;

            // Read before the loop below overwrites FlowNo on these same objects.
            var rtnFlowNo = tranPayList[0].FlowNo;
            var sysDateTime = DateTime.Now;

            // 退款方式
            var rtnPayList = new List<TDTranPay>();
            foreach (var tranPay in tranPayList)
            {
                if (tranPay.BfRtnPayAmt > decimal.Zero)
                {
                    rtnPayList.Add(tranPay);
                }
            }
            if (rtnPayList.Count < 1)
            {
                MessageBox.Show("请选择退款方式", formAIFood.myBaseInfo.AppName);
                return;
            }

            // Refunds must add up exactly to the goods amount being returned. The payment grid
            // limits only the upper side, so an underpaid split is caught here.
            if (this.GetTranPayRtnAmt(-1) != this.bfRtnAmt) { MessageBox.Show("退货金额不正确", formAIFood.myBaseInfo.AppName); return; }

            // 退货支付信息赋值
            int itemSeq = 0;
            // The first refund row carries the return's totals. Every row is stamped with the new
            // flow number and points back to the original via RtnFlowNo.
            foreach (var rtnPay in rtnPayList)
            {
                itemSeq++;
                rtnPay.ItemSeq = itemSeq;
                if (itemSeq == 1)
                {
                    rtnPay.GrosalAmt = this.bfRtnAmt;
                    rtnPay.SaleAmt = this.bfRtnAmt;
                    rtnPay.SaleQty = this.bfRtnQty;
                }
                rtnPay.DiscAmt = decimal.Zero;
                rtnPay.DiscStr = "";
                rtnPay.OverAmt = decimal.Zero;
                rtnPay.GiveAmt = decimal.Zero;
                rtnPay.GiveQty = decimal.Zero;
                rtnPay.SellWay = "B";
                rtnPay.TranType = "P";
                rtnPay.OperDate = sysDateTime.ToString("yyyy-MM-dd HH:mm:ss");
                rtnPay.OpenDeskDate = rtnPay.OpenDeskDate.ConvertToDateTime(sysDateTime).ToString("yyyy-MM-dd HH:mm:ss");
                rtnPay.OperId = TDConfig.LoginUserID;
                rtnPay.SaleMan = TDConfig.LoginUserID;
                rtnPay.ShiftFlowNo = formAIFood.myBaseInfo.ShiftNo;
                rtnPay.AccDate = formAIFood.myBaseInfo.AccDate;

                rtnPay.FlowNo = newFlowNo;
                rtnPay.RtnFlowNo = rtnFlowNo;
                // Adds this refund to the payment's refunded total.
                rtnPay.RtnPayAmt += rtnPay.BfRtnPayAmt;
            }

            // 退货货品信息赋值
            var rtnFlowList = new List<TDTranFlow>();
            foreach (var tranFlow in tranFlowList)
            {
                if (tranFlow.BfPluRtnQty > decimal.Zero)
                {
                    rtnFlowList.Add(tranFlow);
                    // Raised in place, so tranFlowList passed to BfRtnOrder below already carries
                    // the new returned quantities.
                    tranFlow.PluRtnQty += tranFlow.BfPluRtnQty;
                }
            }
            if (rtnFlowList.Count < 1)
            {
                MessageBox.Show("请选择退货品项", formAIFood.myBaseInfo.AppName);
                return;
            }


            itemSeq = 0;
            foreach (var rtnFlow in rtnFlowList)
            {
                itemSeq++;
                rtnFlow.ItemSeq = itemSeq;
                // Discount is prorated before SaleQty is overwritten. DiscAmt 6 on 3 sold with 2
                // returned gives 6 / 3 * 2 = 4.
                rtnFlow.DiscAmt = rtnFlow.DiscAmt / rtnFlow.SaleQty * rtnFlow.BfPluRtnQty;
                rtnFlow.SaleQty = rtnFlow.BfPluRtnQty;
                rtnFlow.SaleAmt = rtnFlow.SalePrice * rtnFlow.SaleQty;
                // Lines with SellWay "C" keep it; all other lines become "B".
                rtnFlow.SellWay = rtnFlow.SellWay == "C" ? "C" : "B";
                rtnFlow.OperDate = sysDateTime.ToString("yyyy-MM-dd HH:mm:ss");
                rtnFlow.OpenDeskDate = rtnFlow.OpenDeskDate.ConvertToDateTime(sysDateTime).ToString("yyyy-MM-dd HH:mm:ss");
                rtnFlow.OperId = TDConfig.LoginUserID;
                rtnFlow.SaleMan = TDConfig.LoginUserID;
                rtnFlow.ShiftFlowNo = formAIFood.myBaseInfo.ShiftNo;
                rtnFlow.AccDate = formAIFood.myBaseInfo.AccDate;
                rtnFlow.FlowNo = newFlowNo;
            }



            try
            {
                // Payments are refunded one at a time. Each dialog's outcome is read from
                // RtnOrderPayRslt; on the first failure the method returns, and payments handled
                // before it are not reversed here.
                for (int i = 0; i < rtnPayList.Count; i++)
                {
                    RtnCardFlow = null;
                    //带会员的退货单
                    if (rtnPayList[i].PayWay == "D")
                    {
                        // 执行会员卡的支付方式退款
                        var formLoading = new FormLoading(this, rtnPayList[i], newFlowNo, FormLoading.WorkMode.RtnBfCardPayInfo);
                        formLoading.ShowDialog();
                        formLoading.Dispose();
                    }
                    else
                    {
                        // 执行非会员卡的支付方式退款
                        var formLoading = new FormLoading(this, rtnPayList[i], newFlowNo, FormLoading.WorkMode.RtnBfPayInfo);
                        formLoading.ShowDialog();
                        formLoading.Dispose();
                    }

                    if (!RtnOrderPayRslt.IsDefaultBizSuccess)
                    {
                        return;
                    }
                }
                // 上传会员的卡账流水到服务器
                if (WebConnectHelper.IsOnLine())
                {
                    // Card flows and logs are uploaded only when a connection check passes.
                    new ActMbCard().UploadCardFlowAndLog(formAIFood.myBaseInfo.MaxMbCardFlowTId, formAIFood.myBaseInfo.MaxMbLogTId);
                }


                SQLiteConnection conn;
                SQLiteTransaction tran;
                // Receives the open connection and transaction from BfRtnOrder, and this method
                // must commit or dispose them. Disposing an uncommitted SQLite transaction rolls
                // it back.
                var delRslt = new ActTranPay().BfRtnOrder(rtnPayList, rtnFlowList,
                    tranFlowList, out conn, out tran, null, null);
                if (!delRslt.IsDefaultBizSuccess)
                {
                    if (tran != null)
                        tran.Dispose();// 回滚
                    if (conn != null)
                    {
                        conn.Close();
                        conn.Dispose();
                    }
                    MessageBox.Show(delRslt.Message);
                    return;
                }

                tran.Commit();
                tran.Dispose();
                conn.Close();
                conn.Dispose();

                // 开钱箱
                for (int i = 0; i < rtnPayList.Count; i++)
                {
                    if (rtnPayList[i].PayWay == "A")
                    {
                        DriverCashHelper.OpenDriverCash(TDConfig.PrinterName, TDConfig.CashBox);
                        break;
                    }
                }

                // 打印
                if (TDConfig.PrintType &&
                    !TDConfig.PrinterName.IsNullOrEmpty() &&
                    !TDConfig.PosBill.IsNullOrEmpty())
                {
                    // Printing runs after the commit. A print failure is only reported and does
                    // not undo the return.
                    var printRslt = formAIFood.OrderPrint(newFlowNo, TDConfig.PrinterName, TDConfig.PosBill);
                    if (!printRslt.IsDefaultBizSuccess)
                    {
                        printRslt.Message = "打印出错:\r\n" + printRslt.Message;
                        MessageBox.Show(printRslt.Message, formAIFood.myBaseInfo.AppName);
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, formAIFood.myBaseInfo.AppName);
                return;
            }
            finally
            {
                // Runs on every exit, success, failure or exception. Reloading from the database
                // discards the in-place edits made to the list objects above.
                ShowDetail(this.tranFlowNo);
            }
        }




        /// <summary>
        /// 会员卡退货的数据库事务
        /// </summary>
        /// <param name="isICCard"></param>
        /// <returns></returns>
        public Rslt<string> DoRtnOrderMb(TDTranPay newTranPay, string newFlowNo, bool isICCard, ref decimal cardYe)
        {
            var readCardRslt = formPayHistory.ReadCardAmt(newTranPay.CardNo, isICCard);
            if (!readCardRslt.IsDefaultBizSuccess)
            {
                return new Rslt<string>().BizErrorRslt(readCardRslt.Message, null);
            }
            var mbType = readCardRslt.Data.mbType;
            var mbInfo = readCardRslt.Data.mbInfo;
            var mbCard = readCardRslt.Data.mbCard;

            cardYe = (decimal)mbCard.CardCurrAmt;

            var sysDateTime = DateTime.Now;
            TDMbCardFlow cardFlow = null;
            TDMbLog mbLog = null;
            // Looks up the original card charge by the original flow number, card number and
            // payment amount. Only the first match is used.
            var getFlowRslt = new ActMbCard().GetCardFlowByFlowNoAndCardIdAndPayAmt(newTranPay.RtnFlowNo, newTranPay.CardNo, newTranPay.PayAmt);
            if (!getFlowRslt.IsDefaultBizSuccess)
            {
                return new Rslt<string>().BizErrorRslt(getFlowRslt.Message, null);
            }
            if (getFlowRslt.Data.Count < 1)
            {
                return new Rslt<string>().BizErrorRslt("未找到会员支付信息", null);
            }
            cardFlow = getFlowRslt.Data[0];
            cardFlow.TranFlowNo = newFlowNo;
            cardFlow.AddAmt = newTranPay.BfRtnPayAmt;
            cardFlow.RealAmt = newTranPay.BfRtnPayAmt;
            cardFlow.RemainAmt = 0m;
            // For AddType "S", the balance after refund is the old balance plus the refund, e.g.
            // 100 + 20 = 120. Other types record 0.
            cardFlow.LastCardAmt = cardFlow.AddType.ToUpper() == "S" ? cardYe + cardFlow.AddAmt : 0m;
            cardFlow.Remark = cardFlow.AddType.ToUpper() == "S" ? "前台撤销" : "会员折扣(反结账)";
            cardFlow.Accdate = formAIFood.myBaseInfo.AccDate;
            cardFlow.DiscountAmt = cardFlow.DiscountAmt == null ? null : -cardFlow.DiscountAmt;
            cardFlow.PaidAmt = null;
            cardFlow.TranSaleAmt = null;
            // Built from the POS number, AddType, a millisecond timestamp and a fixed "001"
            // suffix.
            cardFlow.UniqueFlowNo = formAIFood.myBaseInfo.PosNo + cardFlow.AddType + sysDateTime.ToString("yyyyMMddHHmmssfff") + "001";

            mbLog = new TDMbLog
            {
                TAccount = cardFlow.TAccount,
                WarehouseID = formAIFood.myBaseInfo.WarehouseId,
                MbNo = cardFlow.MbNo,
                MbState = cardFlow.AddType.ToUpper() == "S" ? "撤销" : "会员折扣(反结账)",
                MbRemark = cardFlow.AddType.ToUpper() == "S" ? (string.Format("{0}前台撤销", cardFlow.AddAmt.Value.ToString("0.00"))) : (-cardFlow.DiscountAmt).Value.ToString("0.00"),
                OperID = TDConfig.LoginUserID,
                OperDate = sysDateTime,
                MbExt = cardFlow.MbExt
            };


            SQLiteConnection conn;
            SQLiteTransaction tran;
            var actTranPay = new ActTranPay();
            // Leaves the transaction open, so a failed card write below can still roll back the
            // database side.
            var delRslt = actTranPay.BfRtnOrderOnePay(newTranPay, out conn, out tran, cardFlow, mbLog);
            if (!delRslt.IsDefaultBizSuccess)
            {
                if (tran != null)
                    tran.Dispose();// 回滚
                if (conn != null)
                {
                    conn.Close();
                    conn.Dispose();
                }
                return new Rslt<string>().BizErrorRslt(delRslt.Message, null);
            }

            // 更新IC卡的余额
            if (isICCard && !formAIFood.myBaseInfo.SPC_IcCardAsMagcard)
            {
                var cardAmtRslt = IcCardHelper.AddCardAmt(
                    formAIFood.myBaseInfo.IcCardPrivateKey,
                    newTranPay.CardNo,
                    cardFlow.AddAmt.Value,
                    cardYe);
                if (!cardAmtRslt.IsDefaultBizSuccess)
                {
                    tran.Rollback();
                    tran.Dispose();
                    conn.Close();
                    conn.Dispose();
                    return new Rslt<string>().BizErrorRslt(cardAmtRslt.Message, null);
                }
            }

            tran.Commit();
            tran.Dispose();
            conn.Close();
            conn.Dispose();

            // 会员卡余额变动短信
            Task.Factory.StartNew(() =>
            {
                formAIFood.SendMbSms(FormWeight.MbSmsType.MbSaleAmtSms, mbInfo.MbName, mbInfo.MbMobile, -cardFlow.AddAmt.Value,
                    mbCard.CardCurrAmt.Value, mbCard.CardCurrScore.Value);
            });

            return new Rslt<string>().BizSuccessRslt(null, null);
        }


        /// <summary>
        /// 非会员卡退货的数据库事务
        /// </summary>
        /// <returns></returns>
        public Rslt<string> DoRtnOrderOtherPay(TDTranPay newTranPay)
        {
            SQLiteConnection conn;
            SQLiteTransaction tran;
            var delRslt = new ActTranPay().BfRtnOrderOnePay(newTranPay, out conn, out tran, null, null);
            if (!delRslt.IsDefaultBizSuccess)
            {
                if (tran != null)
                    tran.Dispose();// 回滚
                if (conn != null)
                {
                    conn.Close();
                    conn.Dispose();
                }
                return new Rslt<string>().BizErrorRslt(delRslt.Message, null);
            }

            bool isRykOnline = false;
            bool isRykAuthPay = false;
            // Only these NetPay values trigger an online refund, and the wxpay and wxbarcode cases
            // also set the auth flag. Any other value, cash included, is recorded locally only.
            // A pay way with no tbl_payment row reads a null NetPay: no online refund either.
            switch (newTranPay.NetPay.NotNullOrEmpty("").ToLower())
            {
                case "alipay":
                case "alibarcode":
                case "ysfbarcode":
                    isRykOnline = true;
                    isRykAuthPay = false;
                    break;
                case "wxpay":
                case "wxbarcode":
                    isRykOnline = true;
                    isRykAuthPay = true;
                    break;
            }

            // 如果是阿里、微信等平台支付需要退款
            if (isRykOnline)
            {
                // The amount is sent as a two-decimal string, e.g. 12.5 becomes "12.50", together
                // with the payment's OutTradeNo.
                var refundRslt = new ActPay()
                     .ReturnBfPay(
                     formAIFood.myBaseInfo.TAccount.ConvertToInt(0),
                     formAIFood.myBaseInfo.WarehouseId,
                     newTranPay.BfRtnPayAmt.ToString("0.00"),
                     formAIFood.myBaseInfo.PaywayChannel,
                     newTranPay.OutTradeNo,
                     isRykAuthPay);
                if (!refundRslt.IsDefaultBizSuccess)
                {
                    _ErrorLog.Insert("部分退款失败：outTradeNo[" + newTranPay.OutTradeNo + "]\r\n" + refundRslt.Message);

                    tran.Rollback();
                    tran.Dispose();
                    conn.Close();
                    conn.Dispose();
                    return new Rslt<string>().BizErrorRslt(refundRslt.Message, null);
                }
                else if (refundRslt.Data.ResultCode != 1)
                {
                    _ErrorLog.Insert("部分退款失败：outTradeNo[" + newTranPay.OutTradeNo + "]\r\n" + refundRslt.Data.ResultMsg);

                    tran.Rollback();
                    tran.Dispose();
                    conn.Close();
                    conn.Dispose();
                    return new Rslt<string>().BizErrorRslt(refundRslt.Message, null);
                }
            }

            tran.Commit();
            tran.Dispose();
            conn.Close();
            conn.Dispose();
            return new Rslt<string>().BizSuccessRslt(null, null);
        }






        #endregion 确定退货

    }
}
