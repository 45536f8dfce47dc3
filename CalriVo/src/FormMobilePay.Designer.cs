namespace CalriVo
{
    partial class FormMobilePay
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
            this.btnCal = new System.Windows.Forms.Button();
            this.btnCheck = new System.Windows.Forms.Button();
            this.lbMessage = new System.Windows.Forms.Label();
            this.myTimer = new System.Windows.Forms.Timer(this.components);
            this.timerClose = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            //
            // btnCal
            //
            this.btnCal.Location = new System.Drawing.Point(143, 114);
            this.btnCal.Margin = new System.Windows.Forms.Padding(4);
            this.btnCal.Name = "btnCal";
            this.btnCal.Size = new System.Drawing.Size(100, 44);
            this.btnCal.TabIndex = 1;
            this.btnCal.Text = "取消";
            this.btnCal.UseVisualStyleBackColor = true;
            this.btnCal.Click += new System.EventHandler(this.BtnCal_Click);
            //
            // btnCheck
            //
            this.btnCheck.Location = new System.Drawing.Point(335, 114);
            this.btnCheck.Margin = new System.Windows.Forms.Padding(4);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(100, 44);
            this.btnCheck.TabIndex = 1;
            this.btnCheck.Text = "检查付款";
            this.btnCheck.UseVisualStyleBackColor = true;
            this.btnCheck.Click += new System.EventHandler(this.BtnCheck_Click);
            //
            // lbMessage
            //
            this.lbMessage.Font = new System.Drawing.Font("宋体", 16.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbMessage.Location = new System.Drawing.Point(17, 26);
            this.lbMessage.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Padding = new System.Windows.Forms.Padding(0, 25, 0, 0);
            this.lbMessage.Size = new System.Drawing.Size(542, 84);
            this.lbMessage.TabIndex = 2;
            this.lbMessage.Text = "正在付款...";
            this.lbMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbMessage.TextChanged += new System.EventHandler(this.lbMessage_TextChanged);
            //
            // myTimer
            //
            this.myTimer.Interval = 200;
            this.myTimer.Tick += new System.EventHandler(this.MyTimer_Tick);
            //
            // timerClose
            //
            this.timerClose.Interval = 500;
            this.timerClose.Tick += new System.EventHandler(this.TimerClose_Tick);
            //
            // FormMobilePay
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(576, 174);
            this.Controls.Add(this.lbMessage);
            this.Controls.Add(this.btnCheck);
            this.Controls.Add(this.btnCal);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "FormMobilePay";
            this.Padding = new System.Windows.Forms.Padding(13, 12, 13, 12);
            this.ShowInTaskbar = false;
            this.Text = "FormMobilePay";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMobilePay_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMobilePay_FormClosed);
            this.Load += new System.EventHandler(this.FormLoading_Load);
            this.Shown += new System.EventHandler(this.FormLoading_Shown);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnCal;
        private System.Windows.Forms.Button btnCheck;
        private System.Windows.Forms.Label lbMessage;
        private System.Windows.Forms.Timer myTimer;
        private System.Windows.Forms.Timer timerClose;
    }
}
