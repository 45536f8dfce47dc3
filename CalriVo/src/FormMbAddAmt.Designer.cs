namespace CalriVo
{
    partial class FormMbAddAmt
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lbMbNameText = new System.Windows.Forms.Label();
            this.lbMbName = new System.Windows.Forms.Label();
            this.lbMbNoText = new System.Windows.Forms.Label();
            this.lbMbNo = new System.Windows.Forms.Label();
            this.lbCardNoText = new System.Windows.Forms.Label();
            this.lbCardNo = new System.Windows.Forms.Label();
            this.lbMbTypeText = new System.Windows.Forms.Label();
            this.lbMbType = new System.Windows.Forms.Label();
            this.lbCardYEText = new System.Windows.Forms.Label();
            this.lbCardYE = new System.Windows.Forms.Label();
            this.lbCardScoreText = new System.Windows.Forms.Label();
            this.lbCardScore = new System.Windows.Forms.Label();
            this.lbPayAmtText = new System.Windows.Forms.Label();
            this.tbPayAmt = new System.Windows.Forms.TextBox();
            this.lbGiveAmtText = new System.Windows.Forms.Label();
            this.lbGiveAmt = new System.Windows.Forms.Label();
            this.lbAddAmtText = new System.Windows.Forms.Label();
            this.lbAddAmt = new System.Windows.Forms.Label();
            this.lbYeAfterText = new System.Windows.Forms.Label();
            this.lbYeAfter = new System.Windows.Forms.Label();
            this.panelKeyBox = new System.Windows.Forms.Panel();
            this.btnAmt_7 = new System.Windows.Forms.Button();
            this.btnAmt_8 = new System.Windows.Forms.Button();
            this.btnAmt_9 = new System.Windows.Forms.Button();
            this.btnAmt_4 = new System.Windows.Forms.Button();
            this.btnAmt_5 = new System.Windows.Forms.Button();
            this.btnAmt_6 = new System.Windows.Forms.Button();
            this.btnAmt_1 = new System.Windows.Forms.Button();
            this.btnAmt_2 = new System.Windows.Forms.Button();
            this.btnAmt_3 = new System.Windows.Forms.Button();
            this.btnAmt_0 = new System.Windows.Forms.Button();
            this.btnAmt_00 = new System.Windows.Forms.Button();
            this.btnAmt_Point = new System.Windows.Forms.Button();
            this.btnAmt_Back = new System.Windows.Forms.Button();
            this.btnAmt_Clear = new System.Windows.Forms.Button();
            this.btnCash = new System.Windows.Forms.Button();
            this.btnScan = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panelKeyBox.SuspendLayout();
            this.SuspendLayout();
            //
            // lbMbNameText
            //
            this.lbMbNameText.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbMbNameText.Location = new System.Drawing.Point(20, 20);
            this.lbMbNameText.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbMbNameText.Name = "lbMbNameText";
            this.lbMbNameText.Size = new System.Drawing.Size(130, 36);
            this.lbMbNameText.TabIndex = 0;
            this.lbMbNameText.Text = "会员姓名:";
            this.lbMbNameText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lbMbName
            //
            this.lbMbName.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbMbName.Location = new System.Drawing.Point(150, 20);
            this.lbMbName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbMbName.Name = "lbMbName";
            this.lbMbName.Size = new System.Drawing.Size(230, 36);
            this.lbMbName.TabIndex = 1;
            this.lbMbName.Text = "";
            this.lbMbName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lbMbNoText
            //
            this.lbMbNoText.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbMbNoText.Location = new System.Drawing.Point(20, 62);
            this.lbMbNoText.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbMbNoText.Name = "lbMbNoText";
            this.lbMbNoText.Size = new System.Drawing.Size(130, 36);
            this.lbMbNoText.TabIndex = 2;
            this.lbMbNoText.Text = "会员编号:";
            this.lbMbNoText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lbMbNo
            //
            this.lbMbNo.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbMbNo.Location = new System.Drawing.Point(150, 62);
            this.lbMbNo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbMbNo.Name = "lbMbNo";
            this.lbMbNo.Size = new System.Drawing.Size(230, 36);
            this.lbMbNo.TabIndex = 3;
            this.lbMbNo.Text = "";
            this.lbMbNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lbCardNoText
            //
            this.lbCardNoText.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbCardNoText.Location = new System.Drawing.Point(20, 104);
            this.lbCardNoText.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbCardNoText.Name = "lbCardNoText";
            this.lbCardNoText.Size = new System.Drawing.Size(130, 36);
            this.lbCardNoText.TabIndex = 4;
            this.lbCardNoText.Text = "会员卡号:";
            this.lbCardNoText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lbCardNo
            //
            this.lbCardNo.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbCardNo.Location = new System.Drawing.Point(150, 104);
            this.lbCardNo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbCardNo.Name = "lbCardNo";
            this.lbCardNo.Size = new System.Drawing.Size(230, 36);
            this.lbCardNo.TabIndex = 5;
            this.lbCardNo.Text = "";
            this.lbCardNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lbMbTypeText
            //
            this.lbMbTypeText.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbMbTypeText.Location = new System.Drawing.Point(20, 146);
            this.lbMbTypeText.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbMbTypeText.Name = "lbMbTypeText";
            this.lbMbTypeText.Size = new System.Drawing.Size(130, 36);
            this.lbMbTypeText.TabIndex = 6;
            this.lbMbTypeText.Text = "会员类型:";
            this.lbMbTypeText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lbMbType
            //
            this.lbMbType.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbMbType.Location = new System.Drawing.Point(150, 146);
            this.lbMbType.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbMbType.Name = "lbMbType";
            this.lbMbType.Size = new System.Drawing.Size(230, 36);
            this.lbMbType.TabIndex = 7;
            this.lbMbType.Text = "";
            this.lbMbType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lbCardYEText
            //
            this.lbCardYEText.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbCardYEText.Location = new System.Drawing.Point(20, 188);
            this.lbCardYEText.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbCardYEText.Name = "lbCardYEText";
            this.lbCardYEText.Size = new System.Drawing.Size(130, 36);
            this.lbCardYEText.TabIndex = 8;
            this.lbCardYEText.Text = "卡内余额:";
            this.lbCardYEText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lbCardYE
            //
            this.lbCardYE.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbCardYE.Location = new System.Drawing.Point(150, 188);
            this.lbCardYE.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbCardYE.Name = "lbCardYE";
            this.lbCardYE.Size = new System.Drawing.Size(230, 36);
            this.lbCardYE.TabIndex = 9;
            this.lbCardYE.Text = "";
            this.lbCardYE.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lbCardScoreText
            //
            this.lbCardScoreText.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbCardScoreText.Location = new System.Drawing.Point(20, 230);
            this.lbCardScoreText.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbCardScoreText.Name = "lbCardScoreText";
            this.lbCardScoreText.Size = new System.Drawing.Size(130, 36);
            this.lbCardScoreText.TabIndex = 10;
            this.lbCardScoreText.Text = "卡内积分:";
            this.lbCardScoreText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lbCardScore
            //
            this.lbCardScore.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbCardScore.Location = new System.Drawing.Point(150, 230);
            this.lbCardScore.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbCardScore.Name = "lbCardScore";
            this.lbCardScore.Size = new System.Drawing.Size(230, 36);
            this.lbCardScore.TabIndex = 11;
            this.lbCardScore.Text = "";
            this.lbCardScore.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lbPayAmtText
            //
            this.lbPayAmtText.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbPayAmtText.Location = new System.Drawing.Point(20, 284);
            this.lbPayAmtText.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbPayAmtText.Name = "lbPayAmtText";
            this.lbPayAmtText.Size = new System.Drawing.Size(130, 43);
            this.lbPayAmtText.TabIndex = 12;
            this.lbPayAmtText.Text = "充值金额:";
            this.lbPayAmtText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // tbPayAmt
            //
            this.tbPayAmt.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbPayAmt.Location = new System.Drawing.Point(150, 284);
            this.tbPayAmt.Margin = new System.Windows.Forms.Padding(4);
            this.tbPayAmt.Name = "tbPayAmt";
            this.tbPayAmt.Size = new System.Drawing.Size(230, 43);
            this.tbPayAmt.TabIndex = 13;
            this.tbPayAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbPayAmt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TbPayAmt_KeyPress);
            this.tbPayAmt.TextChanged += new System.EventHandler(this.TbPayAmt_TextChanged);
            //
            // lbGiveAmtText
            //
            this.lbGiveAmtText.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbGiveAmtText.Location = new System.Drawing.Point(20, 340);
            this.lbGiveAmtText.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbGiveAmtText.Name = "lbGiveAmtText";
            this.lbGiveAmtText.Size = new System.Drawing.Size(130, 36);
            this.lbGiveAmtText.TabIndex = 14;
            this.lbGiveAmtText.Text = "赠送金额:";
            this.lbGiveAmtText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lbGiveAmt
            //
            this.lbGiveAmt.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbGiveAmt.Location = new System.Drawing.Point(150, 340);
            this.lbGiveAmt.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbGiveAmt.Name = "lbGiveAmt";
            this.lbGiveAmt.Size = new System.Drawing.Size(230, 36);
            this.lbGiveAmt.TabIndex = 15;
            this.lbGiveAmt.Text = "0.00";
            this.lbGiveAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lbAddAmtText
            //
            this.lbAddAmtText.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbAddAmtText.Location = new System.Drawing.Point(20, 382);
            this.lbAddAmtText.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbAddAmtText.Name = "lbAddAmtText";
            this.lbAddAmtText.Size = new System.Drawing.Size(130, 36);
            this.lbAddAmtText.TabIndex = 16;
            this.lbAddAmtText.Text = "到账金额:";
            this.lbAddAmtText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lbAddAmt
            //
            this.lbAddAmt.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbAddAmt.ForeColor = System.Drawing.Color.Red;
            this.lbAddAmt.Location = new System.Drawing.Point(150, 382);
            this.lbAddAmt.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbAddAmt.Name = "lbAddAmt";
            this.lbAddAmt.Size = new System.Drawing.Size(230, 36);
            this.lbAddAmt.TabIndex = 17;
            this.lbAddAmt.Text = "0.00";
            this.lbAddAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lbYeAfterText
            //
            this.lbYeAfterText.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbYeAfterText.Location = new System.Drawing.Point(20, 424);
            this.lbYeAfterText.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbYeAfterText.Name = "lbYeAfterText";
            this.lbYeAfterText.Size = new System.Drawing.Size(130, 36);
            this.lbYeAfterText.TabIndex = 18;
            this.lbYeAfterText.Text = "充值后余额:";
            this.lbYeAfterText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lbYeAfter
            //
            this.lbYeAfter.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbYeAfter.Location = new System.Drawing.Point(150, 424);
            this.lbYeAfter.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbYeAfter.Name = "lbYeAfter";
            this.lbYeAfter.Size = new System.Drawing.Size(230, 36);
            this.lbYeAfter.TabIndex = 19;
            this.lbYeAfter.Text = "0.00";
            this.lbYeAfter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // panelKeyBox
            //
            this.panelKeyBox.Controls.Add(this.btnAmt_7);
            this.panelKeyBox.Controls.Add(this.btnAmt_8);
            this.panelKeyBox.Controls.Add(this.btnAmt_9);
            this.panelKeyBox.Controls.Add(this.btnAmt_4);
            this.panelKeyBox.Controls.Add(this.btnAmt_5);
            this.panelKeyBox.Controls.Add(this.btnAmt_6);
            this.panelKeyBox.Controls.Add(this.btnAmt_1);
            this.panelKeyBox.Controls.Add(this.btnAmt_2);
            this.panelKeyBox.Controls.Add(this.btnAmt_3);
            this.panelKeyBox.Controls.Add(this.btnAmt_0);
            this.panelKeyBox.Controls.Add(this.btnAmt_00);
            this.panelKeyBox.Controls.Add(this.btnAmt_Point);
            this.panelKeyBox.Controls.Add(this.btnAmt_Back);
            this.panelKeyBox.Controls.Add(this.btnAmt_Clear);
            this.panelKeyBox.Location = new System.Drawing.Point(400, 20);
            this.panelKeyBox.Margin = new System.Windows.Forms.Padding(4);
            this.panelKeyBox.Name = "panelKeyBox";
            this.panelKeyBox.Size = new System.Drawing.Size(336, 416);
            this.panelKeyBox.TabIndex = 20;
            //
            // btnAmt_7
            //
            this.btnAmt_7.BackColor = System.Drawing.Color.White;
            this.btnAmt_7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAmt_7.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAmt_7.Location = new System.Drawing.Point(0, 0);
            this.btnAmt_7.Margin = new System.Windows.Forms.Padding(4);
            this.btnAmt_7.Name = "btnAmt_7";
            this.btnAmt_7.Size = new System.Drawing.Size(108, 78);
            this.btnAmt_7.TabIndex = 21;
            this.btnAmt_7.Text = "7";
            this.btnAmt_7.UseVisualStyleBackColor = false;
            this.btnAmt_7.Click += new System.EventHandler(this.KeyBoxButtonClick);
            //
            // btnAmt_8
            //
            this.btnAmt_8.BackColor = System.Drawing.Color.White;
            this.btnAmt_8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAmt_8.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAmt_8.Location = new System.Drawing.Point(114, 0);
            this.btnAmt_8.Margin = new System.Windows.Forms.Padding(4);
            this.btnAmt_8.Name = "btnAmt_8";
            this.btnAmt_8.Size = new System.Drawing.Size(108, 78);
            this.btnAmt_8.TabIndex = 22;
            this.btnAmt_8.Text = "8";
            this.btnAmt_8.UseVisualStyleBackColor = false;
            this.btnAmt_8.Click += new System.EventHandler(this.KeyBoxButtonClick);
            //
            // btnAmt_9
            //
            this.btnAmt_9.BackColor = System.Drawing.Color.White;
            this.btnAmt_9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAmt_9.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAmt_9.Location = new System.Drawing.Point(228, 0);
            this.btnAmt_9.Margin = new System.Windows.Forms.Padding(4);
            this.btnAmt_9.Name = "btnAmt_9";
            this.btnAmt_9.Size = new System.Drawing.Size(108, 78);
            this.btnAmt_9.TabIndex = 23;
            this.btnAmt_9.Text = "9";
            this.btnAmt_9.UseVisualStyleBackColor = false;
            this.btnAmt_9.Click += new System.EventHandler(this.KeyBoxButtonClick);
            //
            // btnAmt_4
            //
            this.btnAmt_4.BackColor = System.Drawing.Color.White;
            this.btnAmt_4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAmt_4.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAmt_4.Location = new System.Drawing.Point(0, 84);
            this.btnAmt_4.Margin = new System.Windows.Forms.Padding(4);
            this.btnAmt_4.Name = "btnAmt_4";
            this.btnAmt_4.Size = new System.Drawing.Size(108, 78);
            this.btnAmt_4.TabIndex = 24;
            this.btnAmt_4.Text = "4";
            this.btnAmt_4.UseVisualStyleBackColor = false;
            this.btnAmt_4.Click += new System.EventHandler(this.KeyBoxButtonClick);
            //
            // btnAmt_5
            //
            this.btnAmt_5.BackColor = System.Drawing.Color.White;
            this.btnAmt_5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAmt_5.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAmt_5.Location = new System.Drawing.Point(114, 84);
            this.btnAmt_5.Margin = new System.Windows.Forms.Padding(4);
            this.btnAmt_5.Name = "btnAmt_5";
            this.btnAmt_5.Size = new System.Drawing.Size(108, 78);
            this.btnAmt_5.TabIndex = 25;
            this.btnAmt_5.Text = "5";
            this.btnAmt_5.UseVisualStyleBackColor = false;
            this.btnAmt_5.Click += new System.EventHandler(this.KeyBoxButtonClick);
            //
            // btnAmt_6
            //
            this.btnAmt_6.BackColor = System.Drawing.Color.White;
            this.btnAmt_6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAmt_6.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAmt_6.Location = new System.Drawing.Point(228, 84);
            this.btnAmt_6.Margin = new System.Windows.Forms.Padding(4);
            this.btnAmt_6.Name = "btnAmt_6";
            this.btnAmt_6.Size = new System.Drawing.Size(108, 78);
            this.btnAmt_6.TabIndex = 26;
            this.btnAmt_6.Text = "6";
            this.btnAmt_6.UseVisualStyleBackColor = false;
            this.btnAmt_6.Click += new System.EventHandler(this.KeyBoxButtonClick);
            //
            // btnAmt_1
            //
            this.btnAmt_1.BackColor = System.Drawing.Color.White;
            this.btnAmt_1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAmt_1.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAmt_1.Location = new System.Drawing.Point(0, 168);
            this.btnAmt_1.Margin = new System.Windows.Forms.Padding(4);
            this.btnAmt_1.Name = "btnAmt_1";
            this.btnAmt_1.Size = new System.Drawing.Size(108, 78);
            this.btnAmt_1.TabIndex = 27;
            this.btnAmt_1.Text = "1";
            this.btnAmt_1.UseVisualStyleBackColor = false;
            this.btnAmt_1.Click += new System.EventHandler(this.KeyBoxButtonClick);
            //
            // btnAmt_2
            //
            this.btnAmt_2.BackColor = System.Drawing.Color.White;
            this.btnAmt_2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAmt_2.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAmt_2.Location = new System.Drawing.Point(114, 168);
            this.btnAmt_2.Margin = new System.Windows.Forms.Padding(4);
            this.btnAmt_2.Name = "btnAmt_2";
            this.btnAmt_2.Size = new System.Drawing.Size(108, 78);
            this.btnAmt_2.TabIndex = 28;
            this.btnAmt_2.Text = "2";
            this.btnAmt_2.UseVisualStyleBackColor = false;
            this.btnAmt_2.Click += new System.EventHandler(this.KeyBoxButtonClick);
            //
            // btnAmt_3
            //
            this.btnAmt_3.BackColor = System.Drawing.Color.White;
            this.btnAmt_3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAmt_3.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAmt_3.Location = new System.Drawing.Point(228, 168);
            this.btnAmt_3.Margin = new System.Windows.Forms.Padding(4);
            this.btnAmt_3.Name = "btnAmt_3";
            this.btnAmt_3.Size = new System.Drawing.Size(108, 78);
            this.btnAmt_3.TabIndex = 29;
            this.btnAmt_3.Text = "3";
            this.btnAmt_3.UseVisualStyleBackColor = false;
            this.btnAmt_3.Click += new System.EventHandler(this.KeyBoxButtonClick);
            //
            // btnAmt_0
            //
            this.btnAmt_0.BackColor = System.Drawing.Color.White;
            this.btnAmt_0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAmt_0.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAmt_0.Location = new System.Drawing.Point(0, 252);
            this.btnAmt_0.Margin = new System.Windows.Forms.Padding(4);
            this.btnAmt_0.Name = "btnAmt_0";
            this.btnAmt_0.Size = new System.Drawing.Size(108, 78);
            this.btnAmt_0.TabIndex = 30;
            this.btnAmt_0.Text = "0";
            this.btnAmt_0.UseVisualStyleBackColor = false;
            this.btnAmt_0.Click += new System.EventHandler(this.KeyBoxButtonClick);
            //
            // btnAmt_00
            //
            this.btnAmt_00.BackColor = System.Drawing.Color.White;
            this.btnAmt_00.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAmt_00.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAmt_00.Location = new System.Drawing.Point(114, 252);
            this.btnAmt_00.Margin = new System.Windows.Forms.Padding(4);
            this.btnAmt_00.Name = "btnAmt_00";
            this.btnAmt_00.Size = new System.Drawing.Size(108, 78);
            this.btnAmt_00.TabIndex = 31;
            this.btnAmt_00.Text = "00";
            this.btnAmt_00.UseVisualStyleBackColor = false;
            this.btnAmt_00.Click += new System.EventHandler(this.KeyBoxButtonClick);
            //
            // btnAmt_Point
            //
            this.btnAmt_Point.BackColor = System.Drawing.Color.White;
            this.btnAmt_Point.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAmt_Point.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAmt_Point.Location = new System.Drawing.Point(228, 252);
            this.btnAmt_Point.Margin = new System.Windows.Forms.Padding(4);
            this.btnAmt_Point.Name = "btnAmt_Point";
            this.btnAmt_Point.Size = new System.Drawing.Size(108, 78);
            this.btnAmt_Point.TabIndex = 32;
            this.btnAmt_Point.Text = ".";
            this.btnAmt_Point.UseVisualStyleBackColor = false;
            this.btnAmt_Point.Click += new System.EventHandler(this.KeyBoxButtonClick);
            //
            // btnAmt_Back
            //
            this.btnAmt_Back.BackColor = System.Drawing.Color.White;
            this.btnAmt_Back.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAmt_Back.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAmt_Back.Location = new System.Drawing.Point(0, 336);
            this.btnAmt_Back.Margin = new System.Windows.Forms.Padding(4);
            this.btnAmt_Back.Name = "btnAmt_Back";
            this.btnAmt_Back.Size = new System.Drawing.Size(108, 78);
            this.btnAmt_Back.TabIndex = 33;
            this.btnAmt_Back.Text = "←";
            this.btnAmt_Back.UseVisualStyleBackColor = false;
            this.btnAmt_Back.Click += new System.EventHandler(this.KeyBoxButtonClick);
            //
            // btnAmt_Clear
            //
            this.btnAmt_Clear.BackColor = System.Drawing.Color.White;
            this.btnAmt_Clear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAmt_Clear.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAmt_Clear.Location = new System.Drawing.Point(114, 336);
            this.btnAmt_Clear.Margin = new System.Windows.Forms.Padding(4);
            this.btnAmt_Clear.Name = "btnAmt_Clear";
            this.btnAmt_Clear.Size = new System.Drawing.Size(222, 78);
            this.btnAmt_Clear.TabIndex = 34;
            this.btnAmt_Clear.Text = "清空";
            this.btnAmt_Clear.UseVisualStyleBackColor = false;
            this.btnAmt_Clear.Click += new System.EventHandler(this.KeyBoxButtonClick);
            //
            // btnCash
            //
            this.btnCash.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCash.Location = new System.Drawing.Point(20, 466);
            this.btnCash.Margin = new System.Windows.Forms.Padding(4);
            this.btnCash.Name = "btnCash";
            this.btnCash.Size = new System.Drawing.Size(220, 70);
            this.btnCash.TabIndex = 35;
            this.btnCash.Text = "现金充值";
            this.btnCash.UseVisualStyleBackColor = true;
            this.btnCash.Click += new System.EventHandler(this.BtnCash_Click);
            //
            // btnScan
            //
            this.btnScan.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnScan.Location = new System.Drawing.Point(268, 466);
            this.btnScan.Margin = new System.Windows.Forms.Padding(4);
            this.btnScan.Name = "btnScan";
            this.btnScan.Size = new System.Drawing.Size(220, 70);
            this.btnScan.TabIndex = 36;
            this.btnScan.Text = "扫码充值";
            this.btnScan.UseVisualStyleBackColor = true;
            this.btnScan.Click += new System.EventHandler(this.BtnScan_Click);
            //
            // btnCancel
            //
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Location = new System.Drawing.Point(516, 466);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(220, 70);
            this.btnCancel.TabIndex = 37;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            //
            // FormMbAddAmt
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(756, 596);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnScan);
            this.Controls.Add(this.btnCash);
            this.Controls.Add(this.panelKeyBox);
            this.Controls.Add(this.lbYeAfter);
            this.Controls.Add(this.lbYeAfterText);
            this.Controls.Add(this.lbAddAmt);
            this.Controls.Add(this.lbAddAmtText);
            this.Controls.Add(this.lbGiveAmt);
            this.Controls.Add(this.lbGiveAmtText);
            this.Controls.Add(this.tbPayAmt);
            this.Controls.Add(this.lbPayAmtText);
            this.Controls.Add(this.lbCardScore);
            this.Controls.Add(this.lbCardScoreText);
            this.Controls.Add(this.lbCardYE);
            this.Controls.Add(this.lbCardYEText);
            this.Controls.Add(this.lbMbType);
            this.Controls.Add(this.lbMbTypeText);
            this.Controls.Add(this.lbCardNo);
            this.Controls.Add(this.lbCardNoText);
            this.Controls.Add(this.lbMbNo);
            this.Controls.Add(this.lbMbNoText);
            this.Controls.Add(this.lbMbName);
            this.Controls.Add(this.lbMbNameText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "FormMbAddAmt";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FormMbAddAmt";
            this.Load += new System.EventHandler(this.FormMbAddAmt_Load);
            this.panelKeyBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbMbNameText;
        private System.Windows.Forms.Label lbMbName;
        private System.Windows.Forms.Label lbMbNoText;
        private System.Windows.Forms.Label lbMbNo;
        private System.Windows.Forms.Label lbCardNoText;
        private System.Windows.Forms.Label lbCardNo;
        private System.Windows.Forms.Label lbMbTypeText;
        private System.Windows.Forms.Label lbMbType;
        private System.Windows.Forms.Label lbCardYEText;
        private System.Windows.Forms.Label lbCardYE;
        private System.Windows.Forms.Label lbCardScoreText;
        private System.Windows.Forms.Label lbCardScore;
        private System.Windows.Forms.Label lbPayAmtText;
        private System.Windows.Forms.TextBox tbPayAmt;
        private System.Windows.Forms.Label lbGiveAmtText;
        private System.Windows.Forms.Label lbGiveAmt;
        private System.Windows.Forms.Label lbAddAmtText;
        private System.Windows.Forms.Label lbAddAmt;
        private System.Windows.Forms.Label lbYeAfterText;
        private System.Windows.Forms.Label lbYeAfter;
        private System.Windows.Forms.Panel panelKeyBox;
        private System.Windows.Forms.Button btnAmt_7;
        private System.Windows.Forms.Button btnAmt_8;
        private System.Windows.Forms.Button btnAmt_9;
        private System.Windows.Forms.Button btnAmt_4;
        private System.Windows.Forms.Button btnAmt_5;
        private System.Windows.Forms.Button btnAmt_6;
        private System.Windows.Forms.Button btnAmt_1;
        private System.Windows.Forms.Button btnAmt_2;
        private System.Windows.Forms.Button btnAmt_3;
        private System.Windows.Forms.Button btnAmt_0;
        private System.Windows.Forms.Button btnAmt_00;
        private System.Windows.Forms.Button btnAmt_Point;
        private System.Windows.Forms.Button btnAmt_Back;
        private System.Windows.Forms.Button btnAmt_Clear;
        private System.Windows.Forms.Button btnCash;
        private System.Windows.Forms.Button btnScan;
        private System.Windows.Forms.Button btnCancel;
    }
}
