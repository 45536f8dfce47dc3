/*
 * Handles the button and grid events of the weighing checkout form: combined payment, per-line
 * discount, holding and recalling orders, single-method settlement and data download. The payment
 * handlers first require a non-empty order with a non-zero total and, in two of them, a passing
 * CheckShift result. They use orderPayType as a lock, setting it to Paying before opening a modal
 * payment dialog and refusing to start while it is already Paying. Dialogs receive this form and
 * report back through shared fields; for example, the discount dialog sets foodDiscType and
 * foodDiscQty, which DoDiscFoodInfo then applies to the selected line.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Models;
using BLL; 
using JalriTia.Extension;
using System.IO.Ports;
using PosPrint;
using Models.QianTai;
using Models.LanveRex;
using CL.BaseModel;
using System.Linq.Expressions;
using System.Xml.Serialization;
using BLL.LanveRex;
using BLL.QianTai;

namespace CalriVo
{
    public partial class FormWeight : FormBase
    {
        private void btnPayWayTogether_Click(object sender, EventArgs e)
        {
            // An empty order or a total of zero or less returns silently, with no message.
            if (orderData.Count < 1 || orderAmt <= 0M)
            {
                return;
            }

            var checkShiftResult = CheckShift();

            if (!checkShiftResult.IsDefaultBizSuccess)
            {
                MessageBox.Show(checkShiftResult.Message, myBaseInfo.AppName);

                return;
            }

            if (orderPayType == OrderPayType.Paying)
            {
                MessageBox.Show("正在进行其他付款,请稍后", myBaseInfo.AppName);

                return;
            }

            // The lock is taken before the dialog opens, and this handler never clears it, so it
            // stays Paying after the dialog closes unless something else changes it.
            orderPayType = OrderPayType.Paying;

            FormPayWayTogether myFormPayWayTogether = new FormPayWayTogether(this);

            if (myFormPayWayTogether != null)
            {
                myFormPayWayTogether.ShowDialog();

                myFormPayWayTogether.Dispose();
            }
        }

        private void gridOrderList_CurrentCellChanged(object sender, EventArgs e)
        {
            // The selected row can lie past the end of orderData, for example an extra grid row,
            // so the button falls back to its default gift text instead of indexing out of range.
            if (gridOrderList.SelectedRows.Count == 0 || gridOrderList.SelectedRows[0].Index >= orderData.Count)
            {
                btnGive.Text = "赠送";

                return;
            }

            if (orderData[gridOrderList.SelectedRows[0].Index].IsGive)
            {
                btnGive.Text = "取消赠送";
            }
            else
            {
                btnGive.Text = "赠送";
            }
        }

        private void btnOneDisc_Click(object sender, EventArgs e)
        {
            if (orderData.Count < 1 || gridOrderList.SelectedRows.Count == 0)
            {
                return;
            }

            int nRow = gridOrderList.SelectedRows[0].Index;

            // Set before the discount check, so it stays true even when the line turns out not to
            // be discountable.
            isSelectOldIndex = true;

            // Only a line with DiscFlag "Y" that is not given away and has an empty SuitNo can be
            // discounted.
            if (orderData[nRow].DiscFlag == "Y" && !orderData[nRow].IsGive
                && orderData[nRow].SuitNo.IsNullOrEmpty())
            {
                OrderEditing = true;

                // Reset before the dialog, so a value still at DiscNo after it closes means no
                // discount was chosen and the line is left untouched.
                foodDiscType = SgDiscType.DiscNo;

                // The dialog receives the line's original total, SalePrice1 × SaleQty, not its
                // current SaleAmt.
                FormOrderDisc myFormOrderDisc = new FormOrderDisc(this, FormOrderDisc.WorkMode.FoodDisc,
                    orderData[nRow].SalePrice1 * orderData[nRow].SaleQty);

                myFormOrderDisc.ShowDialog();

                myFormOrderDisc.Dispose();

                if (foodDiscType != SgDiscType.DiscNo)
                {
                    //处理品项折扣后信息
                    DoDiscFoodInfo(nRow);

                    //绑定折扣后信息
                    BindGridOrder();
                }
            }
            else
            {
                MessageBox.Show("品项不可折扣", myBaseInfo.AppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// In amount mode foodDiscQty is the new unit price; in percent mode it is a percentage of
        /// SalePrice1. Worked example: SalePrice1 10, quantity 3 and 85 percent give SalePrice 8.5
        /// and SaleAmt 25.5. That amount is passed through GetMathAmt, the unit price is rederived
        /// from it, and FoodDiscAmt becomes 30 minus the final amount, or 4.5 if GetMathAmt leaves
        /// 25.5 unchanged.
        /// </summary>
        private void DoDiscFoodInfo(int index)
        {
            if (foodDiscType == SgDiscType.DiscAmt)
            {
                orderData[index].SalePrice = foodDiscQty;

                orderData[index].SaleAmt = orderData[index].SalePrice * orderData[index].SaleQty;

                decimal discAmt = orderData[index].SaleAmt;

                GetMathAmt(ref discAmt);

                orderData[index].SaleAmt = discAmt;

                // The unit price is recomputed from the adjusted amount so that price × quantity
                // equals SaleAmt.
                orderData[index].SalePrice = discAmt / orderData[index].SaleQty;

                orderData[index].FoodDiscAmt = orderData[index].SalePrice1 * orderData[index].SaleQty
                    - orderData[index].SaleAmt;
            }
            else if (foodDiscType == SgDiscType.DiscPercent)
            {
                orderData[index].SalePrice = orderData[index].SalePrice1 * foodDiscQty / 100;

                orderData[index].SaleAmt = orderData[index].SalePrice * orderData[index].SaleQty;

                decimal discAmt = orderData[index].SaleAmt;

                GetMathAmt(ref discAmt);

                orderData[index].SaleAmt = discAmt;

                orderData[index].SalePrice = discAmt / orderData[index].SaleQty;

                orderData[index].FoodDiscAmt = orderData[index].SalePrice1 * orderData[index].SaleQty
                    - orderData[index].SaleAmt;
            }
        }

        private void btnOrderHold_Click(object sender, EventArgs e)
        {
            // The button's text selects the mode: "存单" saves the current order, and any other text
            // lists held orders for recall.
            if (btnOrderHold.Text == "存单")
            {
                var checkShiftResult = CheckShift();

                if (!checkShiftResult.IsDefaultBizSuccess)
                {
                    MessageBox.Show(checkShiftResult.Message, myBaseInfo.AppName);

                    return;
                }

                if (gridOrderList.Rows.Count < 1 || orderCnt == 0)
                {
                    MessageBox.Show("没有可存单的商品!", myBaseInfo.AppName);

                    return;
                }

                if (orderAmt == 0)
                {
                    MessageBox.Show("订单金额为零,无需存单!", myBaseInfo.AppName);

                    return;
                }

                ActTranPay myActTranPay = new ActTranPay();

                // If the save fails, the message is shown and the order stays on screen unchanged.
                var InsertResult = myActTranPay.AddOneTranFlowHD(orderAmt, orderData);

                if (!InsertResult.IsDefaultBizSuccess)
                {
                    MessageBox.Show(InsertResult.Message, myBaseInfo.AppName);

                    return;
                }

                // The combined-pay flag, the first-line index of this order and the editing flag
                // are cleared before ReStart, and GetHeJi runs after it.
                IsPayTogether = false;

                thisTimeOrderDataMinIndex = 0;

                OrderEditing = false;

                ReStart(OrderPayType.CanNotPay);

                GetHeJi();

                lbAIRslt.Text = "";
            }
            else
            {
                ActTranPay myActTranPay = new ActTranPay();
                var resultHD = myActTranPay.GetTranFlowHDList();

                if (!resultHD.IsDefaultBizSuccess)
                {
                    MessageBox.Show(resultHD.Message, myBaseInfo.AppName);
                    return;
                }

                var TranFlowHDList = resultHD.Data; 

                if (TranFlowHDList.Count == 0)
                {
                    MessageBox.Show("没有挂单信息", myBaseInfo.AppName);
                    return;
                }

                // The held-order list form receives this form so that it can act on the order the
                // user picks.
                OrderEditing = true;

                FormTranFlowHD myFormTranFlowHD = new FormTranFlowHD(this, TranFlowHDList);

                myFormTranFlowHD.ShowDialog(this);

                myFormTranFlowHD.Dispose();
            }
        }

        private void btnCheckPayList_Click(object sender, System.EventArgs e)
        {
            if (gridOrderList.Rows.Count < 1 || orderCnt == 0)
            {
                return;
            }

            if (orderAmt == 0)
            {
                MessageBox.Show("订单金额为零,不可结算!", myBaseInfo.AppName);

                return;
            }

            // Single-method settlement is refused once any part payment is recorded in payedList.
            if (payedList.Count > 0)
            {
                MessageBox.Show("存在组合支付", myBaseInfo.AppName);

                return;
            }

            if (orderPayType == OrderPayType.Paying)
            {
                MessageBox.Show("正在进行其他付款,请稍后");

                return;
            }

            orderPayType = OrderPayType.Paying;

            OrderEditing = true;

            // The whole total is due, and the dialog gets it formatted to two decimals; for
            // example, 25.5 is passed as "25.50".
            payAmt = orderAmt;

            FormPayCheckFlow myPayCheckFlow = new FormPayCheckFlow(this, orderAmt.ToString("F2"));

            myPayCheckFlow.ShowDialog(this);

            myPayCheckFlow.Dispose();
        }

        private void panelBottom_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the settle button 5 pixels from its parent's right edge whenever the bottom
            // panel resizes.
            btnCheckPayList.Location = new Point(btnCheckPayList.Parent.Width - btnCheckPayList.Width - 5, btnCheckPayList.Location.Y);
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            // Downloading is allowed only when no order lines are on screen.
            if (orderData.Count != 0)
            {
                System.Windows.Forms.MessageBox.Show("请先完成当前交易",
                myBaseInfo.AppName, System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Asterisk);

                return;
            }

            // Weighing is disabled and the editing flag is set while DownloadInitData(4) runs, and
            // both are restored after it returns.
            CanWeightWork = false;

            OrderEditing = true;

            DownloadInitData(4);

            CanWeightWork = true;

            OrderEditing = false;
        }

        /// <summary>
        /// Releases the components container when disposing is true, then always calls the base
        /// Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
