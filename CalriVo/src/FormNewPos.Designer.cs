namespace CalriVo
{
    partial class FormNewPos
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
            this.lbTitle = new System.Windows.Forms.Label();
            this.lbTAccountText = new System.Windows.Forms.Label();
            this.tbTAccount = new System.Windows.Forms.TextBox();
            this.lbWarehouseIdText = new System.Windows.Forms.Label();
            this.tbWarehouseId = new System.Windows.Forms.TextBox();
            this.lbPosNoText = new System.Windows.Forms.Label();
            this.tbPosNo = new System.Windows.Forms.TextBox();
            this.lbUserIDText = new System.Windows.Forms.Label();
            this.tbUserID = new System.Windows.Forms.TextBox();
            this.lbPwdText = new System.Windows.Forms.Label();
            this.tbPwd = new System.Windows.Forms.TextBox();
            this.lbPcName = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // lbTitle
            //
            this.lbTitle.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbTitle.Location = new System.Drawing.Point(20, 12);
            this.lbTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(480, 44);
            this.lbTitle.TabIndex = 0;
            this.lbTitle.Text = "收银机注册";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // lbTAccountText
            //
            this.lbTAccountText.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbTAccountText.Location = new System.Drawing.Point(30, 70);
            this.lbTAccountText.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbTAccountText.Name = "lbTAccountText";
            this.lbTAccountText.Size = new System.Drawing.Size(130, 40);
            this.lbTAccountText.TabIndex = 1;
            this.lbTAccountText.Text = "商户号:";
            this.lbTAccountText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // tbTAccount
            //
            this.tbTAccount.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbTAccount.Location = new System.Drawing.Point(160, 72);
            this.tbTAccount.Margin = new System.Windows.Forms.Padding(4);
            this.tbTAccount.MaxLength = 30;
            this.tbTAccount.Name = "tbTAccount";
            this.tbTAccount.Size = new System.Drawing.Size(320, 43);
            this.tbTAccount.TabIndex = 2;
            this.tbTAccount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TbInput_KeyDown);
            //
            // lbWarehouseIdText
            //
            this.lbWarehouseIdText.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbWarehouseIdText.Location = new System.Drawing.Point(30, 120);
            this.lbWarehouseIdText.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbWarehouseIdText.Name = "lbWarehouseIdText";
            this.lbWarehouseIdText.Size = new System.Drawing.Size(130, 40);
            this.lbWarehouseIdText.TabIndex = 3;
            this.lbWarehouseIdText.Text = "门店编号:";
            this.lbWarehouseIdText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // tbWarehouseId
            //
            this.tbWarehouseId.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbWarehouseId.Location = new System.Drawing.Point(160, 122);
            this.tbWarehouseId.Margin = new System.Windows.Forms.Padding(4);
            this.tbWarehouseId.MaxLength = 30;
            this.tbWarehouseId.Name = "tbWarehouseId";
            this.tbWarehouseId.Size = new System.Drawing.Size(320, 43);
            this.tbWarehouseId.TabIndex = 4;
            this.tbWarehouseId.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TbInput_KeyDown);
            //
            // lbPosNoText
            //
            this.lbPosNoText.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbPosNoText.Location = new System.Drawing.Point(30, 170);
            this.lbPosNoText.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbPosNoText.Name = "lbPosNoText";
            this.lbPosNoText.Size = new System.Drawing.Size(130, 40);
            this.lbPosNoText.TabIndex = 5;
            this.lbPosNoText.Text = "收银机号:";
            this.lbPosNoText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // tbPosNo
            //
            this.tbPosNo.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbPosNo.Location = new System.Drawing.Point(160, 172);
            this.tbPosNo.Margin = new System.Windows.Forms.Padding(4);
            this.tbPosNo.MaxLength = 30;
            this.tbPosNo.Name = "tbPosNo";
            this.tbPosNo.Size = new System.Drawing.Size(320, 43);
            this.tbPosNo.TabIndex = 6;
            this.tbPosNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TbInput_KeyDown);
            //
            // lbUserIDText
            //
            this.lbUserIDText.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbUserIDText.Location = new System.Drawing.Point(30, 220);
            this.lbUserIDText.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbUserIDText.Name = "lbUserIDText";
            this.lbUserIDText.Size = new System.Drawing.Size(130, 40);
            this.lbUserIDText.TabIndex = 7;
            this.lbUserIDText.Text = "用户名:";
            this.lbUserIDText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // tbUserID
            //
            this.tbUserID.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbUserID.Location = new System.Drawing.Point(160, 222);
            this.tbUserID.Margin = new System.Windows.Forms.Padding(4);
            this.tbUserID.MaxLength = 30;
            this.tbUserID.Name = "tbUserID";
            this.tbUserID.Size = new System.Drawing.Size(320, 43);
            this.tbUserID.TabIndex = 8;
            this.tbUserID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TbInput_KeyDown);
            //
            // lbPwdText
            //
            this.lbPwdText.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbPwdText.Location = new System.Drawing.Point(30, 270);
            this.lbPwdText.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbPwdText.Name = "lbPwdText";
            this.lbPwdText.Size = new System.Drawing.Size(130, 40);
            this.lbPwdText.TabIndex = 9;
            this.lbPwdText.Text = "密码:";
            this.lbPwdText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // tbPwd
            //
            this.tbPwd.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbPwd.Location = new System.Drawing.Point(160, 272);
            this.tbPwd.Margin = new System.Windows.Forms.Padding(4);
            this.tbPwd.MaxLength = 30;
            this.tbPwd.Name = "tbPwd";
            this.tbPwd.Size = new System.Drawing.Size(320, 43);
            this.tbPwd.TabIndex = 10;
            this.tbPwd.UseSystemPasswordChar = true;
            this.tbPwd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TbInput_KeyDown);
            //
            // lbPcName
            //
            this.lbPcName.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbPcName.Location = new System.Drawing.Point(30, 320);
            this.lbPcName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbPcName.Name = "lbPcName";
            this.lbPcName.Size = new System.Drawing.Size(450, 30);
            this.lbPcName.TabIndex = 11;
            this.lbPcName.Text = "";
            this.lbPcName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // btnOK
            //
            this.btnOK.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.Location = new System.Drawing.Point(60, 360);
            this.btnOK.Margin = new System.Windows.Forms.Padding(4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(180, 64);
            this.btnOK.TabIndex = 12;
            this.btnOK.Text = "注册";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.BtnOK_Click);
            //
            // btnCancel
            //
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Location = new System.Drawing.Point(280, 360);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(180, 64);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "退出";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            //
            // FormNewPos
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(520, 470);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lbPcName);
            this.Controls.Add(this.tbPwd);
            this.Controls.Add(this.lbPwdText);
            this.Controls.Add(this.tbUserID);
            this.Controls.Add(this.lbUserIDText);
            this.Controls.Add(this.tbPosNo);
            this.Controls.Add(this.lbPosNoText);
            this.Controls.Add(this.tbWarehouseId);
            this.Controls.Add(this.lbWarehouseIdText);
            this.Controls.Add(this.tbTAccount);
            this.Controls.Add(this.lbTAccountText);
            this.Controls.Add(this.lbTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "FormNewPos";
            this.ShowInTaskbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FormNewPos";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormNewPos_FormClosing);
            this.Load += new System.EventHandler(this.FormNewPos_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.Label lbTAccountText;
        private System.Windows.Forms.TextBox tbTAccount;
        private System.Windows.Forms.Label lbWarehouseIdText;
        private System.Windows.Forms.TextBox tbWarehouseId;
        private System.Windows.Forms.Label lbPosNoText;
        private System.Windows.Forms.TextBox tbPosNo;
        private System.Windows.Forms.Label lbUserIDText;
        private System.Windows.Forms.TextBox tbUserID;
        private System.Windows.Forms.Label lbPwdText;
        private System.Windows.Forms.TextBox tbPwd;
        private System.Windows.Forms.Label lbPcName;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
