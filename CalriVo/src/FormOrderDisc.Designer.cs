namespace CalriVo
{
    partial class FormOrderDisc
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbFoodInfo = new System.Windows.Forms.Label();
            this.lbBaseAmt = new System.Windows.Forms.Label();
            this.btnDiscPercent = new System.Windows.Forms.Button();
            this.btnDiscAmt = new System.Windows.Forms.Button();
            this.lbValue = new System.Windows.Forms.Label();
            this.tbValue = new System.Windows.Forms.TextBox();
            this.flowPreset = new System.Windows.Forms.FlowLayoutPanel();
            this.btnKey7 = new System.Windows.Forms.Button();
            this.btnKey8 = new System.Windows.Forms.Button();
            this.btnKey9 = new System.Windows.Forms.Button();
            this.btnKey4 = new System.Windows.Forms.Button();
            this.btnKey5 = new System.Windows.Forms.Button();
            this.btnKey6 = new System.Windows.Forms.Button();
            this.btnKey1 = new System.Windows.Forms.Button();
            this.btnKey2 = new System.Windows.Forms.Button();
            this.btnKey3 = new System.Windows.Forms.Button();
            this.btnKey0 = new System.Windows.Forms.Button();
            this.btnKeyDot = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbFoodInfo
            // 
            this.lbFoodInfo.AutoEllipsis = true;
            this.lbFoodInfo.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.lbFoodInfo.Location = new System.Drawing.Point(12, 12);
            this.lbFoodInfo.Name = "lbFoodInfo";
            this.lbFoodInfo.Size = new System.Drawing.Size(590, 30);
            this.lbFoodInfo.TabIndex = 0;
            this.lbFoodInfo.Text = "";
            // 
            // lbBaseAmt
            // 
            this.lbBaseAmt.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold);
            this.lbBaseAmt.Location = new System.Drawing.Point(12, 46);
            this.lbBaseAmt.Name = "lbBaseAmt";
            this.lbBaseAmt.Size = new System.Drawing.Size(590, 34);
            this.lbBaseAmt.TabIndex = 1;
            this.lbBaseAmt.Text = "原金额：0.00";
            // 
            // btnDiscPercent
            // 
            this.btnDiscPercent.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.btnDiscPercent.Location = new System.Drawing.Point(12, 88);
            this.btnDiscPercent.Name = "btnDiscPercent";
            this.btnDiscPercent.Size = new System.Drawing.Size(150, 56);
            this.btnDiscPercent.TabIndex = 2;
            this.btnDiscPercent.TabStop = false;
            this.btnDiscPercent.Text = "折扣率(%)";
            this.btnDiscPercent.UseVisualStyleBackColor = false;
            this.btnDiscPercent.Click += new System.EventHandler(this.BtnDiscPercent_Click);
            // 
            // btnDiscAmt
            // 
            this.btnDiscAmt.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.btnDiscAmt.Location = new System.Drawing.Point(170, 88);
            this.btnDiscAmt.Name = "btnDiscAmt";
            this.btnDiscAmt.Size = new System.Drawing.Size(150, 56);
            this.btnDiscAmt.TabIndex = 3;
            this.btnDiscAmt.TabStop = false;
            this.btnDiscAmt.Text = "折后金额";
            this.btnDiscAmt.UseVisualStyleBackColor = false;
            this.btnDiscAmt.Click += new System.EventHandler(this.BtnDiscAmt_Click);
            // 
            // lbValue
            // 
            this.lbValue.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.lbValue.Location = new System.Drawing.Point(12, 160);
            this.lbValue.Name = "lbValue";
            this.lbValue.Size = new System.Drawing.Size(120, 36);
            this.lbValue.TabIndex = 4;
            this.lbValue.Text = "保留(%)";
            this.lbValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbValue
            // 
            this.tbValue.Font = new System.Drawing.Font("微软雅黑", 18F);
            this.tbValue.Location = new System.Drawing.Point(140, 156);
            this.tbValue.Name = "tbValue";
            this.tbValue.Size = new System.Drawing.Size(270, 39);
            this.tbValue.TabIndex = 0;
            this.tbValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TbValue_KeyDown);
            // 
            // flowPreset
            // 
            this.flowPreset.AutoScroll = true;
            this.flowPreset.Location = new System.Drawing.Point(12, 210);
            this.flowPreset.Name = "flowPreset";
            this.flowPreset.Size = new System.Drawing.Size(290, 258);
            this.flowPreset.TabIndex = 5;
            // 
            // btnKey7
            // 
            this.btnKey7.Font = new System.Drawing.Font("微软雅黑", 18F);
            this.btnKey7.Location = new System.Drawing.Point(314, 210);
            this.btnKey7.Name = "btnKey7";
            this.btnKey7.Size = new System.Drawing.Size(90, 60);
            this.btnKey7.TabIndex = 20;
            this.btnKey7.TabStop = false;
            this.btnKey7.Text = "7";
            this.btnKey7.UseVisualStyleBackColor = true;
            this.btnKey7.Click += new System.EventHandler(this.BtnKey_Click);
            // 
            // btnKey8
            // 
            this.btnKey8.Font = new System.Drawing.Font("微软雅黑", 18F);
            this.btnKey8.Location = new System.Drawing.Point(410, 210);
            this.btnKey8.Name = "btnKey8";
            this.btnKey8.Size = new System.Drawing.Size(90, 60);
            this.btnKey8.TabIndex = 21;
            this.btnKey8.TabStop = false;
            this.btnKey8.Text = "8";
            this.btnKey8.UseVisualStyleBackColor = true;
            this.btnKey8.Click += new System.EventHandler(this.BtnKey_Click);
            // 
            // btnKey9
            // 
            this.btnKey9.Font = new System.Drawing.Font("微软雅黑", 18F);
            this.btnKey9.Location = new System.Drawing.Point(506, 210);
            this.btnKey9.Name = "btnKey9";
            this.btnKey9.Size = new System.Drawing.Size(90, 60);
            this.btnKey9.TabIndex = 22;
            this.btnKey9.TabStop = false;
            this.btnKey9.Text = "9";
            this.btnKey9.UseVisualStyleBackColor = true;
            this.btnKey9.Click += new System.EventHandler(this.BtnKey_Click);
            // 
            // btnKey4
            // 
            this.btnKey4.Font = new System.Drawing.Font("微软雅黑", 18F);
            this.btnKey4.Location = new System.Drawing.Point(314, 276);
            this.btnKey4.Name = "btnKey4";
            this.btnKey4.Size = new System.Drawing.Size(90, 60);
            this.btnKey4.TabIndex = 23;
            this.btnKey4.TabStop = false;
            this.btnKey4.Text = "4";
            this.btnKey4.UseVisualStyleBackColor = true;
            this.btnKey4.Click += new System.EventHandler(this.BtnKey_Click);
            // 
            // btnKey5
            // 
            this.btnKey5.Font = new System.Drawing.Font("微软雅黑", 18F);
            this.btnKey5.Location = new System.Drawing.Point(410, 276);
            this.btnKey5.Name = "btnKey5";
            this.btnKey5.Size = new System.Drawing.Size(90, 60);
            this.btnKey5.TabIndex = 24;
            this.btnKey5.TabStop = false;
            this.btnKey5.Text = "5";
            this.btnKey5.UseVisualStyleBackColor = true;
            this.btnKey5.Click += new System.EventHandler(this.BtnKey_Click);
            // 
            // btnKey6
            // 
            this.btnKey6.Font = new System.Drawing.Font("微软雅黑", 18F);
            this.btnKey6.Location = new System.Drawing.Point(506, 276);
            this.btnKey6.Name = "btnKey6";
            this.btnKey6.Size = new System.Drawing.Size(90, 60);
            this.btnKey6.TabIndex = 25;
            this.btnKey6.TabStop = false;
            this.btnKey6.Text = "6";
            this.btnKey6.UseVisualStyleBackColor = true;
            this.btnKey6.Click += new System.EventHandler(this.BtnKey_Click);
            // 
            // btnKey1
            // 
            this.btnKey1.Font = new System.Drawing.Font("微软雅黑", 18F);
            this.btnKey1.Location = new System.Drawing.Point(314, 342);
            this.btnKey1.Name = "btnKey1";
            this.btnKey1.Size = new System.Drawing.Size(90, 60);
            this.btnKey1.TabIndex = 26;
            this.btnKey1.TabStop = false;
            this.btnKey1.Text = "1";
            this.btnKey1.UseVisualStyleBackColor = true;
            this.btnKey1.Click += new System.EventHandler(this.BtnKey_Click);
            // 
            // btnKey2
            // 
            this.btnKey2.Font = new System.Drawing.Font("微软雅黑", 18F);
            this.btnKey2.Location = new System.Drawing.Point(410, 342);
            this.btnKey2.Name = "btnKey2";
            this.btnKey2.Size = new System.Drawing.Size(90, 60);
            this.btnKey2.TabIndex = 27;
            this.btnKey2.TabStop = false;
            this.btnKey2.Text = "2";
            this.btnKey2.UseVisualStyleBackColor = true;
            this.btnKey2.Click += new System.EventHandler(this.BtnKey_Click);
            // 
            // btnKey3
            // 
            this.btnKey3.Font = new System.Drawing.Font("微软雅黑", 18F);
            this.btnKey3.Location = new System.Drawing.Point(506, 342);
            this.btnKey3.Name = "btnKey3";
            this.btnKey3.Size = new System.Drawing.Size(90, 60);
            this.btnKey3.TabIndex = 28;
            this.btnKey3.TabStop = false;
            this.btnKey3.Text = "3";
            this.btnKey3.UseVisualStyleBackColor = true;
            this.btnKey3.Click += new System.EventHandler(this.BtnKey_Click);
            // 
            // btnKey0
            // 
            this.btnKey0.Font = new System.Drawing.Font("微软雅黑", 18F);
            this.btnKey0.Location = new System.Drawing.Point(314, 408);
            this.btnKey0.Name = "btnKey0";
            this.btnKey0.Size = new System.Drawing.Size(90, 60);
            this.btnKey0.TabIndex = 29;
            this.btnKey0.TabStop = false;
            this.btnKey0.Text = "0";
            this.btnKey0.UseVisualStyleBackColor = true;
            this.btnKey0.Click += new System.EventHandler(this.BtnKey_Click);
            // 
            // btnKeyDot
            // 
            this.btnKeyDot.Font = new System.Drawing.Font("微软雅黑", 18F);
            this.btnKeyDot.Location = new System.Drawing.Point(410, 408);
            this.btnKeyDot.Name = "btnKeyDot";
            this.btnKeyDot.Size = new System.Drawing.Size(90, 60);
            this.btnKeyDot.TabIndex = 30;
            this.btnKeyDot.TabStop = false;
            this.btnKeyDot.Text = ".";
            this.btnKeyDot.UseVisualStyleBackColor = true;
            this.btnKeyDot.Click += new System.EventHandler(this.BtnKey_Click);
            // 
            // btnBack
            // 
            this.btnBack.Font = new System.Drawing.Font("微软雅黑", 18F);
            this.btnBack.Location = new System.Drawing.Point(506, 408);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(90, 60);
            this.btnBack.TabIndex = 31;
            this.btnBack.TabStop = false;
            this.btnBack.Text = "←";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.BtnBack_Click);
            // 
            // btnClear
            // 
            this.btnClear.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.btnClear.Location = new System.Drawing.Point(12, 480);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(135, 60);
            this.btnClear.TabIndex = 40;
            this.btnClear.TabStop = false;
            this.btnClear.Text = "清空";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.BtnClear_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Green;
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.Location = new System.Drawing.Point(314, 480);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(135, 60);
            this.btnOK.TabIndex = 41;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.btnCancel.Location = new System.Drawing.Point(461, 480);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(135, 60);
            this.btnCancel.TabIndex = 42;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // FormOrderDisc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(614, 592);
            this.ControlBox = false;
            this.Controls.Add(this.lbFoodInfo);
            this.Controls.Add(this.lbBaseAmt);
            this.Controls.Add(this.btnDiscPercent);
            this.Controls.Add(this.btnDiscAmt);
            this.Controls.Add(this.lbValue);
            this.Controls.Add(this.tbValue);
            this.Controls.Add(this.flowPreset);
            this.Controls.Add(this.btnKey7);
            this.Controls.Add(this.btnKey8);
            this.Controls.Add(this.btnKey9);
            this.Controls.Add(this.btnKey4);
            this.Controls.Add(this.btnKey5);
            this.Controls.Add(this.btnKey6);
            this.Controls.Add(this.btnKey1);
            this.Controls.Add(this.btnKey2);
            this.Controls.Add(this.btnKey3);
            this.Controls.Add(this.btnKey0);
            this.Controls.Add(this.btnKeyDot);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormOrderDisc";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "折扣";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbFoodInfo;
        private System.Windows.Forms.Label lbBaseAmt;
        private System.Windows.Forms.Button btnDiscPercent;
        private System.Windows.Forms.Button btnDiscAmt;
        private System.Windows.Forms.Label lbValue;
        private System.Windows.Forms.TextBox tbValue;
        private System.Windows.Forms.FlowLayoutPanel flowPreset;
        private System.Windows.Forms.Button btnKey7;
        private System.Windows.Forms.Button btnKey8;
        private System.Windows.Forms.Button btnKey9;
        private System.Windows.Forms.Button btnKey4;
        private System.Windows.Forms.Button btnKey5;
        private System.Windows.Forms.Button btnKey6;
        private System.Windows.Forms.Button btnKey1;
        private System.Windows.Forms.Button btnKey2;
        private System.Windows.Forms.Button btnKey3;
        private System.Windows.Forms.Button btnKey0;
        private System.Windows.Forms.Button btnKeyDot;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
