using BLL.HuiYuan;
using BLL.LanveRex;
using BLL.QianTai;
using CL.BaseModel;
using JalriTia.Extension;
using Models.AIPrint;
using Models.LanveRex;
using Models.QianTai;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Tools;
using Tools.Weight;

namespace CalriVo
{
    /// <summary>
    /// 初始化、班别、订单表格、窗体按钮
    /// </summary>
    public partial class FormWeight : FormBase
    {
        /// <summary>
        /// The weighing loop and the card loop, kept so that a second init never starts a second
        /// loop beside a running one.
        /// </summary>
        private Thread weightFoodThread;
        private Thread icCardThread;

        /// <summary>
        /// The line that the current weighing added for the bound weighed food (null until it
        /// adds one). BindGridOrder adds it again only once it has left the order while a weight
        /// is still accepted.
        /// </summary>
        private TDFoodInfo weightFoodLine;

        #region 初始化

        /// <summary>
        /// Called by FormDownLoad on the UI thread once the start-up download is done, just before
        /// this form is shown. The splash form stays open (hidden) behind it.
        /// </summary>
        public void FormInit()
        {
            formDownLoad = Application.OpenForms.OfType<FormDownLoad>().FirstOrDefault();
            if (formDownLoad != null)
            {
                formDownLoad.Hide();
            }

            iniFile = new IniFile(iniPath);
            InitBaseData();

            thisTimeOrderData = new List<TDFoodInfo>();
            thisTimeOrderDataMinIndex = 0;
            orderDiscType = SgDiscType.DiscNo;
            foodDiscType = SgDiscType.DiscNo;
            orderPayType = OrderPayType.CanNotPay;

            this.Text = myBaseInfo.AppName;
            lbAppName.Text = myBaseInfo.WarehouseName.IsNullOrEmpty() ? myBaseInfo.AppName : myBaseInfo.WarehouseName;
            lbPosNo.Text = "机号(" + myBaseInfo.PosNo + ")";
            lbUserName.Text = "用户 " + (TDConfig.LoginUserName.IsNullOrEmpty() ? TDConfig.LoginUserID : TDConfig.LoginUserName);
            lbErroMessage.Text = "";
            lbAIRslt.Text = "";
            // The DPI scaling shrinks these labels but not their fonts, and Mono draws nothing in a
            // label whose line is taller than the label: 应付 and the prompt get the largest font
            // whose line (Chinese and digits) fits.
            foreach (Label label in new Label[] { lbAmt, lbAIRslt })
            {
                while (label.Font.Size > 9 && TextRenderer.MeasureText("请 付 款 0.00", label.Font).Height > label.ClientSize.Height)
                {
                    label.Font = new Font(label.Font.FontFamily, label.Font.Size - 1, label.Font.Style, label.Font.Unit, label.Font.GdiCharSet);
                }
            }
            // The exit, minimise and settings buttons carry only a blank picture.
            btnMinimized.Text = "—";
            btnOut.Text = "×";
            btnSysSet.Text = "⚙";
            btnKaiBan.Text = IsOpenShift() ? "交班" : "开班";
            SetPrintTypeButton();

            //客显
            string custDisplayerErr = OpenCustDisplayerPort();
            if (!custDisplayerErr.IsNullOrEmpty())
            {
                lbErroMessage.Text = "客显端口打开失败:" + custDisplayerErr;
            }

            timerTime.Interval = 1000;
            timerTime_Tick(timerTime, EventArgs.Empty);
            timerTime.Start();
            timerUpLoad.Start();

            WeightAutoInit();

            // 读卡会员支付
            if (myBaseInfo.IcCard_Using == "2" && (icCardThread == null || !icCardThread.IsAlive))
            {
                readICCard = true;
                icCardThread = new Thread(new ThreadStart(ICCardPay));
                icCardThread.IsBackground = true;
                icCardThread.Start();
            }
        }

        /// <summary>
        /// Reloads what the till keeps in memory from the local database: the base, store and
        /// back-office settings, the food list and the discount lists. Run at start and after every
        /// re-download.
        /// </summary>
        public void InitBaseData()
        {
            myBaseInfo = new MyBaseInfo();

            var foodRslt = new ActFoodInfo().GetFoodInfo();
            if (!foodRslt.IsDefaultBizSuccess)
            {
                _ErrorLog.Insert("读取商品出错\r\n" + foodRslt.Message);
                lbErroMessage.Text = "读取商品出错:" + foodRslt.Message;
            }
            allFoodList = foodRslt.IsDefaultBizSuccess && foodRslt.Data != null ? foodRslt.Data : new List<TDFoodInfo>();
            foodList = allFoodList;

            var zkblRslt = new ActUnit().GetDiscListZkbl();
            discZkblList = zkblRslt.IsDefaultBizSuccess && zkblRslt.Data != null ? zkblRslt.Data : new List<TDDisc>();
            var zkdRslt = new ActUnit().GetDiscListZkd();
            discZkdList = zkdRslt.IsDefaultBizSuccess && zkdRslt.Data != null ? zkdRslt.Data : new List<TDDisc>();
        }

        /// <summary>
        /// Binds the weighed food and the foods added with every tray (WeightSet/WeightFoodNo and
        /// AutoAddFoods), opens the scale and starts the weighing loop if it is not running yet.
        /// The scale settings are read again, so this also applies changed settings.
        /// </summary>
        public void WeightAutoInit()
        {
            WeightFoodInfo = GetOneFoodByFoodNo(TDConfig.WeightFoodNo);
            AutoAddFoodInfoList = new List<TDFoodInfo>();
            foreach (string foodNo in TDConfig.AutoAddFoods.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                TDFoodInfo food = GetOneFoodByFoodNo(foodNo.Trim());
                if (food != null)
                {
                    AutoAddFoodInfoList.Add(food);
                }
            }

            var initRslt = WeightHelper.WeightInit();
            if (!initRslt.IsDefaultBizSuccess)
            {
                _ErrorLog.Insert("初始化电子秤出错\r\n" + initRslt.Message);
                lbErroMessage.Text = initRslt.Message;
            }

            weightValueOne = 0;
            WeightCnt = 0;
            // The loop itself stops again (with a message) while no shift is open.
            CanWeightWork = true;
            WeightKeepWork = true;
            if (weightFoodThread == null || !weightFoodThread.IsAlive)
            {
                weightFoodThread = new Thread(new ThreadStart(WeightFood));
                weightFoodThread.IsBackground = true;
                weightFoodThread.Start();
            }
        }

        /// <summary>
        /// Ends the program at once, from any thread: the loops are stopped, the ports closed and
        /// the process exits.
        /// </summary>
        public void OutApp()
        {
            WeightKeepWork = false;
            readICCard = false;
            ClosetCustDisplayerPort();
            WeightHelper.CloseWeight();
            Environment.Exit(0);
        }

        /// <summary>
        /// Reloads base data from the given download step on (4 = base tables only) with a modal
        /// FormDownLoad, which calls InitBaseData and WeightAutoInit when it is done.
        /// </summary>
        public void DownloadInitData(int downStep)
        {
            FormDownLoad formDownLoadStep = new FormDownLoad(this, downStep);
            formDownLoadStep.ShowDialog(this);
            formDownLoadStep.Dispose();
        }

        public void ClosetCustDisplayerPort()
        {
            if (custDisplayerPort != null && custDisplayerPort.IsOpen)
            {
                custDisplayerPort.Close();
            }
        }

        /// <summary>
        /// (Re)opens the customer display on the port and rate set; the error, logged, or "".
        /// </summary>
        public string OpenCustDisplayerPort()
        {
            ClosetCustDisplayerPort();
            custDisplayerPort = null;
            if (TDConfig.GuestDisplayComPort.IsNullOrEmpty())
            {
                return "";
            }
            try
            {
                custDisplayerPort = new SerialPort(TDConfig.GuestDisplayComPort, TDConfig.GuestDisplayComBtl.ConvertToInt(9600));
                custDisplayerPort.Open();
                GuestDisplaysHelper.InitDisplay(custDisplayerPort);
                return "";
            }
            catch (Exception ex)
            {
                _ErrorLog.Insert("打开客显端口出错\r\n" + ex.Message);
                return ex.Message;
            }
        }

        #endregion

        #region 商品

        /// <summary>
        /// Null when the food is not in the downloaded list.
        /// </summary>
        public TDFoodInfo GetOneFoodByFoodNo(string foodNo)
        {
            if (allFoodList == null || foodNo.IsNullOrEmpty())
            {
                return null;
            }
            return allFoodList.FirstOrDefault(f => f.FoodNo == foodNo);
        }

        /// <summary>
        /// "" when the food is not in the downloaded list.
        /// </summary>
        public string GetOneFoodNameByFoodNo(string foodNo)
        {
            TDFoodInfo food = GetOneFoodByFoodNo(foodNo);
            return food == null ? "" : food.FoodName;
        }

        #endregion

        #region 班别

        /// <summary>
        /// A shift is open from OpenShift until DoJiaoBan writes its handover row.
        /// </summary>
        public bool IsOpenShift()
        {
            string shiftNo = myBaseInfo.ShiftNo;
            if (shiftNo.IsNullOrEmpty())
            {
                return false;
            }
            var closeRslt = new ActTranPay().GetShiftCloseTranPay(shiftNo);
            return closeRslt.IsDefaultBizSuccess && closeRslt.Data == null;
        }

        /// <summary>
        /// Sales, weighing and payments need an open shift.
        /// </summary>
        public Rslt<string> CheckShift()
        {
            if (!IsOpenShift())
            {
                return new Rslt<string>().BizErrorRslt("尚未开班,请先开班", null);
            }
            return new Rslt<string>().BizSuccessRslt(null, myBaseInfo.ShiftNo);
        }

        /// <summary>
        /// 交班: asks for the cash in the drawer, writes the handover row (sell way F) and one
        /// pos_shift row per pay way, prints the shift report and clears the shift.
        /// </summary>
        public void DoJiaoBan()
        {
            if (!IsOpenShift())
            {
                btnKaiBan.Text = "开班";
                MessageBox.Show("系统尚未开班,无需执行交班!", myBaseInfo.AppName);
                return;
            }
            string shiftNo = myBaseInfo.ShiftNo;

            OrderEditing = true;
            try
            {
                //实点现金
                RealRmbAmt = 0;
                FormNumber formNumber = new FormNumber(this, FormNumberType.CloseShift, null, -1);
                DialogResult dialogResult = formNumber.ShowDialog(this);
                formNumber.Dispose();
                if (dialogResult != DialogResult.OK)
                {
                    return;
                }

                decimal jieLingAmt = myBaseInfo.ShiftJieLing.ConvertToDecimal(0M);
                var closeRslt = CloseShift(shiftNo);
                if (!closeRslt.IsDefaultBizSuccess)
                {
                    MessageBox.Show(closeRslt.Message, myBaseInfo.AppName);
                    return;
                }

                MessageBox.Show("交班成功\t\t\t\t" +
                    "\r\n班别信息：" +
                    "\r\n\r\n" + "员工编号:" + TDConfig.LoginUserID +
                    "\r\n\r\n" + "借零金额:" + jieLingAmt.ToString("0.00") +
                    "\r\n\r\n" + "实点现金:" + RealRmbAmt.ToString("0.00") + closeRslt.Data, myBaseInfo.AppName);
            }
            finally
            {
                OrderEditing = false;
            }
        }

        /// <summary>
        /// The handover once the cash is counted (RealRmbAmt): the shift summed by pay way with
        /// its top-ups, the handover row (sell way F) and the pos_shift rows written, the shift
        /// report printed and the shift cleared. Data is the print error, "" when it printed.
        /// </summary>
        public Rslt<string> CloseShift(string shiftNo)
        {
            ActTranPay actTranPay = new ActTranPay();
            var shiftRslt = actTranPay.GetNewShift(shiftNo);
            if (!shiftRslt.IsDefaultBizSuccess)
            {
                return new Rslt<string>().BizErrorRslt(shiftRslt.Message, null);
            }
            List<TDPosShift> posShiftList = shiftRslt.Data ?? new List<TDPosShift>();

            var cardAmtRslt = new ActMbCard().GetPayWayAmtForShift(shiftNo);
            if (!cardAmtRslt.IsDefaultBizSuccess)
            {
                return new Rslt<string>().BizErrorRslt(cardAmtRslt.Message, null);
            }
            var cardFlowRslt = new ActMbCard().GetMbCardFlowForShift(shiftNo);
            if (!cardFlowRslt.IsDefaultBizSuccess)
            {
                return new Rslt<string>().BizErrorRslt(cardFlowRslt.Message, null);
            }

            // The cash row carries the float and the counted cash, even in a shift without
            // cash sales.
            if (!posShiftList.Any(p => p.PayWay == "A"))
            {
                posShiftList.Add(new TDPosShift() { PayWay = "A", Remark = "", UploadFlag = "N", AccDateID = "", TimeBand = "01" });
            }

            DateTime now = DateTime.Now;
            string nowStr = now.ToString("yyyy-MM-dd HH:mm:ss");
            string accDate = myBaseInfo.AccDate;
            var flowRslt = actTranPay.GetMaxFlowNo(myBaseInfo.PosNo + Convert.ToDateTime(accDate).ToString("yyyyMMdd"));
            if (!flowRslt.IsDefaultBizSuccess)
            {
                return new Rslt<string>().BizErrorRslt(flowRslt.Message, null);
            }
            decimal jieLingAmt = myBaseInfo.ShiftJieLing.ConvertToDecimal(0M);

            foreach (TDPosShift posShift in posShiftList)
            {
                posShift.TAccount = Convert.ToInt32(myBaseInfo.TAccount);
                posShift.WarehouseID = myBaseInfo.WarehouseId;
                posShift.FlowNo = shiftNo;
                posShift.CashierId = TDConfig.LoginUserID;
                posShift.AccDate = accDate;
                posShift.TranInCount = actTranPay.GetShiftOrderCnt(shiftNo, posShift.PayWay).Data;
                posShift.PayCnt = actTranPay.GetShiftPayCnt(shiftNo, posShift.PayWay).Data;
                // 会员充值
                var cardAmt = cardAmtRslt.Data.FirstOrDefault(c => c.PayWay == posShift.PayWay);
                if (cardAmt != null)
                {
                    posShift.CardAddAmt = cardAmt.AddAmt ?? 0M;
                    posShift.CardRealAmt = cardAmt.RealAmt ?? 0M;
                }
                posShift.CardAddCnt = cardFlowRslt.Data.Count(c => c.PayWay == posShift.PayWay);
                if (posShift.PayWay == "A")
                {
                    posShift.ShiftAmt = jieLingAmt;
                    posShift.RealRmbAmt = RealRmbAmt;
                }
                posShift.BTime = myBaseInfo.ShiftBTime;
                posShift.ETime = nowStr;
                posShift.OperDate = nowStr;
                posShift.MinFlowNo = myBaseInfo.ShiftMinFlowNo;
                posShift.MaxFlowNo = flowRslt.Data;
                posShift.ShiftUpdateFlag = "N";
            }

            TDTranPay tranPay = new TDTranPay()
            {
                TAccount = Convert.ToInt32(myBaseInfo.TAccount),
                WarehouseId = myBaseInfo.WarehouseId,
                AccDate = accDate,
                FlowNo = flowRslt.Data,
                ItemSeq = 1,
                GrosalAmt = posShiftList.Sum(p => p.GrosalAmt),
                DiscAmt = posShiftList.Sum(p => p.DiscAmt),
                SaleAmt = posShiftList.Sum(p => p.SaleAmt),
                RoomNo = "",
                DeskNo = "",
                IsInRoom = "N",
                PayWay = "A",
                SellWay = "F",
                CardNo = "",
                VipNo = "",
                CoinNo = "RMB",
                CoinRate = 1,
                PayAmt = RealRmbAmt,
                OperDate = nowStr,
                OpenDeskDate = nowStr,
                OperId = TDConfig.LoginUserID,
                SaleMan = "",
                Remark = "交班(" + TDConfig.LoginUserID + ")",
                VoucherNo = "",
                ShiftFlowNo = shiftNo,
                UploadFlag = "N"
            };
            var jiaoBanRslt = actTranPay.JiaoBan(tranPay, posShiftList);
            if (!jiaoBanRslt.IsDefaultBizSuccess)
            {
                return new Rslt<string>().BizErrorRslt("交班失败:\r\n" + jiaoBanRslt.Message, null);
            }

            //打印交班单
            string printMsg = "";
            if (!TDConfig.PrinterName.IsNullOrEmpty())
            {
                string printRslt = PrinterShift.Print(GetShiftPrintLines(shiftNo, posShiftList, jieLingAmt, nowStr), TDConfig.PrinterName);
                if (printRslt != "ok")
                {
                    printMsg = "\r\n\r\n打印交班单出错:" + printRslt;
                }
            }

            new BLL.ActBaseInfo().UpdateOne("ShiftNo", "");
            new BLL.ActBaseInfo().UpdateOne("ShiftMan", "");
            new BLL.ActBaseInfo().UpdateOne("ShiftJieLing", "0");
            new BLL.ActBaseInfo().UpdateOne("ShiftMinFlowNo", "");
            myBaseInfo = new MyBaseInfo();
            btnKaiBan.Text = "开班";
            CanWeightWork = false;
            return new Rslt<string>().BizSuccessRslt(null, printMsg);
        }

        /// <summary>
        /// 交班单: one block per pay way, then the cash due against the cash counted.
        /// </summary>
        private List<PrintLine> GetShiftPrintLines(string shiftNo, List<TDPosShift> posShiftList, decimal jieLingAmt, string eTime)
        {
            Dictionary<string, string> payNames = new Dictionary<string, string>();
            var paymentRslt = new ActPayment().GetPaymentList();
            if (paymentRslt.IsDefaultBizSuccess && paymentRslt.Data != null)
            {
                foreach (TDPayment payment in paymentRslt.Data)
                {
                    if (!payNames.ContainsKey(payment.PayNo))
                    {
                        payNames.Add(payment.PayNo, payment.PayName);
                    }
                }
            }

            List<PrintLine> lines = new List<PrintLine>();
            lines.Add(new PrintLine() { Value = "交班单", AlignType = PrintLine.StringAlign.Center });
            lines.Add(new PrintLine());
            lines.Add(new PrintLine() { Value = "机号:" + myBaseInfo.PosNo + "  收银:" + TDConfig.LoginUserID });
            lines.Add(new PrintLine() { Value = "班别:" + shiftNo });
            lines.Add(new PrintLine() { Value = "开班:" + myBaseInfo.ShiftBTime });
            // A rule of dashes, as on the receipts. Mono's print graphics place text at 100/72 the scale
            // of drawn lines, so PrinterShift's drawn rule (FenGeXian) lands lines above its text.
            string rule = "--------------------------------";
            lines.Add(new PrintLine() { Value = "交班:" + eTime });
            lines.Add(new PrintLine() { Value = rule });
            foreach (TDPosShift posShift in posShiftList)
            {
                string payName = payNames.ContainsKey(posShift.PayWay) ? payNames[posShift.PayWay] : posShift.PayWay;
                lines.Add(new PrintLine() { Value = payName + "  单数:" + posShift.TranInCount });
                lines.Add(new PrintLine() { Value = "销售金额:" + posShift.SaleAmt.ToString("0.00") });
                lines.Add(new PrintLine() { Value = "收款金额:" + posShift.PayAmt.ToString("0.00") });
                if (posShift.RtnAmt != 0)
                {
                    lines.Add(new PrintLine() { Value = "退货金额:" + posShift.RtnAmt.ToString("0.00") });
                }
                if (posShift.CardAddCnt > 0)
                {
                    lines.Add(new PrintLine() { Value = "会员充值(" + posShift.CardAddCnt + "):" + posShift.CardRealAmt.ToString("0.00") });
                }
                lines.Add(new PrintLine());
            }
            TDPosShift cashShift = posShiftList.First(p => p.PayWay == "A");
            decimal cashDue = jieLingAmt + cashShift.PayAmt + cashShift.CardRealAmt;
            lines.Add(new PrintLine() { Value = "借零金额:" + jieLingAmt.ToString("0.00") });
            lines.Add(new PrintLine() { Value = "应有现金:" + cashDue.ToString("0.00") });
            lines.Add(new PrintLine() { Value = "实点现金:" + RealRmbAmt.ToString("0.00") });
            lines.Add(new PrintLine() { Value = "差额:" + (RealRmbAmt - cashDue).ToString("0.00") });
            lines.Add(new PrintLine() { Value = rule });
            // Blank lines and a visible last line feed the paper past the cutter.
            for (int i = 0; i < 3; i++)
            {
                lines.Add(new PrintLine());
            }
            lines.Add(new PrintLine() { Value = "." });
            return lines;
        }

        #endregion

        #region 订单

        /// <summary>
        /// Drops the lines of the current weighing (from thisTimeOrderDataMinIndex on) before a new
        /// reading is put in the order.
        /// </summary>
        public void ClearThisTimeAIRslt()
        {
            if (orderData.Count > thisTimeOrderDataMinIndex)
            {
                orderData.RemoveRange(thisTimeOrderDataMinIndex, orderData.Count - thisTimeOrderDataMinIndex);
            }
            thisTimeOrderData = new List<TDFoodInfo>();
            weightFoodLine = null;
            lbAIRslt.Text = "";
        }

        /// <summary>
        /// Starts over for the next tray. After a payment (PayEnd), or when nothing is kept for a
        /// joint payment, the whole order goes; in pay-together mode only the current weighing
        /// goes and the lines kept before it stay.
        /// </summary>
        public void ReStart(OrderPayType payType)
        {
            weightValue = 0;
            weightFoodLine = null;
            weightValueOne = 0;
            WeightCnt = 0;
            if (payType != OrderPayType.PayEnd && payedList.Count > 0)
            {
                // Part of the order is paid already (组合支付): its lines stay until it is settled
                // or the payments are reversed.
                return;
            }
            orderPayType = payType;
            bool changed;
            if (payType == OrderPayType.PayEnd || !IsPayTogether)
            {
                changed = orderData.Count > 0;
                orderData = new List<TDFoodInfo>();
                thisTimeOrderData = new List<TDFoodInfo>();
                thisTimeOrderDataMinIndex = 0;
                IsPayTogether = false;
                orderDiscType = SgDiscType.DiscNo;
            }
            else
            {
                changed = orderData.Count > thisTimeOrderDataMinIndex;
                if (changed)
                {
                    orderData.RemoveRange(thisTimeOrderDataMinIndex, orderData.Count - thisTimeOrderDataMinIndex);
                }
                thisTimeOrderData = new List<TDFoodInfo>();
            }
            // The weighing loop calls this every 300 ms while the scale is empty; the grid is only
            // bound again when lines went.
            if (changed)
            {
                BindGridOrder();
            }
        }

        /// <summary>
        /// Shows orderData in the grid, the totals and the hold/recall caption. While a weight is
        /// accepted (weightValue) and its line is not in the order, the bound weighed food is
        /// added at that weight, with the foods added to every tray.
        /// </summary>
        public void BindGridOrder()
        {
            if (weightValue > 0 && WeightFoodInfo != null && (weightFoodLine == null || !orderData.Contains(weightFoodLine)))
            {
                TDFoodInfo food = JsonConvert.DeserializeObject<TDFoodInfo>(JsonConvert.SerializeObject(WeightFoodInfo));
                food.UnitPrice = food.SalePrice1;
                food.SalePrice = food.SalePrice1;
                food.SaleQty = weightValue;
                food.SaleAmt = Math.Round(food.SalePrice * food.SaleQty, 2, MidpointRounding.AwayFromZero);
                weightFoodLine = food;
                thisTimeOrderData.Add(food);
                orderData.Add(food);
                foreach (TDFoodInfo autoFood in AutoAddFoodInfoList)
                {
                    TDFoodInfo addFood = JsonConvert.DeserializeObject<TDFoodInfo>(JsonConvert.SerializeObject(autoFood));
                    addFood.UnitPrice = addFood.SalePrice1;
                    addFood.SalePrice = addFood.SalePrice1;
                    addFood.SaleQty = 1;
                    addFood.SaleAmt = addFood.SalePrice * addFood.SaleQty;
                    thisTimeOrderData.Add(addFood);
                    orderData.Add(addFood);
                }
            }
            // The old selection goes first: orderData may already be a new list, and the grid
            // raises CurrentCellChanged (which reads orderData at the selected row) while it
            // unbinds. A new BindingSource each time: a list bound again keeps its old position,
            // which can lie past the end once lines went.
            gridOrderList.ClearSelection();
            gridOrderList.DataSource = null;
            gridOrderList.DataSource = new BindingSource(orderData, null);
            // An order on screen can be held; with none, held orders can be recalled.
            btnOrderHold.Text = orderData.Count > 0 ? "存单" : "取单";
            GetHeJi();
        }

        /// <summary>
        /// Selects the row that was being edited (isSelectOldIndex), otherwise the last row.
        /// </summary>
        private void GridOrderList_DataSourceChanged(object sender, EventArgs e)
        {
            if (gridOrderList.Rows.Count == 0)
            {
                return;
            }
            int rowIndex = gridOrderList.Rows.Count - 1;
            if (isSelectOldIndex && orderFoodIndex >= 0 && orderFoodIndex < gridOrderList.Rows.Count)
            {
                rowIndex = orderFoodIndex;
            }
            isSelectOldIndex = false;
            gridOrderList.CurrentCell = gridOrderList.Rows[rowIndex].Cells[0];
            orderFoodIndex = rowIndex;
            // The grid makes its first cell current (raising CurrentCellChanged) before the row is
            // selected; when that is the row chosen here, no second event comes: the gift caption
            // is set for the selected row now.
            gridOrderList_CurrentCellChanged(gridOrderList, EventArgs.Empty);
        }

        private void BtnAddFood_Click(object sender, EventArgs e)
        {
            BtnAddFoodClick();
        }

        /// <summary>
        /// 添加商品
        /// </summary>
        private void BtnAddFoodClick()
        {
            if (orderPayType == OrderPayType.Paying)
            {
                return;
            }
            GoChangeFood(FormChangeFood.FormChangeFoodType.AddNewFood);
            if (orderData.Count < 1)
            {
                OrderEditing = false;
            }
        }

        private void BtnSaleQty_Click(object sender, EventArgs e)
        {
            BtnSaleQtyClick();
        }

        /// <summary>
        /// 修改数量 of the selected line
        /// </summary>
        private void BtnSaleQtyClick()
        {
            if (orderData.Count < 1 || gridOrderList.SelectedRows.Count == 0 || orderPayType == OrderPayType.Paying)
            {
                return;
            }
            orderFoodIndex = gridOrderList.SelectedRows[0].Index;
            TDFoodInfo food = orderData[orderFoodIndex];
            if (food.FoodType == "T" || !food.SuitNo.IsNullOrEmpty())
            {
                MessageBox.Show("套餐不可修改数量", myBaseInfo.AppName);
                return;
            }
            OrderEditing = true;
            isSelectOldIndex = true;
            FormNumber formNumber = new FormNumber(this, FormNumberType.SetSaleQty, food, orderFoodIndex);
            formNumber.ShowDialog(this);
            formNumber.Dispose();
            isSelectOldIndex = false;
        }

        private void btnOrderDisc_Click(object sender, EventArgs e)
        {
            if (orderData.Count < 1 || orderPayType == OrderPayType.Paying)
            {
                return;
            }
            OrderEditing = true;
            // The dialog leaves the order discount as it was when it is closed without a choice.
            FormOrderDisc myFormOrderDisc = new FormOrderDisc(this, FormOrderDisc.WorkMode.OrderDisc, orderAmt + orderDiscAmt);
            myFormOrderDisc.ShowDialog(this);
            myFormOrderDisc.Dispose();
            GetHeJi();
        }

        /// <summary>
        /// 取消折扣: the order discount and every line discount go, lines back at SalePrice1.
        /// </summary>
        private void btnNoDisc_Click(object sender, EventArgs e)
        {
            if (orderData.Count < 1 || orderPayType == OrderPayType.Paying)
            {
                return;
            }
            orderDiscType = SgDiscType.DiscNo;
            orderDiscQty = 0;
            foreach (TDFoodInfo food in orderData)
            {
                if (!food.IsGive && food.SalePrice != food.SalePrice1)
                {
                    food.SalePrice = food.SalePrice1;
                    food.SaleAmt = food.SalePrice * food.SaleQty;
                    food.FoodDiscAmt = 0;
                }
            }
            isSelectOldIndex = true;
            BindGridOrder();
        }

        /// <summary>
        /// 续盘: the lines on the order are kept and the next tray is weighed into the same order.
        /// </summary>
        private void BtnPayTogether_Click(object sender, EventArgs e)
        {
            if (orderData.Count < 1)
            {
                return;
            }
            if (orderPayType == OrderPayType.Paying)
            {
                MessageBox.Show("正在进行其他付款,请稍后", myBaseInfo.AppName);
                return;
            }
            IsPayTogether = true;
            thisTimeOrderData = new List<TDFoodInfo>();
            thisTimeOrderDataMinIndex = orderData.Count;
            // The tray on the scale is now part of the kept lines; only a new reading adds again.
            weightValue = 0;
            weightFoodLine = null;
            orderPayType = OrderPayType.CanNotPay;
            OrderEditing = false;
            CanWeightWork = true;
            lbAIRslt.Text = "请放置下一盘";
            if (TDConfig.PlayPayPlease)
            {
                SoundHelper.PlaySound(TDConfig.Sound_PayTogether);
            }
        }

        private void BtnRePicture_Click(object sender, EventArgs e)
        {
            DoBtnRePictureClick();
        }

        /// <summary>
        /// 读称: the scale is opened again if it is not working, and the current weighing starts
        /// over from a fresh reading.
        /// </summary>
        private void DoBtnRePictureClick()
        {
            if (orderPayType == OrderPayType.Paying)
            {
                return;
            }
            if (!WeightHelper.IsAutoWeightWorking())
            {
                var initRslt = WeightHelper.WeightInit();
                if (!initRslt.IsDefaultBizSuccess)
                {
                    lbAIRslt.Text = initRslt.Message;
                    return;
                }
            }
            ClearThisTimeAIRslt();
            weightValue = 0;
            weightValueOne = 0;
            WeightCnt = 0;
            orderPayType = OrderPayType.CanNotPay;
            OrderEditing = false;
            CanWeightWork = true;
            BindGridOrder();
        }

        #endregion

        #region 会员

        /// <summary>
        /// 储值卡: pays the order with a member card. A chip card on the reader is charged by the
        /// card loop once the order waits for payment; a card number is typed or swiped here.
        /// </summary>
        private void BtnChooseMb_Click(object sender, EventArgs e)
        {
            var shiftRslt = CheckShift();
            if (!shiftRslt.IsDefaultBizSuccess)
            {
                MessageBox.Show(shiftRslt.Message, myBaseInfo.AppName);
                return;
            }
            if (myBaseInfo.IcCard_Using == "0")
            {
                MessageBox.Show("尚未开通会员支付功能", myBaseInfo.AppName);
                return;
            }
            if (gridOrderList.Rows.Count < 1 || orderCnt == 0)
            {
                MessageBox.Show("没有可结算的商品!", myBaseInfo.AppName);
                return;
            }
            if (orderAmt == 0)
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
                MessageBox.Show("正在进行其他付款,请稍后", myBaseInfo.AppName);
                return;
            }

            if (myBaseInfo.IcCard_Using == "2" && !myBaseInfo.SPC_IcCardAsMagcard && !TDConfig.ChooseNotICCard)
            {
                BtnPayClick();
                lbErroMessage.Text = "请刷会员卡";
                return;
            }

            scanBarCode = "";
            OrderEditing = true;
            FormOneText formOneText = new FormOneText(this, FormOneTextType.GetPayBarCode);
            formOneText.Text = "请输入会员卡号";
            formOneText.ShowDialog(this);
            formOneText.Dispose();
            chooseMbCardID = scanBarCode;
            scanBarCode = "";
            if (chooseMbCardID.IsNullOrEmpty())
            {
                return;
            }
            orderPayType = OrderPayType.Paying;
            DoBarCodeMbPay(chooseMbCardID, true);
        }

        /// <summary>
        /// 会员: the member centre (look up, add, issue cards, top up).
        /// </summary>
        private void BtnMbAddAmt_Click(object sender, EventArgs e)
        {
            bool orderEditing = OrderEditing;
            OrderEditing = true;
            FormMbInfo formMbInfo = new FormMbInfo(this);
            formMbInfo.ShowDialog(this);
            formMbInfo.Dispose();
            OrderEditing = orderEditing;
        }

        #endregion

        #region 窗体按钮

        private void FormAIFood_Load(object sender, EventArgs e)
        {
            BindGridOrder();
        }

        private void btnOut_Click(object sender, EventArgs e)
        {
            if (orderData.Count > 0)
            {
                MessageBox.Show("请先完成当前交易", myBaseInfo.AppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (MessageBox.Show("确定退出" + myBaseInfo.AppName + "?", myBaseInfo.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            OutApp();
        }

        private void btnMinimized_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        private void timerTime_Tick(object sender, EventArgs e)
        {
            lbTime.Text = DateTime.Now.ToString("MM-dd HH:mm:ss");
        }

        /// <summary>
        /// 结账打印 on or off (BaseSet/PrintType).
        /// </summary>
        private void BtnPrintType_Click(object sender, EventArgs e)
        {
            iniFile.IniWriteValue("BaseSet", "PrintType", TDConfig.PrintType ? "N" : "Y");
            SetPrintTypeButton();
        }

        private void SetPrintTypeButton()
        {
            if (TDConfig.PrintType)
            {
                btnPrintType.Text = "结账打印";
                btnPrintType.BackColor = Color.Green;
            }
            else
            {
                btnPrintType.Text = "结账不打印";
                btnPrintType.BackColor = Color.Gray;
            }
        }

        private void btnSysSet_Click(object sender, EventArgs e)
        {
            if (orderData.Count != 0)
            {
                MessageBox.Show("请先完成当前交易", myBaseInfo.AppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            OrderEditing = true;
            FormSysSet formSysSet = new FormSysSet(this);
            formSysSet.ShowDialog(this);
            formSysSet.Dispose();
            // The settings may bind another weighed food or change the scale.
            WeightAutoInit();
            SetPrintTypeButton();
            OrderEditing = false;
        }

        /// <summary>
        /// 更多: shows or hides the second button row, the order buttons and the bottom bar.
        /// </summary>
        private void btnAIMore_Click(object sender, EventArgs e)
        {
            bool show = !panelAIMoreButtons.Visible;
            panelAIMoreButtons.Visible = show;
            panelOrderRight.Visible = show;
            panelBottom.Visible = show;
            btnAIMore.Text = show ? "收起" : "更多";
        }

        /// <summary>
        /// Stacks the order buttons down the right panel at its full width.
        /// </summary>
        private void PanelOrderRight_SizeChanged(object sender, EventArgs e)
        {
            int space = 5;
            int count = panelOrderRight.Controls.Count;
            if (count == 0)
            {
                return;
            }
            int btnHeight = Math.Min(60, (panelOrderRight.Height - space * (count - 1)) / count);
            for (int i = 0; i < count; i++)
            {
                panelOrderRight.Controls[i].Location = new Point(space, (btnHeight + space) * i);
                panelOrderRight.Controls[i].Width = panelOrderRight.Width - space;
                panelOrderRight.Controls[i].Height = btnHeight;
            }
        }

        #endregion
    }
}
