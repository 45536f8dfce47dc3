using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BLL;
using BLL.HuiYuan;
using BLL.QianTai;
using BLL.Sys;
using CL.BaseModel;
using CL.Hardware.ICCard;
using MELMEMEX.Common.Client.Pay;
using Models.HuiYuan;
using Models.LanveRex;
using Models.QianTai;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Tools;
using Xunit;
using PayType = CalriVo.FormWeight.OrderPayType;

namespace CalriVo.Tests
{
    /// <summary>Paying by member stored value and by split payment; where a job opens a dialog, through what it calls.</summary>
    public class MemberPayTests : TillTest
    {
        private const string Key = "CV2026KEY";
        private static readonly string FlowNo1 = "01" + DateTime.Now.ToString("yyyyMMdd") + "0002"; // 0001: the float

        public MemberPayTests()
        {
            Setting("SysSet", "PlayPayPlease", "N");
            OpenShift();
        }

        private string Error => Get<Label>("lbErroMessage").Text;
        private static int Count(string sql, object param = null) => new SQLiteDB().BaseInt(sql, param).Data;
        private static List<TDTranPay> Rows(string flowNo) => new ActTranPay().GetTranPayListByFlowNo(flowNo).Data.OrderBy(p => p.ItemSeq).ToList();
        private JObject Row(string table, string col, string val) => Server.State.Table(table).OfType<JObject>().Single(r => (string)r[col] == val);
        private decimal ServerAmt(string cardId) => (decimal)Row("pos_mbCard", "CardID", cardId)["CardCurrAmt"];
        private static decimal CardValue() => (uint)JObject.Parse(File.ReadAllText(MWRFMTR350Card.CardFile))["Values"]["2,0"] / 100M;

        /// <summary>A back-office parameter changed and downloaded as FormDownLoad does.</summary>
        private void SysInfo(string name, string value)
        {
            Row("ts_sysinfo", "PName", name)["PValue"] = value;
            Assert.True(new ActSysInfo().DownloadData().IsDefaultBizSuccess);
            Till.myBaseInfo = new MyBaseInfo();
        }

        private void Scan(params string[] codes)
        {
            foreach (string code in codes) { Till.scanBarCode = code; Call("DoScanBarCodeEvent"); }
        }

        /// <summary>A blank card on the reader issued (IcFaKa) for a seed card number, with a value loaded.</summary>
        private static void LayCard(string cardId, string key, decimal amt)
        {
            MWRFMTR350Card.LayBlankCard();
            var card = new TDMbTypeInfoCard { mbType = new TDMbType { AmtFlag = "Y" }, mbInfo = new TDMbInfo { MbNo = cardId } };
            Assert.True(IcCardHelper.IcFaKa(card, key, "YCCY").IsDefaultBizSuccess);
            Assert.Equal(amt, IcCardHelper.AddCardAmt(key, cardId, amt, 0M).Data);
        }

        private static void Pump(Func<bool> done)
        {
            for (int i = 0; i < 600 && !done(); i++) { Application.DoEvents(); Thread.Sleep(50); }
        }

        /// <summary>The card loop FormInit starts when icCard_using is "2", run until done.</summary>
        private void CardLoop(Func<bool> done)
        {
            Set("readICCard", true);
            var loop = new Thread(() => Call("ICCardPay")) { IsBackground = true };
            loop.Start();
            try { Pump(done); }
            finally { Set("readICCard", false); Pump(() => !loop.IsAlive); }
        }

        /// <summary>A split-payment part, as BtnPayMent_Click takes it after FormNumber.</summary>
        private static void Part(FormPayWayTogether pt, string payNo, decimal amt, Func<Rslt<bool>> pay)
        {
            pt.thisTimePayment = pt.paymentList.First(p => p.PayNo == payNo);
            pt.thisTimePayAmt = amt;
            Rslt<bool> rslt = pay();
            Assert.True(rslt.Data, rslt.Message);
            Do(pt, "ShowPayListInfo");
        }

        [Fact]
        public void MemberCode_IsTakenForAMemberCard_AndDoBarCodeMbPayRefusesByTheRules_WritingNothing()
        {
            Scan("6902345678903");
            Call("BtnPayClick");
            Assert.Equal(FormWeight.BarcodeType.MbBarcode, Till.GetPayWayByBarcode("8800001"));

            Action<string, string> refused = (card, msg) =>
            {
                Call("DoBarCodeMbPay", card, false);
                Assert.Contains(msg, Error);
                Assert.Equal(PayType.WaitPay, Till.orderPayType);
            };
            refused("8899999", "会员卡[8899999]不存在");
            Row("pos_mbtype", "TypeID", "02")["LcMbFlag"] = 1;
            refused("8800002", "该会员不是本店会员,不可消费");
            JObject m1 = Row("pos_mbInfo", "MbNo", "M0001");
            m1["CardState"] = "挂失";
            refused("8800001", "该会员状态为[挂失],不可消费");
            m1["CardState"] = "正常";
            m1["MbDateLimit"] = DateTime.Today.AddDays(-1);
            refused("8800001", "该会员已超过有效期,不可消费");
            // Valid through its last day; then the floor (保底金额) must stay on the card.
            m1["MbDateLimit"] = DateTime.Today;
            Row("pos_mbtype", "TypeID", "01")["CardCostAmt"] = 197;
            refused("8800001", "卡余额(200.00)不足,保底金额[197.00]");

            Assert.Equal(0, Count("select count(1) from pos_tranpay where SellWay = @sellWay", new { sellWay = "A" }));
            Assert.Equal(0, Count("select count(1) from pos_mbCardFlow"));
            Assert.Equal(200M, ServerAmt("8800001"));
            Assert.Single(Till.orderData);

            // With an IC reader a code is no member card any more, unless cards are read as codes.
            SysInfo("icCard_using", "2");
            Assert.Equal(FormWeight.BarcodeType.OtherBarcode, Till.GetPayWayByBarcode("8800001"));
        }

        [Fact]
        public void MemberCode_PaysFromTheCard_BooksTheSale_AndUploadsTheFlow()
        {
            Scan("6902345678903");
            Call("BtnPayClick");
            // The result dialog (FormLoading) closes itself after 3 s.
            Call("DoBarCodeMbPay", "8800001", false);
            var pay = Rows(FlowNo1).Single();
            Assert.Equal("D", pay.PayWay);
            Assert.True(pay.PayAmt > 0);
            Pump(() => ServerAmt("8800001") != 200M);
            Assert.Equal(200M - pay.PayAmt, ServerAmt("8800001"));
            Assert.Equal(1, Count("select count(1) from pos_mbCardFlow where CardId = @cardId", new { cardId = "8800001" }));
            Assert.Empty(Till.orderData);
        }

        [Fact]
        public void IcCard_AForeignKeyIsRefused_TheStoresCardIsDebited_AndTheSaleBooked()
        {
            SysInfo("icCard_using", "2");
            Scan("6903456789014");
            Call("BtnPayClick");
            LayCard("8800002", "OTHERKEY", 50M);
            CardLoop(() => Error == "卡片密码与当前发卡密码不同");
            Assert.Equal("卡片密码与当前发卡密码不同", Error);
            Assert.Equal(PayType.WaitPay, Till.orderPayType);

            LayCard("8800002", Key, 50M);
            CardLoop(() => Till.orderData.Count == 0);
            // M0002 pays 90%: 8.50 → 7.65, on the card, in the books and at the back office.
            TDTranPay pay = Rows(FlowNo1).Single();
            Assert.Equal(new object[] { "D", "8800002", "8800002", 7.65M, 8.50M }, new object[] { pay.PayWay, pay.CardNo, pay.VipNo, pay.PayAmt, pay.GrosalAmt });
            Assert.Equal(42.35M, CardValue());
            Assert.Equal(new[] { "S:-7.65:42.35", "Y:0:0" }, new ActMbCard().GetCardFlowByFlowNo(FlowNo1).Data.OrderBy(f => f.AddType)
                .Select(f => f.AddType + ":" + f.AddAmt.Value.ToString("0.##") + ":" + f.LastCardAmt.Value.ToString("0.##")));
            Assert.Equal("8800002", Get<string>("lastPayCardID"));
            Pump(() => ServerAmt("8800002") != 500M);
            Assert.Equal(492.35M, ServerAmt("8800002"));
        }

        [Fact]
        public void ChooseMb_ArmsTheCardLoop_AndACardTooLowIsRefused()
        {
            SysInfo("icCard_using", "2");
            Scan("6902345678903");
            Call("BtnChooseMb_Click", null, EventArgs.Empty);
            Assert.Equal(PayType.WaitPay, Till.orderPayType);
            Assert.Equal("请刷会员卡", Error);

            LayCard("8800002", Key, 1M);
            CardLoop(() => Error.StartsWith("卡余额"));
            Assert.StartsWith("卡余额(1.00)不足,保底金额[0.00]\r\n本次消费：3.15", Error);
            Assert.Equal(PayType.WaitPay, Till.orderPayType);
            Assert.Equal(1M, CardValue());
            Assert.Equal(0, Count("select count(1) from pos_mbCardFlow"));
        }

        /// <summary>
        /// btnPayWayTogether_Click → FormPayWayTogether; card parts through DoMbPay (as FormLoading calls it), the
        /// IC card's member looked up locally (icCardHQDefOffline: no chooser), 撤销 through DoRtnPayInfo.
        /// </summary>
        [Fact]
        public void PayTogether_ACardPartRevokedIsCreditedBack_AndTheEndBooksPartsChangeAndCardFlow()
        {
            SysInfo("icCard_using", "2");
            SysInfo("icCardHQDefOffline", "Y");
            Setting("SysSet", "DownMbInfo", "Y");
            Assert.True(new ActMbType().DownloadData().IsDefaultBizSuccess & new ActMbInfo().DownloadData().IsDefaultBizSuccess & new ActMbCard().DownloadData().IsDefaultBizSuccess);
            LayCard("8800002", Key, 20M);
            Scan("6903456789014", "6902345678903", "6901234567892");
            Till.orderPayType = PayType.Paying;
            var pt = new FormPayWayTogether(Till);
            pt.Show();

            Part(pt, "D", 5M, () => pt.DoMbPay(true));
            Assert.Equal(new[] { 15M, 5M, 9M }, new[] { CardValue(), pt.payedAmt, pt.unPayedAmt });
            decimal ye = 0M, back = 0M;
            Assert.True(pt.DoRtnPayInfo(0, true, ref ye, ref back).IsDefaultBizSuccess);
            pt.payedList.RemoveAt(0);
            Do(pt, "ShowPayListInfo");
            Assert.Equal(new[] { 15M, 5M, 20M, 0M }, new[] { ye, back, CardValue(), pt.payedAmt });

            Part(pt, "D", 5M, () => pt.DoMbPay(true));
            Part(pt, "A", 10M, () => (Rslt<bool>)Do(pt, "DoPay"));
            Assert.Equal(1M, Till.sellDAmt);
            Setting("SysSet", "PrinterName", "NoSuchPrinter");
            Setting("SysSet", "PosBill", "POS58");
            Do(pt, "btnPayEnd_Click", null, EventArgs.Empty);
            // The receipt laid out for the printer: the parts, the change row as 找零, the member's balance.
            var printed = ((List<Models.AIPrint.PrintLine>)typeof(PrinterShift).GetField("printStrList", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Select(l => l.Value).ToList();
            Assert.Equal(new[] { "付款:会员卡 5.00", "付款:现金 10.00", "找零:1.00" }, printed.Where(l => l.StartsWith("付款") || l.StartsWith("找零")));
            Assert.Contains("余额:15.00", string.Concat(printed.SkipWhile(l => !l.StartsWith("会员:"))));

            Assert.Equal(new[] { "D/A 5 14", "A/A 10 0", "A/D 1 0" }, Rows(FlowNo1).Select(p => p.PayWay + "/" + p.SellWay + " " + p.PayAmt.ToString("0.##") + " " + p.SaleAmt.ToString("0.##")));
            TDMbCardFlow flow = new ActMbCard().GetCardFlowByFlowNo(FlowNo1).Data.Single();
            Assert.Equal(new object[] { "8800002", -5M, 15M }, new object[] { flow.CardID, flow.AddAmt, flow.LastCardAmt });
            Assert.Empty(Till.orderData);
            Pump(() => ServerAmt("8800002") != 500M);
            Assert.Equal(495M, ServerAmt("8800002"));
        }

        [Fact]
        public void PayTogether_SumsGiveTheChange_ABarcodePartRevokedIsRefunded_AndACashPartKeepsNoTradeNo()
        {
            // A method switched off at the back office is not offered.
            Row("tbl_payment", "PayNo", "Z")["PayStatus"] = "N";
            Assert.True(new BLL.LanveRex.ActPayment().DownloadPaymentData().IsDefaultBizSuccess);
            Scan("6903456789014", "6902345678903", "6901234567892");
            Till.orderPayType = PayType.Paying;
            var pt = new FormPayWayTogether(Till);
            pt.Show();
            Assert.DoesNotContain(pt.paymentList, p => p.PayNo == "Z");

            // DoMobilePay after FormOneText: FormMobilePay charges the code, then the part is kept.
            Till.clientTradeNo = PayClientUtils.GenOutTradeNo();
            var wx = new FormMobilePay(pt, FormMobilePayType.MobilePay, "W", "134567890123456789", true, "5.00");
            Do(wx, "MobilePay");
            string tradeNo = pt.outTradeNo;
            Assert.False(string.IsNullOrEmpty(tradeNo));
            pt.payedList.Add(new OnePayInfo { Payment = pt.paymentList.First(p => p.PayNo == "W"), TranPayInfo = new TDTranPay { PayWay = "W", PayAmt = 5M, OutTradeNo = tradeNo },
                MbCardFlowList = new List<TDMbCardFlow>(), MbLogList = new List<TDMbLog>() });
            Part(pt, "A", 20M, () => (Rslt<bool>)Do(pt, "DoPay"));
            Assert.Equal("", pt.payedList[1].TranPayInfo.OutTradeNo);
            Assert.Equal(new[] { 25M, -11M, 11M }, new[] { pt.payedAmt, pt.unPayedAmt, Till.sellDAmt });

            decimal ye = 0M, back = 0M;
            Assert.True(pt.DoRtnPayInfo(0, false, ref ye, ref back).IsDefaultBizSuccess);
            pt.payedList.RemoveAt(0);
            Do(pt, "ShowPayListInfo");
            Assert.Equal("REFUND", (string)Server.State.List("trades").Single()["Status"]);
            Assert.Equal(new[] { 20M, -6M, 6M }, new[] { pt.payedAmt, pt.unPayedAmt, Till.sellDAmt });
            pt.Close();
            Assert.Equal(PayType.WaitPay, Till.orderPayType);
        }

        [Fact]
        public void MbSms_GoesByJiXinTongOrTheMasterServer_AndNotAtAllWhenSwitchedOff()
        {
            Func<string, Rslt<string>> send = phone => Till.SendMbSms(FormWeight.MbSmsType.MbSaleAmtSms, "李小红", phone, 5M, 100M, 0M);
            Assert.True(send("13900139002").IsDefaultBizSuccess);
            Assert.Empty(Server.State.Received("sms"));

            Setting("SysSet", "SendMbSms", "Y");
            Assert.True(send("13900139002").IsDefaultBizSuccess);
            SysInfo("WebSmsAuthMode", "0");
            Assert.True(send("13900139002").IsDefaultBizSuccess);
            Assert.Equal("会员手机号不合法", send("139").Message);
            Assert.Equal(new[] { "YC", "JiXinTong" }, Server.State.Received("sms").Select(s => (string)s["Channel"]));
            Assert.All(Server.State.Received("sms"), s => Assert.Equal("尊敬的李小红,您在CalriVo演示门店消费5.00元,当前余额95.00元。", (string)s["Content"]));

            SysInfo("icCardSendSmsAddAmt", "N");
            Assert.True(send("13900139002").IsDefaultBizSuccess);
            Assert.Equal(2, Server.State.Received("sms").Count);
        }

        /// <summary>The prices both member paths set before the balance check: promotions, then the member's sell way.</summary>
        [Fact]
        public void MemberPrices_TheLowestSpecialPriceWins_AndDiscountOrMemberPriceOnlyOnListPricedLines()
        {
            var second = (JObject)Row("pm_spPrice", "pmSheetNo", "SP0001").DeepClone();
            second["TId"] = 2; second["pmSheetNo"] = "SP0002"; second["spPrice"] = 4.5;
            Server.State.Table("pm_spPrice").Add(second);
            Assert.True(new ActSpPrice().DownloadData().IsDefaultBizSuccess);
            var lines = new[] { "6904567890125", "6902345678903" }.Select(no => JsonConvert.DeserializeObject<TDFoodInfo>(JsonConvert.SerializeObject(Till.GetOneFoodByFoodNo(no)))).ToList();
            lines.ForEach(l => l.SaleQty = 2);
            Func<string> prices = () => string.Join(" ", lines.Select(l => l.SalePrice.ToString("0.##") + "/" + l.SaleAmt.ToString("0.##")));
            TDMbType type = new ActMbInfo().GetOneMbInfo("8800002").entity.mbType;

            Assert.True(new DiscSaleChange().Pm_ChangeDetail(ref lines, true, true).IsDefaultBizSuccess);
            Assert.Equal("4.5/9 3.5/7", prices());
            Assert.Equal(0.70M, new ActMbCard().MbDisc(type, ref lines).Data);
            Assert.Equal("4.5/9 3.15/6.3", prices());

            // Run again without promotions: the lines go back to list price first.
            new DiscSaleChange().Pm_ChangeDetail(ref lines, true, false);
            Assert.Equal("6/12 3.5/7", prices());
            type.SellWay = "M";
            Assert.Equal(2M, new ActMbCard().MbDisc(type, ref lines).Data);
            Assert.Equal("5.5/11 3/6", prices());
            type.SellWay = "N";
            Assert.Equal(0M, new ActMbCard().MbDisc(type, ref lines).Data);

            // A market-priced line scales the special price by its own price, as often as it is priced again.
            lines[0].CurrpriceFlag = "Y";
            lines[0].SalePrice1 = 12;
            var change = new DiscSaleChange();
            change.Pm_ChangeDetail(ref lines, true, true);
            change.Pm_ChangeDetail(ref lines, true, true);
            Assert.Equal("9/18 3.5/7", prices());
        }

        [Fact]
        public void CardValue_CreditAndDebitOnlyTheSameCard_AndAreCheckedAgainstTheBalanceExpected()
        {
            LayCard("8800001", Key, 10M);
            Assert.Equal(7M, IcCardHelper.AddCardAmt(Key, "8800001", -3M, 10M).Data);
            Assert.Equal("卡余额不足", IcCardHelper.AddCardAmt(Key, "8800001", -8M, 7M).Message);
            Assert.Equal("扣款金额不可为0", IcCardHelper.AddCardAmt(Key, "8800001", 0M, 7M).Message);
            Assert.Equal("此卡不是原支付会员卡", IcCardHelper.AddCardAmt(Key, "8800002", 1M, 7M).Message);
            Assert.Equal("卡片密码与当前发卡密码不同", IcCardHelper.AddCardAmt("OTHERKEY", "8800001", 1M, 7M).Message);
            Assert.Equal(7M, CardValue());

            // A balance other than the card's: the credit is made but reported as failed.
            Assert.Equal("写卡失败,请重新读卡", IcCardHelper.AddCardAmt(Key, "8800001", 1M, 5M).Message);
            Assert.Equal(8M, CardValue());
        }
    }
}
