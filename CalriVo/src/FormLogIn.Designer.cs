namespace CalriVo
{
    partial class FormLogIn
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
            this.lbPosInfo = new System.Windows.Forms.Label();
            this.lbUserIDText = new System.Windows.Forms.Label();
            this.tbUserID = new System.Windows.Forms.TextBox();
            this.lbPwdText = new System.Windows.Forms.Label();
            this.tbPwd = new System.Windows.Forms.TextBox();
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
            this.lbTitle.Size = new System.Drawing.Size(420, 44);
            this.lbTitle.TabIndex = 0;
            this.lbTitle.Text = "收银员登录";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // lbPosInfo
            //
            this.lbPosInfo.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbPosInfo.Location = new System.Drawing.Point(20, 58);
            this.lbPosInfo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbPosInfo.Name = "lbPosInfo";
            this.lbPosInfo.Size = new System.Drawing.Size(420, 30);
            this.lbPosInfo.TabIndex = 1;
            this.lbPosInfo.Text = "";
            this.lbPosInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // lbUserIDText
            //
            this.lbUserIDText.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbUserIDText.Location = new System.Drawing.Point(30, 104);
            this.lbUserIDText.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbUserIDText.Name = "lbUserIDText";
            this.lbUserIDText.Size = new System.Drawing.Size(110, 40);
            this.lbUserIDText.TabIndex = 2;
            this.lbUserIDText.Text = "用户名:";
            this.lbUserIDText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // tbUserID
            //
            this.tbUserID.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbUserID.Location = new System.Drawing.Point(140, 106);
            this.tbUserID.Margin = new System.Windows.Forms.Padding(4);
            this.tbUserID.MaxLength = 30;
            this.tbUserID.Name = "tbUserID";
            this.tbUserID.Size = new System.Drawing.Size(280, 43);
            this.tbUserID.TabIndex = 3;
            this.tbUserID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TbUserID_KeyDown);
            //
            // lbPwdText
            //
            this.lbPwdText.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbPwdText.Location = new System.Drawing.Point(30, 160);
            this.lbPwdText.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbPwdText.Name = "lbPwdText";
            this.lbPwdText.Size = new System.Drawing.Size(110, 40);
            this.lbPwdText.TabIndex = 4;
            this.lbPwdText.Text = "密码:";
            this.lbPwdText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // tbPwd
            //
            this.tbPwd.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbPwd.Location = new System.Drawing.Point(140, 162);
            this.tbPwd.Margin = new System.Windows.Forms.Padding(4);
            this.tbPwd.MaxLength = 30;
            this.tbPwd.Name = "tbPwd";
            this.tbPwd.Size = new System.Drawing.Size(280, 43);
            this.tbPwd.TabIndex = 5;
            this.tbPwd.UseSystemPasswordChar = true;
            this.tbPwd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TbPwd_KeyDown);
            //
            // btnOK
            //
            this.btnOK.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.Location = new System.Drawing.Point(40, 236);
            this.btnOK.Margin = new System.Windows.Forms.Padding(4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(170, 64);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "登录";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.BtnOK_Click);
            //
            // btnCancel
            //
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Location = new System.Drawing.Point(250, 236);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(170, 64);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "退出";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            //
            // FormLogIn
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(460, 345);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tbPwd);
            this.Controls.Add(this.lbPwdText);
            this.Controls.Add(this.tbUserID);
            this.Controls.Add(this.lbUserIDText);
            this.Controls.Add(this.lbPosInfo);
            this.Controls.Add(this.lbTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "FormLogIn";
            this.ShowInTaskbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FormLogIn";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormLogIn_FormClosing);
            this.Load += new System.EventHandler(this.FormLogIn_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.Label lbPosInfo;
        private System.Windows.Forms.Label lbUserIDText;
        private System.Windows.Forms.TextBox tbUserID;
        private System.Windows.Forms.Label lbPwdText;
        private System.Windows.Forms.TextBox tbPwd;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
