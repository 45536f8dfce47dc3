/*
 * Drives the till's ordinary payment paths: the pay prompt, cash through FormXianJin, scanned pay
 * codes through FormMobilePay, and pay checking through FormPayCheckFlow. It also covers receipt
 * layout and PayEnd booking, plus a separate class that calls the pay client and the cash-drawer
 * helper directly. PaymentTests opens a shift in its constructor and rings goods up through Scan.
 * Before showing a dialog it sets the till fields a button would set. The tests then assert on the
 * pay, flow and check rows written locally and on the server's trade list. Sale numbers are "01",
 * the day and a serial; the shift's flow takes 0001, so the first sale is 0002.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BLL;
using BLL.QianTai;
using CL.BaseModel;
using MELMEMEX.Common.Client.Pay;
using Models.AIPrint;
using Models.QianTai;
using Tools;
using Xunit;
using PayType = CalriVo.FormWeight.OrderPayType;

namespace CalriVo.Tests
{
    /// <summary>
    /// Paying: 结算, cash, pay codes, 支付核销, the receipt. The dialogs are shown modeless and driven
    /// by their own methods, after what the till does before it shows them.
    /// </summary>
    public class PaymentTests : TillTest
    {
        /// <summary>
        /// Date part of the flow numbers.
        /// </summary>
        private static readonly string Today = DateTime.Now.ToString("yyyyMMdd");

        public PaymentTests()
        {
            Setting("SysSet", "PlayPayPlease", "N");
            OpenShift();
        }

        /// <summary>Codes read by the scanner, each ended by Enter.</summary>
        private void Scan(params string[] codes)
        {
            foreach (string code in codes)
            {
                Till.scanBarCode = code;
                Call("DoScanBarCodeEvent");
            }
        }

        private string Shown { get { return Get<Label>("lbAIRslt").Text; } }

        private static TDTranPay Sale(string flowNo)
        {
            // SingleOrDefault returns null when nothing was booked, which the tests use to prove
            // no sale was written.
            return new ActTranPay().GetTranPayListByFlowNo(flowNo).Data.SingleOrDefault();
        }

        /// <summary>A pay code scanned at WaitPay: DoScanBarCodeEvent up to FormMobilePay, then its charge.</summary>
        private FormMobilePay CodePay(string payNo, string code, bool isWx)
        {
            // Sets the fields the scan handler sets before it shows FormMobilePay: Paying, a fresh
            // trade number and the full order amount.
            Till.orderPayType = PayType.Paying;
            Till.clientTradeNo = PayClientUtils.GenOutTradeNo();
            Till.payAmt = Till.orderAmt;
            var form = new FormMobilePay(Till, FormMobilePayType.OrderPay, payNo, code, isWx, Till.payAmt.ToString("0.00"));
            Do(form, "MobilePay");
            return form;
        }

        [Fact]
        public void Pay_ArmsThePayment_AndACodeOfNoKnownKindIsRefused()
        {
            Scan("6901234567892");
            Call("BtnPayClick");
            Assert.Equal(PayType.WaitPay, Till.orderPayType);
            Assert.StartsWith("请 付 款", Shown);

            // "123" matches no kind of pay code. The order stays waiting and no trade reaches the
            // server.
            Scan("123");
            Assert.Equal("支付条码不合法!【123】", Shown);
            Assert.Equal(PayType.WaitPay, Till.orderPayType);
            Assert.Single(Till.orderData);
            Assert.Empty(Server.State.List("trades"));
        }

        [Fact]
        public void Cash_CancelGoesBack_OkShowsTheChange_BooksTheSaleInTheShift_AndOpensTheDrawer()
        {
            Setting("SysSet", "PrinterName", "NoSuchPrinter");
            Scan("6901234567892", "6902345678903");
            Call("BtnPayClick");
            // BtnXianJinClick, up to the dialog.
            Till.orderPayType = PayType.Paying;
            // CanWeightWork is turned off as the cash button does. Closing the paid dialog turns
            // it back on.
            Till.CanWeightWork = false;
            var cancelled = new FormXianJin(Till);
            cancelled.Show();
            // Closing the dialog without paying returns to waiting and keeps both lines.
            cancelled.Close();
            Assert.Equal(PayType.WaitPay, Till.orderPayType);
            Assert.Equal(2, Till.orderData.Count);

            Till.orderPayType = PayType.Paying;
            Till.CanWeightWork = false;
            var cash = new FormXianJin(Till);
            cash.Show();
            F<TextBox>(cash, "tbRealAmt").Text = "10";
            // 10 handed over against 5.50 gives 4.50 change.
            Assert.Equal("4.50", F<Label>(cash, "lbZhaoLing").Text);
            Do(cash, "DoPay");
            Assert.Equal("支付成功,请找零", F<Label>(cash, "lbTitle").Text);

            // The cash handed over is the payment; the change is the sell-way D row after it.
            var rows = new ActTranPay().GetTranPayListByFlowNo("01" + Today + "0002").Data.OrderBy(p => p.ItemSeq).ToList();
            TDTranPay pay = rows[0];
            Assert.Equal(new object[] { "A", "A", 5.50m, 10.00m, "01" + Today + "0001" }, new object[] { pay.PayWay, pay.SellWay, pay.SaleAmt, pay.PayAmt, pay.ShiftFlowNo });
            Assert.Equal(new object[] { 2, "A", "D", 4.50m }, new object[] { rows[1].ItemSeq, rows[1].PayWay, rows[1].SellWay, rows[1].PayAmt });
            Assert.Equal(2, rows.Count);
            // The change amount is cleared once the sale is booked.
            Assert.Equal(0m, Till.sellDAmt);
            Assert.Equal(new[] { "6901234567892", "6902345678903" }, new ActTranPay().GetTranFlowListByFlowNo(pay.FlowNo).Data.OrderBy(f => f.ItemSeq).Select(f => f.PluNo));
            Assert.Empty(Till.orderData);
            Assert.Equal(PayType.PayEnd, Till.orderPayType);
            cash.Close();
            Assert.True(Till.CanWeightWork);

            // The drawer log is written in the background, so this polls for up to 5 s.
            for (int i = 0; i < 50 && !File.Exists("Drawcash.log"); i++)
            {
                Thread.Sleep(100);
            }
            // The logged line ends with the code sequence used and the printer name.
            Assert.EndsWith(" 27,112,0,128,128 NoSuchPrinter", File.ReadAllLines("Drawcash.log").Single());
        }

        [Fact]
        public void CodePay_PaidEndsInPayEnd_UnpaidIsCheckedAgain_AndNumbersRunOn()
        {
            Scan("6901234567892");
            Call("BtnPayClick");
            // This code is paid at once: 2.00, booked with the server trade's number.
            var wx = CodePay("W", "134567890123456789", true);
            Assert.Equal("支付成功", F<Label>(wx, "lbMessage").Text);
            var trade = Server.State.List("trades").Single();
            TDTranPay pay = Sale("01" + Today + "0002");
            Assert.Equal(new object[] { "W", 2.00m, (string)trade["OutTradeNo"] }, new object[] { pay.PayWay, pay.PayAmt, pay.OutTradeNo });
            Assert.Equal(2.00m, (decimal)trade["TotalFee"]);
            Assert.Empty(Till.orderData);

            Scan("6904567890125");
            Call("BtnPayClick");
            // This code waits on the payer, so no sale is booked and the line stays in the order.
            var ysf = CodePay("Y", "6212345678901230000", false);
            Assert.Equal("等待用户输入密码", F<Label>(ysf, "lbMessage").Text);
            Assert.Null(Sale("01" + Today + "0003"));
            Assert.Single(Till.orderData);

            // Checking again books it under the next serial, 0003.
            Do(ysf, "BtnCheck_Click", null, EventArgs.Empty);
            pay = Sale("01" + Today + "0003");
            Assert.Equal(new object[] { "Y", 6.00m, (string)Server.State.List("trades")[1]["OutTradeNo"] }, new object[] { pay.PayWay, pay.PayAmt, pay.OutTradeNo });
            Assert.Empty(Till.orderData);
        }

        [Fact]
        public void PayCheckFlow_ListsTheUnsurePayment_AndBooksItWithItsCheckId()
        {
            Scan("6901234567892", "6902345678903");
            Call("BtnPayClick");
            var wx = CodePay("W", "134567890123450000", true);
            // 取消, confirmed: the payment is kept for 支付核销.
            Assert.StartsWith("取消后可在【支付核销】中重新核销该笔支付", Modal(() => Do(wx, "BtnCal_Click", null, EventArgs.Empty)).Single());
            var val = F<Rslt<PayClientResponse>>(wx, "orderPayRslt").Data.ResultVal;

            // btnCheckPayList_Click, up to the dialog.
            Till.orderPayType = PayType.Paying;
            Till.payAmt = Till.orderAmt;
            var check = new FormPayCheckFlow(Till, Till.orderAmt.ToString("F2"));
            check.Show();
            // The grid lists the one payment left unsure. DoCheck books it against the selected
            // row.
            Do(check, "BindPayCheckList");
            var grid = F<DataGridView>(check, "gridPayCheck");
            Assert.Equal(1, grid.Rows.Count);
            grid.Rows[0].Selected = true;
            Do(check, "DoCheck");

            TDTranPay pay = Sale("01" + Today + "0002");
            Assert.Equal(new object[] { "W", 5.50m, val.OutTradeNo }, new object[] { pay.PayWay, pay.PayAmt, pay.OutTradeNo });
            // The check row points at the sale it booked and records the logged-in user and a
            // check time.
            TdPayCheckFlow row = new ActPayCheckFlow().Get24HoursList().Data.Single();
            Assert.Equal(new object[] { pay.FlowNo, "核销成功", TDConfig.LoginUserID }, new object[] { row.CheckFlowNo, row.ErrMsg, row.CheckMan });
            Assert.NotNull(row.CheckTime);
            Assert.Empty(Till.orderData);
        }

        [Fact]
        public void Receipt_IsLaidOutFromThePosBillTemplate_AndTheSale_AndPrintTypeTurnsItOff()
        {
            Setting("SysSet", "PrinterName", "NoSuchPrinter");
            Setting("SysSet", "PosBill", "POS58");
            Scan("6901234567892", "6902345678903");
            Till.payAmt = Till.orderAmt;
            // Books the sale as cash for the exact amount.
            Till.PayEnd("A");
            // No such printer: the sale stands, the bill was laid out and handed to it.
            Assert.Equal("打印出错:\r\n未找到您设置得打印机：NoSuchPrinter", Shown);
            // The laid-out lines sit in a private static list, read by reflection.
            var printed = (List<PrintLine>)typeof(PrinterShift).GetField("printStrList", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var lines = printed.Select(l => l.Value).ToList();
            Assert.Contains(lines, l => l.Contains("结账单"));
            Assert.Contains("单号:01" + Today + "0002", lines);
            // The cola line splits on spaces into name, quantity, price and amount.
            Assert.Contains(lines, l => l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).SequenceEqual(new[] { "可乐330ml", "1", "3.50", "3.50" }));
            Assert.Equal(new[] { "合计:5.50", "付款:现金 5.50" }, lines.Where(l => l.StartsWith("合计") || l.StartsWith("付款")));

            // Turns receipt printing off, so the next sale shows plain success with no print
            // error.
            Call("BtnPrintType_Click", null, EventArgs.Empty);
            Assert.False(TDConfig.PrintType);
            Assert.Equal("结账不打印", Get<Button>("btnPrintType").Text);
            Scan("6904567890125");
            Till.payAmt = Till.orderAmt;
            Till.PayEnd("A");
            Assert.Equal("支付成功!", Shown);
            // TDConfig is static, so printing is turned back on for other tests.
            Call("BtnPrintType_Click", null, EventArgs.Empty);
            Assert.True(TDConfig.PrintType);
        }

        [Fact]
        public void PayEnd_BooksAGiftAtItsPrice_NumbersByTheShiftsDay_AndWritesNothingWithoutAShift()
        {
            Scan("6901234567892", "6902345678903");
            // 赠送 on the cola, as btnGive_Click does.
            Till.orderData[1].IsGive = true;
            Till.orderData[1].SalePrice = 0;
            Till.orderData[1].SaleAmt = 0;
            // 5.50 less the 3.50 gift leaves 2.00 to pay.
            Till.payAmt = 2.00m;
            Till.PayEnd("A");
            TDTranPay pay = Sale("01" + Today + "0002");
            // The gift keeps its value as GiveAmt, 3.50, and GiveQty, 1, outside SaleAmt.
            Assert.Equal(new object[] { 5.50m, 2.00m, 3.50m, 0m, 2m, 1m }, new object[] { pay.GrosalAmt, pay.SaleAmt, pay.GiveAmt, pay.DiscAmt, pay.SaleQty, pay.GiveQty });
            TDTranFlow gift = new ActTranPay().GetTranFlowListByFlowNo(pay.FlowNo).Data.Single(f => f.ItemSeq == 2);
            // The gift line keeps its 3.50 unit price under sell way C, with a sale price of 0.
            Assert.Equal(new object[] { "C", 3.50m, 0m, 0m, "赠送" }, new object[] { gift.SellWay, gift.UnitPrice, gift.SalePrice, gift.DiscAmt, gift.DiscStrCn });

            // A shift opened yesterday keeps numbering on yesterday's day.
            string yesterday = DateTime.Now.AddDays(-1).ToString("yyyyMMdd");
            // Moving AccDate back a day makes the next sale take that day's first serial, 0001.
            new ActBaseInfo().UpdateOne("AccDate", DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"));
            Till.myBaseInfo = new MyBaseInfo();
            Scan("6903456789014");
            Till.payAmt = Till.orderAmt;
            Till.PayEnd("A");
            Assert.Equal(8.50m, Sale("01" + yesterday + "0001").SaleAmt);

            Scan("6904567890125");
            // With no shift number, PayEnd books nothing: the order stays waiting with its line.
            new ActBaseInfo().UpdateOne("ShiftNo", "");
            Till.myBaseInfo = new MyBaseInfo();
            Till.PayEnd("A");
            Assert.Equal(PayType.WaitPay, Till.orderPayType);
            Assert.Single(Till.orderData);
            Assert.Null(Sale("01" + yesterday + "0002"));
        }
    }

    /// <summary>The pay client (ActPay → PayClient) against the pay stand-in, and the cash drawer.</summary>
    public class PayClientTests : TempDirTest
    {
        public PayClientTests()
        {
            StartServer();
        }

        [Fact]
        public void Pay_ARefusalKeepsOnlyItsMessage()
        {
            // A WeChat code sent the Alipay way.
            var refused = new ActPay().RealPay(1001, "01", "134567890123456789", "5.50", 0, PayClientUtils.GenOutTradeNo(), false);
            // A refused charge keeps only its message; Data is null.
            Assert.False(refused.IsDefaultBizSuccess);
            Assert.False(string.IsNullOrEmpty(refused.Message));
            Assert.Null(refused.Data);
        }

        [Fact]
        public void Drawer_AnswersWhetherItOpened_AndUsesTheDefaultCodesForBadOnes()
        {
            Setting("SysSet", "PrinterName", "PDF");
            // A well-formed code list is logged as given. A list with an entry that doesn't parse
            // is logged with the default codes.
            Assert.True(DriverCashHelper.OpenDriverCash("PDF", "27,112,0,60,120").IsDefaultBizSuccess);
            Assert.True(DriverCashHelper.OpenDriverCash("PDF", "27,112,x,60,120").IsDefaultBizSuccess);
            // An empty printer name is refused before anything is logged, so the log has two
            // lines.
            Assert.Equal("打印机名称为空", DriverCashHelper.OpenDriverCash("", "27,112,0,60,120").Message);
            string[] log = File.ReadAllLines("Drawcash.log");
            Assert.Equal(2, log.Length);
            Assert.EndsWith(" 27,112,0,60,120 PDF", log[0]);
            Assert.EndsWith(" 27,112,0,128,128 PDF", log[1]);
        }
    }
}
