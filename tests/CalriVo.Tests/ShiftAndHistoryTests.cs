/*
 * Tests shift closing and the shift sums, uploading to the stub server, the sales history with
 * whole and partial returns, and the settings forms for auto-added and weighed foods. The
 * constructor opens a shift for each test. shiftNo is built as 01, today's date and 0001, and the
 * sale and handover flow numbers expected later (0002, 0003 and on) count from the same day's
 * sequence. Orders go in through the till's scan and pay handlers, and payments are finished the
 * way the cash and mobile pay forms finish them. Results are read back from the local database
 * through ActTranPay and ActMbCard and from what the stub server received.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BLL;
using BLL.HuiYuan;
using BLL.QianTai;
using CL.BaseModel;
using MELMEMEX.Common.Client.Pay;
using Models.AIPrint;
using Models.LanveRex;
using Models.HuiYuan;
using Models.QianTai;
using Newtonsoft.Json.Linq;
using Xunit;
using PayType = CalriVo.FormWeight.OrderPayType;

namespace CalriVo.Tests
{
    /// <summary>
    /// 交班, upload, sales history and returns, settings; past a modal dialog or message
    /// box, through what it calls.
    /// </summary>
    public class ShiftAndHistoryTests : TillTest
    {
        /// <summary>
        /// Formatted as yyyyMMdd, the form the expected flow numbers use.
        /// </summary>
        private static readonly string Today = DateTime.Now.ToString("yyyyMMdd");
        private readonly string shiftNo = "01" + Today + "0001";

        public ShiftAndHistoryTests()
        {
            Setting("SysSet", "PlayPayPlease", "N");
            OpenShift();
        }

        private void Order(params string[] codes)
        {
            foreach (string code in codes)
            {
                Till.scanBarCode = code;
                Call("DoScanBarCodeEvent");
            }
            Call("BtnPayClick");
        }

        /// <summary>Cash taken for what is due: FormXianJin.DoPay.</summary>
        private void CashPay()
        {
            Till.orderPayType = PayType.Paying;
            // payAmt equals orderAmt, so no change is owed; "A" is the cash pay way throughout
            // these tests.
            Till.payAmt = Till.orderAmt;
            Till.PayEnd("A");
        }

        /// <summary>A WeChat code at WaitPay, charged by FormMobilePay as DoScanBarCodeEvent opens it.</summary>
        private void WxPay()
        {
            Till.orderPayType = PayType.Paying;
            // Each payment gets a fresh out trade number, and FormMobilePay gets the pay way W,
            // the customer's code and the amount as text with two decimals; MobilePay charges it
            // on the stub pay server.
            Till.clientTradeNo = PayClientUtils.GenOutTradeNo();
            Till.payAmt = Till.orderAmt;
            Do(new FormMobilePay(Till, FormMobilePayType.OrderPay, "W", "134567890123456789", true, Till.payAmt.ToString("0.00")), "MobilePay");
        }

        private static void TopUp(TDTranPay[] pays, TDMbCardFlow flow, params TDMbLog[] logs)
        {
            SQLiteConnection conn;
            SQLiteTransaction tx;
            Assert.True(new ActTranPay().MbAddAmt(pays.ToList(), new List<TDMbCardFlow> { flow }, logs.ToList(), out conn, out tx).IsDefaultBizSuccess);
            // MbAddAmt hands back its open connection and transaction; committing makes the top-up
            // visible to the queries that follow, and the connection is closed here because the
            // caller owns it.
            tx.Commit();
            conn.Close();
        }

        private static List<TDPosShift> ShiftRows(string no)
        {
            return new ActTranPay().GetPosShiftList(no).Data;
        }

        [Fact]
        public void CloseShift_CountsTheCash_WritesTheHandoverAndShiftRows_ReportsAndClearsTheShift()
        {
            Order("6901234567892");
            CashPay();
            // FormNumber(CloseShift): the cash counted.
            var count = new FormNumber(Till, FormNumberType.CloseShift, null, -1);
            count.Show();
            F<TextBox>(count, "tbNumber").Text = "101.5";
            Do(count, "DoEnter");
            Assert.Equal(101.5m, Till.RealRmbAmt);

            // The printer doesn't exist, so printing fails; CloseShift still succeeds and reports
            // the print error in its Data.
            Setting("SysSet", "PrinterName", "NoSuchPrinter");
            var rslt = Till.CloseShift(shiftNo);
            Assert.True(rslt.IsDefaultBizSuccess, rslt.Message);
            Assert.Contains("打印交班单出错", rslt.Data);

            var handover = new ActTranPay().GetShiftCloseTranPay(shiftNo).Data;
            // The handover is booked as sell way F with the counted cash, taking flow 0003, the
            // next number after the sale's 0002.
            Assert.Equal(new object[] { "F", 101.5m, "01" + Today + "0003" }, new object[] { handover.SellWay, handover.PayAmt, handover.FlowNo });
            var cash = ShiftRows(shiftNo).Single();
            // A single cash row: 2.00 sold and paid, the 100.00 float, 101.50 counted and one
            // sale.
            Assert.Equal(new object[] { "A", 2m, 2m, 100m, 101.5m, 1 }, new object[] { cash.PayWay, cash.SaleAmt, cash.PayAmt, cash.ShiftAmt, cash.RealRmbAmt, cash.TranInCount });
            Assert.Equal("开班", Get<Button>("btnKaiBan").Text);
            // With the shift closed, the button offers 开班 again and CheckShift fails.
            Assert.False(Till.CheckShift().IsDefaultBizSuccess);

            // The report: value lines only, the cash due against the cash counted.
            var report = (List<PrintLine>)Call("GetShiftPrintLines", shiftNo, ShiftRows(shiftNo), 100m, "");
            // Lines without a value become empty strings, so the Contains and SkipWhile checks
            // below see every line.
            var lines = report.Select(l => l.Value ?? "").ToList();
            Assert.Contains("现金  单数:1", lines);
            // The cash due is the 100.00 float plus the 2.00 sale, 102.00; against 101.50 counted,
            // that is −0.50.
            Assert.Equal(new[] { "借零金额:100.00", "应有现金:102.00", "实点现金:101.50", "差额:-0.50" }, lines.SkipWhile(l => !l.StartsWith("借零")).Take(4));
            Assert.DoesNotContain(report, l => l.FenGeXian);
        }

        [Fact]
        public void ShiftSums_ReturnsCountAgainst_OverpaymentIsNoTakings_TopUpsApart_FloatAndHandoverLeftOut()
        {
            // Builds a pay row for this shift, with the account, warehouse, coin, operator and
            // date that every row here shares.
            Func<string, int, string, string, decimal, decimal, TDTranPay> row = (flowNo, seq, payWay, sellWay, saleAmt, payAmt) => new TDTranPay
            {
                TAccount = 1001, WarehouseId = "01", FlowNo = flowNo, ItemSeq = seq, PayWay = payWay, SellWay = sellWay, CoinNo = "RMB", OperId = "001",
                GrosalAmt = saleAmt, SaleAmt = saleAmt, PayAmt = payAmt, AccDate = DateTime.Now.ToString("yyyy-MM-dd"), ShiftFlowNo = shiftNo
            };
            var act = new ActTranPay();
            // Besides the float: a cash sale, a split one (5 by WeChat, 4 in cash, 1 of it handed back:
            // sell way D), a WeChat return and a handover.
            foreach (var pays in new[] { new[] { row("S1", 1, "A", "A", 10.5m, 10.5m) }, new[] { row("S2", 1, "W", "A", 8m, 5m), row("S2", 2, "A", "A", 0m, 4m), row("S2", 3, "A", "D", 0m, 1m) },
                new[] { row("S3", 1, "W", "B", 2m, 2m) }, new[] { row("S4", 1, "A", "F", 99m, 99m) } })
            {
                Assert.True(act.AddNewOrder(pays.ToList(), new List<TDTranFlow>()).IsDefaultBizSuccess);
            }
            TopUp(new[] { row("S5", 1, "A", "M", 0m, 100m) }, new TDMbCardFlow { TAccount = 1001, WarehouseID = "01", CardID = "8800001", MbNo = "M0001", AddType = "A", AddAmt = 120m, RealAmt = 100m, PayWay = "A", TranFlowNo = "S5", OperDate = DateTime.Now });

            // Cash sold 10.50 (S1 only; the float, the handover and the top-up are left out) and
            // took 10.50 + 4.00 − 1.00 = 13.50.
            var sums = act.GetNewShift(shiftNo).Data.ToDictionary(s => s.PayWay);
            Assert.Equal(new[] { 10.5m, 13.5m, 0m }, new[] { sums["A"].SaleAmt, sums["A"].PayAmt, sums["A"].RtnAmt });
            // WeChat sold 8.00 − 2.00 = 6.00 and took 5.00 − 2.00 = 3.00, with 2.00 returned.
            Assert.Equal(new[] { 6m, 3m, 2m }, new[] { sums["W"].SaleAmt, sums["W"].PayAmt, sums["W"].RtnAmt });
            Assert.Equal(0, act.GetShiftOrderCnt(shiftNo, "W").Data);
            // The top-up is reported apart: 120.00 added to the card for 100.00 paid in cash.
            var topUp = new ActMbCard().GetPayWayAmtForShift(shiftNo).Data.Single();
            Assert.Equal(new object[] { "A", 120m, 100m }, new object[] { topUp.PayWay, topUp.AddAmt, topUp.RealAmt });
            Assert.Single(new ActMbCard().GetMbCardFlowForShift(shiftNo).Data);
        }

        [Fact]
        public void Upload_SalesAndShiftsGoOnce_OfflineTheyWaitAndGoLater()
        {
            Order("6901234567892");
            CashPay();
            Till.RealRmbAmt = 102m;
            Assert.True(Till.CloseShift(shiftNo).IsDefaultBizSuccess);
            Call("UpLoadTranPay");
            // The second call sends nothing again: the server holds the float (O), the sale (A)
            // and the handover (F) once each.
            Call("UpLoadTranPay");
            Assert.Equal(new[] { "O", "A", "F" }, Server.State.Received("tranPay").Select(p => (string)p["SellWay"]));
            Assert.Equal(shiftNo, (string)Server.State.Received("shift").Single()["FlowNo"]);

            OpenShift();
            Order("6902345678903");
            CashPay();
            string saaSUrl = Tools.TDConfig.SaaSUrl;
            Setting("BaseSet", "SaaSUrl", "http://127.0.0.1:1");
            // The unreachable address makes the timer's upload fail; upLoading is back to false
            // and the server still has its three rows.
            Call("TimerUpLoad_Tick", null, EventArgs.Empty);
            Assert.False(Till.upLoading);
            Assert.Equal(3, Server.State.Received("tranPay").Count);

            Setting("BaseSet", "SaaSUrl", saaSUrl);
            Call("UpLoadTranPay");
            // With the address restored, the two rows that waited are sent, ending with the new
            // sale's flow 0005, taking the count from 3 to 5.
            Assert.Equal("01" + Today + "0005", (string)Server.State.Received("tranPay").Last()["FlowNo"]);
            Assert.Equal(5, Server.State.Received("tranPay").Count);
        }

        [Fact]
        public void UploadMarks_CardFlowsAndMemberLogsGoOnce_ANewTopUpAlone()
        {
            var info = new ActBaseInfo();
            // Each upload starts from the highest card-flow and member-log ids stored in base
            // info, and its Data is the number of rows sent.
            Func<int> upload = () => new ActMbCard().UploadCardFlowAndLog(info.ReadOne("MaxMbCardFlowTId"), info.ReadOne("MaxMbLogTId")).Data;
            for (int i = 1; i <= 2; i++)
            {
                TopUp(new TDTranPay[0], new TDMbCardFlow { TAccount = 1001, WarehouseID = "01", CardID = "8800001", MbNo = "M0001", AddType = "A", AddAmt = 10m, RealAmt = 10m, TranFlowNo = "T" + i, UniqueFlowNo = "01A" + i, OperDate = DateTime.Now },
                    new TDMbLog { TAccount = 1001, WarehouseID = "01", MbNo = "M0001", MbState = "充值", MbRemark = "10", OperDate = DateTime.Now });
                // Each round sends the new card flow and its log (2), and a second upload right
                // after sends nothing (0).
                Assert.Equal(2, upload());
                Assert.Equal(0, upload());
            }
            Assert.Equal(new[] { "T1", "T2" }, Server.State.Received("mbCardFlow").Select(f => (string)f["TranFlowNo"]));
            Assert.Equal(2, Server.State.Received("mbLog").Count);
            // Two 10.00 top-ups bring the card's balance on the server to 220.00.
            Assert.Equal(220m, (decimal)Server.State.Table("pos_mbCard").OfType<JObject>().Single(c => (string)c["CardID"] == "8800001")["CardCurrAmt"]);
        }

        [Fact]
        public void SalesHistory_ListsTheDaysSales_AndAWholeReturnRefundsTheCodeAtThePayServer()
        {
            // Two goods paid by WeChat make flow 0002, the day's first sale after the shift's
            // float.
            Order("6901234567892", "6903456789014");
            WxPay();
            string flowNo = "01" + Today + "0002";
            var history = new FormPayHistory(Till);
            history.Show();
            Do(history, "BtnSearch_Click", null, EventArgs.Empty);
            Assert.Equal(flowNo, F<List<TDTranPay>>(history, "tranPayList")[0].FlowNo); // newest first, then the float
            Assert.Equal("W", F<List<TDTranPay>>(history, "payList").Single().PayWay);

            // BtnRtnOrder_Click → DoRtnOrder: each payment refunded as FormLoading does it, then booked.
            string newFlowNo;
            List<TDTranPay> pays;
            List<TDTranFlow> flows;
            // The three steps are run as the history form's return runs them: prepare the return
            // rows, refund each payment, then save.
            Assert.True(history.PrepareRtnOrder(flowNo, out newFlowNo, out pays, out flows).IsDefaultBizSuccess);
            Assert.True(new FormOrderBfRtn(history, flowNo).DoRtnOrderOtherPay(pays.Single()).IsDefaultBizSuccess);
            Assert.True(history.SaveRtnOrder(flowNo, newFlowNo, pays, flows).IsDefaultBizSuccess);

            // The refund on the stub pay server is the whole 10.50 of the order.
            Assert.Equal(10.5m, (decimal)Server.State.List("trades").Single()["RefundedFee"]);
            var red = new ActTranPay().GetTranPayListByFlowNo(newFlowNo).Data.Single();
            // The return is booked as sell way B for 10.50, points back at the sale and carries
            // both flow lines.
            Assert.Equal(new object[] { "B", 10.5m, flowNo, 2 }, new object[] { red.SellWay, red.PayAmt, red.RtnFlowNo, new ActTranPay().GetTranFlowListByFlowNo(newFlowNo).Data.Count(f => f.SellWay == "B") });
            // The sale's own pay row now points at the return, marking it returned.
            Assert.Equal(newFlowNo, new ActTranPay().GetTranPayListByFlowNo(flowNo).Data.Single().RtnFlowNo);
        }

        [Fact]
        public void ReturnLimits_WhatIsLeftOfTheSale_AndAPayWayGoneFromThePaymentListStillRefunds()
        {
            Order("6901234567892", "6903456789014");
            CashPay();
            string flowNo = "01" + Today + "0002";
            // A part returned earlier: 矿泉水 and its 2.00, as BfRtnOrder and BfRtnOrderOnePay book it.
            new SQLiteDB().ExecuteNonQuery("update pos_tranflow set PluRtnQty = @qty where flowno = @flowNo and pluno = @pluNo", new { qty = 1, flowNo, pluNo = "6901234567892" });
            new SQLiteDB().ExecuteNonQuery("update pos_tranpay set RtnPayAmt = @amt where flowno = @flowNo", new { amt = 2, flowNo });
            // The cash way dropped from the payment list by a later 同步数据.
            new SQLiteDB().ExecuteNonQuery("delete from tbl_payment where payno = @payNo", new { payNo = "A" });

            var history = new FormPayHistory(Till);
            var rtn = new FormOrderBfRtn(history, flowNo);
            rtn.Show();
            // Only the chips are left to return: 1 unit, and 10.50 − 2.00 = 8.50.
            Assert.Equal(new[] { 1m, 8.5m }, new[] { F<decimal>(rtn, "canRtnQty"), F<decimal>(rtn, "canRtnAmt") });
            var grid = F<DataGridView>(rtn, "dgvTranFlow");
            int water = F<List<TDTranFlow>>(rtn, "tranFlowList").FindIndex(f => f.PluNo == "6901234567892");
            grid.CurrentCell = grid.Rows[water].Cells[0];
            // The water row can't be edited, since its whole quantity has already been returned.
            Assert.True(grid.CurrentCell.ReadOnly);

            // The rest (the chips), refunded in a pay way the payment list no longer has.
            grid.Rows[1 - water].Cells[4].Value = 1m;
            // Entering 1 in column 4 of the chips row and ending the edit recomputes the return
            // amount as 8.50.
            Do(rtn, "dgvTranFlow_CellEndEdit", grid, new DataGridViewCellEventArgs(4, 1 - water));
            Assert.Equal(8.5m, F<decimal>(rtn, "bfRtnAmt"));
            var pay = F<List<TDTranPay>>(rtn, "tranPayList").Single();
            // NetPay is null because cash is gone from the payment list, and the 8.50 refund still
            // succeeds.
            Assert.Equal(new object[] { null, 8.5m }, new object[] { pay.NetPay, pay.BfRtnPayAmt });
            Assert.True(rtn.DoRtnOrderOtherPay(pay).IsDefaultBizSuccess);

            string newFlowNo;
            List<TDTranPay> pays;
            List<TDTranFlow> flows;
            // Once part of the sale has been returned, a whole return is refused with a message
            // pointing to 部分退货.
            Assert.Equal("该单已有部分退货,请使用【部分退货】", history.PrepareRtnOrder(flowNo, out newFlowNo, out pays, out flows).Message);
        }

        [Fact]
        public void Settings_AutoAddTheFoodPressed_BindTheWeighedFood_AndTheTillUsesThem()
        {
            var autoAdd = new FormChangeFood(Till, FormChangeFood.FormChangeFoodType.AutoAddFoods, Till.Width, Till.Height, Till.Location);
            autoAdd.Show();
            var grid = F<DataGridView>(autoAdd, "dgvFoodSearchList");
            int rice = ((List<TDFoodInfo>)grid.DataSource).FindIndex(f => f.FoodNo == "1003");
            // Mono scrolls the half-shown row pressed into view, then reports the click on the row below.
            grid.CurrentCell = grid.Rows[rice].Cells[1];
            // The row reported is rice + 1, matching what Mono passes for a click on the rice row.
            Do(autoAdd, "dgvFoodSearchList_CellMouseClick", grid, new DataGridViewCellMouseEventArgs(1, rice + 1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
            Do(autoAdd, "SaveSimpPriceFoodList");

            var bind = new FormChangeFood(Till, FormChangeFood.FormChangeFoodType.BindWeightFood, Till.Width, Till.Height, Till.Location);
            bind.Show();
            grid = F<DataGridView>(bind, "dgvFoodSearchList");
            // In the bind form, the current row is taken as the weighed food when SaveWeightFoodNo
            // saves it.
            grid.CurrentCell = grid.Rows[((List<TDFoodInfo>)grid.DataSource).FindIndex(f => f.FoodNo == "1002")].Cells[1];
            Do(bind, "SaveWeightFoodNo");

            Assert.Equal(new[] { "1003", "1002" }, new[] { Tools.TDConfig.AutoAddFoods, Tools.TDConfig.WeightFoodNo });
            // btnSysSet_Click once the settings close.
            Till.WeightAutoInit();
            // After WeightAutoInit, the till holds 1002 as its weighed food and 1003 as its only
            // auto-added food.
            Assert.Equal("1002", Get<TDFoodInfo>("WeightFoodInfo").FoodNo);
            Assert.Equal("1003", Get<List<TDFoodInfo>>("AutoAddFoodInfoList").Single().FoodNo);
        }
    }
}
