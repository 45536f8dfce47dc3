using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BLL.HuiYuan;
using BLL.Sys;
using CL.BaseModel;
using CL.Hardware.ICCard;
using Models.HuiYuan;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CalriVo.Tests
{
    /// <summary>
    /// The member centre (会员 → FormMbInfo): find, add, edit, issue cards and top up, through the
    /// forms' own methods, their message boxes answered.
    /// </summary>
    public class MemberCentreTests : TillTest
    {

        private static string Text(FormMbInfo centre, string box)
        {
            return F<TextBox>(centre, box).Text;
        }

        /// <summary>The member centre as BtnMbAddAmt_Click opens it (shown, not modal).</summary>
        private FormMbInfo Centre()
        {
            var centre = new FormMbInfo(Till);
            centre.Show();
            return centre;
        }

        /// <summary>A back-office parameter changed and downloaded as FormDownLoad does; myBaseInfo rebuilt.</summary>
        private void SysInfo(string name, string value)
        {
            Server.State.Table("ts_sysinfo").First(r => (string)r["PName"] == name)["PValue"] = value;
            Assert.True(new ActSysInfo().DownloadData().IsDefaultBizSuccess);
            Till.myBaseInfo = new MyBaseInfo();
        }

        /// <summary>A member without a card, added at the back office and reloaded as AddNew does.</summary>
        private static TDMbTypeInfoCard NewMember(string mbNo)
        {
            var add = new ActMbInfo().UpdateMbInfo(new TDMbInfo { TAccount = 1001, MbNo = mbNo, MbName = mbNo, Mbtype = "01", CardState = "正常", DeliveryCardFlag = "N" });
            Assert.True(add.isSucceed, add.message);
            return new ActMbInfo().GetOneMbInfoByMbInfoTId(add.entity).entity;
        }

        /// <summary>A card's balance at the back office.</summary>
        private decimal ServerAmt(string cardId)
        {
            return (decimal)Server.State.Table("pos_mbCard").OfType<JObject>().Single(c => (string)c["CardID"] == cardId)["CardCurrAmt"];
        }

        [Fact]
        public void Find_ByPhone_ShowsTheMember_AndSeveralHitsGoThroughTheChooser()
        {
            var centre = Centre();
            Do(centre, "GetMbList", "13800138001");
            Assert.Equal("M0001", centre.mbTypeInfoCard.mbInfo.MbNo);
            Assert.Equal("8800001", Text(centre, "tbMbCardNo"));
            Assert.Equal("200.00", Text(centre, "tbMbAmt"));
            Assert.Equal("已发卡", Text(centre, "tbDeliveryCardFlag"));

            // "0013" is in both seed mobiles: FormMbInfoList lists them and hands back the one picked.
            centre.mbTypeInfoCardList = new ActMbInfo().GetMbByPhone("0013", "Y").entity;
            var list = new FormMbInfoList(centre);
            list.Show();
            var grid = F<DataGridView>(list, "gridMbList");
            Assert.Equal(2, grid.Rows.Count);
            grid.Rows[1].Selected = true;
            Do(list, "btnOK_Click", null, EventArgs.Empty);
            Assert.Equal("M0002", centre.mbTypeInfoCard.mbInfo.MbNo);
        }

        [Fact]
        public void AddQuick_ByPhoneAlone_ReachesTheBackOffice_WithItsCard_AndIsShown()
        {
            var centre = Centre();
            Do(centre, "btnAdd_Click", null, EventArgs.Empty);
            Assert.True(F<CheckBox>(centre, "checkBoxOnlyMbMobile").Checked);
            F<TextBox>(centre, "tbMbPhone").Text = "13700137003";
            Do(centre, "tbMbPhone_Leave", null, EventArgs.Empty);
            Assert.Equal("会员13700137003", Text(centre, "tbMbName"));

            Assert.Equal(new[] { "会员新增成功" }, Modal(() => Do(centre, "btnSave_Click", null, EventArgs.Empty)));
            Assert.Equal("13700137003", Text(centre, "tbMbCardNo"));
            Assert.Equal("0.00", Text(centre, "tbMbAmt"));
            Assert.Equal("01", Server.State.Table("pos_mbInfo").OfType<JObject>().Single(m => (string)m["MbNo"] == "13700137003")["Mbtype"]);
        }

        [Fact]
        public void Edit_ChangesTheMemberAtTheBackOffice_AndKeepsItsCard()
        {
            var centre = Centre();
            Do(centre, "GetMbList", "13900139002");
            Do(centre, "btnEdit_Click", null, EventArgs.Empty);
            Assert.True(F<TextBox>(centre, "tbMbName").Enabled);
            Assert.False(F<TextBox>(centre, "tbMbAmt").Enabled);

            F<TextBox>(centre, "tbMbName").Text = "Li Xiaohong";
            Assert.Equal(new[] { "会员修改成功" }, Modal(() => Do(centre, "btnSave_Click", null, EventArgs.Empty)));

            Assert.Equal("Li Xiaohong", (string)Server.State.Table("pos_mbInfo").OfType<JObject>().Single(m => (string)m["MbNo"] == "M0002")["MbName"]);
            Assert.Equal("Li Xiaohong", Text(centre, "tbMbName"));
            Assert.Equal("8800002", Text(centre, "tbMbCardNo"));
            Assert.Equal("500.00", Text(centre, "tbMbAmt"));
        }

        /// <summary>btnFaKa_Click with "1": FormOneText gives readCardID, then AddmbCardFK and the reload.</summary>
        [Fact]
        public void IssueTypedCard_BindsTheNumber_AndShowsTheMemberIssued()
        {
            SysInfo("icCard_using", "1");
            var centre = Centre();
            centre.mbTypeInfoCard = NewMember("M0005");
            Do(centre, "BindMbInfo");
            Assert.Equal("未发卡", Text(centre, "tbDeliveryCardFlag"));

            // FormOneText: the card number typed.
            Assert.Equal(new[] { "发卡成功" }, Modal(() => Do(centre, "btnFaKa_Click", null, EventArgs.Empty), f =>
            {
                F<TextBox>(f, "tbText").Text = "8800005";
                Do(f, "BtnOK_Click", null, EventArgs.Empty);
            }));
            Assert.Equal("8800005", Text(centre, "tbMbCardNo"));
            Assert.Equal("已发卡", Text(centre, "tbDeliveryCardFlag"));
        }

        /// <summary>btnFaKa_Click with "2" registers the card and writes it; IC卡 then reads the member.</summary>
        [Fact]
        public void IssueIcCard_WritesTheCard_ReadingItShowsTheMember_AndATopUpCreditsIt()
        {
            SysInfo("icCard_using", "2");
            OpenShift();
            MWRFMTR350Card.LayBlankCard();
            var issuing = Centre();
            issuing.mbTypeInfoCard = NewMember("M0006");
            Assert.Equal(new[] { "发卡成功" }, Modal(() => Do(issuing, "btnFaKa_Click", null, EventArgs.Empty)));
            // A second member's issue onto that card, already issued, fails at the card alone.
            var second = Centre();
            second.mbTypeInfoCard = NewMember("M0007");
            Assert.DoesNotContain("发卡成功", Modal(() => Do(second, "btnFaKa_Click", null, EventArgs.Empty)));

            var centre = Centre();
            Do(centre, "btnReadIcCard_Click", null, EventArgs.Empty);
            Assert.Equal("M0006", Text(centre, "tbMbNo"));
            Assert.Equal("M0006", Text(centre, "tbMbCardNo"));

            // FormLoading → MbAddAmt with the balance read from the card.
            var m = centre.mbTypeInfoCard;
            Assert.True(Till.MbAddAmt(m.mbType, m.mbInfo, "A", 50M, 50M, 0M, 0M).IsDefaultBizSuccess);
            Assert.Equal(50M, FormMbAddAmt.ReadIcCardYE(Till, "M0006").Data);
            Assert.Equal(50M, ServerAmt("M0006"));

            // With no member card on the reader the top-up is refused and nothing stays booked.
            MWRFMTR350Card.LayBlankCard();
            Assert.False(Till.MbAddAmt(m.mbType, m.mbInfo, "A", 50M, 50M, 50M, 0M).IsDefaultBizSuccess);
            Assert.Equal(1, new SQLiteDB().BaseInt("select count(1) from pos_tranpay where SellWay = @sellWay", new { sellWay = "M" }).Data);
            Assert.Equal(1, new SQLiteDB().BaseInt("select count(1) from pos_mbCardFlow").Data);
        }

        /// <summary>储值 → FormMbAddAmt: 100 in cash with the seed scheme CZ01 (100 and more: 20), then the reload.</summary>
        [Fact]
        public void TopUpCash_BooksTheRowAndFlow_OpensTheDrawer_SendsTheSms_AndTheServerHasTheBalance()
        {
            Setting("SysSet", "SendMbSms", "Y");
            // A drawer needs a printer name; the slip is left out (结账打印 off), as it was looked at in the program.
            Setting("SysSet", "PrinterName", "PDF");
            Setting("BaseSet", "PrintType", "N");
            OpenShift();
            var centre = Centre();
            Do(centre, "GetMbList", "13800138001");
            // FormMbAddAmt: 100 typed, 现金; FormLoading books it and closes itself.
            Modal(() => Do(centre, "btnAddAmt_Click", null, EventArgs.Empty), f =>
            {
                if (f is FormMbAddAmt)
                {
                    F<TextBox>(f, "tbPayAmt").Text = "100";
                    Do(f, "BtnCash_Click", null, EventArgs.Empty);
                }
            });

            var db = new SQLiteDB();
            Assert.Equal(120, db.BaseInt("select cast(PayAmt as int) from pos_tranpay where SellWay = @sellWay and CardNo = @cardNo", new { sellWay = "M", cardNo = "8800001" }).Data);
            Assert.Equal(100, db.BaseInt("select cast(RealAmt as int) from pos_mbCardFlow where CardID = @cardId and AddType = @addType", new { cardId = "8800001", addType = "A" }).Data);
            Assert.Contains("27,112,0,128,128", File.ReadAllText(Path.Combine(Dir, "Drawcash.log")));
            Assert.Equal(320M, ServerAmt("8800001"));
            Assert.Equal("320.00", Text(centre, "tbMbAmt"));
            for (int i = 0; i < 50 && Server.State.Received("sms").Count == 0; i++) System.Threading.Thread.Sleep(100);
            Assert.Contains("320.00", (string)Server.State.Received("sms").Single()["Content"]);
        }
    }
}
