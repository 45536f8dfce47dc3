namespace CalriVo
{
    partial class FormPayWayTogether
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

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.lbOrderAmt = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lbUnPayAmt = new System.Windows.Forms.Label();
            this.btnPayEnd = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbPayMsg = new System.Windows.Forms.Label();
            this.lbZhaoLingRemark = new System.Windows.Forms.Label();
            this.lbZhaoLing = new System.Windows.Forms.Label();
            this.btnCal = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.lbPayedAmt = new System.Windows.Forms.Label();
            this.btnClearPayList = new System.Windows.Forms.Button();
            this.panelPayment = new System.Windows.Forms.Panel();
            this.panelPayed = new System.Windows.Forms.Panel();
            this.panelCenter = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelCenter.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 12F);
            this.label1.Location = new System.Drawing.Point(14, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "应收：";
            // 
            // lbOrderAmt
            // 
            this.lbOrderAmt.AutoSize = true;
            this.lbOrderAmt.Font = new System.Drawing.Font("宋体", 20F);
            this.lbOrderAmt.Location = new System.Drawing.Point(64, 18);
            this.lbOrderAmt.Name = "lbOrderAmt";
            this.lbOrderAmt.Size = new System.Drawing.Size(68, 27);
            this.lbOrderAmt.TabIndex = 1;
            this.lbOrderAmt.Text = "0.00";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 12F);
            this.label3.Location = new System.Drawing.Point(410, 29);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(88, 16);
            this.label3.TabIndex = 1;
            this.label3.Text = "剩余应付：";
            // 
            // lbUnPayAmt
            // 
            this.lbUnPayAmt.AutoSize = true;
            this.lbUnPayAmt.Font = new System.Drawing.Font("宋体", 20F);
            this.lbUnPayAmt.Location = new System.Drawing.Point(504, 20);
            this.lbUnPayAmt.Name = "lbUnPayAmt";
            this.lbUnPayAmt.Size = new System.Drawing.Size(68, 27);
            this.lbUnPayAmt.TabIndex = 1;
            this.lbUnPayAmt.Text = "0.00";
            // 
            // btnPayEnd
            // 
            this.btnPayEnd.BackColor = System.Drawing.Color.Green;
            this.btnPayEnd.FlatAppearance.BorderSize = 0;
            this.btnPayEnd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPayEnd.Font = new System.Drawing.Font("宋体", 15F);
            this.btnPayEnd.ForeColor = System.Drawing.Color.White;
            this.btnPayEnd.Location = new System.Drawing.Point(783, 7);
            this.btnPayEnd.Name = "btnPayEnd";
            this.btnPayEnd.Size = new System.Drawing.Size(121, 54);
            this.btnPayEnd.TabIndex = 2;
            this.btnPayEnd.Text = "结账";
            this.btnPayEnd.UseVisualStyleBackColor = false;
            this.btnPayEnd.Click += new System.EventHandler(this.btnPayEnd_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.lbPayMsg);
            this.panel1.Controls.Add(this.lbZhaoLingRemark);
            this.panel1.Controls.Add(this.lbZhaoLing);
            this.panel1.Controls.Add(this.btnCal);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(10, 578);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(919, 59);
            this.panel1.TabIndex = 3;
            // 
            // lbPayMsg
            // 
            this.lbPayMsg.AutoSize = true;
            this.lbPayMsg.Font = new System.Drawing.Font("宋体", 9F);
            this.lbPayMsg.Location = new System.Drawing.Point(15, 32);
            this.lbPayMsg.Name = "lbPayMsg";
            this.lbPayMsg.Size = new System.Drawing.Size(53, 12);
            this.lbPayMsg.TabIndex = 1;
            this.lbPayMsg.Text = "付款信息";
            // 
            // lbZhaoLingRemark
            // 
            this.lbZhaoLingRemark.AutoSize = true;
            this.lbZhaoLingRemark.Font = new System.Drawing.Font("宋体", 12F);
            this.lbZhaoLingRemark.Location = new System.Drawing.Point(485, 26);
            this.lbZhaoLingRemark.Name = "lbZhaoLingRemark";
            this.lbZhaoLingRemark.Size = new System.Drawing.Size(56, 16);
            this.lbZhaoLingRemark.TabIndex = 1;
            this.lbZhaoLingRemark.Text = "找零：";
            // 
            // lbZhaoLing
            // 
            this.lbZhaoLing.AutoSize = true;
            this.lbZhaoLing.Font = new System.Drawing.Font("宋体", 20F);
            this.lbZhaoLing.Location = new System.Drawing.Point(547, 17);
            this.lbZhaoLing.Name = "lbZhaoLing";
            this.lbZhaoLing.Size = new System.Drawing.Size(68, 27);
            this.lbZhaoLing.TabIndex = 1;
            this.lbZhaoLing.Text = "0.00";
            // 
            // btnCal
            // 
            this.btnCal.BackColor = System.Drawing.Color.Silver;
            this.btnCal.FlatAppearance.BorderSize = 0;
            this.btnCal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCal.Location = new System.Drawing.Point(783, 7);
            this.btnCal.Name = "btnCal";
            this.btnCal.Size = new System.Drawing.Size(121, 44);
            this.btnCal.TabIndex = 0;
            this.btnCal.Text = "取消";
            this.btnCal.UseVisualStyleBackColor = false;
            this.btnCal.Click += new System.EventHandler(this.btnCal_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.lbPayedAmt);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.lbUnPayAmt);
            this.panel2.Controls.Add(this.lbOrderAmt);
            this.panel2.Controls.Add(this.btnClearPayList);
            this.panel2.Controls.Add(this.btnPayEnd);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(10, 10);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(919, 69);
            this.panel2.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 12F);
            this.label4.Location = new System.Drawing.Point(209, 27);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 16);
            this.label4.TabIndex = 1;
            this.label4.Text = "已付：";
            // 
            // lbPayedAmt
            // 
            this.lbPayedAmt.AutoSize = true;
            this.lbPayedAmt.Font = new System.Drawing.Font("宋体", 20F);
            this.lbPayedAmt.Location = new System.Drawing.Point(261, 18);
            this.lbPayedAmt.Name = "lbPayedAmt";
            this.lbPayedAmt.Size = new System.Drawing.Size(68, 27);
            this.lbPayedAmt.TabIndex = 1;
            this.lbPayedAmt.Text = "0.00";
            // 
            // btnClearPayList
            // 
            this.btnClearPayList.BackColor = System.Drawing.Color.Silver;
            this.btnClearPayList.FlatAppearance.BorderSize = 0;
            this.btnClearPayList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClearPayList.Font = new System.Drawing.Font("宋体", 15F);
            this.btnClearPayList.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnClearPayList.Location = new System.Drawing.Point(656, 7);
            this.btnClearPayList.Name = "btnClearPayList";
            this.btnClearPayList.Size = new System.Drawing.Size(121, 54);
            this.btnClearPayList.TabIndex = 2;
            this.btnClearPayList.Text = "清空付款";
            this.btnClearPayList.UseVisualStyleBackColor = false;
            this.btnClearPayList.Click += new System.EventHandler(this.btnClearPayList_Click);
            // 
            // panelPayment
            // 
            this.panelPayment.AutoScroll = true;
            this.panelPayment.BackColor = System.Drawing.Color.White;
            this.panelPayment.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelPayment.Location = new System.Drawing.Point(411, 10);
            this.panelPayment.Name = "panelPayment";
            this.panelPayment.Size = new System.Drawing.Size(508, 479);
            this.panelPayment.TabIndex = 4;
            // 
            // panelPayed
            // 
            this.panelPayed.AutoScroll = true;
            this.panelPayed.BackColor = System.Drawing.Color.White;
            this.panelPayed.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelPayed.Location = new System.Drawing.Point(0, 10);
            this.panelPayed.Name = "panelPayed";
            this.panelPayed.Size = new System.Drawing.Size(401, 479);
            this.panelPayed.TabIndex = 5;
            // 
            // panelCenter
            // 
            this.panelCenter.Controls.Add(this.panelPayment);
            this.panelCenter.Controls.Add(this.panelPayed);
            this.panelCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCenter.Location = new System.Drawing.Point(10, 79);
            this.panelCenter.Name = "panelCenter";
            this.panelCenter.Padding = new System.Windows.Forms.Padding(0, 10, 0, 10);
            this.panelCenter.Size = new System.Drawing.Size(919, 499);
            this.panelCenter.TabIndex = 6;
            // 
            // FormPayWayTogether
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(939, 647);
            this.Controls.Add(this.panelCenter);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPayWayTogether";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "组合支付";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormPayWayTogether_FormClosed);
            this.Load += new System.EventHandler(this.FormPayWayTogether_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panelCenter.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbOrderAmt;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lbUnPayAmt;
        private System.Windows.Forms.Button btnPayEnd;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnCal;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lbZhaoLingRemark;
        private System.Windows.Forms.Label lbZhaoLing;
        private System.Windows.Forms.Label lbPayMsg;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lbPayedAmt;
        private System.Windows.Forms.Button btnClearPayList;
        private System.Windows.Forms.Panel panelPayment;
        private System.Windows.Forms.Panel panelPayed;
        private System.Windows.Forms.Panel panelCenter;
    }
}
