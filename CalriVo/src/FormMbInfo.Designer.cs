using System;
using System.Collections.Generic;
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
    partial class FormMbInfo
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.groupBoxMbInfo = new System.Windows.Forms.GroupBox();
            this.checkBoxOnlyMbMobile = new System.Windows.Forms.CheckBox();
            this.dateTimePickerMbBirthday = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerMbDateLimit = new System.Windows.Forms.DateTimePicker();
            this.cbMbSex = new System.Windows.Forms.ComboBox();
            this.cbCardState = new System.Windows.Forms.ComboBox();
            this.cbMbType = new System.Windows.Forms.ComboBox();
            this.tbMbNo = new System.Windows.Forms.TextBox();
            this.tbMbCardNo = new System.Windows.Forms.TextBox();
            this.tbMbRespectName = new System.Windows.Forms.TextBox();
            this.tbDeliveryCardFlag = new System.Windows.Forms.TextBox();
            this.tbCreateDate = new System.Windows.Forms.TextBox();
            this.tbMbTypeSellWayExt = new System.Windows.Forms.TextBox();
            this.tbMbScore = new System.Windows.Forms.TextBox();
            this.tbMbAmt = new System.Windows.Forms.TextBox();
            this.tbMbName = new System.Windows.Forms.TextBox();
            this.tbMbPhone = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lb9 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnSearch = new System.Windows.Forms.Button();
            this.tbSearch = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelAddAmt = new System.Windows.Forms.Panel();
            this.btnAddAmt = new System.Windows.Forms.Button();
            this.panelFaKa = new System.Windows.Forms.Panel();
            this.btnFaKa = new System.Windows.Forms.Button();
            this.panelSave = new System.Windows.Forms.Panel();
            this.btnSave = new System.Windows.Forms.Button();
            this.panelCancel = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnReadIcCard = new System.Windows.Forms.Button();
            this.groupBoxMbInfo.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelAddAmt.SuspendLayout();
            this.panelFaKa.SuspendLayout();
            this.panelSave.SuspendLayout();
            this.panelCancel.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxMbInfo
            // 
            this.groupBoxMbInfo.Controls.Add(this.checkBoxOnlyMbMobile);
            this.groupBoxMbInfo.Controls.Add(this.dateTimePickerMbBirthday);
            this.groupBoxMbInfo.Controls.Add(this.dateTimePickerMbDateLimit);
            this.groupBoxMbInfo.Controls.Add(this.cbMbSex);
            this.groupBoxMbInfo.Controls.Add(this.cbCardState);
            this.groupBoxMbInfo.Controls.Add(this.cbMbType);
            this.groupBoxMbInfo.Controls.Add(this.tbMbNo);
            this.groupBoxMbInfo.Controls.Add(this.tbMbCardNo);
            this.groupBoxMbInfo.Controls.Add(this.tbMbRespectName);
            this.groupBoxMbInfo.Controls.Add(this.tbDeliveryCardFlag);
            this.groupBoxMbInfo.Controls.Add(this.tbCreateDate);
            this.groupBoxMbInfo.Controls.Add(this.tbMbTypeSellWayExt);
            this.groupBoxMbInfo.Controls.Add(this.tbMbScore);
            this.groupBoxMbInfo.Controls.Add(this.tbMbAmt);
            this.groupBoxMbInfo.Controls.Add(this.tbMbName);
            this.groupBoxMbInfo.Controls.Add(this.tbMbPhone);
            this.groupBoxMbInfo.Controls.Add(this.label4);
            this.groupBoxMbInfo.Controls.Add(this.label5);
            this.groupBoxMbInfo.Controls.Add(this.label2);
            this.groupBoxMbInfo.Controls.Add(this.label12);
            this.groupBoxMbInfo.Controls.Add(this.label8);
            this.groupBoxMbInfo.Controls.Add(this.label17);
            this.groupBoxMbInfo.Controls.Add(this.label15);
            this.groupBoxMbInfo.Controls.Add(this.label13);
            this.groupBoxMbInfo.Controls.Add(this.label11);
            this.groupBoxMbInfo.Controls.Add(this.label10);
            this.groupBoxMbInfo.Controls.Add(this.label3);
            this.groupBoxMbInfo.Controls.Add(this.lb9);
            this.groupBoxMbInfo.Controls.Add(this.label7);
            this.groupBoxMbInfo.Controls.Add(this.label6);
            this.groupBoxMbInfo.Controls.Add(this.label1);
            this.groupBoxMbInfo.Location = new System.Drawing.Point(12, 75);
            this.groupBoxMbInfo.Name = "groupBoxMbInfo";
            this.groupBoxMbInfo.Size = new System.Drawing.Size(819, 420);
            this.groupBoxMbInfo.TabIndex = 5;
            this.groupBoxMbInfo.TabStop = false;
            this.groupBoxMbInfo.Text = "会员信息";
            // 
            // checkBoxOnlyMbMobile
            // 
            this.checkBoxOnlyMbMobile.AutoSize = true;
            this.checkBoxOnlyMbMobile.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.checkBoxOnlyMbMobile.Location = new System.Drawing.Point(404, 370);
            this.checkBoxOnlyMbMobile.Name = "checkBoxOnlyMbMobile";
            this.checkBoxOnlyMbMobile.Size = new System.Drawing.Size(373, 36);
            this.checkBoxOnlyMbMobile.TabIndex = 25;
            this.checkBoxOnlyMbMobile.Text = "快速新增会员-只需输入手机号";
            this.checkBoxOnlyMbMobile.UseVisualStyleBackColor = true;
            this.checkBoxOnlyMbMobile.CheckedChanged += new System.EventHandler(this.checkBoxOnlyMbMobile_CheckedChanged);
            // 
            // dateTimePickerMbBirthday
            // 
            this.dateTimePickerMbBirthday.CustomFormat = "yyyy-MM-dd";
            this.dateTimePickerMbBirthday.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.dateTimePickerMbBirthday.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerMbBirthday.Location = new System.Drawing.Point(528, 216);
            this.dateTimePickerMbBirthday.MinDate = new System.DateTime(1899, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerMbBirthday.Name = "dateTimePickerMbBirthday";
            this.dateTimePickerMbBirthday.Size = new System.Drawing.Size(261, 40);
            this.dateTimePickerMbBirthday.TabIndex = 13;
            // 
            // dateTimePickerMbDateLimit
            // 
            this.dateTimePickerMbDateLimit.CustomFormat = "yyyy-MM-dd";
            this.dateTimePickerMbDateLimit.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.dateTimePickerMbDateLimit.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerMbDateLimit.Location = new System.Drawing.Point(106, 218);
            this.dateTimePickerMbDateLimit.MinDate = new System.DateTime(1899, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerMbDateLimit.Name = "dateTimePickerMbDateLimit";
            this.dateTimePickerMbDateLimit.Size = new System.Drawing.Size(261, 40);
            this.dateTimePickerMbDateLimit.TabIndex = 12;
            // 
            // cbMbSex
            // 
            this.cbMbSex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMbSex.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.cbMbSex.FormattingEnabled = true;
            this.cbMbSex.Items.AddRange(new object[] {
            "男",
            "女"});
            this.cbMbSex.Location = new System.Drawing.Point(528, 170);
            this.cbMbSex.Name = "cbMbSex";
            this.cbMbSex.Size = new System.Drawing.Size(261, 40);
            this.cbMbSex.TabIndex = 11;
            // 
            // cbCardState
            // 
            this.cbCardState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCardState.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.cbCardState.FormattingEnabled = true;
            this.cbCardState.Items.AddRange(new object[] {
            "正常",
            "止付",
            "挂失",
            "作废"});
            this.cbCardState.Location = new System.Drawing.Point(106, 171);
            this.cbCardState.Name = "cbCardState";
            this.cbCardState.Size = new System.Drawing.Size(261, 40);
            this.cbCardState.TabIndex = 10;
            // 
            // cbMbType
            // 
            this.cbMbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMbType.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.cbMbType.FormattingEnabled = true;
            this.cbMbType.Location = new System.Drawing.Point(106, 24);
            this.cbMbType.Name = "cbMbType";
            this.cbMbType.Size = new System.Drawing.Size(261, 40);
            this.cbMbType.TabIndex = 4;
            this.cbMbType.SelectedIndexChanged += new System.EventHandler(this.cbMbType_SelectedIndexChanged);
            // 
            // tbMbNo
            // 
            this.tbMbNo.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbMbNo.Location = new System.Drawing.Point(106, 71);
            this.tbMbNo.Name = "tbMbNo";
            this.tbMbNo.Size = new System.Drawing.Size(261, 40);
            this.tbMbNo.TabIndex = 6;
            // 
            // tbMbCardNo
            // 
            this.tbMbCardNo.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbMbCardNo.Location = new System.Drawing.Point(528, 73);
            this.tbMbCardNo.Name = "tbMbCardNo";
            this.tbMbCardNo.Size = new System.Drawing.Size(261, 40);
            this.tbMbCardNo.TabIndex = 7;
            // 
            // tbMbRespectName
            // 
            this.tbMbRespectName.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbMbRespectName.Location = new System.Drawing.Point(528, 125);
            this.tbMbRespectName.Name = "tbMbRespectName";
            this.tbMbRespectName.Size = new System.Drawing.Size(261, 40);
            this.tbMbRespectName.TabIndex = 9;
            // 
            // tbDeliveryCardFlag
            // 
            this.tbDeliveryCardFlag.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbDeliveryCardFlag.Location = new System.Drawing.Point(106, 368);
            this.tbDeliveryCardFlag.Name = "tbDeliveryCardFlag";
            this.tbDeliveryCardFlag.Size = new System.Drawing.Size(261, 40);
            this.tbDeliveryCardFlag.TabIndex = 20;
            this.tbDeliveryCardFlag.TabStop = false;
            // 
            // tbCreateDate
            // 
            this.tbCreateDate.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbCreateDate.Location = new System.Drawing.Point(528, 320);
            this.tbCreateDate.Name = "tbCreateDate";
            this.tbCreateDate.Size = new System.Drawing.Size(261, 40);
            this.tbCreateDate.TabIndex = 20;
            this.tbCreateDate.TabStop = false;
            // 
            // tbMbTypeSellWayExt
            // 
            this.tbMbTypeSellWayExt.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbMbTypeSellWayExt.Location = new System.Drawing.Point(106, 318);
            this.tbMbTypeSellWayExt.Name = "tbMbTypeSellWayExt";
            this.tbMbTypeSellWayExt.Size = new System.Drawing.Size(261, 40);
            this.tbMbTypeSellWayExt.TabIndex = 20;
            this.tbMbTypeSellWayExt.TabStop = false;
            // 
            // tbMbScore
            // 
            this.tbMbScore.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbMbScore.Location = new System.Drawing.Point(528, 270);
            this.tbMbScore.Name = "tbMbScore";
            this.tbMbScore.Size = new System.Drawing.Size(261, 40);
            this.tbMbScore.TabIndex = 20;
            this.tbMbScore.TabStop = false;
            // 
            // tbMbAmt
            // 
            this.tbMbAmt.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbMbAmt.Location = new System.Drawing.Point(106, 268);
            this.tbMbAmt.Name = "tbMbAmt";
            this.tbMbAmt.Size = new System.Drawing.Size(261, 40);
            this.tbMbAmt.TabIndex = 24;
            this.tbMbAmt.TabStop = false;
            // 
            // tbMbName
            // 
            this.tbMbName.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbMbName.Location = new System.Drawing.Point(106, 121);
            this.tbMbName.Name = "tbMbName";
            this.tbMbName.Size = new System.Drawing.Size(261, 40);
            this.tbMbName.TabIndex = 8;
            // 
            // tbMbPhone
            // 
            this.tbMbPhone.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbMbPhone.Location = new System.Drawing.Point(528, 24);
            this.tbMbPhone.Name = "tbMbPhone";
            this.tbMbPhone.Size = new System.Drawing.Size(261, 40);
            this.tbMbPhone.TabIndex = 5;
            this.tbMbPhone.EnabledChanged += new System.EventHandler(this.tbMbPhone_EnabledChanged);
            this.tbMbPhone.Leave += new System.EventHandler(this.tbMbPhone_Leave);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("黑体", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(436, 79);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 19);
            this.label4.TabIndex = 15;
            this.label4.Text = "会员卡号";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("黑体", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(436, 131);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(89, 19);
            this.label5.TabIndex = 14;
            this.label5.Text = "会员尊称";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("黑体", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(14, 80);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 19);
            this.label2.TabIndex = 13;
            this.label2.Text = "会员编号";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("黑体", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label12.Location = new System.Drawing.Point(436, 276);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(89, 19);
            this.label12.TabIndex = 12;
            this.label12.Text = "会员积分";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("黑体", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label8.Location = new System.Drawing.Point(436, 179);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(89, 19);
            this.label8.TabIndex = 11;
            this.label8.Text = "会员性别";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("黑体", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label17.Location = new System.Drawing.Point(14, 377);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(89, 19);
            this.label17.TabIndex = 10;
            this.label17.Text = "发卡状态";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("黑体", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label15.Location = new System.Drawing.Point(436, 326);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(89, 19);
            this.label15.TabIndex = 10;
            this.label15.Text = "创建日期";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("黑体", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.Location = new System.Drawing.Point(14, 327);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(89, 19);
            this.label13.TabIndex = 10;
            this.label13.Text = "会员权益";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("黑体", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label11.Location = new System.Drawing.Point(14, 277);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(89, 19);
            this.label11.TabIndex = 10;
            this.label11.Text = "会员余额";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("黑体", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label10.Location = new System.Drawing.Point(436, 230);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(89, 19);
            this.label10.TabIndex = 9;
            this.label10.Text = "会员生日";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("黑体", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(14, 130);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 19);
            this.label3.TabIndex = 8;
            this.label3.Text = "会员名称";
            // 
            // lb9
            // 
            this.lb9.AutoSize = true;
            this.lb9.Font = new System.Drawing.Font("黑体", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb9.Location = new System.Drawing.Point(14, 231);
            this.lb9.Name = "lb9";
            this.lb9.Size = new System.Drawing.Size(89, 19);
            this.lb9.TabIndex = 7;
            this.lb9.Text = "有效期至";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("黑体", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.Location = new System.Drawing.Point(14, 180);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(89, 19);
            this.label7.TabIndex = 6;
            this.label7.Text = "会员状态";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("黑体", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.Location = new System.Drawing.Point(14, 33);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(89, 19);
            this.label6.TabIndex = 16;
            this.label6.Text = "会员类型";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("黑体", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(436, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 19);
            this.label1.TabIndex = 5;
            this.label1.Text = "会员手机";
            // 
            // btnEdit
            // 
            this.btnEdit.AutoSize = true;
            this.btnEdit.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnEdit.Location = new System.Drawing.Point(663, 14);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(126, 49);
            this.btnEdit.TabIndex = 3;
            this.btnEdit.Text = "修改";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.AutoSize = true;
            this.btnAdd.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAdd.Location = new System.Drawing.Point(521, 14);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(126, 49);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "新增";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.AutoSize = true;
            this.btnSearch.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSearch.Location = new System.Drawing.Point(240, 14);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(126, 49);
            this.btnSearch.TabIndex = 1;
            this.btnSearch.Text = "模糊查询";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // tbSearch
            // 
            this.tbSearch.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbSearch.Location = new System.Drawing.Point(14, 20);
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.Size = new System.Drawing.Size(220, 40);
            this.tbSearch.TabIndex = 0;
            this.tbSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbSearch_KeyDown);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panelAddAmt);
            this.panel1.Controls.Add(this.panelFaKa);
            this.panel1.Controls.Add(this.panelSave);
            this.panel1.Controls.Add(this.panelCancel);
            this.panel1.Location = new System.Drawing.Point(14, 501);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(817, 69);
            this.panel1.TabIndex = 29;
            // 
            // panelAddAmt
            // 
            this.panelAddAmt.Controls.Add(this.btnAddAmt);
            this.panelAddAmt.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelAddAmt.Location = new System.Drawing.Point(155, 0);
            this.panelAddAmt.Name = "panelAddAmt";
            this.panelAddAmt.Padding = new System.Windows.Forms.Padding(0, 10, 10, 10);
            this.panelAddAmt.Size = new System.Drawing.Size(155, 69);
            this.panelAddAmt.TabIndex = 32;
            // 
            // btnAddAmt
            // 
            this.btnAddAmt.AutoSize = true;
            this.btnAddAmt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAddAmt.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAddAmt.Location = new System.Drawing.Point(0, 10);
            this.btnAddAmt.Margin = new System.Windows.Forms.Padding(15);
            this.btnAddAmt.Name = "btnAddAmt";
            this.btnAddAmt.Size = new System.Drawing.Size(145, 49);
            this.btnAddAmt.TabIndex = 15;
            this.btnAddAmt.Text = "充值";
            this.btnAddAmt.UseVisualStyleBackColor = true;
            this.btnAddAmt.Click += new System.EventHandler(this.btnAddAmt_Click);
            // 
            // panelFaKa
            // 
            this.panelFaKa.Controls.Add(this.btnFaKa);
            this.panelFaKa.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelFaKa.Location = new System.Drawing.Point(0, 0);
            this.panelFaKa.Name = "panelFaKa";
            this.panelFaKa.Padding = new System.Windows.Forms.Padding(0, 10, 10, 10);
            this.panelFaKa.Size = new System.Drawing.Size(155, 69);
            this.panelFaKa.TabIndex = 31;
            // 
            // btnFaKa
            // 
            this.btnFaKa.AutoSize = true;
            this.btnFaKa.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFaKa.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnFaKa.Location = new System.Drawing.Point(0, 10);
            this.btnFaKa.Margin = new System.Windows.Forms.Padding(15);
            this.btnFaKa.Name = "btnFaKa";
            this.btnFaKa.Size = new System.Drawing.Size(145, 49);
            this.btnFaKa.TabIndex = 14;
            this.btnFaKa.Text = "发卡";
            this.btnFaKa.UseVisualStyleBackColor = true;
            this.btnFaKa.Click += new System.EventHandler(this.btnFaKa_Click);
            // 
            // panelSave
            // 
            this.panelSave.Controls.Add(this.btnSave);
            this.panelSave.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelSave.Location = new System.Drawing.Point(507, 0);
            this.panelSave.Name = "panelSave";
            this.panelSave.Padding = new System.Windows.Forms.Padding(0, 10, 10, 10);
            this.panelSave.Size = new System.Drawing.Size(155, 69);
            this.panelSave.TabIndex = 30;
            // 
            // btnSave
            // 
            this.btnSave.AutoSize = true;
            this.btnSave.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSave.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSave.Location = new System.Drawing.Point(0, 10);
            this.btnSave.Margin = new System.Windows.Forms.Padding(15);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(145, 49);
            this.btnSave.TabIndex = 16;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // panelCancel
            // 
            this.panelCancel.Controls.Add(this.btnCancel);
            this.panelCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelCancel.Location = new System.Drawing.Point(662, 0);
            this.panelCancel.Name = "panelCancel";
            this.panelCancel.Padding = new System.Windows.Forms.Padding(0, 10, 10, 10);
            this.panelCancel.Size = new System.Drawing.Size(155, 69);
            this.panelCancel.TabIndex = 29;
            // 
            // btnCancel
            // 
            this.btnCancel.AutoSize = true;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Location = new System.Drawing.Point(0, 10);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(15);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(145, 49);
            this.btnCancel.TabIndex = 17;
            this.btnCancel.Text = "退出";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnReadIcCard
            // 
            this.btnReadIcCard.AutoSize = true;
            this.btnReadIcCard.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReadIcCard.Location = new System.Drawing.Point(381, 14);
            this.btnReadIcCard.Name = "btnReadIcCard";
            this.btnReadIcCard.Size = new System.Drawing.Size(126, 49);
            this.btnReadIcCard.TabIndex = 2;
            this.btnReadIcCard.Text = "IC卡";
            this.btnReadIcCard.UseVisualStyleBackColor = true;
            this.btnReadIcCard.Click += new System.EventHandler(this.btnReadIcCard_Click);
            // 
            // FormMbInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(843, 596);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBoxMbInfo);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.tbSearch);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.btnReadIcCard);
            this.Controls.Add(this.btnAdd);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormMbInfo";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "会员信息";
            this.Load += new System.EventHandler(this.FormMbInfo_Load);
            this.groupBoxMbInfo.ResumeLayout(false);
            this.groupBoxMbInfo.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panelAddAmt.ResumeLayout(false);
            this.panelAddAmt.PerformLayout();
            this.panelFaKa.ResumeLayout(false);
            this.panelFaKa.PerformLayout();
            this.panelSave.ResumeLayout(false);
            this.panelSave.PerformLayout();
            this.panelCancel.ResumeLayout(false);
            this.panelCancel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxMbInfo;
        private System.Windows.Forms.DateTimePicker dateTimePickerMbBirthday;
        private System.Windows.Forms.DateTimePicker dateTimePickerMbDateLimit;
        private System.Windows.Forms.ComboBox cbMbSex;
        private System.Windows.Forms.ComboBox cbCardState;
        private System.Windows.Forms.ComboBox cbMbType;
        private System.Windows.Forms.TextBox tbMbNo;
        private System.Windows.Forms.TextBox tbMbCardNo;
        private System.Windows.Forms.TextBox tbMbRespectName;
        private System.Windows.Forms.TextBox tbMbScore;
        private System.Windows.Forms.TextBox tbMbAmt;
        private System.Windows.Forms.TextBox tbMbName;
        private System.Windows.Forms.TextBox tbMbPhone;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lb9;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.TextBox tbSearch;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelAddAmt;
        private System.Windows.Forms.Button btnAddAmt;
        private System.Windows.Forms.Panel panelFaKa;
        private System.Windows.Forms.Button btnFaKa;
        private System.Windows.Forms.Panel panelSave;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Panel panelCancel;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox tbDeliveryCardFlag;
        private System.Windows.Forms.TextBox tbCreateDate;
        private System.Windows.Forms.TextBox tbMbTypeSellWayExt;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox checkBoxOnlyMbMobile;
        private System.Windows.Forms.Button btnReadIcCard;
    }
}
