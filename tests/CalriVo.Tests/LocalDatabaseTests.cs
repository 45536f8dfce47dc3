/*
 * Checks the local SQLite store. InitDB creates the expected tables, and a second call keeps
 * stored values. An order whose flow insert fails leaves no payment row behind. The first test
 * expects no database in the test directory when it starts.
 */
using System.Collections.Generic;
using System.Linq;
using BLL;
using BLL.App;
using BLL.QianTai;
using CL.BaseModel;
using Models.QianTai;
using Xunit;

namespace CalriVo.Tests
{
    public class LocalDatabaseTests : TempDirTest
    {
        /// <summary>
        /// Maps the name column of sqlite_master rows.
        /// </summary>
        private class TableName
        {
            public string Name { get; set; }
        }

        [Fact]
        public void InitDB_CreatesEveryTable_AndASecondStartKeepsTheData()
        {
            var app = new ActApp();
            Assert.False(app.IsDbExists());
            Assert.True(app.InitDB().IsDefaultBizSuccess);
            Assert.True(app.IsDbExists());

            // Reads every table name from SQLite's own catalogue; each listed table must exist,
            // and extra tables are allowed.
            var tables = new SQLiteDB().SqlList<TableName>("select name from sqlite_master where type='table'").Data.Select(t => t.Name).ToList();
            foreach (var t in new[] { "tbl_unit", "tbl_foodinfo", "pos_tranpay", "pos_tranflow", "pos_shift", "pos_mbCard", "pos_mbCardFlow", "ts_baseInfo", "ts_sysinfo", "ts_scInfo", "td_PayCheckFlow", "pos_MyTranflowHD", "tbl_posBill" })
            {
                Assert.Contains(t, tables);
            }
            // A fresh database starts with LocalSqlVersion 0.
            Assert.Equal("0", new ActBaseInfo().ReadOne("LocalSqlVersion"));

            Assert.True(new ActBaseInfo().UpdateOne("PosNo", "01").IsDefaultBizSuccess);
            // Running InitDB on an existing database must not wipe stored values, so PosNo stays
            // 01.
            Assert.True(new ActApp().InitDB().IsDefaultBizSuccess);
            Assert.Equal("01", new ActBaseInfo().ReadOne("PosNo"));
        }

        [Fact]
        public void AFailingStatementInAnOrder_LeavesNothingBehind()
        {
            new ActApp().InitDB();
            var pay = new TDTranPay { TAccount = 1, WarehouseId = "01", FlowNo = "01202612140001", ItemSeq = 1, PayWay = "A", SellWay = "A", CoinNo = "RMB", OperId = "1001", PayAmt = 10 };
            // pos_tranflow.unitPrice is fine, but a null flowno breaks its NOT NULL rule.
            var flow = new TDTranFlow { TAccount = 1, WarehouseId = "01", FoodWareId = "01", FlowNo = null, ShiftFlowNo = "S1", OperId = "1001" };
            // The payment and the flow are written together. The failing flow row must roll the
            // payment back, so pos_tranpay stays empty.
            var rslt = new ActTranPay().AddNewOrder(new List<TDTranPay> { pay }, new List<TDTranFlow> { flow });
            Assert.False(rslt.IsDefaultBizSuccess);
            Assert.Equal(0, new SQLiteDB().BaseInt("select count(1) from pos_tranpay").Data);
        }
    }
}
