/*
 * Prints checkout receipts, edits the weighing-scale order list, uploads payment records in the
 * background, and opens a cashier shift. OrderPrint loads the pay rows, flow rows and layout for a
 * flow number and passes them to orderPrint, which builds one JSON model for PrintSetting.Print.
 * Card rows with sell way M skip that path and print through IcCardHelper instead. The order
 * buttons change orderData, thisTimeOrderData and thisTimeOrderDataMinIndex and then call
 * BindGridOrder to redraw the grid. The upload timer and UpLoadTranPay share the upLoading flag so
 * that only one upload thread runs at a time.
 */
using CL.BaseModel;
using JalriTia.Extension;
using JalriTia.Tool;
using Models.AIPrint;
using Models.LanveRex;
using Models.QianTai;
using Newtonsoft.Json;
using PosPrint;
using PosPrint.model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Tools;
using Tools.http;

namespace CalriVo
{
    public partial class FormWeight : FormBase
    {
        /// <summary>
        /// 打印结账小票
        /// </summary>
        /// <param name="flowNo"></param>
        /// <param name="printerName"></param>
        /// <param name="posBillName"></param>
        /// <returns></returns>
        public Rslt<string> OrderPrint(string flowNo, string printerName, string posBillName)
        {
            #region 查询打印流水
            // Pay rows come first because the sell way of the first row decides which receipt is
            // printed, and the rows also supply the salesman, cashier and amounts.
            Rslt<List<MyPosBillPayInfo>> payListRslt = new BLL.QianTai.ActTranPay().GetTranPayForPrint(flowNo);
            if (!payListRslt.IsDefaultBizSuccess)
            {
                return new Rslt<string>().BizErrorRslt(payListRslt.Message);
            }
            List<MyPosBillPayInfo> payList = payListRslt.Data;
            //消费扣费
            if (payList.Count != 0 && payList[0].sellWay.ToUpper() == "M")
            {
                // A card-charge flow uses the first TDTranPay row of the flow and its first
                // card-flow record, and returns early without loading any layout or flow rows.
                Rslt<List<TDTranPay>> tranPayListRslt = new BLL.QianTai.ActTranPay().GetTranPayListByFlowNo(flowNo);
                if (!tranPayListRslt.IsDefaultBizSuccess)
                {
                    return new Rslt<string>().BizErrorRslt(tranPayListRslt.Message);
                }
                if (tranPayListRslt.Data.Count == 0)
                    return new Rslt<string>().BizErrorRslt("交易不存在");
                TDTranPay tranPay = tranPayListRslt.Data[0];
                var _Rslt = new BLL.HuiYuan.ActMbCard().GetCardFlowByFlowNo(tranPay.FlowNo);
                if (!_Rslt.IsDefaultBizSuccess)
                {
                    return new Rslt<string>().BizErrorRslt(_Rslt.Message);
                }
                if (_Rslt.Data.Count == 0)
                    return new Rslt<string>().BizErrorRslt("充值记录不存在");
                // The hide-character flag is passed along so the card receipt can mask member data
                // in the same way orderPrint does.
                return Tools.IcCardHelper.PrintForAddCardAmt(tranPay, _Rslt.Data[0], myBaseInfo.IcCardPrintHideChar);
            }

            //加载小票格式
            Rslt<List<MyTDPosBill>> posBillR = new BLL.QianTai.ActPosBill().GetPosBillByName(posBillName);
            if (!posBillR.IsDefaultBizSuccess)
            {
                return new Rslt<string>().BizErrorRslt(posBillR.Message);
            }
            // The name lookup may return rows whose ItemNo differs from the requested name, so the
            // check that the lookup found something comes before the exact-match filter below.
            if (posBillR.Data.Count < 1)
            {
                return new Rslt<string>().BizErrorRslt("打印格式[" + posBillName + "]不存在!");
            }
            // This case-insensitive filter only feeds FooterEnterCount, and orderPrint still gets
            // the full posBillR.Data as its layout rows.
            List<MyTDPosBill> posBillList = posBillR.Data.Where(p => p.ItemNo.ToUpper() == posBillName.ToUpper()).ToList();
            #endregion
            #region 组装打印内容
            //结账流水
            Rslt<List<MyPosBillCenter>> flowListRslt = new BLL.QianTai.ActTranPay().GetTranFlowForPrint(flowNo);
            if (!flowListRslt.IsDefaultBizSuccess)
            {
                return new Rslt<string>().BizErrorRslt(flowListRslt.Message);
            }
            List<MyPosBillCenter> flowList = flowListRslt.Data;
            //小票
            PosBillModel model = new PosBillModel();
            //打印机名
            model.PrinterName = printerName;
            //格式名
            model.PosBill = posBillName;

            model.BillPrintCount = "1";
            model.HeaderEnterCount = "1";
            // If no row matches the name exactly, the footer gets 3 blank lines; otherwise it gets
            // the LineHeight of the first matching row.
            model.FooterEnterCount = posBillList.Count > 0 ? posBillList[0].LineHeight.ToString() : "3";
            model.PosBillTitle = Tools.TDConfig.PrintTitle;
            //付款信息
            model.PosBillSalesManName = payList.OrderBy(t => t.itemseq).First().saleMan;
            model.PosBillCashierName = payList.OrderBy(t => t.itemseq).First().operId;
            model.PosBillFlowNo = payList[0].flowno;
            //POS终端号
            model.PosBillPosNo = myBaseInfo.PosNo;
            // Phone, vendor info and footer text are left empty, and store name, address and
            // close-desk time are never set, so orderPrint copies their defaults.
            model.PosBillComTel = "";
            model.PosBillVenderInfo = "";
            model.PosBillFooterStr = "";
            // A B sell way on the first pay row marks a reversed checkout, and every other sell
            // way prints as a normal checkout bill.
            string ErrorMsg = orderPrint(flowList, payList, posBillR.Data, model, payList[0].sellWay.ToUpper() == "B" ? "反结账" : "结账单");
            #endregion
            #region 打印结果
            // orderPrint signals success by returning "ok" in any letter case, and any other text
            // is treated as an error message that gets logged and passed back.
            if (ErrorMsg.ToLower() == "ok")
            {
                return new Rslt<string>().BizSuccessRslt();
            }
            else
            {
                Tools._ErrorLog.Insert("打印出错:\r\n" + ErrorMsg);
                return new Rslt<string>().BizErrorRslt(ErrorMsg);
            }
            #endregion
        }


        /// <summary>
        /// Builds a TblPosBillModel from the layout rows, the header fields, the item lines and the
        /// pay rows, serializes it to JSON and sends it to the driver printer through
        /// PrintSetting.Print, returning whatever that call returns.
        /// </summary>
        public string orderPrint(List<MyPosBillCenter> flowList, List<MyPosBillPayInfo> payList, List<MyTDPosBill> posBillList, PosBillModel posBillModel, string PosBillType)
        {
            #region 隐藏IC卡卡号
            // Masking changes the caller's MyPosBillPayInfo objects in place, so the masked member
            // number, name and mobile go into the JSON copy made below.
            if (myBaseInfo.IcCardPrintHideChar)
            {
                foreach (var p in payList)
                {
                    if (!StringExt.IsNullOrEmpty(p.mbNo))
                    {
                        p.mbNo = StrMaskHelper.MaskName(p.mbNo);
                    }
                    if (!StringExt.IsNullOrEmpty(p.mbName))
                    {
                        p.mbName = StrMaskHelper.MaskName(p.mbName);
                    }
                    if (!StringExt.IsNullOrEmpty(p.mbMobile))
                    {
                        p.mbMobile = StrMaskHelper.MaskName(p.mbMobile);
                    }
                }
            }
            #endregion
            #region 加载打印格式
            // model goes to the printer, while pModel collects the header values that are copied
            // field by field from posBillModel.
            TblPosBillModel model = new TblPosBillModel();
            PosBillModel pModel = new PosBillModel();

            model.BillList = new List<TblPosBill>();
            // Each stored layout row becomes a TblPosBill, and their order is kept as given.
            for (int i = 0; i < posBillList.Count; i++)
            {
                model.BillList.Add(posBillList[i].ToTblPosBill());
            }
            #endregion
            #region 加载打印信息
            List<PosBillCenter> centerList = new List<PosBillCenter>();

            pModel.PrinterName = posBillModel.PrinterName;
            pModel.PosBill = posBillModel.PosBill;
            pModel.BillPrintCount = posBillModel.BillPrintCount;
            pModel.HeaderEnterCount = posBillModel.HeaderEnterCount;
            pModel.PosBillFooterStr = posBillModel.PosBillFooterStr;

            pModel.FooterEnterCount = posBillModel.FooterEnterCount;
            pModel.PosBillTips = PosBillType;
            // For example, "结账单" becomes "***结账单***", and an empty type gives an empty string with
            // no asterisks.
            pModel.PosBillType = string.IsNullOrEmpty(PosBillType) ? "" : "***" + PosBillType + "***";
            pModel.PosBillTitle = posBillModel.PosBillTitle;
            pModel.PosBillPaiHao = "";
            //公司名称
            pModel.PosBillCompanyName = this.CompanyName;
            //店铺名称
            pModel.PosBillStoreName = posBillModel.PosBillStoreName;
            //公司地址
            pModel.PosBillComAddr = posBillModel.PosBillComAddr;
            //关台时间            
            pModel.PosBillCloseDeskTime = posBillModel.PosBillCloseDeskTime;
            pModel.PosBillFlowNo = posBillModel.PosBillFlowNo;
            pModel.PosBillCashierName = posBillModel.PosBillCashierName;
            pModel.PosBillPosNo = posBillModel.PosBillPosNo;
            //应收金额
            pModel.PosBillGrosalAmt = payList.First().GrosalAmt.ToString().ConvertToDecimal(0).ToString("#0.00");
            //实收金额
            pModel.PosBillTotalAmt = payList.First().GrosalAmt.ToString().ConvertToDecimal(0).ToString("#0.00");
            //赠送金额
            pModel.PosBillGiveAmt = payList.First().GiveAmt.ToString().ConvertToDecimal(0).ToString("#0.00");

            List<PosBillPayInfo> pPayList = new List<PosBillPayInfo>();
            // The JSON round trip turns MyPosBillPayInfo into PosBillPayInfo by matching property
            // names, and properties the target type lacks are dropped.
            pPayList = JsonConvert.DeserializeObject<List<PosBillPayInfo>>(JsonConvert.SerializeObject(payList).ToString());

            //--商品明细
            foreach (MyPosBillCenter p in flowList)
            {
                // Only the first matching rule applies, in this order: gift, special price, set
                // meal, then set detail. The old tag is removed before the new one is added so it
                // never appears twice, for example "(赠送)Tea" with sell way C becomes "(赠)Tea".
                string flowFoodName = p.PosBillFoodName;
                if (p.SellWay == "C")
                {
                    flowFoodName = "(赠)" + flowFoodName.Replace("(赠)", "").Replace("(赠送)", "");
                }
                else if (!StringExt.IsNullOrEmpty(p.SpDiscType))
                {
                    flowFoodName = flowFoodName.Replace("(特价)", "") + "(特价)";
                }
                else if (p.FoodType == "T")
                {
                    flowFoodName = "(套)" + flowFoodName.Replace("(套)", "");
                }
                else if (p.FoodType == "M" && !StringExt.IsNullOrEmpty(p.SuitNo))
                {
                    // A detail line gets the (细) tag only when its food type is M and it has a
                    // SuitNo, and an M item without a SuitNo keeps its name.
                    flowFoodName = "(细)" + flowFoodName.Replace("(细)", "");
                }
                centerList.Add(new PosBillCenter()
                {
                    PosBillFoodName = flowFoodName,
                    PosBillFoodSubName = p.PosBillFoodSubName,
                    PosBillFoodQty = p.PosBillFoodQty,
                    PosBillSalePrice = p.PosBillSalePrice,
                    PosBillFoodPrice = p.PosBillFoodPrice,
                    PosBillSubAmt = p.PosBillSubAmt,
                    PosBillSpOrgPrice = p.PosBillSpOrgPrice,
                    PosBillFoodDiscAmt = p.PosBillSubAmtExt - p.PosBillSubAmt,
                    PosBillSubAmtExt = p.PosBillSubAmtExt,
                    PosBillFoodNo = p.PosBillFoodNo,
                    PosBillFoodTasteStr = ""
                });
            }
            model.Model = pModel;
            model.Model.CenterList = centerList;
            model.tranPayList = pPayList;
            #endregion
            #region 组装打印项目
            string modelJson = JsonConvert.SerializeObject(model);
            List<tblkitPrtInfo> printInfoList = new List<tblkitPrtInfo>();
            tblkitPrtInfo printInfo = new tblkitPrtInfo()
            {
                billCount = string.IsNullOrEmpty(pModel.BillPrintCount) ? 1 : int.Parse(pModel.BillPrintCount),
                PaperStyle = "-1",
                PaperHeightStyle = "-1",
                kitInter = "DRV",
                prtIpAddr = "",
                prtPort = "",
                portRate = "",
                prtType = "",
                KitBillName = pModel.PosBill
            };
            printInfoList.Add(printInfo);
            #endregion
            return PrintSetting.Print(modelJson, printInfoList, null);
        }


        private void GridFoodListSelectRow(int rowIndex)
        {
            // An index past the last grid row is ignored, and the stored index is kept as it was.
            if (gridOrderList.Rows.Count <= rowIndex) return;
            // Setting CurrentCell on the first column moves the grid selection, and orderFoodIndex
            // then records which row the delete and other buttons act on.
            gridOrderList.CurrentCell = gridOrderList.Rows[rowIndex].Cells[0];
            orderFoodIndex = rowIndex;
        }

        private void GridFoodList_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clicks on the column header report row -1 and are ignored.
            if (e.RowIndex < 0) return;
            GridFoodListSelectRow(e.RowIndex);
        }

        private void GoChangeFood(FormChangeFood.FormChangeFoodType formChangeFoodType)
        {
            // OrderEditing is set before the modal form opens and is not reset here when the form
            // closes.
            OrderEditing = true;
            FormChangeFood FormAdd = new FormChangeFood(this, formChangeFoodType, panelCenter.Width, panelCenter.Height, panelCenter.Location);
            FormAdd.ShowDialog();
            FormAdd.Dispose();
        }

        public void DoChangeItem(TDFoodInfo foodInfo)
        {
            // The new item is added first and then the current batch is reset, so
            // thisTimeOrderDataMinIndex points past this item and it counts as part of the earlier
            // batch.
            ShouDongAddFood(foodInfo);
            IsPayTogether = true;
            thisTimeOrderData = new List<TDFoodInfo>();
            thisTimeOrderDataMinIndex = orderData.Count;
            CanWeightWork = true;
        }

        public void ShouDongAddFood(TDFoodInfo food)
        {
            // The price always comes from SalePrice1, and a quantity of zero or less becomes 1, so
            // a price of 3.50 with quantity 0 gives quantity 1 and an amount of 3.50.
            food.UnitPrice = food.SalePrice1;
            food.SalePrice = food.SalePrice1;
            food.SaleQty = food.SaleQty > 0 ? food.SaleQty : 1;//默认数量1
            food.SaleAmt = food.SalePrice * food.SaleQty;
            // The same object is added to both lists, so later edits through orderData also show
            // in thisTimeOrderData.
            thisTimeOrderData.Add(food);
            orderData.Add(food);
            BindGridOrder();
        }

        public void ShouDongEditFoodQty(TDFoodInfo food, int index)
        {
            // The amount is worked out again from the SaleQty already on the item, and index must
            // be a valid position in orderData.
            food.SaleAmt = food.SalePrice * food.SaleQty;
            orderData[index] = food;
            BindGridOrder();
        }

        /// <summary>
        /// 获取当前菜品列表并计算合计
        /// </summary>
        public void GetHeJi()
        {
            // The labels read orderAmt, orderDiscAmt and orderCnt, which are read right after
            // GetOrderDetails is called.
            GetOrderDetails();
            // The amount before discount is the net total plus the discount, so a total of 45.00
            // with a discount of 5.00 shows "50.00".
            lbBeforeDiscAmt.Text = (orderAmt + orderDiscAmt).ToString("F2");
            lbDiscAmt.Text = orderDiscAmt.ToString("F2");
            lbAmt.Text = orderAmt.ToString("F2");
            lbCount.Text = orderCnt.ToString(Tools.TDConfig.WtDevRoundOp);

            // The payment prompt appears only for a positive total while an order is being edited
            // or the current batch has items, and the config decides whether it asks for payment
            // or for a confirmation.
            if (orderAmt > 0 && (OrderEditing || thisTimeOrderData.Count > 0))//订单不为0 切换为结算状态
            {
                if (!Tools.TDConfig.PayAfterPayButton)
                {
                    lbAIRslt.Text = "请 付 款 " + lbAmt.Text;
                }
                else
                {
                    lbAIRslt.Text = "请 确 认 ";

                }
            }
            else if (lbAIRslt.Text.IndexOf("交易成功") >= 0)
            {
                lbAIRslt.Text = "";
            }
            if (custDisplayerPort != null)
            {
                Tools.GuestDisplaysHelper.WriteOrderAmt(custDisplayerPort, orderAmt);
                // The customer display always shows the total, and it switches back to the welcome
                // text when the total is zero.
                if (orderAmt == 0)
                {
                    Tools.GuestDisplaysHelper.WriteWelcome(custDisplayerPort);
                }
            }
        }

        private void BtnPay_Click(object sender, EventArgs e)
        {
            Tools._ErrorLog.Insert("点击[结算]");
            BtnPayClick();
        }

        private void BtnPayClick()
        {
            // A grid with rows but a counted quantity of zero is also refused.
            if (gridOrderList.Rows.Count < 1 || orderCnt == 0)
            {
                MessageBox.Show("没有可结算的商品", myBaseInfo.AppName);
                return;
            }
            OrderEditing = true;
            // This only moves the order into the waiting state and prompts the customer, and no
            // payment is taken here.
            orderPayType = OrderPayType.WaitPay;
            lbAIRslt.Text = "请 付 款 " + lbAmt.Text;
            if (TDConfig.PlayPayPlease)
            {
                if (TDConfig.PlayOrderAmt)
                {
                    // The amount is formatted to two decimals and parsed back before it is spoken,
                    // and if order-amount playback is off a fixed sound plays instead.
                    Tools.SoundHelper.PlayPayPlease(orderAmt.ToString("F2").ConvertToDecimal());
                }
                else
                    Tools.SoundHelper.PlaySound(TDConfig.Sound_PayPlease);
            }
        }

        private void btnGive_Click(object sender, EventArgs e)
        {
            if (orderData.Count < 1)
            {
                return;
            }
            OrderEditing = true;
            // This reads the first selected grid row, so a row has to be selected or the index
            // access fails.
            orderFoodIndex = gridOrderList.SelectedRows[0].Index;
            // Set meals and their detail items, meaning type T or a non-empty SuitNo, cannot be
            // toggled as gifts.
            if (orderData[orderFoodIndex].FoodType == "T" || !orderData[orderFoodIndex].SuitNo.IsNullOrEmpty())
            {
                MessageBox.Show("套餐不可赠送", myBaseInfo.AppName);
                return;
            }
            isSelectOldIndex = true;
            orderFoodIndex = gridOrderList.SelectedRows[0].Index;
            // Each click switches gift status: a gift's price drops to 0 and its amount becomes 0,
            // and ungifting brings back SalePrice1 times the quantity.
            orderData[orderFoodIndex].IsGive = !orderData[orderFoodIndex].IsGive;
            //赠送商品单价为0，取消赠送恢复原价
            orderData[orderFoodIndex].SalePrice = orderData[orderFoodIndex].IsGive ? 0 : orderData[orderFoodIndex].SalePrice1;
            orderData[orderFoodIndex].SaleAmt = orderData[orderFoodIndex].SalePrice * orderData[orderFoodIndex].SaleQty;

            //商品为赠送的时候 将商品折扣变为0
            if (orderData[orderFoodIndex].IsGive)
            {
                // The line discount is cleared only when the item becomes a gift, and ungifting
                // leaves FoodDiscAmt at 0.
                orderData[orderFoodIndex].FoodDiscAmt = 0;
            }
            BindGridOrder();
        }

        private void BtnOrderDel_Click(object sender, EventArgs e)
        {
            BtnOrderDelClick();
        }

        /// <summary>
        /// 删除商品
        /// </summary>
        private void BtnOrderDelClick()
        {
            if (orderData.Count < 1)
            {
                return;
            }
            OrderEditing = true;
            // A stored index past the end, for example after earlier deletes, is moved to the last
            // row.
            if (orderFoodIndex >= orderData.Count)
            {
                orderFoodIndex = orderData.Count - 1;
            }
            // With no weight on the scale, only the selected row is removed, and in pay-together
            // mode every remaining row is treated as belonging to the earlier batch.
            if (weightValue <= 0)
            {
                orderData.RemoveAt(orderFoodIndex);
                if (IsPayTogether)
                {
                    thisTimeOrderDataMinIndex = orderData.Count;
                }

                BindGridOrder();

            }
            else
            {
                // With weight on the scale, every row of the current batch from
                // thisTimeOrderDataMinIndex onward is removed first.
                orderData.RemoveRange(thisTimeOrderDataMinIndex, orderData.Count - thisTimeOrderDataMinIndex);
                // If the selected row was in that batch, the weight is set to zero; otherwise the
                // earlier row is removed too and the batch start moves down one place. For
                // example, 5 rows with a start of 3 and row 1 selected leave 2 rows and a start of
                // 2.
                if (orderFoodIndex >= thisTimeOrderDataMinIndex)
                {
                    weightValue = 0;
                }
                else
                {
                    orderData.RemoveAt(orderFoodIndex);
                    if (thisTimeOrderDataMinIndex > 0)
                    {
                        thisTimeOrderDataMinIndex--;
                    }
                }

                BindGridOrder();

            }
            // An empty list ends editing and clears the prompt.
            if (orderData.Count < 1)
            {
                lbAIRslt.Text = "";
                OrderEditing = false;
            }

        }

        private void BtnOrderJian_Click(object sender, EventArgs e)
        {
            if (orderData.Count > 0 && gridOrderList.SelectedRows.Count > 0)
            {
                OrderEditing = true;
                orderFoodIndex = gridOrderList.SelectedRows[0].Index;
                if (orderData[orderFoodIndex].FoodType == "T" || !orderData[orderFoodIndex].SuitNo.IsNullOrEmpty())
                {
                    MessageBox.Show("套餐不可修改数量", myBaseInfo.AppName);
                    return;
                }
                // Reducing a quantity of 1 or less deletes the row through the same path as the
                // delete button, so the scale-batch rules apply; otherwise quantity 3 at price
                // 2.00 becomes 2 with an amount of 4.00.
                if (orderData[orderFoodIndex].SaleQty <= 1)
                {
                    BtnOrderDelClick();
                }
                else
                {
                    orderData[orderFoodIndex].SaleQty--;
                    orderData[orderFoodIndex].SaleAmt = orderData[orderFoodIndex].SaleQty * orderData[orderFoodIndex].SalePrice;
                    isSelectOldIndex = true;
                    BindGridOrder();
                }
                if (orderData.Count < 1)
                {
                    OrderEditing = false;
                }
            }
        }

        private void BtnOrderJia_Click(object sender, System.EventArgs e)
        {
            if (orderData.Count > 0 && gridOrderList.SelectedRows.Count > 0)
            {
                OrderEditing = true;
                orderFoodIndex = gridOrderList.SelectedRows[0].Index;
                if (orderData[orderFoodIndex].FoodType == "T" || !orderData[orderFoodIndex].SuitNo.IsNullOrEmpty())
                {
                    MessageBox.Show("套餐不可修改数量", myBaseInfo.AppName);
                    return;
                }
                // There is no upper limit, and the amount is always recalculated from the new
                // quantity.
                orderData[orderFoodIndex].SaleQty++;
                orderData[orderFoodIndex].SaleAmt = orderData[orderFoodIndex].SaleQty * orderData[orderFoodIndex].SalePrice;
                isSelectOldIndex = true;
                BindGridOrder();
            }
        }

        private void BtnOrderClear_Click(object sender, EventArgs e)
        {
            BtnOrderClearClick();
        }

        private void BtnOrderClearClick()
        {
            if (orderData.Count > 0)
            {
                lbAIRslt.Text = "";
                OrderEditing = true;
                // Both lists are replaced with new empty lists, the batch start and weight are
                // reset, and payment is blocked until the order is rebuilt.
                thisTimeOrderData = new List<TDFoodInfo>();
                orderData = new List<TDFoodInfo>();
                thisTimeOrderDataMinIndex = 0;
                IsPayTogether = false;
                weightValue = 0;
                orderPayType = OrderPayType.CanNotPay;
                BindGridOrder();
                // Editing ends here when the list is still empty after the grid is rebound.
                if (orderData.Count < 1)
                {
                    OrderEditing = false;
                }
            }
        }

        private void TimerUpLoad_Tick(object sender, EventArgs e)
        {
            // The label goes grey on every tick, and nothing more happens while offline or while
            // an upload thread is still running.
            lbErroMessage.ForeColor = System.Drawing.Color.Silver;
            if (WebConnectHelper.IsOnLine() == false)
            {
                return;
            }
            if (upLoading) return;

            // The flag is turned on here and turned off again in the finally block of
            // UpLoadTranPay, so both places must stay in step.
            upLoading = !upLoading;
            lbErroMessage.Text = "开始上传...";
            Thread myThread = new Thread(new ThreadStart(UpLoadTranPay));
            myThread.Start();//启动线程
        }
        private void UpLoadTranPay()
        {
            try
            {
                // The upload is keyed on the stored maximum payment and shift IDs, and a BizCode
                // of 1 means success, with Data holding the number of records sent.
                var _Rslt = new BLL.QianTai.ActTranPay().UploadTranPay(myBaseInfo.MaxTranPayTId, myBaseInfo.MaxShiftTId);
                if (_Rslt.BizCode != 1)
                {
                    Tools._ErrorLog.Insert("上传数据出错\r\n" + _Rslt.Message);
                    upLoadRslt = _Rslt.Message;
                }
                else
                    upLoadRslt = "本次上传" + _Rslt.Data + "条记录";
            }
            catch (Exception ex)
            {
                Tools._ErrorLog.Insert("上传数据出错\r\n" + ex.Message);
                upLoadRslt = ex.Message;
            }
            finally
            {
                // This runs after success, failure or an exception alike, so the timer can start
                // the next upload.
                upLoading = !upLoading;


                // This method runs on a worker thread, so the label update is marshalled back to
                // the UI thread with BeginInvoke.
                this.BeginInvoke((MethodInvoker)delegate
                {
                    lbErroMessage.Text = upLoadRslt;
                }
                );
            }
        }

        /// <summary>
        /// 点击[现金]
        /// </summary>
        private void BtnXianJinClick()
        {
            // The checks run in a fixed order: open shift, items present, zero total allowed by
            // config, no partial payments already made, and no other payment running.
            var shiftResult = CheckShift();
            if (!shiftResult.IsDefaultBizSuccess)
            {
                MessageBox.Show(shiftResult.Message, myBaseInfo.AppName);
                return;
            }
            if (gridOrderList.Rows.Count < 1 || orderCnt == 0)
            {
                MessageBox.Show("没有可结算的商品!", myBaseInfo.AppName);
                return;
            }
            if (orderAmt == 0 && !Tools.TDConfig.CanOrderZeroPay)
            {
                MessageBox.Show("订单金额为零,不可结算!", myBaseInfo.AppName);
                return;
            }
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
            // The Paying state is set before the modal form opens, so a second cash or other
            // payment click is refused while it is open, and weighing is paused.
            orderPayType = OrderPayType.Paying;
            CanWeightWork = false;
            OrderEditing = true;
            Tools.GuestDisplaysHelper.WritePayMent(custDisplayerPort, "现金支付");
            FormXianJin formXianJin = new FormXianJin(this);
            formXianJin.ShowDialog(this);
            formXianJin.Dispose();
        }

        private void BtnXianJin_Click(object sender, EventArgs e)
        {
            BtnXianJinClick();
        }

        /// <summary>
        /// 点击[开、交班]
        /// </summary>
        private void BtnKaiBan_Click(object sender, EventArgs e)
        {
            // Opening or closing a shift is blocked while unpaid items remain.
            if (orderData.Count > 0)
            {
                MessageBox.Show("当前有未结算订单,不能执行该操作!");
                return;
            }
            // The button caption decides the action: "开班" opens a shift, and any other caption
            // runs DoJiaoBan to close it.
            if (btnKaiBan.Text == "开班")
            {
                if (IsOpenShift())
                {
                    MessageBox.Show("系统尚未交班,无需执行开班！\r\n班别信息：" +
                        "\r\n\r\n" + "员工编号:" + myBaseInfo.ShiftMan +
                        "\r\n\r\n" + "借零金额:" + myBaseInfo.ShiftJieLing, myBaseInfo.AppName);
                    return;
                }
                OrderEditing = true;
                // The number form opens a shift with the OpenShift type, and OrderEditing is
                // turned back off once it closes.
                FormNumber FormAdd = new FormNumber(this, FormNumberType.OpenShift, null, -1);
                FormAdd.ShowDialog(this);
                FormAdd.Dispose();
                OrderEditing = false;
                return;
            }
            DoJiaoBan();
        }

        /// <summary>
        /// 开班
        /// </summary>
        public void OpenShift()
        {
            DateTime accDateTime = DateTime.Now;

            //开班时间
            string BDate = accDateTime.ToString("yyyy-MM-dd HH:mm:ss");
            // Flow and shift numbers are built from the POS number plus the date in yyyyMMdd form,
            // together with the cloud maximums passed in, and either failure stops the shift
            // before anything is saved.
            var flowRslt = new BLL.QianTai.ActTranPay().GetMaxFlowNo(myBaseInfo.PosNo + accDateTime.ToString("yyyyMMdd"), myBaseInfo.YunMaxFlowNo);
            if (flowRslt.BizCode != 1)
            {
                MessageBox.Show(flowRslt.Message, myBaseInfo.AppName);
                return;
            }
            var shiftRslt = new BLL.QianTai.ActTranPay().GetMaxShiftNo(myBaseInfo.PosNo + accDateTime.ToString("yyyyMMdd"), myBaseInfo.YunMaxShiftNo);
            if (shiftRslt.BizCode != 1)
            {
                MessageBox.Show(shiftRslt.Message, myBaseInfo.AppName);
                return;
            }
            decimal jieLingAmt;
            // The float text entered in the number form is parsed into the amount written to the
            // opening record.
            Tools.ConvertHelper.TryParseDecimal(newShiftJieLing, out jieLingAmt);
            // The opening record is a single payment row with sell way O and pay way A, holding
            // the float amount, and it is marked as not yet uploaded.
            TDTranPay tranPay = new TDTranPay()
            {
                TAccount = Convert.ToInt32(myBaseInfo.TAccount),
                WarehouseId = myBaseInfo.WarehouseId,
                AccDate = accDateTime.ToString("yyyy-MM-dd"),
                FlowNo = flowRslt.Data,
                ItemSeq = 1,
                RoomNo = "",
                DeskNo = "",
                IsInRoom = "N",
                PayWay = "A",
                SellWay = "O",
                CardNo = "",
                VipNo = "",
                CoinNo = "RMB",
                CoinRate = 1,
                PayAmt = jieLingAmt,
                OperDate = BDate,
                OperId = Tools.TDConfig.LoginUserID,
                SaleMan = "",
                Remark = "新开班(" + Tools.TDConfig.LoginUserID + ")",
                VoucherNo = "",
                ShiftFlowNo = shiftRslt.Data,
                UploadFlag = "N"
            };
            var b = new BLL.QianTai.ActTranPay().AddOne(tranPay);
            if (b.BizCode != 1)
            {
                MessageBox.Show(b.Message, myBaseInfo.AppName);
                return;
            }
            // These base-info keys are written only after the opening record is stored, and
            // myBaseInfo is then replaced with a fresh instance.
            new BLL.ActBaseInfo().UpdateOne("AccDate", accDateTime.ToString("yyyy-MM-dd"));
            new BLL.ActBaseInfo().UpdateOne("ShiftNo", shiftRslt.Data);
            new BLL.ActBaseInfo().UpdateOne("ShiftMan", Tools.TDConfig.LoginUserID);
            new BLL.ActBaseInfo().UpdateOne("ShiftJieLing", jieLingAmt.ToString());
            new BLL.ActBaseInfo().UpdateOne("ShiftBTime", BDate);
            new BLL.ActBaseInfo().UpdateOne("ShiftMinFlowNo", flowRslt.Data);
            myBaseInfo = new MyBaseInfo();
            MessageBox.Show("开班成功\t\t\t\t" +
                "\r\n班别信息：" +
                "\r\n\r\n" + "员工编号:" + Tools.TDConfig.LoginUserID +
                "\r\n\r\n" + "借零金额:" + jieLingAmt.ToString("0.00"), myBaseInfo.AppName);
            // Changing the caption switches the same button into close-shift mode and turns
            // weighing back on.
            btnKaiBan.Text = "交班";
            CanWeightWork = true;
            OrderEditing = false;
        }
    }
}
