using System;
using System.Collections.Generic;
using System.Linq;
using BLL;
using BLL.App;
using BLL.HuiYuan;
using BLL.LanveRex;
using BLL.QianTai;
using BLL.Sys;
using CalriVo.Stubs.Servers;
using CL.BaseModel;
using Models.HuiYuan;
using Models.QianTai;
using Tools;
using Xunit;

namespace CalriVo.Tests
{
    /// <summary>
    /// The data jobs that go through the back office, run from the BLL as FormDownLoad and
    /// FormWeight call it, against the hosted stand-in.
    /// </summary>
    public class BackOfficeJobTests : TempDirTest
    {
        private readonly StubServer srv;

        public BackOfficeJobTests()
        {
            srv = StartServer();
            new ActApp().InitDB();
        }

        private static int Count(string table)
        {
            return new SQLiteDB().BaseInt("select count(1) from " + table).Data;
        }

        private void Register()
        {
            Assert.True(new ActPosDef().BindPosDef("1001", "01", "01", "PC", "001", "123456").IsDefaultBizSuccess);
        }

        /// <summary>Every download FormDownLoad runs, in its order.</summary>
        internal static void DownloadAll()
        {
            var steps = new Func<Rslt<string>>[]
            {
                () => new ActUnit().DownloadUnitData(), () => new ActUnit().DownloadDiscount(), () => new ActPayment().DownloadPaymentData(),
                () => new ActCodeInfo().DownloadData(), () => new ActPosBill().DownloadPosBillData(), () => new ActUsers().DownloadUsers(),
                () => new ActCatInfo().DownloadBCatData(), () => new ActCatInfo().DownloadSCatData(), () => new ActFoodInfo().DownloadFoodData(),
                () => new ActFoodInfo().DownloadFoodSuit(), () => new ActFoodInfo().DownloadFoodSuitExt(), () => new ActMbType().DownloadData(),
                () => new ActMbInfo().DownloadData(), () => new ActMbCard().DownloadData(), () => new ActSoluInfo().DownloadMaster(),
                () => new ActSoluInfo().DownloadDetail(), () => new ActScInfo().DownloadData(), () => new ActSysInfo().DownloadData(),
                () => new ActChangeMaster().DownloadData(), () => new ActChangeDetail().DownloadData(), () => new ActSpPrice().DownloadData(),
                () => new ActSpplugrp().DownloadData(),
            };
            foreach (var step in steps)
            {
                var r = step();
                Assert.True(r.IsDefaultBizSuccess, r.Message);
            }
        }

        [Fact]
        public void Register_StoresTheTill_AndTheSeedsMyBaseInfoReads()
        {
            Register();
            var info = new ActBaseInfo();
            Assert.Equal("1001", info.ReadOne("TAccount"));
            Assert.Equal("01", info.ReadOne("PosNo"));
            Assert.False(string.IsNullOrEmpty(info.ReadOne("SecurityId")));
            Assert.NotNull(info.ReadOne("YunMaxFlowNo"));
            Assert.NotNull(info.ReadOne("YunMaxShiftNo"));
            Assert.False(string.IsNullOrEmpty(info.ReadOne("WarehouseName")));
            Assert.False(string.IsNullOrEmpty(TDConfig.LoginToken));

            Assert.False(new ActPosDef().BindPosDef("1001", "01", "01", "PC", "001", "wrong").IsDefaultBizSuccess);
        }

        [Fact]
        public void LogIn_OnlineGetsAToken_OfflineChecksTheDownloadedUsers_AndAWrongPasswordIsRefused()
        {
            Register();
            Assert.False(string.IsNullOrEmpty(new ActUsers().CheckUsers("1001", "01", "01", "002", "888888").Data));
            Assert.False(new ActUsers().CheckUsers("1001", "01", "01", "002", "123456").IsDefaultBizSuccess);

            Assert.True(new ActUsers().DownloadUsers().IsDefaultBizSuccess);
            Assert.True(new ActUsers().CheckUsers("1001", "01", "01", "002", "888888", true).IsDefaultBizSuccess);
            Assert.False(new ActUsers().CheckUsers("1001", "01", "01", "002", "123456", true).IsDefaultBizSuccess);
        }

        [Fact]
        public void Download_FillsEveryTable_AndASecondDownloadReplacesIt()
        {
            Register();
            DownloadAll();
            var tables = new[] { "tbl_unit", "tbl_payment", "tbl_posBill", "tbl_users", "tbl_foodinfo", "tbl_foodsuit", "pos_mbtype", "pos_mbInfo", "pos_mbCard", "ts_sysinfo", "ts_scInfo", "pm_spPrice" };
            var counts = tables.ToDictionary(t => t, Count);
            Assert.All(counts, c => Assert.True(c.Value > 0, c.Key));
            Assert.Equal(srv.State.Table("tbl_foodinfo").Count, counts["tbl_foodinfo"]);

            DownloadAll();
            Assert.Equal(counts, tables.ToDictionary(t => t, Count));
        }

        [Fact]
        public void Upload_SendsWhatIsNewSinceTheWatermark_AndMovesIt()
        {
            Register();
            var pay = new TDTranPay { TAccount = 1001, WarehouseId = "01", FlowNo = "01202612140001", ItemSeq = 1, PayWay = "A", SellWay = "A", CoinNo = "RMB", OperId = "001", PayAmt = 12.5m, GrosalAmt = 12.5m, SaleAmt = 12.5m, AccDate = "2026-12-14", ShiftFlowNo = "S1" };
            var flow = new TDTranFlow { TAccount = 1001, WarehouseId = "01", FoodWareId = "01", FlowNo = pay.FlowNo, ItemSeq = 1, ShiftFlowNo = "S1", OperId = "001", PluNo = "1003", UnitPrice = 12.5m, SalePrice = 12.5m, SaleQty = 1, SaleAmt = 12.5m };
            Assert.True(new ActTranPay().AddNewOrder(new List<TDTranPay> { pay }, new List<TDTranFlow> { flow }).IsDefaultBizSuccess);

            var info = new ActBaseInfo();
            var r = new ActTranPay().UploadTranPay(info.ReadOne("MaxTranPayTId"), info.ReadOne("MaxShiftTId"));
            Assert.True(r.IsDefaultBizSuccess, r.Message);
            Assert.Equal(1, r.Data);
            Assert.Single(srv.State.Received("tranPay"));
            Assert.Equal("1", info.ReadOne("MaxTranPayTId"));

            // Nothing new: nothing sent again.
            Assert.Equal(0, new ActTranPay().UploadTranPay(info.ReadOne("MaxTranPayTId"), info.ReadOne("MaxShiftTId")).Data);
            Assert.Single(srv.State.Received("tranPay"));
        }

        [Fact]
        public void Members_AreFoundByCardPhoneAndId_AndEditsAndCardsReachTheBackOffice()
        {
            Register();
            var act = new ActBase();
            var byCard = act.GetOneMbInfo("8800001");
            Assert.True(byCard.isSucceed, byCard.message);
            Assert.Equal("M0001", byCard.entity.mbInfo.MbNo);
            Assert.Equal(200m, byCard.entity.mbCard.CardCurrAmt);
            Assert.False(act.GetOneMbInfo("9999999").isSucceed);

            var byPhone = act.GetMbByPhone("13900139002");
            Assert.Equal("M0002", byPhone.entity.Single().mbInfo.MbNo);

            TDMbInfo mb = act.GetOneMbInfoByMbInfoTId(byPhone.entity[0].mbInfo.TId.ToString()).entity.mbInfo;
            mb.MbName = "李红";
            var upd = act.UpdateMbInfo(mb);
            Assert.True(upd.isSucceed, upd.message);
            Assert.Equal("李红", act.GetOneMbInfo("8800002").entity.mbInfo.MbName);

            Assert.True(act.UpdateMbInfo(new TDMbInfo { WarehouseID = "01", MbNo = "M0100", MbName = "赵六", Mbtype = "01", MbMobile = "13700137000", MbExt = "" }).isSucceed);
            Assert.False(act.AddmbCardFK("M0002", "8800009").isSucceed);
            var fk = act.AddmbCardFK("M0100", "8800009");
            Assert.True(fk.isSucceed, fk.message);
            Assert.Equal("赵六", act.GetOneMbInfo("8800009").entity.mbInfo.MbName);
        }
    }
}
