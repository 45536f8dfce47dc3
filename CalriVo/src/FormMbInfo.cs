/*
 * Lets an operator look up a member by search text or by an IC card, then view, edit or add a
 * member, issue the member a card and open a top-up dialog. The shared state is mbTypeInfoCard,
 * the member on screen: null means nothing is loaded, and btnSave_Click treats null as "add" and
 * non-null as "edit". Screen state is built in layers. SetLoadEmptyMode resets and disables
 * everything, and the read, edit or add mode then enables only what it needs. After every
 * successful server change the code fetches the member again by TId, then calls SetLoadEmptyMode
 * and then BindMbInfo. Child dialogs get this form and pass results back through its public
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Tools;
using Models;
using CL.BaseModel;
using Models.HuiYuan;
using BLL;
using BLL.HuiYuan;
using JalriTia.Extension;
using JalriTia.Tool;
using Newtonsoft.Json;

namespace CalriVo
{
    public partial class FormMbInfo : Form
    {
        /// <summary>
        /// Host form. Every message box title, card-medium setting, warehouse id and ini write is
        /// read through its myBaseInfo and iniFile, so it must be set before Load runs.
        /// </summary>
        public FormWeight formAIFood;
        public FormMbInfo(FormWeight formAIFood)
        {
            InitializeComponent();
            this.formAIFood = formAIFood;
        }
        /// <summary>
        /// Set while the FormOneText dialog is open during manual card issuing. It is cleared to
        /// empty just before that dialog opens, so an empty value afterwards means no card number
        /// was entered.
        /// </summary>
        public string readCardID;
        /// <summary>
        /// Full member type list from the server. It stays the lookup source for save checks and
        /// the rights text, even while add mode binds the combo to a filtered copy. It starts empty
        /// so Count checks work before Load.
        /// </summary>
        List<TDMbType> mbTypeList = new List<TDMbType>();
        /// <summary>
        /// Results of the last search. This form is passed to FormMbInfoList when a search does not
        /// return exactly one match.
        /// </summary>
        public List<TDMbTypeInfoCard> mbTypeInfoCardList;
        /// <summary>
        /// Member bundle (info, card, type) currently shown. Null means no member is loaded.
        /// </summary>
        public TDMbTypeInfoCard mbTypeInfoCard;
        #region 初始化

        /// <summary>
        /// Types must be loaded first, because empty mode picks the default type index from
        /// mbTypeList.
        /// </summary>
        private void FormMbInfo_Load(object sender, EventArgs e)
        {
            // 加载会员类型
            LoadMbType();

            // 加载会员信息-空模式
            SetLoadEmptyMode();
        }

        /// <summary>
        /// 加载会员类型
        /// </summary>
        private void LoadMbType()
        {
            Rslt<List<TDMbType>> result = new ActMbType().GetAll();
            // A failed load only shows the message. The code then carries on, and the
            // null-coalescing fallback keeps the combo bound to an empty list instead of null.
            if (!result.IsDefaultBizSuccess)
            {
                MessageBox.Show(result.Message, formAIFood.myBaseInfo.AppName);
            }
            mbTypeList = result.Data ?? new List<TDMbType>();

            // After binding, SelectedValue yields TypeID. AddNew and cbMbType_SelectedIndexChanged
            // compare that value against mbTypeList entries.
            cbMbType.DataSource = mbTypeList;
            cbMbType.DisplayMember = "TypeName";
            cbMbType.ValueMember = "TypeID";
        }

        /// <summary>
        /// 加载会员信息-空模式
        /// </summary>
        private void SetLoadEmptyMode()
        {
            // Base state used before every bind and before add mode. Every member field is cleared
            // and disabled, and the search and add controls are re-enabled.
            tbSearch.Text = String.Empty;
            tbSearch.Enabled = true;
            btnSearch.Enabled = true;
            btnReadIcCard.Enabled = true;
            btnAdd.Enabled = true;
            // Edit is left enabled but hidden. Read mode makes it visible only once a member is
            // loaded.
            btnEdit.Enabled = true;
            btnEdit.Visible = false;
            // Rebinding the full list undoes the filtered list that add mode put in the combo.
            cbMbType.DataSource = mbTypeList;
            // Only the group box's direct children are touched. The search box and buttons outside
            // it are set above.
            foreach (Control control in groupBoxMbInfo.Controls)
            {
                // Disabling tbMbPhone fires tbMbPhone_EnabledChanged, which relabels the cancel
                // button back to exit.
                if (control is TextBox)//文本框
                {
                    ((TextBox)control).Text = String.Empty;
                    ((TextBox)control).BackColor = System.Drawing.Color.White;
                    ((TextBox)control).Enabled = false;
                }
                else if (control is ComboBox)//下拉框
                {
                    ComboBox cb = (ComboBox)control;
                    cb.BackColor = System.Drawing.Color.White;
                    cb.Enabled = false;
                    if (cb == cbMbType)
                    {
                        // With no types, index -1 avoids an out-of-range selection.
                        if (mbTypeList.Count == 0)
                        {
                            cb.SelectedIndex = -1;
                        }
                        else if (Tools.TDConfig.MbAddDefaultType.IsNullOrEmpty())
                        {
                            cb.SelectedIndex = 0;
                        }
                        else
                        {
                            // Finds the configured default TypeID and keeps 0 if it is absent. For
                            // example, types [A,B,C] with default "B" give index 1, and default
                            // "Z" gives 0.
                            int defaultIndex = 0;
                            for (int i = 0; i < mbTypeList.Count; i++)
                            {
                                if (Tools.TDConfig.MbAddDefaultType == mbTypeList[i].TypeID)
                                {
                                    defaultIndex = i;
                                    break;
                                }
                            }
                            cb.SelectedIndex = defaultIndex;
                        }
                    }
                    else
                    {
                        // Sex and card state go to their first designer item.
                        cb.SelectedIndex = 0;
                    }
                }
                else if (control is DateTimePicker)//日期控件
                {
                    DateTimePicker dtp = (DateTimePicker)control;
                    dtp.BackColor = System.Drawing.Color.White;
                    dtp.Enabled = false;
                    if (dtp == dateTimePickerMbBirthday)
                    {
                        // Birthday has no stored value here, so it shows the current moment.
                        dtp.Value = DateTime.Now;
                    }
                    else if (dtp == dateTimePickerMbDateLimit)
                    {
                        // Expiry defaults to two years from now. Going to a yyyy-MM-dd string and
                        // back keeps only the date part, so a time of 15:30 becomes midnight two
                        // years on.
                        dtp.Value = DateTime.Now.AddYears(2).ToString("yyyy-MM-dd").ConvertToDateTime(DateTime.Now);
                    }
                }
            }

            // The quick-add flag is restored from config but stays hidden. Only add mode shows it.
            checkBoxOnlyMbMobile.Checked = Tools.TDConfig.AddMbOnlyMbMobile;
            checkBoxOnlyMbMobile.Visible = false;

            // All action panels are hidden here, and read mode shows them again according to the
            // member's state.
            panelFaKa.Visible = false;
            panelAddAmt.Visible = false;
            panelSave.Visible = false;
        }

        /// <summary>
        /// 加载会员信息-阅读模式
        /// </summary>
        private void SetLoadReadMode()
        {
            // Called only from BindMbInfo after its null check, so mbTypeInfoCard is set. mbType
            // is read only after the first two conditions hold.
            TDMbInfo mbInfo = mbTypeInfoCard.mbInfo;
            TDMbType mbType = mbTypeInfoCard.mbType;
            if (mbInfo != null)
            {
                btnEdit.Visible = true;
                // Card issuing is offered only for members not yet issued ("N") whose state is
                // "正常". Top-up needs an issued card ("Y"), the same state, and a type with AmtFlag
                // "Y". The two panels can never show together because the flags differ.
                if (mbInfo.DeliveryCardFlag == "N" && mbInfo.CardState == "正常")
                {
                    panelFaKa.Visible = true;
                }
                if (mbInfo.DeliveryCardFlag == "Y" && mbInfo.CardState == "正常" && mbType.AmtFlag == "Y")
                {
                    panelAddAmt.Visible = true;
                }
            }
        }

        /// <summary>
        /// 加载会员信息-修改模式
        /// </summary>
        private void SetLoadEditMode()
        {
            // Entered from read mode. The search, IC and add controls are locked so the member on
            // screen cannot change mid-edit.
            TDMbInfo mbInfo = mbTypeInfoCard.mbInfo;

            tbSearch.Enabled = false;
            btnSearch.Enabled = false;
            btnReadIcCard.Enabled = false;
            btnAdd.Enabled = false;
            btnEdit.Enabled = false;

            foreach (Control control in groupBoxMbInfo.Controls)
            {
                if (control is TextBox)//文本框
                {
                    TextBox tb = (TextBox)control;
                    // Member number, card number, balance, score, rights, create date and issue
                    // flag stay read-only. Phone, name and respect name become editable.
                    if (tb != tbMbNo && tb != tbMbCardNo && tb != tbMbAmt && tb != tbMbScore && tb != tbMbTypeSellWayExt && tb != tbCreateDate && tb != tbDeliveryCardFlag)
                    {
                        tb.Enabled = true;
                    }
                }
                else if (control is ComboBox)//下拉框
                {
                    ComboBox cb = (ComboBox)control;
                    // The type combo is never enabled here, so a member's type cannot change on
                    // edit. Card state is editable unless the member is already "作废".
                    if (cb == cbMbSex)
                    {
                        cb.Enabled = true;
                    }
                    else if (cb == cbCardState && mbInfo.CardState != "作废")
                    {
                        cb.Enabled = true;
                    }
                }
                else if (control is DateTimePicker)//日期控件
                {
                    DateTimePicker dtp = (DateTimePicker)control;
                    dtp.Enabled = true;
                }
            }

            // Showing save while tbMbPhone is enabled makes the cancel button read "取消", and
            // cancelling returns to the read view.
            panelFaKa.Visible = false;
            panelAddAmt.Visible = false;
            panelSave.Visible = true;
        }

        /// <summary>
        /// 加载会员信息-新增模式
        /// </summary>
        private void SetLoadAddMode()
        {
            // Runs right after SetLoadEmptyMode in btnAdd_Click, so every control starts cleared
            // and disabled.
            tbSearch.Enabled = false;
            btnSearch.Enabled = false;
            btnReadIcCard.Enabled = false;
            btnAdd.Enabled = false;
            btnEdit.Visible = false;
            foreach (Control control in groupBoxMbInfo.Controls)
            {
                if (control is TextBox)//文本框
                {
                    TextBox tb = (TextBox)control;
                    // Balance, score, rights, create date and issue flag stay read-only. The card
                    // number box is enabled only when IcCard_Using is "1"; in the other modes it
                    // stays disabled and empty.
                    if (tb != tbMbAmt
                        && tb != tbMbScore
                        && tb != tbMbTypeSellWayExt && tb != tbCreateDate && tb != tbDeliveryCardFlag)
                    {
                        if (tb == tbMbCardNo)
                        {
                            if (formAIFood.myBaseInfo.IcCard_Using == "1")
                            {
                                tb.Enabled = true;
                            }
                        }
                        else
                        {
                            tb.Enabled = true;
                        }
                    }
                }
                else if (control is ComboBox)//下拉框
                {
                    // Every combo is enabled, including the type combo.
                    ComboBox cb = (ComboBox)control;
                    cb.Enabled = true;
                }
                else if (control is DateTimePicker)//日期控件
                {
                    DateTimePicker dtp = (DateTimePicker)control;
                    dtp.Enabled = true;
                }
            }

            // Prefills the display-only fields that a new member will have.
            tbDeliveryCardFlag.Text = "未发卡";
            tbCreateDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
            // Offers only types with AmtFlag "Y" and MbCardProp other than "WX", whose LcMbFlag is
            // 0 or is 1 with this store's WarehouseID. mbTypeList itself keeps every type.
            var selectedMbType = mbTypeList.Where(type => type.AmtFlag == "Y" && type.MbCardProp != "WX" && (type.LcMbFlag == 0 || (type.LcMbFlag == 1 && type.WarehouseID == formAIFood.myBaseInfo.WarehouseId))).ToList();
            cbMbType.DataSource = selectedMbType;
            // Same default rule as empty mode, but indexed into the filtered list, so the position
            // can differ from the full list.
            if (Tools.TDConfig.MbAddDefaultType.IsNullOrEmpty())
            {
                cbMbType.SelectedIndex = 0;
            }
            else
            {
                int defaultIndex = 0;
                for (int i = 0; i < selectedMbType.Count; i++)
                {
                    if (Tools.TDConfig.MbAddDefaultType == selectedMbType[i].TypeID)
                    {
                        defaultIndex = i;
                        break;
                    }
                }
                cbMbType.SelectedIndex = defaultIndex;
            }

            // Only add mode shows the quick-add option, which tbMbPhone_Leave and AddNew read.
            checkBoxOnlyMbMobile.Visible = true;

            panelFaKa.Visible = false;
            panelAddAmt.Visible = false;
            panelSave.Visible = true;
        }

        /// <summary>
        /// 搜索框enter事件
        /// </summary>
        private void tbSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter with non-blank text runs the same search as the query button.
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                if (!tbSearch.Text.Trim().IsNullOrEmpty())
                {
                    GetMbList(tbSearch.Text.Trim());
                }
            }
        }

        /// <summary>
        /// 搜索会员
        /// </summary>
        private void GetMbList(string searchVal)
        {
            if (searchVal.IsNullOrEmpty())
            {
                return;
            }

            // The current member is cleared and the screen reset before the query, so a failed or
            // empty search leaves an empty form.
            mbTypeInfoCard = null;
            SetLoadEmptyMode();
            mbTypeInfoCardList = new List<TDMbTypeInfoCard>();
            try
            {
                // A failed lookup shows the server message, returns focus to the search box and
                // leaves mbTypeInfoCardList empty.
                Models.APIRslt<List<TDMbTypeInfoCard>> rslt = new ActMbInfo().GetMbByPhone(searchVal, "Y", "application/json");
                if (rslt.isSucceed == false)
                {
                    MessageBox.Show(rslt.message, formAIFood.myBaseInfo.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    tbSearch.Focus();
                    return;
                }
                mbTypeInfoCardList = rslt.entity;

                // 备注：
                // 为防止查询已有会员时，输入手机号回车之后，光标又会自动跳转到“手机号”输入框
                tbSearch.Text = "";

                // Exactly one match is bound at once. Zero or several matches open FormMbInfoList
                // with this form; a non-null mbTypeInfoCard after it closes counts as the chosen
                // member.
                if (mbTypeInfoCardList.Count == 1)
                {
                    mbTypeInfoCard = mbTypeInfoCardList[0];
                    BindMbInfo();
                }
                else
                {
                    FormMbInfoList formMbInfoList = new FormMbInfoList(this);
                    formMbInfoList.ShowDialog();
                    formMbInfoList.Dispose();
                    if (mbTypeInfoCard != null)
                    {
                        BindMbInfo();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, formAIFood.myBaseInfo.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 绑定会员信息
        /// </summary>
        private void BindMbInfo()
        {
            // The full list is rebound so SelectedValue can match any type, including ones the
            // add-mode filter hides.
            cbMbType.DataSource = mbTypeList;
            if (mbTypeInfoCard != null)
            {
                TDMbInfo mbInfo = mbTypeInfoCard.mbInfo;
                TDMbCard mbCard = mbTypeInfoCard.mbCard;
                TDMbType mbType = mbTypeInfoCard.mbType;

                new ActMbInfo().UpdateLocalMbName(mbInfo);

                cbMbType.SelectedValue = mbInfo.Mbtype;
                tbMbPhone.Text = mbInfo.MbMobile;
                tbMbNo.Text = mbInfo.MbNo;
                // A missing card gives an empty card number and shows "0" for balance and score.
                // Otherwise values use two decimals, so 12.5 shows as "12.50".
                tbMbCardNo.Text = mbCard == null ? "" : mbCard.CardID;
                tbMbName.Text = mbInfo.MbName;
                tbMbRespectName.Text = mbInfo.RespectName;
                cbCardState.SelectedItem = mbInfo.CardState;
                cbMbSex.SelectedItem = mbInfo.MbSex;
                dateTimePickerMbDateLimit.Text = mbInfo.MbDateLimit == null ? "" : mbInfo.MbDateLimit.Value.ToString("yyyy-MM-dd");
                dateTimePickerMbBirthday.Text = mbInfo.MbBirthday == null ? "" : mbInfo.MbBirthday.Value.ToString("yyyy-MM-dd");
                tbMbAmt.Text = mbCard == null ? "0" : (mbCard.CardCurrAmt == null ? "0" : mbCard.CardCurrAmt.Value.ToString("F2"));
                tbMbScore.Text = mbCard == null ? "0" : (mbCard.CardCurrScore == null ? "0" : mbCard.CardCurrScore.Value.ToString("F2"));
                tbMbTypeSellWayExt.Text = mbType == null ? "" : mbType.SellWayExt;
                tbCreateDate.Text = mbInfo.CreateDate == null ? "" : mbInfo.CreateDate.Value.ToString("yyyy-MM-dd");
                tbDeliveryCardFlag.Text = mbInfo.DeliveryCardFlagExt;

                // Fields are filled first, then read mode decides which actions to show.
                SetLoadReadMode();
            }
        }

        /// <summary>
        /// 修改会员
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            SetLoadEditMode();
        }

        /// <summary>
        /// tbMbPhone is enabled only in edit and add mode, so its Enabled state stands for "editing
        /// in progress". The cancel button caption follows it.
        /// </summary>
        private void tbMbPhone_EnabledChanged(object sender, EventArgs e)
        {
            if (tbMbPhone.Enabled)
            {
                btnCancel.Text = "取消";
            }
            else
            {
                btnCancel.Text = "退出";
            }
        }

        /// <summary>
        /// 取消按钮
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // While editing, cancel discards input by resetting and rebinding the member on
            // screen. In add mode mbTypeInfoCard is null, so the form stays empty. Outside editing
            // the button closes the form.
            if (tbMbPhone.Enabled)
            {
                SetLoadEmptyMode();
                if (mbTypeInfoCard != null)
                {
                    BindMbInfo();
                }
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// 添加会员
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Clearing the member makes the later save go to AddNew.
            mbTypeInfoCard = null;
            SetLoadEmptyMode();
            SetLoadAddMode();

            tbMbPhone.Focus();
        }

        /// <summary>
        /// 保存-新增/修改
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (mbTypeInfoCard == null)
            {
                AddNew();
            }
            else
            {
                EditOne();
            }
        }

        /// <summary>
        /// 新增一个会员
        /// </summary>
        private void AddNew()
        {
            // Each check below shows a message, focuses the offending control and returns before
            // anything is sent to the server.
            if ((cbMbType.Text).IsNullOrEmpty() || (cbMbType.SelectedValue.ToString()).IsNullOrEmpty())
            {
                MessageBox.Show("会员类型不可为空", formAIFood.myBaseInfo.AppName);
                cbMbType.Focus();
                return;
            }
            // Looks up the selected type in the full list and refuses "WX" types and types whose
            // AmtFlag is not "Y". The loop stops at the first TypeID match.
            for (int j = 0; j < mbTypeList.Count; j++)
            {
                if (mbTypeList[j].TypeID == cbMbType.SelectedValue.ToString())
                {
                    if (mbTypeList[j].MbCardProp == "WX")
                    {
                        MessageBox.Show("不可添加微会员", formAIFood.myBaseInfo.AppName);
                        cbMbType.Focus();
                        return;
                    }
                    if (mbTypeList[j].AmtFlag != "Y")
                    {
                        MessageBox.Show("只可添加储值卡", formAIFood.myBaseInfo.AppName);
                        cbMbType.Focus();
                        return;
                    }
                    break;
                }
            }

            // The chosen type is written to the ini key SysSet/MbAddDefaultType here, before the
            // remaining checks, so it is stored even if a later check stops the save.
            string mbTypeId = cbMbType.SelectedValue.ToString();
            formAIFood.iniFile.IniWriteValue("SysSet", "MbAddDefaultType", mbTypeId);

            string phone = tbMbPhone.Text.Trim();
            // A phone number is required only in quick-add. Otherwise it is optional, but it is
            // checked whenever one is given.
            if (checkBoxOnlyMbMobile.Checked && phone.IsNullOrEmpty())
            {
                MessageBox.Show("手机号不可为空", formAIFood.myBaseInfo.AppName);
                tbMbPhone.Focus();
                return;
            }
            if (!phone.IsNullOrEmpty())
            {
                if (!Tools.NumHelper.IsMobilePhone(phone))
                {
                    MessageBox.Show("手机号不合法", formAIFood.myBaseInfo.AppName);
                    tbMbPhone.Focus();
                    return;
                }

                // Runs only when icCardUniqueMobileNo is "Y". A failure whose message contains
                // "会员不存在或不可用" counts as no conflict, and any other failure aborts. Any returned
                // member whose mobile equals the number blocks the save.
                if (formAIFood.myBaseInfo.icCardUniqueMobileNo == "Y")
                {
                    Models.APIRslt<List<TDMbTypeInfoCard>> rsltmb = new ActMbInfo().GetMbByPhone(phone, "Y", "application/json");
                    if (rsltmb.isSucceed == false && rsltmb.message.IndexOf("会员不存在或不可用") < 0)
                    {
                        MessageBox.Show(rsltmb.message, formAIFood.myBaseInfo.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        tbMbPhone.Focus();
                        return;
                    }
                    if (rsltmb.entity != null && rsltmb.entity.Count > 0)
                    {
                        for (int i = 0; i < rsltmb.entity.Count; i++)
                        {
                            if (rsltmb.entity[i].mbInfo.MbMobile == phone)
                            {
                                MessageBox.Show("手机号已被占用", formAIFood.myBaseInfo.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                tbMbPhone.Focus();
                                return;
                            }
                        }
                    }
                }
            }

            // Member number is always required. Card number is required only when IcCard_Using is
            // "1", the only mode where add mode enables its box.
            string mbNo = tbMbNo.Text.Trim();
            if (mbNo.IsNullOrEmpty())
            {
                MessageBox.Show("会员编号不可为空", formAIFood.myBaseInfo.AppName);
                tbMbNo.Focus();
                return;
            }

            string cardNo = tbMbCardNo.Text.Trim();
            if (cardNo.IsNullOrEmpty() && formAIFood.myBaseInfo.IcCard_Using == "1")
            {
                MessageBox.Show("会员卡号不可为空", formAIFood.myBaseInfo.AppName);
                tbMbCardNo.Focus();
                return;
            }

            string name = tbMbName.Text.Trim();
            if (name.IsNullOrEmpty())
            {
                MessageBox.Show("会员名称不可为空", formAIFood.myBaseInfo.AppName);
                tbMbName.Focus();
                return;
            }

            // The spell name is built from the name through PinYinHelper.
            var mbSpellName = PinYinHelper.GetFirstPinYin(name);
            // Sex and card state are taken as display text, the same strings BindMbInfo selects
            // by.
            string cardState = cbCardState.Text;
            string mbSex = cbMbSex.Text;

            // 保存会员
            TDMbInfo saveMb = new TDMbInfo()
            {
                TAccount = Convert.ToInt32(formAIFood.myBaseInfo.TAccount),
                WarehouseID = "00",
                MbNo = mbNo,
                MbName = name,
                Mbtype = mbTypeId,
                CardState = cardState,
                MbSex = mbSex,
                MbMobile = phone,
                MbCardNo = cardNo,
                MbDateLimit = dateTimePickerMbDateLimit.Value,
                MbBirthday = dateTimePickerMbBirthday.Value,
                MbNumLimit = 9999999,
                DeliveryCardFlag = "N",
                Remark = "AI前台建立",
                CreateDate = DateTime.Now,
                CreateMan = Tools.TDConfig.LoginUserID,
                CanHoldAmt = 0,
                HaveHoldAmt = 0,
                MbExt = "HQ",
                MbSpellName = mbSpellName,
                RespectName = tbMbRespectName.Text.Trim(),
            };
            // The new record sets DeliveryCardFlag "N", so the member starts not issued and read
            // mode later offers card issuing. For an add, the string entity returned by
            // UpdateMbInfo is used as the id to fetch the saved member.
            Models.APIRslt<string> rsltsaveMb = new ActMbInfo().UpdateMbInfo(saveMb);
            if (rsltsaveMb.isSucceed == false)
            {
                MessageBox.Show(rsltsaveMb.message, formAIFood.myBaseInfo.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                // In quick-add the auto-filled number, card number and name are cleared.
                // tbMbPhone_Leave fills only empty fields, so it can fill them again next time
                // focus leaves the phone box.
                if (checkBoxOnlyMbMobile.Checked)
                {
                    tbMbNo.Text = "";
                    tbMbCardNo.Text = "";
                    tbMbName.Text = "";
                }
                return;
            }

            // 调取会员信息
            Models.APIRslt<TDMbTypeInfoCard> rsltMb = new ActMbInfo().GetOneMbInfoByMbInfoTId(rsltsaveMb.entity, "application/json");
            // Success reloads the saved member from the server. Empty mode followed by a bind
            // leaves the form in read mode showing the new member.
            if (rsltMb.isSucceed == false)
            {
                MessageBox.Show(rsltMb.message, formAIFood.myBaseInfo.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            mbTypeInfoCard = rsltMb.entity;

            SetLoadEmptyMode();
            BindMbInfo();

            MessageBox.Show("会员新增成功", formAIFood.myBaseInfo.AppName);
        }

        /// <summary>
        /// 修改一个会员
        /// </summary>
        private void EditOne()
        {
            // A JSON round-trip gives a separate copy, so changes to saveMb never touch
            // mbTypeInfoCard.mbInfo. If the update fails, the member on screen and Cancel's rebind
            // still use the old data.
            TDMbInfo saveMb = JsonConvert.DeserializeObject<TDMbInfo>(JsonConvert.SerializeObject(mbTypeInfoCard.mbInfo));

            string phone = tbMbPhone.Text.Trim();
            // An empty phone box keeps the stored mobile, so editing cannot clear a phone number.
            if (!phone.IsNullOrEmpty())
            {
                if (!Tools.NumHelper.IsMobilePhone(phone))
                {
                    MessageBox.Show("手机号不合法", formAIFood.myBaseInfo.AppName);
                    tbMbPhone.Focus();
                    return;
                }

                // Uniqueness is checked only when the number changes. A match blocks the save only
                // if it belongs to a member with a different MbNo.
                if (phone != saveMb.MbMobile && formAIFood.myBaseInfo.icCardUniqueMobileNo == "Y")
                {
                    Models.APIRslt<List<TDMbTypeInfoCard>> rsltmb = new ActMbInfo().GetMbByPhone(phone, "Y", "application/json");
                    if (rsltmb.isSucceed == false && rsltmb.message.IndexOf("会员不存在或不可用") < 0)
                    {
                        MessageBox.Show(rsltmb.message, formAIFood.myBaseInfo.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        tbMbPhone.Focus();
                        return;
                    }
                    if (rsltmb.entity != null && rsltmb.entity.Count > 0)
                    {
                        for (int i = 0; i < rsltmb.entity.Count; i++)
                        {
                            if (rsltmb.entity[i].mbInfo.MbMobile == phone && rsltmb.entity[i].mbInfo.MbNo != saveMb.MbNo)
                            {
                                MessageBox.Show("手机号已被占用", formAIFood.myBaseInfo.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                tbMbPhone.Focus();
                                return;
                            }
                        }
                    }
                }
                saveMb.MbMobile = phone;
            }

            string name = tbMbName.Text.Trim();
            if (name.IsNullOrEmpty())
            {
                MessageBox.Show("会员名称不可为空", formAIFood.myBaseInfo.AppName);
                tbMbName.Focus();
                return;
            }

            // The spell name is recomputed only when the name actually changes.
            if (name != saveMb.MbName)
            {
                var mbSpellName = PinYinHelper.GetFirstPinYin(name);
                saveMb.MbName = name;
                saveMb.MbSpellName = mbSpellName;
            }
            // These fields always take the control values, and the modify user and time are
            // stamped.
            saveMb.RespectName = tbMbRespectName.Text.Trim();
            saveMb.CardState = cbCardState.Text;
            saveMb.MbSex = cbMbSex.Text;
            saveMb.MbDateLimit = dateTimePickerMbDateLimit.Value;
            saveMb.MbBirthday = dateTimePickerMbBirthday.Value;
            saveMb.ModifyMan = Tools.TDConfig.LoginUserID;
            saveMb.ModifyDate = DateTime.Now;

            // 更新会员
            Models.APIRslt<string> rsltsaveMb = new ActMbInfo().UpdateMbInfo(saveMb);
            if (rsltsaveMb.isSucceed == false)
            {
                MessageBox.Show(rsltsaveMb.message, formAIFood.myBaseInfo.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // 调取会员信息
            Models.APIRslt<TDMbTypeInfoCard> rsltMb = new ActMbInfo().GetOneMbInfoByMbInfoTId(saveMb.TId + "", "application/json");
            if (rsltMb.isSucceed == false)
            {
                MessageBox.Show(rsltMb.message, formAIFood.myBaseInfo.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            mbTypeInfoCard = rsltMb.entity;

            SetLoadEmptyMode();
            BindMbInfo();

            MessageBox.Show("会员修改成功", formAIFood.myBaseInfo.AppName);
        }

        #endregion

        #region 按钮事件


        /// <summary>
        /// 点击查询按钮
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Same search path as pressing Enter in the search box.
            if (!tbSearch.Text.Trim().IsNullOrEmpty())
            {
                GetMbList(tbSearch.Text.Trim());
            }
        }

        /// <summary>
        /// In quick-add, leaving the phone box fills only empty fields. Phone P gives member number
        /// P, card number P and name "会员"+P, and anything already typed is kept.
        /// </summary>
        private void tbMbPhone_Leave(object sender, EventArgs e)
        {
            string phone = tbMbPhone.Text.Trim();
            if (phone.IsNullOrEmpty())
            {
                return;
            }

            if (checkBoxOnlyMbMobile.Checked)
            {
                if (tbMbNo.Text.Trim().IsNullOrEmpty())
                {
                    tbMbNo.Text = phone;
                }
                if (tbMbCardNo.Text.Trim().IsNullOrEmpty())
                {
                    tbMbCardNo.Text = phone;
                }
                if (tbMbName.Text.Trim().IsNullOrEmpty())
                {
                    tbMbName.Text = "会员" + phone;
                }
            }
        }

        /// <summary>
        /// 发卡
        /// </summary>
        private void btnFaKa_Click(object sender, EventArgs e)
        {
            // Needs a loaded member with a member number. An issued member is refused, and then
            // IcCard_Using selects the path: "0" and "3" refuse with a message, "1" takes a typed
            // card number, "2" uses the IC reader, and any other value is reported as an unknown
            // medium.
            if (mbTypeInfoCard != null)
            {
                TDMbInfo mbInfo = mbTypeInfoCard.mbInfo;
                if (mbInfo != null && !mbInfo.MbNo.IsNullOrEmpty())
                {
                    if (mbInfo.DeliveryCardFlag == "Y")
                    {
                        MessageBox.Show("会员已发卡", formAIFood.myBaseInfo.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    if (formAIFood.myBaseInfo.IcCard_Using == "0")
                    {
                        MessageBox.Show("门店尚未启用会员卡", formAIFood.myBaseInfo.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    if (formAIFood.myBaseInfo.IcCard_Using == "3")
                    {
                        MessageBox.Show("明卡会员无需发卡", formAIFood.myBaseInfo.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    if (formAIFood.myBaseInfo.IcCard_Using == "1")
                    {
                        string mbNo = mbInfo.MbNo;

                        // If the dialog closes with no number, the method ends without a message
                        // or any change.
                        readCardID = "";//手机发卡
                        FormOneText formOneText = new FormOneText(this);
                        formOneText.ShowDialog();
                        formOneText.Dispose();
                        if (!readCardID.IsNullOrEmpty())
                        {
                            //卡号:手机号
                            Models.APIRslt<string> rsltaddmbcardfk = new ActMbInfo().AddmbCardFK(mbNo, readCardID, "application/json");
                            // Registers the typed card number against the member number on the
                            // server, then reloads and rebinds the member.
                            if (rsltaddmbcardfk.isSucceed == false)
                            {
                                MessageBox.Show(rsltaddmbcardfk.message, formAIFood.myBaseInfo.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }

                            // 调取会员信息
                            Models.APIRslt<TDMbTypeInfoCard> rsltMb = new ActMbInfo().GetOneMbInfoByMbInfoTId(mbInfo.TId + "", "application/json");
                            if (rsltMb.isSucceed == false)
                            {
                                MessageBox.Show(rsltMb.message, formAIFood.myBaseInfo.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                            mbTypeInfoCard = rsltMb.entity;

                            SetLoadEmptyMode();
                            BindMbInfo();

                            MessageBox.Show("发卡成功", formAIFood.myBaseInfo.AppName);
                            return;
                        }
                    }
                    else if (formAIFood.myBaseInfo.IcCard_Using == "2")
                    {
                        // Only checks that a reader connects and a card is present. The finally
                        // block closes the reader on every path, including both early returns and
                        // an exception.
                        try
                        {
                            //判断ic卡
                            Rslt<bool> rsltConnectIc = IcCardHelper.Connect();
                            if (!rsltConnectIc.Data)
                            {
                                MessageBox.Show(rsltConnectIc.Message, formAIFood.myBaseInfo.AppName);
                                return;
                            }
                            Rslt<bool> rsltSearchCard = IcCardHelper.SearchCard();
                            if (!rsltSearchCard.Data)
                            {
                                MessageBox.Show(rsltSearchCard.Message, formAIFood.myBaseInfo.AppName);
                                return;
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, formAIFood.myBaseInfo.AppName);
                            return;
                        }
                        finally
                        {
                            IcCardHelper.CloseConnect();
                        }

                        // The key is checked before any server change, because the card write
                        // below needs it.
                        if (formAIFood.myBaseInfo.IcCardPrivateKey.IsNullOrEmpty())
                        {
                            MessageBox.Show("IC卡读写秘钥不可为空", formAIFood.myBaseInfo.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }

                        //卡号:手机号
                        Models.APIRslt<string> rsltaddmbcardfk = new ActMbInfo().AddmbCardFK(mbInfo.MbNo, mbInfo.MbNo, "application/json");
                        // The server registers the card with MbNo as both member number and card
                        // id before the physical card is written. If IcFaKa fails afterwards, that
                        // server registration already exists.
                        if (rsltaddmbcardfk.isSucceed == false)
                        {
                            MessageBox.Show(rsltaddmbcardfk.message, formAIFood.myBaseInfo.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }

                        // Uses the bundle loaded before issuing. The reload from the server
                        // happens only after the write succeeds.
                        Rslt<string> rsltIcFaka = IcCardHelper.IcFaKa(mbTypeInfoCard, formAIFood.myBaseInfo.IcCardPrivateKey, "YCCY");
                        if (!rsltIcFaka.IsDefaultBizSuccess)
                        {
                            MessageBox.Show(rsltIcFaka.Message, formAIFood.myBaseInfo.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }

                        // 调取会员信息
                        Models.APIRslt<TDMbTypeInfoCard> rsltMb = new ActMbInfo().GetOneMbInfoByMbInfoTId(mbInfo.TId + "", "application/json");
                        if (rsltMb.isSucceed == false)
                        {
                            MessageBox.Show(rsltMb.message, formAIFood.myBaseInfo.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                        mbTypeInfoCard = rsltMb.entity;

                        SetLoadEmptyMode();
                        BindMbInfo();

                        MessageBox.Show("发卡成功", formAIFood.myBaseInfo.AppName);
                        return;
                    }
                    else
                    {
                        MessageBox.Show("未知的会员卡介质", formAIFood.myBaseInfo.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
            }

        }

        #endregion

        /// <summary>
        /// Keeps the rights text in step with the selected type by looking its TypeID up in the
        /// full list. This also fires when a DataSource rebind changes the selection.
        /// </summary>
        private void cbMbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < mbTypeList.Count; i++)
            {
                if (mbTypeList[i].TypeID == cbMbType.SelectedValue.ToString())
                {
                    tbMbTypeSellWayExt.Text = mbTypeList[i].SellWayExt;
                    break;
                }
            }
        }

        #region -------------------------- 会员冲值 --------------------------

        /// <summary>
        /// 储值
        /// </summary>
        private void btnAddAmt_Click(object sender, EventArgs e)
        {
            // Without a loaded member there is nothing to top up.
            if (mbTypeInfoCard == null)
            {
                return;
            }

            // A missing expiry counts as today, so it passes the check below.
            string MbDateLimit = (mbTypeInfoCard.mbInfo.MbDateLimit == null ? DateTime.Now.ToString("yyyy-MM-dd") : mbTypeInfoCard.mbInfo.MbDateLimit.Value.ToString("yyyy-MM-dd"));
            // Both sides are reduced to dates before comparing. An expiry of yesterday gives cTo 1
            // and blocks top-up when IcCardDateLimit is set; an expiry of today gives 0 and is
            // allowed.
            int cTo = DateTime.Compare(Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd")), Convert.ToDateTime(Convert.ToDateTime(MbDateLimit).ToString("yyyy-MM-dd")));
            if (formAIFood.myBaseInfo.IcCardDateLimit && cTo > 0)
            {
                MessageBox.Show("该会员已超过有效期,不可操作", formAIFood.myBaseInfo.AppName);
                return;
            }
            // FormMbAddAmt gets this form. The member is reloaded after the dialog closes whatever
            // happened in it, so the balance shown is refreshed from the server.
            FormMbAddAmt f = new FormMbAddAmt(this);
            f.ShowDialog();
            f.Dispose();

            Models.APIRslt<TDMbTypeInfoCard> rsltMb = new ActMbInfo().GetOneMbInfoByMbInfoTId(mbTypeInfoCard.mbInfo.TId + "", "application/json");
            if (rsltMb.isSucceed == false)
            {
                MessageBox.Show(rsltMb.message, formAIFood.myBaseInfo.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            mbTypeInfoCard = rsltMb.entity;

            SetLoadEmptyMode();
            BindMbInfo();
        }

        #endregion

        #region -------------------- IC卡

        /// <summary>
        /// 读IC卡
        /// </summary>
        private void btnReadIcCard_Click(object sender, EventArgs e)
        {
            // cardID stays empty until a card number is read successfully. The finally block
            // therefore beeps only after a successful read and closes the reader on every path.
            string cardID = string.Empty;
            try
            {
                //判断ic卡
                Rslt<bool> rsltConnectIc = IcCardHelper.Connect();
                if (!rsltConnectIc.Data)
                {
                    MessageBox.Show(rsltConnectIc.Message, formAIFood.myBaseInfo.AppName);
                    return;
                }
                Rslt<bool> rsltSearchCard = IcCardHelper.SearchCard();
                if (!rsltSearchCard.Data)
                {
                    MessageBox.Show(rsltSearchCard.Message, formAIFood.myBaseInfo.AppName);
                    return;
                }

                // The card number is read with the store's private key, then the member is looked
                // up by that card number.
                Rslt<string> rsltReadID = IcCardHelper.ReadCardID(formAIFood.myBaseInfo.IcCardPrivateKey);
                if (!rsltReadID.IsDefaultBizSuccess)
                {
                    MessageBox.Show(rsltReadID.Message, formAIFood.myBaseInfo.AppName);
                    return;
                }

                cardID = rsltReadID.Data;
                //会员信息-黑卡信息
                Models.APIRslt<TDMbTypeInfoCard> rsltMbInfoByIcCard = new BLL.HuiYuan.ActMbInfo().GetOneMbInfo(cardID, "", "application/json");
                if (rsltMbInfoByIcCard.isSucceed == false)
                {
                    MessageBox.Show(rsltMbInfoByIcCard.message, formAIFood.myBaseInfo.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                mbTypeInfoCard = rsltMbInfoByIcCard.entity;
                SetLoadEmptyMode();
                BindMbInfo();
            }
            catch (Exception)
            {
                // Exceptions go on to the caller after the finally block has closed the reader.
                throw;
            }
            finally
            {
                if (!cardID.IsNullOrEmpty())
                {
                    IcCardHelper.Beep();
                }
                IcCardHelper.CloseConnect();
            }
        }

        #endregion

        /// <summary>
        /// Saves the quick-add choice to the ini key SysSet/AddMbOnlyMbMobile as "Y" or "N". This
        /// also runs when SetLoadEmptyMode assigns Checked from config and the value changes.
        /// </summary>
        private void checkBoxOnlyMbMobile_CheckedChanged(object sender, EventArgs e)
        {
            formAIFood.iniFile.IniWriteValue("SysSet", "AddMbOnlyMbMobile", checkBoxOnlyMbMobile.Checked ? "Y" : "N");
        }
    }
}
