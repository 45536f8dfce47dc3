/*
 * Runs the member top-up dialog. The constructor copies the member, the member type and the card's
 * balance and points from FormMbInfo. While the cashier types an amount, on the keyboard or the
 * on-screen keypad, the form shows a live preview of the bonus, the amount credited and the
 * balance after the top-up. The cash or scan button checks the amount and the shift, and for chip
 * cards reloads cardYE from the card. It then works out the amount credited and opens FormLoading
 * or FormOneText modally. Once that dialog closes, AfterAddAmt reads mbAddAmtRslt to decide
 * whether to close this form with OK or show the failure.
 */
using BLL.HuiYuan;
using CL.BaseModel;
using JalriTia.Extension;
using Models.HuiYuan;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Tools;

namespace CalriVo
{
    /// <summary>
    /// 会员充值
    /// The member comes from the member centre (FormMbInfo). The amount paid is typed in, the bonus
    /// comes from the member type's top-up scheme, and the amount credited is paid plus bonus.
    /// </summary>
    public partial class FormMbAddAmt : FormBase
    {
        /// <summary>
        /// Taken from FormMbInfo; it supplies myBaseInfo (app name, IC card settings) and the shift
        /// check.
        /// </summary>
        public FormWeight formAIFood;
        /// <summary>
        /// Written by FormLoading (or by FormOneText when the payment code is rejected); null means
        /// the top-up was not carried out.
        /// </summary>
        public Rslt<string> mbAddAmtRslt;

        /// <summary>
        /// May be null; Load then shows mbInfo.TypeName instead, and GetGiveAmt returns no bonus.
        /// </summary>
        private TDMbType mbType;
        private TDMbInfo mbInfo;
        /// <summary>
        /// Starts as the balance from FormMbInfo's card record; for chip cards CheckBeforeAddAmt
        /// replaces it with the balance read from the card.
        /// </summary>
        private decimal cardYE;
        private decimal cardScore;

        public FormMbAddAmt(FormMbInfo formMbInfo)
        {
            InitializeComponent();
            this.formAIFood = formMbInfo.formAIFood;
            this.formAIFood.SetAllBackColor(this);

            this.mbType = formMbInfo.mbTypeInfoCard.mbType;
            this.mbInfo = formMbInfo.mbTypeInfoCard.mbInfo;
            TDMbCard mbCard = formMbInfo.mbTypeInfoCard.mbCard;
            // A missing card or a null amount counts as 0, and the same goes for the score on the
            // next line.
            this.cardYE = (mbCard == null || mbCard.CardCurrAmt == null) ? 0M : mbCard.CardCurrAmt.Value;
            this.cardScore = (mbCard == null || mbCard.CardCurrScore == null) ? 0M : mbCard.CardCurrScore.Value;
        }

        private void FormMbAddAmt_Load(object sender, EventArgs e)
        {
            this.Text = "会员充值";
            lbMbName.Text = mbInfo.MbName;
            lbMbNo.Text = mbInfo.MbNo;
            lbCardNo.Text = mbInfo.MbCardNo;
            lbMbType.Text = mbType == null ? mbInfo.TypeName : mbType.TypeName;
            lbCardYE.Text = cardYE.ToString("0.00");
            lbCardScore.Text = cardScore.ToString("0.00");
            // ShowAmt is called directly after this because setting an already empty Text may not
            // raise TextChanged.
            tbPayAmt.Text = "";
            ShowAmt();
            this.ActiveControl = tbPayAmt;
        }

        #region 金额

        private void TbPayAmt_TextChanged(object sender, EventArgs e)
        {
            ShowAmt();
        }

        /// <summary>
        /// Shows bonus, amount credited and the balance after the top-up for the amount typed.
        /// </summary>
        private void ShowAmt()
        {
            decimal payAmt;
            // Empty, non-numeric, zero or negative input shows no bonus and the current balance.
            // Example: cardYE 50, typed 100, bonus 20 gives credited 120 and balance after 170.
            if (!decimal.TryParse(tbPayAmt.Text.Trim(), out payAmt) || payAmt <= 0)
            {
                lbGiveAmt.Text = "0.00";
                lbAddAmt.Text = "0.00";
                lbYeAfter.Text = cardYE.ToString("0.00");
                return;
            }
            // GetGiveAmt queries the scheme again on every text change.
            decimal giveAmt = GetGiveAmt(mbType, payAmt);
            lbGiveAmt.Text = giveAmt.ToString("0.00");
            lbAddAmt.Text = (payAmt + giveAmt).ToString("0.00");
            lbYeAfter.Text = (cardYE + payAmt + giveAmt).ToString("0.00");
        }

        private void TbPayAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control keys such as Backspace are let through unfiltered.
            if (char.IsControl(e.KeyChar))
            {
                return;
            }
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != '.')
            {
                e.Handled = true;
                return;
            }
            // Builds the text as it would be after the key replaces the selection. Example: "12.5"
            // with "5" selected and "0" typed gives "12.0"; the key is dropped if
            // FormXianJin.IsAmtText refuses the result.
            string newText = tbPayAmt.Text.Remove(tbPayAmt.SelectionStart, tbPayAmt.SelectionLength).Insert(tbPayAmt.SelectionStart, e.KeyChar.ToString());
            if (!FormXianJin.IsAmtText(newText))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// 键盘点击
        /// </summary>
        private void KeyBoxButtonClick(object sender, EventArgs e)
        {
            // Shared by the keypad buttons, which are told apart by Name; any button other than
            // back and clear adds its Text.
            Button btn = (Button)sender;
            switch (btn.Name)
            {
                case "btnAmt_Back":
                    if (tbPayAmt.Text.Length > 0)
                    {
                        tbPayAmt.Text = tbPayAmt.Text.Substring(0, tbPayAmt.Text.Length - 1);
                    }
                    break;
                case "btnAmt_Clear":
                    tbPayAmt.Text = "";
                    break;
                default:
                    // If the whole text is selected, the key replaces it; otherwise the key is
                    // appended at the end, wherever the caret is.
                    string newText = tbPayAmt.SelectionLength == tbPayAmt.Text.Length ? btn.Text : tbPayAmt.Text + btn.Text;
                    if (FormXianJin.IsAmtText(newText))
                    {
                        tbPayAmt.Text = newText;
                    }
                    break;
            }
            // Moving the caret to the end keeps the box in step with the append-at-end behaviour
            // above.
            tbPayAmt.Focus();
            tbPayAmt.SelectionStart = tbPayAmt.Text.Length;
            tbPayAmt.SelectionLength = 0;
        }


        /// <summary>
        /// 取得充值金额
        /// </summary>
        private bool GetPayAmt(out decimal payAmt)
        {
            // Uses the same parse rule as ShowAmt, so an amount previewed as 0 is also refused
            // here.
            if (!decimal.TryParse(tbPayAmt.Text.Trim(), out payAmt) || payAmt <= 0)
            {
                MessageBox.Show("请输入充值金额", formAIFood.myBaseInfo.AppName);
                tbPayAmt.Focus();
                return false;
            }
            return true;
        }

        #endregion

        #region 充值

        /// <summary>
        /// 现金充值
        /// </summary>
        private void BtnCash_Click(object sender, EventArgs e)
        {
            decimal payAmt;
            // The amount is checked before CheckBeforeAddAmt, so the shift check and the card read
            // only happen once a valid amount exists.
            if (!GetPayAmt(out payAmt) || !CheckBeforeAddAmt())
            {
                return;
            }
            // The bonus is recomputed at click time rather than read from the label.
            decimal addAmt = payAmt + GetGiveAmt(mbType, payAmt);

            // Cleared so that a result from an earlier attempt is not mistaken for this one.
            mbAddAmtRslt = null;
            FormLoading formLoading = new FormLoading(this, formAIFood, mbType, mbInfo, payAmt, addAmt, "A", cardYE, cardScore, "", FormLoading.WorkMode.MbCardAdd);
            // Modal; AfterAddAmt runs only after the loading dialog closes.
            formLoading.ShowDialog(this);
            formLoading.Dispose();
            AfterAddAmt();
        }

        /// <summary>
        /// 扫码充值：扫付款码后由 FormMobilePay 收款，再由 FormLoading 充值
        /// </summary>
        private void BtnScan_Click(object sender, EventArgs e)
        {
            decimal payAmt;
            if (!GetPayAmt(out payAmt) || !CheckBeforeAddAmt())
            {
                return;
            }
            // Checked after the shift and card checks and before the payment dialog opens.
            if (!Tools.http.WebConnectHelper.IsOnLine())
            {
                MessageBox.Show("您的电脑处于断网状态,无法使用移动支付方式!", formAIFood.myBaseInfo.AppName);
                return;
            }
            decimal addAmt = payAmt + GetGiveAmt(mbType, payAmt);

            mbAddAmtRslt = null;
            FormOneText formOneText = new FormOneText(this, FormOneTextType.MobilePayForMbAmtAdd, mbType, mbInfo, payAmt, addAmt, cardYE, cardScore);
            formOneText.ShowDialog(this);
            formOneText.Dispose();
            AfterAddAmt();
        }

        /// <summary>
        /// Checks the shift, and for a chip card takes the balance from the card
        /// itself, before any money is taken.
        /// </summary>
        private bool CheckBeforeAddAmt()
        {
            // A failed shift check stops the top-up before the card reader is touched.
            var shiftRslt = formAIFood.CheckShift();
            if (!shiftRslt.IsDefaultBizSuccess)
            {
                MessageBox.Show(shiftRslt.Message, formAIFood.myBaseInfo.AppName);
                return false;
            }
            // For other cards, cardYE stays at the value taken from the server record in the
            // constructor.
            if (UseIcCardChip(formAIFood, mbInfo))
            {
                Rslt<decimal> yeRslt = ReadIcCardYE(formAIFood, mbInfo.MbCardNo);
                if (!yeRslt.IsDefaultBizSuccess)
                {
                    MessageBox.Show(yeRslt.Message, formAIFood.myBaseInfo.AppName);
                    return false;
                }
                // The preview is refreshed so the balance after the top-up is based on the card's
                // own balance.
                cardYE = yeRslt.Data;
                lbCardYE.Text = cardYE.ToString("0.00");
                ShowAmt();
            }
            return true;
        }

        private void AfterAddAmt()
        {
            // null: the cashier cancelled before anything was charged or credited.
            if (mbAddAmtRslt == null)
            {
                return;
            }
            // On failure the form stays open so the cashier can try again.
            if (!mbAddAmtRslt.IsDefaultBizSuccess)
            {
                MessageBox.Show("充值失败:\r\n" + mbAddAmtRslt.Message, formAIFood.myBaseInfo.AppName);
                return;
            }
            // Setting OK tells the caller the top-up succeeded; BtnCancel closes without setting
            // it.
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region 充值公共方法

        /// <summary>
        /// 按会员类型的充值方案(tbl_soluMaster/tbl_soluDetail, 类型SLMbA)计算赠送金额。
        /// The detail whose amount range holds payAmt and has the highest start amount wins; a
        /// missing end amount (or 0) means no upper limit. No scheme, or a scheme outside its dates,
        /// gives no bonus.
        /// </summary>
        public static decimal GetGiveAmt(TDMbType mbType, decimal payAmt)
        {
            // No member type, no scheme code, or a non-positive amount gives no bonus without
            // querying anything.
            if (mbType == null || mbType.AddSolu.IsNullOrEmpty() || payAmt <= 0)
            {
                return 0M;
            }
            ActSoluInfo actSolu = new ActSoluInfo();
            Rslt<TDSoluMaster> masterRslt = actSolu.GetOneMasterForMbAdd(mbType.AddSolu);
            if (!masterRslt.IsDefaultBizSuccess)
            {
                return 0M;
            }
            // Only dates are compared, so both the start day and the end day count as inside the
            // scheme.
            DateTime today = DateTime.Now.Date;
            if (masterRslt.Data.StartDate != null && today < masterRslt.Data.StartDate.Value.Date)
            {
                return 0M;
            }
            if (masterRslt.Data.EndDate != null && today > masterRslt.Data.EndDate.Value.Date)
            {
                return 0M;
            }
            Rslt<List<TDSoluDetail>> detailRslt = actSolu.GetDetailListMbAdd(mbType.AddSolu);
            if (!detailRslt.IsDefaultBizSuccess)
            {
                return 0M;
            }
            // Example with details [0–100 → 5], [100–none → 20], [50–200 → 10] and payAmt 100: all
            // three match, and the one starting at 100 wins, giving 20. On equal start amounts the
            // first match is kept, since the comparison is strict.
            TDSoluDetail best = null;
            foreach (TDSoluDetail detail in detailRslt.Data)
            {
                decimal startAmt = detail.StartAmt ?? 0M;
                decimal endAmt = detail.EndAmt ?? 0M;
                // Both bounds are inclusive; a null start counts as 0.
                if (payAmt < startAmt || (endAmt > 0 && payAmt > endAmt))
                {
                    continue;
                }
                if (best == null || startAmt > (best.StartAmt ?? 0M))
                {
                    best = detail;
                }
            }
            // No matching detail, or a null or negative bonus, gives 0.
            if (best == null || best.SoluAmt == null || best.SoluAmt.Value < 0)
            {
                return 0M;
            }
            return best.SoluAmt.Value;
        }

        /// <summary>
        /// 充值时是否要写IC卡(与 FormWeight.MbAddAmt 写卡的条件相同)
        /// </summary>
        public static bool UseIcCardChip(FormWeight formAIFood, TDMbInfo mbInfo)
        {
            // True only when IcCard_Using is "2", cards are not treated as magnetic cards, and
            // MbExt is not "WX" in any letter case; a null MbExt counts as a chip card.
            return formAIFood.myBaseInfo.IcCard_Using == "2" && !formAIFood.myBaseInfo.SPC_IcCardAsMagcard
                && (mbInfo.MbExt == null || mbInfo.MbExt.ToUpper() != "WX");
        }

        /// <summary>
        /// 读IC卡内余额，并核对卡号。The card write checks the new balance against this value, so
        /// it must come from the card and not from the server record.
        /// </summary>
        public static Rslt<decimal> ReadIcCardYE(FormWeight formAIFood, string cardNo)
        {
            try
            {
                // The steps run in order: connect, find the card, read its ID with the private
                // key, match the ID to cardNo, then read the amount. The first failure returns an
                // error result with 0.
                Rslt<bool> rsltConnect = IcCardHelper.Connect();
                if (!rsltConnect.Data)
                {
                    return new Rslt<decimal>().BizErrorRslt(rsltConnect.Message, 0M);
                }
                rsltConnect = IcCardHelper.SearchCard();
                if (!rsltConnect.Data)
                {
                    return new Rslt<decimal>().BizErrorRslt(rsltConnect.Message, 0M);
                }
                Rslt<string> rsltReadID = IcCardHelper.ReadCardID(formAIFood.myBaseInfo.IcCardPrivateKey);
                if (!rsltReadID.IsDefaultBizSuccess)
                {
                    return new Rslt<decimal>().BizErrorRslt(rsltReadID.Message, 0M);
                }
                // An exact string match is required, so any other card on the reader stops the
                // top-up.
                if (rsltReadID.Data != cardNo)
                {
                    return new Rslt<decimal>().BizErrorRslt("读卡器上的卡不是该会员的卡,请放置会员卡[" + cardNo + "]", 0M);
                }
                // Returned as is, so a failed amount read reaches CheckBeforeAddAmt as a failure.
                return IcCardHelper.ReadCardAmt();
            }
            catch (Exception ex)
            {
                // Exceptions become an error result, so the caller shows a message instead of
                // crashing.
                return new Rslt<decimal>().BizErrorRslt(ex.Message, 0M);
            }
            finally
            {
                // Runs on every path, including early returns and exceptions, so the reader is
                // released each time.
                IcCardHelper.CloseConnect();
            }
        }

        #endregion
    }
}
