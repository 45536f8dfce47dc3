/*
 * Lists held orders, shows the foods of the selected one, and on recall deletes that held order
 * and appends its foods to the owning FormWeight's order. Selecting a row in gridHD fills
 * gridFood; a double-click and OK both go through DoRecall. DoRecall checks the details, deletes
 * the stored row, then writes straight into the owner's public order fields and redraws its grid
 * and totals.
 */
using BLL.QianTai;
using Models.LanveRex;
using Models.QianTai;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Tools;

namespace CalriVo
{
    /// <summary>
    /// 取单：列出挂单(pos_MyTranflowHD)，选中的挂单载入当前订单并删除
    /// </summary>
    public partial class FormTranFlowHD : Form
    {
        FormWeight formAIFood;
        List<TDTranFlowHD> tranFlowHDList;

        /// <summary>
        /// 调用方打开前已置 OrderEditing=true；未取单关闭时在这里复位。
        /// </summary>
        bool isRecalled = false;

        public FormTranFlowHD(FormWeight formAIFood, List<TDTranFlowHD> tranFlowHDList)
        {
            InitializeComponent();
            this.formAIFood = formAIFood;
            this.formAIFood.SetAllBackColor(this);
            this.tranFlowHDList = tranFlowHDList;

            // Only the designer columns, bound by DataPropertyName, are shown; with
            // auto-generation every public property of the bound items would add a column.
            gridHD.AutoGenerateColumns = false;
            gridFood.AutoGenerateColumns = false;
            gridHD.DataSource = this.tranFlowHDList;
        }

        /// <summary>
        /// 明细是 ActTranPay.AddOneTranFlowHD 用 JsonHelper(JavaScriptSerializer) 写入的 List&lt;TDFoodInfo&gt;
        /// </summary>
        List<TDFoodInfo> GetHDFoods(TDTranFlowHD hd)
        {
            return JsonHelper.deserialize<List<TDFoodInfo>>(hd.DetailJson);
        }

        private void GridHD_SelectionChanged(object sender, EventArgs e)
        {
            if (gridHD.SelectedRows.Count == 0)
            {
                gridFood.DataSource = null;
                return;
            }
            // The row index maps straight into tranFlowHDList because the grid is bound to that
            // list and its columns are not sortable.
            var foods = GetHDFoods(tranFlowHDList[gridHD.SelectedRows[0].Index]);
            gridFood.DataSource = foods;
        }

        private void GridHD_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // RowIndex is -1 on the column header, where a double-click recalls nothing.
            if (e.RowIndex < 0)
            {
                return;
            }
            // The clicked row is selected first because DoRecall reads the selection, not the
            // click.
            gridHD.Rows[e.RowIndex].Selected = true;
            DoRecall();
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            DoRecall();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        void DoRecall()
        {
            if (gridHD.SelectedRows.Count == 0)
            {
                MessageBox.Show("请选择挂单", formAIFood.myBaseInfo.AppName);
                return;
            }
            var hd = tranFlowHDList[gridHD.SelectedRows[0].Index];
            var foods = GetHDFoods(hd);
            if (foods == null || foods.Count == 0)
            {
                MessageBox.Show("挂单明细读取失败", formAIFood.myBaseInfo.AppName);
                return;
            }

            // 先删挂单再载入，删除失败则不载入，避免同一挂单被取两次
            var delRslt = new ActTranPay().DelOneTranFlowHD(hd.TId);
            if (!delRslt.IsDefaultBizSuccess)
            {
                MessageBox.Show(delRslt.Message, formAIFood.myBaseInfo.AppName);
                return;
            }

            // 与手工加品(DoChangeItem)相同：取回的商品算已加入的行，之后称重的商品从其后开始
            formAIFood.orderData.AddRange(foods);
            formAIFood.thisTimeOrderData = new List<TDFoodInfo>();
            // With 3 lines in the order and 2 recalled, the count is 5 and the index becomes 5.
            // ClearThisTimeAIRslt and ReStart then drop only lines from index 5 on, so the
            // recalled lines stay.
            formAIFood.thisTimeOrderDataMinIndex = formAIFood.orderData.Count;
            formAIFood.IsPayTogether = true;
            formAIFood.BindGridOrder();
            formAIFood.GetHeJi();

            // Set before Close, which raises FormClosed, and FormClosed reads this flag.
            isRecalled = true;
            Close();
        }

        private void FormTranFlowHD_FormClosed(object sender, FormClosedEventArgs e)
        {
            // 取单后保持编辑状态(自动取重不清掉取回的订单)；未取单则恢复称重
            if (!isRecalled)
            {
                formAIFood.OrderEditing = false;
            }
        }
    }
}
