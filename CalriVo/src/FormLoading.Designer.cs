namespace CalriVo
{
    partial class FormLoading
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
            this.components = new System.ComponentModel.Container();
            this.lbMessage = new System.Windows.Forms.Label();
            this.lbYeInfo = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.timerWork = new System.Windows.Forms.Timer(this.components);
            this.timerClose = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            //
            // lbMessage
            //
            this.lbMessage.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbMessage.Location = new System.Drawing.Point(13, 12);
            this.lbMessage.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new System.Drawing.Size(534, 96);
            this.lbMessage.TabIndex = 0;
            this.lbMessage.Text = "正在处理,请稍候...";
            this.lbMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // lbYeInfo
            //
            this.lbYeInfo.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbYeInfo.Location = new System.Drawing.Point(13, 110);
            this.lbYeInfo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbYeInfo.Name = "lbYeInfo";
            this.lbYeInfo.Size = new System.Drawing.Size(534, 105);
            this.lbYeInfo.TabIndex = 1;
            this.lbYeInfo.Text = "";
            this.lbYeInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // btnOK
            //
            this.btnOK.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.Location = new System.Drawing.Point(205, 225);
            this.btnOK.Margin = new System.Windows.Forms.Padding(4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(150, 60);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.BtnOK_Click);
            //
            // timerWork
            //
            this.timerWork.Interval = 200;
            this.timerWork.Tick += new System.EventHandler(this.TimerWork_Tick);
            //
            // timerClose
            //
            this.timerClose.Interval = 3000;
            this.timerClose.Tick += new System.EventHandler(this.TimerClose_Tick);
            //
            // FormLoading
            //
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(560, 320);
            this.ControlBox = false;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lbYeInfo);
            this.Controls.Add(this.lbMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "FormLoading";
            this.Padding = new System.Windows.Forms.Padding(13, 12, 13, 12);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FormLoading";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormLoading_FormClosing);
            this.Load += new System.EventHandler(this.FormLoading_Load);
            this.Shown += new System.EventHandler(this.FormLoading_Shown);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lbMessage;
        private System.Windows.Forms.Label lbYeInfo;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Timer timerWork;
        private System.Windows.Forms.Timer timerClose;
    }
}
