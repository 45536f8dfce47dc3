using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BLL;
using BLL.HuiYuan;
using BLL.Sys;
using CL.BaseModel;
using CL.Hardware.ICCard;
using Models.HuiYuan;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Tools;
using Xunit;

namespace CalriVo.Tests
{
    /// <summary>
    /// The member centre (会员 → FormMbInfo): find, add, edit, issue cards and top up, through the
    /// forms' own methods; where a job ends in a message box, through what it calls.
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

        private static TDMbTypeInfoCard Member(string phone)
        {
            return new ActMbInfo().GetMbByPhone(phone, "Y").entity.Single();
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

            // What AddNew sends and reloads (it ends in a message box).
            var save = new TDMbInfo
            {
                TAccount = 1001, WarehouseID = "00", MbNo = Text(centre, "tbMbNo"), MbName = Text(centre, "tbMbName"),
                Mbtype = F<ComboBox>(centre, "cbMbType").SelectedValue.ToString(), CardState = "正常", MbSex = "男",
                MbMobile = "13700137003", MbCardNo = Text(centre, "tbMbCardNo"), DeliveryCardFlag = "N", MbExt = "HQ",
            };
            var saved = new ActMbInfo().UpdateMbInfo(save);
            Assert.True(saved.isSucceed, saved.message);
            centre.mbTypeInfoCard = new ActMbInfo().GetOneMbInfoByMbInfoTId(saved.entity).entity;
            Do(centre, "SetLoadEmptyMode");
            Do(centre, "BindMbInfo");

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

            // What EditOne does with the edited name (it ends in a message box).
            var save = JsonConvert.DeserializeObject<TDMbInfo>(JsonConvert.SerializeObject(centre.mbTypeInfoCard.mbInfo));
            save.MbName = "Li Xiaohong";
            Assert.True(new ActMbInfo().UpdateMbInfo(save).isSucceed);
            centre.mbTypeInfoCard = new ActMbInfo().GetOneMbInfoByMbInfoTId(save.TId + "").entity;
            Do(centre, "SetLoadEmptyMode");
            Do(centre, "BindMbInfo");

            Assert.Equal("Li Xiaohong", Text(centre, "tbMbName"));
            Assert.Equal("8800002", Text(centre, "tbMbCardNo"));
            Assert.Equal("500.00", Text(centre, "tbMbAmt"));
        }

        /// <summary>
        /// AddNew (and EditOne): a bad number is refused; with icCardUniqueMobileNo a number is free when
        /// GetMbByPhone fails with "会员不存在或不可用", and taken when a hit has exactly that mobile.
        /// </summary>
        [Fact]
        public void UniqueMobile_FreeNumbersPass_TakenOnesAreFound()
        {
            Assert.Equal("Y", Till.myBaseInfo.icCardUniqueMobileNo);
            Assert.False(NumHelper.IsMobilePhone("12345"));
            Assert.True(NumHelper.IsMobilePhone("13700137003"));

            var free = new ActMbInfo().GetMbByPhone("13700137003", "Y");
            Assert.False(free.isSucceed);
            Assert.True(free.message.IndexOf("会员不存在或不可用") >= 0, free.message);
            Assert.Contains(new ActMbInfo().GetMbByPhone("13800138001", "Y").entity, m => m.mbInfo.MbMobile == "13800138001");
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

            centre.readCardID = "8800005";
            Assert.True(new ActMbInfo().AddmbCardFK("M0005", centre.readCardID).isSucceed);
            centre.mbTypeInfoCard = new ActMbInfo().GetOneMbInfoByMbInfoTId(centre.mbTypeInfoCard.mbInfo.TId + "").entity;
            Do(centre, "SetLoadEmptyMode");
            Do(centre, "BindMbInfo");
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
            var mb = NewMember("M0006");
            Assert.True(new ActMbInfo().AddmbCardFK(mb.mbInfo.MbNo, mb.mbInfo.MbNo).isSucceed);
            var issued = IcCardHelper.IcFaKa(mb, Till.myBaseInfo.IcCardPrivateKey, "YCCY");
            Assert.True(issued.IsDefaultBizSuccess, issued.Message);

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
            Assert.Equal(1, new SQLiteDB().BaseInt("select count(1) from pos_tranpay where SellWay = 'M'").Data);
            Assert.Equal(1, new SQLiteDB().BaseInt("select count(1) from pos_mbCardFlow").Data);
        }

        /// <summary>FaKa's layout, as ReadCardID checks it; an issued card cannot be issued again.</summary>
        [Fact]
        public void IcCardLayout_KeyMarkNumberAndZeroValue_ReadOnlyWithTheStoresKey()
        {
            MWRFMTR350Card.LayBlankCard();
            var mb = Member("13800138001");
            Assert.True(IcCardHelper.IcFaKa(mb, "CV2026KEY", "YCCY").IsDefaultBizSuccess);

            var card = JObject.Parse(File.ReadAllText(MWRFMTR350Card.CardFile));
            Assert.Equal("Y|CV2026KEY", (string)card["Blocks"]["0,1"]);
            Assert.Equal("YCCY", (string)card["Blocks"]["0,2"]);
            Assert.Equal("M0001", (string)card["Blocks"]["1,0"]);
            Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), (string)card["Blocks"]["1,2"]);
            Assert.Equal(0, (int)card["Values"]["2,0"]);
            Assert.All(new[] { "0", "1", "2" }, s => Assert.Equal(new MWRFMTR350Card().DefaultKey, (string)card["Keys"][s]));

            IcCardHelper.Connect(); IcCardHelper.SearchCard();
            Assert.Equal("M0001", IcCardHelper.ReadCardID("CV2026KEY").Data);
            Assert.False(IcCardHelper.ReadCardID("OTHERKEY").IsDefaultBizSuccess);
            IcCardHelper.CloseConnect();
            Assert.False(IcCardHelper.IcFaKa(mb, "CV2026KEY", "YCCY").IsDefaultBizSuccess);
        }

        /// <summary>BtnCash_Click → FormLoading → MbAddAmt: 100 paid with the seed scheme CZ01 (100 and more: 20).</summary>
        [Fact]
        public void TopUpCash_BooksTheRowAndFlow_OpensTheDrawer_SendsTheSms_AndTheServerHasTheBalance()
        {
            Setting("SysSet", "SendMbSms", "Y");
            // A drawer needs a printer name; the slip is left out (结账打印 off), as it was looked at in the program.
            Setting("SysSet", "PrinterName", "PDF");
            Setting("BaseSet", "PrintType", "N");
            OpenShift();
            var m = Member("13800138001");
            decimal addAmt = 100M + FormMbAddAmt.GetGiveAmt(m.mbType, 100M);
            Assert.Equal(120M, addAmt);

            var rslt = Till.MbAddAmt(m.mbType, m.mbInfo, "A", addAmt, 100M, 200M, 0M);
            Assert.True(rslt.IsDefaultBizSuccess, rslt.Message);

            var db = new SQLiteDB();
            Assert.Equal(120, db.BaseInt("select cast(PayAmt as int) from pos_tranpay where SellWay = 'M' and CardNo = '8800001'").Data);
            Assert.Equal(100, db.BaseInt("select cast(RealAmt as int) from pos_mbCardFlow where CardID = '8800001' and AddType = 'A'").Data);
            Assert.Contains("27,112,0,128,128", File.ReadAllText(Path.Combine(Dir, "Drawcash.log")));
            // Uploaded before MbAddAmt returns, so FormMbInfo's reload shows the new balance.
            Assert.Equal(320M, ServerAmt("8800001"));
            for (int i = 0; i < 50 && Server.State.Received("sms").Count == 0; i++) System.Threading.Thread.Sleep(100);
            Assert.Contains("320.00", (string)Server.State.Received("sms").Single()["Content"]);
        }
    }
}
