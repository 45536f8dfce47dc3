namespace CalriVo
{
    partial class FormSysSet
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
            this.groupWeight = new System.Windows.Forms.GroupBox();
            this.lbWeightFood = new System.Windows.Forms.Label();
            this.lbWeightFoodName = new System.Windows.Forms.Label();
            this.btnBindWeightFood = new System.Windows.Forms.Button();
            this.lbAutoAddFoods = new System.Windows.Forms.Label();
            this.lbAutoAddFoodNames = new System.Windows.Forms.Label();
            this.btnAutoAddFoods = new System.Windows.Forms.Button();
            this.lbWeightDevType = new System.Windows.Forms.Label();
            this.cbWeightDevType = new System.Windows.Forms.ComboBox();
            this.lbWeightDevCom = new System.Windows.Forms.Label();
            this.cbWeightDevCom = new System.Windows.Forms.ComboBox();
            this.lbWeightDevRate = new System.Windows.Forms.Label();
            this.cbWeightDevRate = new System.Windows.Forms.ComboBox();
            this.lbCanPanWeight = new System.Windows.Forms.Label();
            this.tbCanPanWeight = new System.Windows.Forms.TextBox();
            this.groupPrint = new System.Windows.Forms.GroupBox();
            this.lbPrinterName = new System.Windows.Forms.Label();
            this.cbPrinterName = new System.Windows.Forms.ComboBox();
            this.lbPosBill = new System.Windows.Forms.Label();
            this.tbPosBill = new System.Windows.Forms.TextBox();
            this.groupGuestDisplay = new System.Windows.Forms.GroupBox();
            this.lbGuestDisplay = new System.Windows.Forms.Label();
            this.cbGuestDisplay = new System.Windows.Forms.ComboBox();
            this.lbGuestDisplayComPort = new System.Windows.Forms.Label();
            this.cbGuestDisplayComPort = new System.Windows.Forms.ComboBox();
            this.lbGuestDisplayComBtl = new System.Windows.Forms.Label();
            this.cbGuestDisplayComBtl = new System.Windows.Forms.ComboBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnPayHistory = new System.Windows.Forms.Button();
            this.btnOutApp = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.groupWeight.SuspendLayout();
            this.groupPrint.SuspendLayout();
            this.groupGuestDisplay.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupWeight
            // 
            this.groupWeight.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.groupWeight.Location = new System.Drawing.Point(12, 8);
            this.groupWeight.Name = "groupWeight";
            this.groupWeight.Size = new System.Drawing.Size(856, 262);
            this.groupWeight.TabIndex = 0;
            this.groupWeight.TabStop = false;
            this.groupWeight.Text = "称重";
            // 
            // lbWeightFood
            // 
            this.lbWeightFood.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.lbWeightFood.Location = new System.Drawing.Point(16, 36);
            this.lbWeightFood.Name = "lbWeightFood";
            this.lbWeightFood.Size = new System.Drawing.Size(110, 50);
            this.lbWeightFood.TabIndex = 20;
            this.lbWeightFood.Text = "称重商品";
            this.lbWeightFood.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.groupWeight.Controls.Add(this.lbWeightFood);
            // 
            // lbWeightFoodName
            // 
            this.lbWeightFoodName.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.lbWeightFoodName.Location = new System.Drawing.Point(144, 36);
            this.lbWeightFoodName.Name = "lbWeightFoodName";
            this.lbWeightFoodName.Size = new System.Drawing.Size(490, 50);
            this.lbWeightFoodName.TabIndex = 21;
            this.lbWeightFoodName.Text = "";
            this.lbWeightFoodName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.groupWeight.Controls.Add(this.lbWeightFoodName);
            // 
            // btnBindWeightFood
            // 
            this.btnBindWeightFood.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.btnBindWeightFood.Location = new System.Drawing.Point(650, 34);
            this.btnBindWeightFood.Name = "btnBindWeightFood";
            this.btnBindWeightFood.Size = new System.Drawing.Size(190, 54);
            this.btnBindWeightFood.TabIndex = 0;
            this.btnBindWeightFood.Text = "绑定称重商品";
            this.btnBindWeightFood.UseVisualStyleBackColor = true;
            this.btnBindWeightFood.Click += new System.EventHandler(this.BtnBindWeightFood_Click);
            this.groupWeight.Controls.Add(this.btnBindWeightFood);
            // 
            // lbAutoAddFoods
            // 
            this.lbAutoAddFoods.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.lbAutoAddFoods.Location = new System.Drawing.Point(16, 96);
            this.lbAutoAddFoods.Name = "lbAutoAddFoods";
            this.lbAutoAddFoods.Size = new System.Drawing.Size(110, 50);
            this.lbAutoAddFoods.TabIndex = 22;
            this.lbAutoAddFoods.Text = "自动加品";
            this.lbAutoAddFoods.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.groupWeight.Controls.Add(this.lbAutoAddFoods);
            // 
            // lbAutoAddFoodNames
            // 
            this.lbAutoAddFoodNames.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.lbAutoAddFoodNames.Location = new System.Drawing.Point(144, 96);
            this.lbAutoAddFoodNames.Name = "lbAutoAddFoodNames";
            this.lbAutoAddFoodNames.Size = new System.Drawing.Size(490, 50);
            this.lbAutoAddFoodNames.TabIndex = 23;
            this.lbAutoAddFoodNames.Text = "";
            this.lbAutoAddFoodNames.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.groupWeight.Controls.Add(this.lbAutoAddFoodNames);
            // 
            // btnAutoAddFoods
            // 
            this.btnAutoAddFoods.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.btnAutoAddFoods.Location = new System.Drawing.Point(650, 94);
            this.btnAutoAddFoods.Name = "btnAutoAddFoods";
            this.btnAutoAddFoods.Size = new System.Drawing.Size(190, 54);
            this.btnAutoAddFoods.TabIndex = 1;
            this.btnAutoAddFoods.Text = "设置自动加品";
            this.btnAutoAddFoods.UseVisualStyleBackColor = true;
            this.btnAutoAddFoods.Click += new System.EventHandler(this.BtnAutoAddFoods_Click);
            this.groupWeight.Controls.Add(this.btnAutoAddFoods);
            // 
            // lbWeightDevType
            // 
            this.lbWeightDevType.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.lbWeightDevType.Location = new System.Drawing.Point(16, 158);
            this.lbWeightDevType.Name = "lbWeightDevType";
            this.lbWeightDevType.Size = new System.Drawing.Size(124, 40);
            this.lbWeightDevType.TabIndex = 24;
            this.lbWeightDevType.Text = "电子秤型号";
            this.lbWeightDevType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.groupWeight.Controls.Add(this.lbWeightDevType);
            // 
            // cbWeightDevType
            // 
            this.cbWeightDevType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWeightDevType.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.cbWeightDevType.FormattingEnabled = true;
            this.cbWeightDevType.Location = new System.Drawing.Point(144, 158);
            this.cbWeightDevType.Name = "cbWeightDevType";
            this.cbWeightDevType.Size = new System.Drawing.Size(290, 39);
            this.cbWeightDevType.TabIndex = 2;
            this.groupWeight.Controls.Add(this.cbWeightDevType);
            // 
            // lbWeightDevCom
            // 
            this.lbWeightDevCom.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.lbWeightDevCom.Location = new System.Drawing.Point(460, 158);
            this.lbWeightDevCom.Name = "lbWeightDevCom";
            this.lbWeightDevCom.Size = new System.Drawing.Size(100, 40);
            this.lbWeightDevCom.TabIndex = 25;
            this.lbWeightDevCom.Text = "端口";
            this.lbWeightDevCom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.groupWeight.Controls.Add(this.lbWeightDevCom);
            // 
            // cbWeightDevCom
            // 
            this.cbWeightDevCom.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.cbWeightDevCom.FormattingEnabled = true;
            this.cbWeightDevCom.Location = new System.Drawing.Point(565, 158);
            this.cbWeightDevCom.Name = "cbWeightDevCom";
            this.cbWeightDevCom.Size = new System.Drawing.Size(180, 39);
            this.cbWeightDevCom.TabIndex = 3;
            this.groupWeight.Controls.Add(this.cbWeightDevCom);
            // 
            // lbWeightDevRate
            // 
            this.lbWeightDevRate.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.lbWeightDevRate.Location = new System.Drawing.Point(16, 210);
            this.lbWeightDevRate.Name = "lbWeightDevRate";
            this.lbWeightDevRate.Size = new System.Drawing.Size(110, 40);
            this.lbWeightDevRate.TabIndex = 26;
            this.lbWeightDevRate.Text = "波特率";
            this.lbWeightDevRate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.groupWeight.Controls.Add(this.lbWeightDevRate);
            // 
            // cbWeightDevRate
            // 
            this.cbWeightDevRate.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.cbWeightDevRate.FormattingEnabled = true;
            this.cbWeightDevRate.Location = new System.Drawing.Point(144, 210);
            this.cbWeightDevRate.Name = "cbWeightDevRate";
            this.cbWeightDevRate.Size = new System.Drawing.Size(150, 39);
            this.cbWeightDevRate.TabIndex = 4;
            this.groupWeight.Controls.Add(this.cbWeightDevRate);
            // 
            // lbCanPanWeight
            // 
            this.lbCanPanWeight.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.lbCanPanWeight.Location = new System.Drawing.Point(460, 210);
            this.lbCanPanWeight.Name = "lbCanPanWeight";
            this.lbCanPanWeight.Size = new System.Drawing.Size(100, 40);
            this.lbCanPanWeight.TabIndex = 27;
            this.lbCanPanWeight.Text = "托盘重量";
            this.lbCanPanWeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.groupWeight.Controls.Add(this.lbCanPanWeight);
            // 
            // tbCanPanWeight
            // 
            this.tbCanPanWeight.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.tbCanPanWeight.Location = new System.Drawing.Point(565, 210);
            this.tbCanPanWeight.Name = "tbCanPanWeight";
            this.tbCanPanWeight.Size = new System.Drawing.Size(180, 38);
            this.tbCanPanWeight.TabIndex = 5;
            this.groupWeight.Controls.Add(this.tbCanPanWeight);
            // 
            // groupPrint
            // 
            this.groupPrint.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.groupPrint.Location = new System.Drawing.Point(12, 278);
            this.groupPrint.Name = "groupPrint";
            this.groupPrint.Size = new System.Drawing.Size(856, 90);
            this.groupPrint.TabIndex = 1;
            this.groupPrint.TabStop = false;
            this.groupPrint.Text = "打印";
            // 
            // lbPrinterName
            // 
            this.lbPrinterName.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.lbPrinterName.Location = new System.Drawing.Point(16, 36);
            this.lbPrinterName.Name = "lbPrinterName";
            this.lbPrinterName.Size = new System.Drawing.Size(110, 40);
            this.lbPrinterName.TabIndex = 20;
            this.lbPrinterName.Text = "打印机";
            this.lbPrinterName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.groupPrint.Controls.Add(this.lbPrinterName);
            // 
            // cbPrinterName
            // 
            this.cbPrinterName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPrinterName.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.cbPrinterName.FormattingEnabled = true;
            this.cbPrinterName.Location = new System.Drawing.Point(144, 36);
            this.cbPrinterName.Name = "cbPrinterName";
            this.cbPrinterName.Size = new System.Drawing.Size(306, 39);
            this.cbPrinterName.TabIndex = 0;
            this.groupPrint.Controls.Add(this.cbPrinterName);
            // 
            // lbPosBill
            // 
            this.lbPosBill.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.lbPosBill.Location = new System.Drawing.Point(460, 36);
            this.lbPosBill.Name = "lbPosBill";
            this.lbPosBill.Size = new System.Drawing.Size(100, 40);
            this.lbPosBill.TabIndex = 21;
            this.lbPosBill.Text = "小票模板";
            this.lbPosBill.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.groupPrint.Controls.Add(this.lbPosBill);
            // 
            // tbPosBill
            // 
            this.tbPosBill.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.tbPosBill.Location = new System.Drawing.Point(565, 36);
            this.tbPosBill.Name = "tbPosBill";
            this.tbPosBill.Size = new System.Drawing.Size(275, 38);
            this.tbPosBill.TabIndex = 1;
            this.groupPrint.Controls.Add(this.tbPosBill);
            // 
            // groupGuestDisplay
            // 
            this.groupGuestDisplay.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.groupGuestDisplay.Location = new System.Drawing.Point(12, 376);
            this.groupGuestDisplay.Name = "groupGuestDisplay";
            this.groupGuestDisplay.Size = new System.Drawing.Size(856, 90);
            this.groupGuestDisplay.TabIndex = 2;
            this.groupGuestDisplay.TabStop = false;
            this.groupGuestDisplay.Text = "顾客显示屏";
            // 
            // lbGuestDisplay
            // 
            this.lbGuestDisplay.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.lbGuestDisplay.Location = new System.Drawing.Point(16, 36);
            this.lbGuestDisplay.Name = "lbGuestDisplay";
            this.lbGuestDisplay.Size = new System.Drawing.Size(60, 40);
            this.lbGuestDisplay.TabIndex = 20;
            this.lbGuestDisplay.Text = "型号";
            this.lbGuestDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.groupGuestDisplay.Controls.Add(this.lbGuestDisplay);
            // 
            // cbGuestDisplay
            // 
            this.cbGuestDisplay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGuestDisplay.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.cbGuestDisplay.FormattingEnabled = true;
            this.cbGuestDisplay.Location = new System.Drawing.Point(80, 36);
            this.cbGuestDisplay.Name = "cbGuestDisplay";
            this.cbGuestDisplay.Size = new System.Drawing.Size(200, 39);
            this.cbGuestDisplay.TabIndex = 0;
            this.groupGuestDisplay.Controls.Add(this.cbGuestDisplay);
            // 
            // lbGuestDisplayComPort
            // 
            this.lbGuestDisplayComPort.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.lbGuestDisplayComPort.Location = new System.Drawing.Point(300, 36);
            this.lbGuestDisplayComPort.Name = "lbGuestDisplayComPort";
            this.lbGuestDisplayComPort.Size = new System.Drawing.Size(60, 40);
            this.lbGuestDisplayComPort.TabIndex = 21;
            this.lbGuestDisplayComPort.Text = "端口";
            this.lbGuestDisplayComPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.groupGuestDisplay.Controls.Add(this.lbGuestDisplayComPort);
            // 
            // cbGuestDisplayComPort
            // 
            this.cbGuestDisplayComPort.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.cbGuestDisplayComPort.FormattingEnabled = true;
            this.cbGuestDisplayComPort.Location = new System.Drawing.Point(365, 36);
            this.cbGuestDisplayComPort.Name = "cbGuestDisplayComPort";
            this.cbGuestDisplayComPort.Size = new System.Drawing.Size(200, 39);
            this.cbGuestDisplayComPort.TabIndex = 1;
            this.groupGuestDisplay.Controls.Add(this.cbGuestDisplayComPort);
            // 
            // lbGuestDisplayComBtl
            // 
            this.lbGuestDisplayComBtl.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.lbGuestDisplayComBtl.Location = new System.Drawing.Point(590, 36);
            this.lbGuestDisplayComBtl.Name = "lbGuestDisplayComBtl";
            this.lbGuestDisplayComBtl.Size = new System.Drawing.Size(80, 40);
            this.lbGuestDisplayComBtl.TabIndex = 22;
            this.lbGuestDisplayComBtl.Text = "波特率";
            this.lbGuestDisplayComBtl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.groupGuestDisplay.Controls.Add(this.lbGuestDisplayComBtl);
            // 
            // cbGuestDisplayComBtl
            // 
            this.cbGuestDisplayComBtl.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.cbGuestDisplayComBtl.FormattingEnabled = true;
            this.cbGuestDisplayComBtl.Location = new System.Drawing.Point(675, 36);
            this.cbGuestDisplayComBtl.Name = "cbGuestDisplayComBtl";
            this.cbGuestDisplayComBtl.Size = new System.Drawing.Size(165, 39);
            this.cbGuestDisplayComBtl.TabIndex = 2;
            this.groupGuestDisplay.Controls.Add(this.cbGuestDisplayComBtl);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.Green;
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.Location = new System.Drawing.Point(718, 480);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(150, 60);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.BtnSave_Click);
            // 
            // btnPayHistory
            // 
            this.btnPayHistory.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.btnPayHistory.Location = new System.Drawing.Point(12, 480);
            this.btnPayHistory.Name = "btnPayHistory";
            this.btnPayHistory.Size = new System.Drawing.Size(150, 60);
            this.btnPayHistory.TabIndex = 4;
            this.btnPayHistory.Text = "销售历史";
            this.btnPayHistory.UseVisualStyleBackColor = true;
            this.btnPayHistory.Click += new System.EventHandler(this.BtnPayHistory_Click);
            // 
            // btnOutApp
            // 
            this.btnOutApp.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.btnOutApp.Location = new System.Drawing.Point(180, 480);
            this.btnOutApp.Name = "btnOutApp";
            this.btnOutApp.Size = new System.Drawing.Size(150, 60);
            this.btnOutApp.TabIndex = 5;
            this.btnOutApp.Text = "退出程序";
            this.btnOutApp.UseVisualStyleBackColor = true;
            this.btnOutApp.Click += new System.EventHandler(this.BtnOutApp_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.btnClose.Location = new System.Drawing.Point(550, 480);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(150, 60);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // FormSysSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(880, 590);
            this.ControlBox = false;
            this.Controls.Add(this.groupWeight);
            this.Controls.Add(this.groupPrint);
            this.Controls.Add(this.groupGuestDisplay);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnPayHistory);
            this.Controls.Add(this.btnOutApp);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormSysSet";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "设置";
            this.Load += new System.EventHandler(this.FormSysSet_Load);
            this.groupWeight.ResumeLayout(false);
            this.groupWeight.PerformLayout();
            this.groupPrint.ResumeLayout(false);
            this.groupPrint.PerformLayout();
            this.groupGuestDisplay.ResumeLayout(false);
            this.groupGuestDisplay.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupWeight;
        private System.Windows.Forms.Label lbWeightFood;
        private System.Windows.Forms.Label lbWeightFoodName;
        private System.Windows.Forms.Button btnBindWeightFood;
        private System.Windows.Forms.Label lbAutoAddFoods;
        private System.Windows.Forms.Label lbAutoAddFoodNames;
        private System.Windows.Forms.Button btnAutoAddFoods;
        private System.Windows.Forms.Label lbWeightDevType;
        private System.Windows.Forms.ComboBox cbWeightDevType;
        private System.Windows.Forms.Label lbWeightDevCom;
        private System.Windows.Forms.ComboBox cbWeightDevCom;
        private System.Windows.Forms.Label lbWeightDevRate;
        private System.Windows.Forms.ComboBox cbWeightDevRate;
        private System.Windows.Forms.Label lbCanPanWeight;
        private System.Windows.Forms.TextBox tbCanPanWeight;
        private System.Windows.Forms.GroupBox groupPrint;
        private System.Windows.Forms.Label lbPrinterName;
        private System.Windows.Forms.ComboBox cbPrinterName;
        private System.Windows.Forms.Label lbPosBill;
        private System.Windows.Forms.TextBox tbPosBill;
        private System.Windows.Forms.GroupBox groupGuestDisplay;
        private System.Windows.Forms.Label lbGuestDisplay;
        private System.Windows.Forms.ComboBox cbGuestDisplay;
        private System.Windows.Forms.Label lbGuestDisplayComPort;
        private System.Windows.Forms.ComboBox cbGuestDisplayComPort;
        private System.Windows.Forms.Label lbGuestDisplayComBtl;
        private System.Windows.Forms.ComboBox cbGuestDisplayComBtl;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnPayHistory;
        private System.Windows.Forms.Button btnOutApp;
        private System.Windows.Forms.Button btnClose;
    }
}
