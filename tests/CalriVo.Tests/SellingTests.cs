/*
 * Drives the FormWeight till through its selling paths: scanning goods and scale labels, picking
 * foods, changing quantities, deleting and clearing, gifting, discounting, holding and recalling,
 * the weighing loop and the customer display port. Each test acts through the till's key
 * processing, its event handlers or the dialogs those handlers open. It then checks the till's
 * order lines, the prompt label and the due label. Most tests open a shift first, since a scan
 * before that only sets a prompt, as the first test shows. Order discounts and weighing each have
 * a setup method shared by the tests after it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BLL.QianTai;
using BLL.Sys;
using Models.LanveRex;
using Newtonsoft.Json;
using Tools.Weight;
using Xunit;
using DiscType = CalriVo.FormWeight.SgDiscType;

namespace CalriVo.Tests
{
    /// <summary>Selling on FormWeight; where a job opens a dialog, through what the dialog calls.</summary>
    public class SellingTests : TillTest
    {
        /// <summary>
        /// Every test in the class gets PlayPayPlease written as N in its own CalriVo.ini before
        /// the test body runs.
        /// </summary>
        public SellingTests() { Setting("SysSet", "PlayPayPlease", "N"); }

        /// <summary>
        /// Both labels are read as the till formats them, so due amounts are compared as text with
        /// two decimals, such as "22.70".
        /// </summary>
        private string Prompt => Get<Label>("lbAIRslt").Text;
        private string Due => Get<Label>("lbAmt").Text;
        /// <summary>
        /// This is the till's own orderData list, not a copy, so a test that removes from it
        /// changes the till's order.
        /// </summary>
        private List<TDFoodInfo> Lines => Till.orderData;
        private IEnumerable<string> Nos => Lines.Select(l => l.FoodNo);
        /// <summary>
        /// The key goes through the till's ProcessCmdKey with an empty Message, as a key typed on
        /// the till would.
        /// </summary>
        private void Key(Keys key) => Call("ProcessCmdKey", new Message(), key);
        /// <summary>
        /// Handlers are called by name with a null sender and EventArgs.Empty.
        /// </summary>
        private void Click(string handler) => Call(handler, null, EventArgs.Empty);

        /// <summary>A scanner: the digits fast one after another, then Enter.</summary>
        private void Scan(params string[] codes)
        {
            foreach (var code in codes)
            {
                // Each digit maps to its top-row key by offset: '7' gives Keys.D0 + 7, which is
                // Keys.D7; every code scanned here is digits only.
                foreach (char c in code) Key(Keys.D0 + (c - '0'));
                // Enter ends each code, so several codes in one call go in as separate scans.
                Key(Keys.Enter);
            }
        }

        private void Select(int row)
        {
            // The grid's current cell and the till's orderFoodIndex are set together, so both
            // agree on the selected line before a line handler is called.
            Till.gridOrderList.CurrentCell = Till.gridOrderList.Rows[row].Cells[0];
            Set("orderFoodIndex", row);
        }

        private TDFoodInfo Food(string foodNo, decimal qty = 1)
        {
            // The round trip through JSON gives the test its own TDFoodInfo, so setting SaleQty
            // leaves the object the till's lookup returned untouched.
            var food = JsonConvert.DeserializeObject<TDFoodInfo>(JsonConvert.SerializeObject(Till.GetOneFoodByFoodNo(foodNo)));
            food.SaleQty = qty;
            return food;
        }

        [Fact]
        public void Scanner_WantsAShift_AddsGoodsAndScaleLabels_AnUnknownCodeAddsNothing()
        {
            Scan("6902345678903");
            // Before a shift is open, the scan only sets the prompt and adds no line.
            Assert.Equal(new[] { "尚未开班,请先开班", "" }, new[] { Prompt, string.Join("", Nos) });
            OpenShift();
            Assert.True(Till.ContainsFocus); // the scanner's keys reach the till again after the dialog
            Scan("6902345678903", "2110020015005", "6909999999999"); // the label: 1.5 kg of 1002
            Assert.Equal("商品[6909999999999]不存在", Prompt);
            // The unknown code adds no line, leaving the barcode food and the label's food 1002 in
            // scan order.
            Assert.Equal(new[] { "6902345678903", "1002" }, Nos);
            Assert.Equal(1.5m, Lines[1].SaleQty);
            Assert.Equal("22.70", Due);
        }

        [Fact]
        public void ScaleLabels_FollowTheStoreRules()
        {
            OpenShift();
            Scan("2120010010001"); // a set can't be sold by a label
            Assert.Equal("商品[2001]不存在", Prompt);
            // Amount labels: the field is the line amount and the quantity follows from the price.
            Server.State.Table("ts_scInfo").Single(r => (string)r["PName"] == "POSBalanceCalcType13")["PValue"] = "A";
            Assert.True(new ActScInfo().DownloadData().IsDefaultBizSuccess);
            Till.myBaseInfo = new MyBaseInfo();
            Scan("2110020019205"); // 19.20 of apples at 12.80
            // Under rule A the label's field is the amount: 19.20 / 12.80 gives the quantity 1.5.
            Assert.Equal(new[] { 1.5m, 19.2m }, new[] { Lines.Single().SaleQty, Lines.Single().SaleAmt });
        }

        [Fact]
        public void PickAFood_BySpellingNameOrNumber_AnOpenPriceFoodTakesThePriceTyped()
        {
            OpenShift();
            // With N the picker stays open, so the same search box and grid serve all three picks
            // below.
            Setting("SysSet", "AutoCloseFoodForm", "N");
            var pick = new FormChangeFood(Till, FormChangeFood.FormChangeFoodType.AddNewFood, 0, 0, default(System.Drawing.Point));
            pick.Show();
            var search = F<TextBox>(pick, "tbFoodSearch");
            var grid = F<DataGridView>(pick, "dgvFoodSearchList");
            Assert.False(search.ReadOnly);
            // A name, a food number and a spelling must each narrow the grid to a single food,
            // which ChangeItem then adds to the till.
            foreach (var text in new[] { "苹果", "1003", "hsr" })
            {
                search.Text = text;
                Assert.Single((List<TDFoodInfo>)grid.DataSource);
                grid.Rows[0].Selected = true;
                Do(pick, "ChangeItem");
            }
            Assert.Equal(new[] { "1002", "1003", "1005" }, Nos);
            // 时价海鲜: FormNumber asks the price and hands the food back to the picker.
            var price = new FormNumber(pick, FormNumberType.ChangeFoodAndSalePrice, Food("1004"));
            F<TextBox>(price, "tbNumber").Text = "66.5";
            Do(price, "DoEnter");
            // The picker's changeFood now carries the typed price and is added like any other
            // pick.
            Till.DoChangeItem(pick.changeFood);
            // 98.30 is the three picked lines plus 66.50 for the one 时价海鲜.
            Assert.Equal("98.30", Due);
        }

        [Fact]
        public void Quantity_TypedOrStepped_MinusAtOneRemovesTheLine()
        {
            OpenShift();
            Scan("6901234567892", "6903456789014");
            Select(1);
            bool consumed = false;
            // Modal presses * and answers the quantity dialog it opens; consumed records whether
            // ProcessCmdKey reported the key as handled.
            Modal(() => consumed = (bool)Call("ProcessCmdKey", new Message(), Keys.Multiply), qty =>
            {
                F<TextBox>(qty, "tbNumber").Text = "3";
                Do(qty, "DoEnter");
            });
            Assert.True(consumed); // * opens the quantity dialog once
            // 3 of the second scanned food come to 25.50, so it sells at 8.50 each.
            Assert.Equal(25.5m, Lines[1].SaleAmt);
            Select(1);
            // Plus takes that line to 4; minus on the first line, still at 1, removes it, leaving
            // 4 × 8.50 = 34.00.
            Click("BtnOrderJia_Click");
            Select(0);
            Click("BtnOrderJian_Click");
            Assert.Equal(4m, Lines.Single(l => l.FoodName == "原味薯片").SaleQty);
            Assert.Equal("34.00", Due);
        }

        [Fact]
        public void DeleteAndClear_ByTheirKeys()
        {
            OpenShift();
            Scan("6901234567892", "6902345678903", "6903456789014");
            Select(1);
            // Delete removes only the selected middle line; the other two keep their order.
            Key(Keys.Delete);
            Assert.Equal(new[] { "6901234567892", "6903456789014" }, Nos);
            // F2 clears the whole order, and the due goes back to 0.00.
            Key(Keys.F2);
            Assert.Equal(new[] { "", "0.00" }, new[] { string.Join("", Nos), Due });
        }

        [Fact]
        public void Gift_SetsTheLineFree_UngiftingGivesItsPriceBack()
        {
            OpenShift();
            Till.DoChangeItem(Food("1005", 2));
            Scan("6901234567892");
            Select(0);
            Click("btnGive_Click");
            // The gifted line costs nothing, so only the scanned 2.00 is due, and the button
            // offers to cancel the gift.
            Assert.Equal(new object[] { true, 0m, "取消赠送", "2.00" }, new object[] { Lines[0].IsGive, Lines[0].SaleAmt, Get<Button>("btnGive").Text, Due });
            Select(0);
            Click("btnGive_Click");
            // Ungifting gives back 36.00 (2 × 18.00), so the due is 36.00 + 2.00 = 38.00.
            Assert.Equal(new object[] { false, 36m, "赠送", "38.00" }, new object[] { Lines[0].IsGive, Lines[0].SaleAmt, Get<Button>("btnGive").Text, Due });
        }

        [Fact]
        public void Discounts_OneLineTheWholeOrderAndCancel()
        {
            OpenShift();
            Till.DoChangeItem(Food("1005", 2));
            Scan("2110020015005");
            Select(0);
            var line = new FormOrderDisc(Till, FormOrderDisc.WorkMode.FoodDisc, 36m);
            F<TextBox>(line, "tbValue").Text = "90";
            Do(line, "DoOK");
            Call("DoDiscFoodInfo", 0);
            Call("BindGridOrder");
            Assert.Equal(32.4m, Lines[0].SaleAmt);

            var order = new FormOrderDisc(Till, FormOrderDisc.WorkMode.OrderDisc, Till.orderAmt);
            // The dialog is switched to amount mode, so the 50 typed next is the total aimed at:
            // 32.40 + 19.20 = 51.60 becomes 50.00.
            Do(order, "BtnDiscAmt_Click", null, EventArgs.Empty);
            F<TextBox>(order, "tbValue").Text = "50";
            Do(order, "DoOK");
            Call("GetHeJi");
            // Only the apples (19.20, not discounted yet) take the 1.60.
            Assert.Equal(new[] { "1.60", "50.00" }, new[] { Get<Label>("lbDiscAmt").Text, Due });
            // The cut shows in orderDataForPay, where the apples line drops from 19.20 to 17.60.
            Assert.Equal(17.6m, Till.orderDataForPay[1].SaleAmt);

            Click("btnNoDisc_Click");
            // Cancelling drops both the line discount and the order discount, so the lines are
            // back to 36.00 and 19.20.
            Assert.Equal(new[] { 36m, 19.2m }, Lines.Select(l => l.SaleAmt));
            Assert.Equal("55.20", Due);
        }

        /// <summary>37.20 due: 22.20 discountable (apples 19.20, rice 3.00), 红烧肉 already cut to 15.00.</summary>
        private void DiscountOrder(int orderAmtType, DiscType type, decimal qty)
        {
            // OrderAmtType is written before the shift opens, so the order below is priced under
            // the chosen rounding mode.
            Setting("SysSet", "OrderAmtType", orderAmtType.ToString());
            OpenShift();
            Till.DoChangeItem(Food("1002", 1.5m));
            Till.DoChangeItem(Food("1003", 3));
            Till.DoChangeItem(Food("1005"));
            // The food-discount fields are set before DoDiscFoodInfo(2), which cuts the third line
            // to 15.00; the order discount is set afterwards and applied by GetOrderDetails.
            Till.foodDiscType = DiscType.DiscAmt;
            Till.foodDiscQty = 15;
            Call("DoDiscFoodInfo", 2);
            Till.orderDiscType = type;
            Till.orderDiscQty = qty;
            Till.GetOrderDetails();
        }

        [Theory]
        [InlineData(0, 33.87)] // 37.20 less 15% of 22.20
        [InlineData(1, 33.9)]
        [InlineData(2, 33.8)]
        [InlineData(3, 34)]
        [InlineData(4, 33)]
        public void OrderDiscount_IsRoundedByTheStoreMode_AndSpreadOverTheDiscountableLines(int mode, double dueAmt)
        {
            // Attribute arguments can't be decimal, so the due comes in as a double and is
            // converted here.
            decimal due = (decimal)dueAmt;
            DiscountOrder(mode, DiscType.DiscPercent, 85);
            Assert.Equal(due, Till.orderAmt);
            Assert.Equal(37.2m - due, Till.orderDiscAmt);
            var pay = Till.orderDataForPay; // the apples take 19.20 / 22.20 of it, the rice the rest
            // The payable lines add up to the due, the line already cut stays at 15.00, and
            // orderData keeps the apples at 19.20; the order discount lives only in
            // orderDataForPay.
            Assert.Equal(new[] { due, 15m, 19.2m }, new[] { pay.Sum(l => l.SaleAmt), pay[2].SaleAmt, Lines[0].SaleAmt });
            // In mode 0, the 3.33 discount gives the apples 3.33 × 19.20 / 22.20 = 2.88, so they
            // pay 16.32; the comparison uses 20 decimal places.
            Assert.Equal(19.2m / 22.2m * Till.orderDiscAmt, 19.2m - pay[0].SaleAmt, 20);
            // The unit price is recomputed from the cut amount: 16.32 / 1.5 = 10.88.
            Assert.Equal(pay[0].SaleAmt / 1.5m, pay[0].SalePrice);
        }

        [Fact]
        public void OrderDiscountToAnAmount_AboveWhatIsDue_IsNoSurcharge()
        {
            DiscountOrder(0, DiscType.DiscAmt, 30);
            Assert.Equal(30m, Till.orderAmt);
            Lines.RemoveAt(0); // the apples go: 18.00 left, under the 30.00 aimed at
            Till.GetOrderDetails();
            // The 18.00 left (3.00 + 15.00) is below the 30.00 target, so the due stays 18.00 and
            // the discount is 0, not negative.
            Assert.Equal(new[] { 18m, 0m }, new[] { Till.orderAmt, Till.orderDiscAmt });
        }

        [Fact]
        public void HoldAndRecall_TheHeldOrderLeavesTheDatabase()
        {
            OpenShift();
            Scan("6901234567892", "2110020015005");
            // Holding empties the till's lines, and the hold button turns into a recall button.
            Click("btnOrderHold_Click");
            Assert.Empty(Lines);
            Assert.Equal("取单", Get<Button>("btnOrderHold").Text);
            var held = new ActTranPay().GetTranFlowHDList().Data;
            // The held order's 21.20 is the 2.00 scanned good plus the 19.20 label.
            Assert.Equal(21.2m, held.Single().OrderAmt);
            var recall = new FormTranFlowHD(Till, held);
            recall.Show();
            F<DataGridView>(recall, "gridHD").Rows[0].Selected = true;
            Do(recall, "DoRecall");
            Assert.Equal(new[] { "6901234567892", "1002" }, Nos);
            // Recalling deletes the held order, so a second recall can't bring it back.
            Assert.Empty(new ActTranPay().GetTranFlowHDList().Data);
            Assert.Equal(new[] { "存单", "21.20" }, new[] { Get<Button>("btnOrderHold").Text, Due });
        }

        private static void Until(Func<bool> done)
        {
            // The check runs up to 120 times, 50 ms apart (about 6 seconds), pumping the message
            // loop so the till's timers run; the final Assert fails the test if it never held.
            for (int i = 0; i < 120 && !done(); i++) { Application.DoEvents(); Thread.Sleep(50); }
            Assert.True(done());
        }

        /// <summary>The weighing loop on readings put in weightValue; Mono can't open a port, one marked open stands for it.</summary>
        private void Weighing(string checkTimes, Action body)
        {
            OpenShift();
            // AICheckTimes sets how many equal readings the loop waits for, CanPanWeight is the
            // tray weight taken off each reading, and 1003 is added with each weighed tray;
            // WeightAutoInit makes the till read them.
            Setting("SysSet", "AICheckTimes", checkTimes);
            Setting("WeightSet", "CanPanWeight", "0.2");
            Setting("WeightSet", "AutoAddFoods", "1003");
            Till.WeightAutoInit();
            var port = new SerialPort("scale");
            // is_open is a private field of Mono's SerialPort; setting it makes the port report
            // open with no device behind it.
            var isOpen = typeof(SerialPort).GetField("is_open", BindingFlags.NonPublic | BindingFlags.Instance);
            isOpen.SetValue(port, true);
            WeightHelper.serialPort = port;
            try { body(); }
            finally
            {
                isOpen.SetValue(port, false);
                WeightHelper.serialPort = null;
                WeightHelper.weightValue = 0;
                Thread.Sleep(400);
                Application.DoEvents();
            }
        }

        [Fact]
        public void Weighing_ASteadyTrayAddsTheWeighedFood_ReadAgainAndNextTray()
        {
            Key(Keys.F3); // the scale can't be opened here: 读称 says so, selling goes on
            Assert.StartsWith("初始化失败", Prompt);
            Weighing("2", () =>
            {
                WeightHelper.weightValue = 0.65m;
                Until(() => Lines.Count == 2);
                Assert.Equal(new[] { "1001", "1003" }, Nos);
                // 0.65 less the 0.2 tray gives 0.45 of the weighed food; 17.91 / 0.45 = 39.80 a
                // unit, and the auto-added 1003 makes 18.91 due.
                Assert.Equal(new[] { 0.45m, 17.91m }, new[] { Lines[0].SaleQty, Lines[0].SaleAmt });
                Assert.Equal(FormWeight.OrderPayType.WaitPay, Till.orderPayType);
                Assert.Equal("请 付 款 18.91", Prompt);
                Key(Keys.F3); // 读称: the tray is read again
                // 读称 drops the lines at once; the loop then weighs the same tray again and adds
                // them back.
                Assert.Empty(Lines);
                Until(() => Lines.Count == 2);

                Click("BtnPayTogether_Click"); // 续盘: these lines stay, the next tray joins them
                WeightHelper.weightValue = 0;
                Until(() => Prompt == "请放置餐盘");
                Assert.Equal(2, Lines.Count);
                WeightHelper.weightValue = 0.5m;
                Until(() => Lines.Count == 4);
                // The second tray reads 0.5 − 0.2 = 0.3 and brings its own 1003, after the first
                // tray's two lines.
                Assert.Equal(new[] { 0.45m, 1, 0.3m, 1 }, Lines.Select(l => l.SaleQty));

                Click("BtnOrderClear_Click");
                WeightHelper.weightValue = 0.7m;
                Until(() => Lines.Count == 2);
                // The lines from the 0.7 tray are removed as soon as the reading falls back to
                // zero.
                WeightHelper.weightValue = 0; // lifted without paying: the order goes
                Until(() => Lines.Count == 0);
            });
        }

        [Fact]
        public void WeighingLoop_CountsEqualReadingsLessTheTray_AChangeStartsOver()
        {
            Weighing("5", () =>
            {
                WeightHelper.weightValue = 0.15m; // less than the tray
                Until(() => Prompt == "请放置餐盘");
                WeightHelper.weightValue = 0.5m;
                // 14 pumps of 50 ms give the loop too few equal readings to reach 5, so nothing is
                // added yet.
                for (int i = 0; i < 14; i++) { Application.DoEvents(); Thread.Sleep(50); }
                Assert.Empty(Lines); // at most 3 of the 5 readings
                // The changed reading starts the count over; once the loop has weighed the tray,
                // the quantity is 0.7 − 0.2 = 0.5.
                WeightHelper.weightValue = 0.7m;
                Until(() => Lines.Count == 2);
                Assert.Equal(0.5m, Lines[0].SaleQty);
                Assert.Equal("0.5", Get<Label>("lbWeight").Text);
            });
        }

        [Fact]
        public void CustomerDisplay_APortThatWontOpen_IsLoggedAndSellingGoesOn()
        {
            // /dev/null can't be opened as a serial port, so FormInit, run again here, writes the
            // error to an Err_log file under the test's Syslog directory.
            Setting("SysSet", "GuestDisplayComPort", "/dev/null");
            Till.FormInit();
            Assert.False(Till.custDisplayerPort.IsOpen);
            Assert.Contains("打开客显端口出错", File.ReadAllText(Directory.GetFiles(Path.Combine(Dir, "Syslog"), "Err_log*")[0]));
            OpenShift();
            Scan("6901234567892");
            Assert.Equal("2.00", Due);
        }
    }
}
