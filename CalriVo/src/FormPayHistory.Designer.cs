namespace CalriVo
{
    partial class FormPayHistory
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lbAccDate = new System.Windows.Forms.Label();
            this.dtpAccDate = new System.Windows.Forms.DateTimePicker();
            this.btnSearch = new System.Windows.Forms.Button();
            this.lbCount = new System.Windows.Forms.Label();
            this.gridTranPay = new System.Windows.Forms.DataGridView();
            this.FlowNo_gridTranPay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OperDate_gridTranPay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TranTypeName_gridTranPay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SaleAmt_gridTranPay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SaleQty_gridTranPay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RtnFlowNo_gridTranPay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lbPay = new System.Windows.Forms.Label();
            this.gridPay = new System.Windows.Forms.DataGridView();
            this.PayName_gridPay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SellWayName_gridPay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PayAmt_gridPay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RtnPayAmt_gridPay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnRtnOrder = new System.Windows.Forms.Button();
            this.btnBfRtn = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridTranPay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPay)).BeginInit();
            this.SuspendLayout();
            // 
            // lbAccDate
            // 
            this.lbAccDate.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.lbAccDate.Location = new System.Drawing.Point(12, 12);
            this.lbAccDate.Name = "lbAccDate";
            this.lbAccDate.Size = new System.Drawing.Size(100, 40);
            this.lbAccDate.TabIndex = 10;
            this.lbAccDate.Text = "营业日期";
            this.lbAccDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtpAccDate
            // 
            this.dtpAccDate.CustomFormat = "yyyy-MM-dd";
            this.dtpAccDate.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.dtpAccDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpAccDate.Location = new System.Drawing.Point(116, 10);
            this.dtpAccDate.Name = "dtpAccDate";
            this.dtpAccDate.Size = new System.Drawing.Size(200, 43);
            this.dtpAccDate.TabIndex = 0;
            // 
            // btnSearch
            // 
            this.btnSearch.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.btnSearch.Location = new System.Drawing.Point(330, 6);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(130, 50);
            this.btnSearch.TabIndex = 1;
            this.btnSearch.Text = "查询";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.BtnSearch_Click);
            // 
            // lbCount
            // 
            this.lbCount.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.lbCount.Location = new System.Drawing.Point(480, 12);
            this.lbCount.Name = "lbCount";
            this.lbCount.Size = new System.Drawing.Size(300, 40);
            this.lbCount.TabIndex = 11;
            this.lbCount.Text = "";
            this.lbCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gridTranPay
            // 
            this.gridTranPay.AllowUserToAddRows = false;
            this.gridTranPay.AllowUserToDeleteRows = false;
            this.gridTranPay.AllowUserToResizeRows = false;
            this.gridTranPay.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridTranPay.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 13F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridTranPay.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridTranPay.ColumnHeadersHeight = 40;
            this.gridTranPay.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gridTranPay.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.FlowNo_gridTranPay,
            this.OperDate_gridTranPay,
            this.TranTypeName_gridTranPay,
            this.SaleAmt_gridTranPay,
            this.SaleQty_gridTranPay,
            this.RtnFlowNo_gridTranPay});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 13F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridTranPay.DefaultCellStyle = dataGridViewCellStyle2;
            this.gridTranPay.Location = new System.Drawing.Point(12, 64);
            this.gridTranPay.MultiSelect = false;
            this.gridTranPay.Name = "gridTranPay";
            this.gridTranPay.ReadOnly = true;
            this.gridTranPay.RowHeadersVisible = false;
            this.gridTranPay.RowTemplate.Height = 44;
            this.gridTranPay.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridTranPay.Size = new System.Drawing.Size(976, 330);
            this.gridTranPay.TabIndex = 2;
            this.gridTranPay.SelectionChanged += new System.EventHandler(this.GridTranPay_SelectionChanged);
            // 
            // FlowNo_gridTranPay
            // 
            this.FlowNo_gridTranPay.DataPropertyName = "FlowNo";
            this.FlowNo_gridTranPay.FillWeight = 20F;
            this.FlowNo_gridTranPay.HeaderText = "单号";
            this.FlowNo_gridTranPay.Name = "FlowNo_gridTranPay";
            this.FlowNo_gridTranPay.ReadOnly = true;
            this.FlowNo_gridTranPay.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // OperDate_gridTranPay
            // 
            this.OperDate_gridTranPay.DataPropertyName = "OperDate";
            this.OperDate_gridTranPay.FillWeight = 28F;
            this.OperDate_gridTranPay.HeaderText = "时间";
            this.OperDate_gridTranPay.Name = "OperDate_gridTranPay";
            this.OperDate_gridTranPay.ReadOnly = true;
            this.OperDate_gridTranPay.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // TranTypeName_gridTranPay
            // 
            this.TranTypeName_gridTranPay.DataPropertyName = "TranTypeName";
            this.TranTypeName_gridTranPay.FillWeight = 12F;
            this.TranTypeName_gridTranPay.HeaderText = "类型";
            this.TranTypeName_gridTranPay.Name = "TranTypeName_gridTranPay";
            this.TranTypeName_gridTranPay.ReadOnly = true;
            this.TranTypeName_gridTranPay.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // SaleAmt_gridTranPay
            // 
            this.SaleAmt_gridTranPay.DataPropertyName = "SaleAmt";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Format = "N2";
            this.SaleAmt_gridTranPay.DefaultCellStyle = dataGridViewCellStyle3;
            this.SaleAmt_gridTranPay.FillWeight = 12F;
            this.SaleAmt_gridTranPay.HeaderText = "金额";
            this.SaleAmt_gridTranPay.Name = "SaleAmt_gridTranPay";
            this.SaleAmt_gridTranPay.ReadOnly = true;
            this.SaleAmt_gridTranPay.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // SaleQty_gridTranPay
            // 
            this.SaleQty_gridTranPay.DataPropertyName = "SaleQty";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Format = "0.###";
            this.SaleQty_gridTranPay.DefaultCellStyle = dataGridViewCellStyle4;
            this.SaleQty_gridTranPay.FillWeight = 8F;
            this.SaleQty_gridTranPay.HeaderText = "数量";
            this.SaleQty_gridTranPay.Name = "SaleQty_gridTranPay";
            this.SaleQty_gridTranPay.ReadOnly = true;
            this.SaleQty_gridTranPay.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // RtnFlowNo_gridTranPay
            // 
            this.RtnFlowNo_gridTranPay.DataPropertyName = "RtnFlowNo";
            this.RtnFlowNo_gridTranPay.FillWeight = 20F;
            this.RtnFlowNo_gridTranPay.HeaderText = "关联单号";
            this.RtnFlowNo_gridTranPay.Name = "RtnFlowNo_gridTranPay";
            this.RtnFlowNo_gridTranPay.ReadOnly = true;
            this.RtnFlowNo_gridTranPay.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // lbPay
            // 
            this.lbPay.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.lbPay.Location = new System.Drawing.Point(12, 400);
            this.lbPay.Name = "lbPay";
            this.lbPay.Size = new System.Drawing.Size(200, 32);
            this.lbPay.TabIndex = 12;
            this.lbPay.Text = "付款明细";
            this.lbPay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gridPay
            // 
            this.gridPay.AllowUserToAddRows = false;
            this.gridPay.AllowUserToDeleteRows = false;
            this.gridPay.AllowUserToResizeRows = false;
            this.gridPay.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridPay.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("微软雅黑", 13F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridPay.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.gridPay.ColumnHeadersHeight = 40;
            this.gridPay.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gridPay.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PayName_gridPay,
            this.SellWayName_gridPay,
            this.PayAmt_gridPay,
            this.RtnPayAmt_gridPay});
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("微软雅黑", 13F);
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridPay.DefaultCellStyle = dataGridViewCellStyle6;
            this.gridPay.Location = new System.Drawing.Point(12, 436);
            this.gridPay.MultiSelect = false;
            this.gridPay.Name = "gridPay";
            this.gridPay.ReadOnly = true;
            this.gridPay.RowHeadersVisible = false;
            this.gridPay.RowTemplate.Height = 44;
            this.gridPay.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridPay.Size = new System.Drawing.Size(976, 176);
            this.gridPay.TabIndex = 3;
            // 
            // PayName_gridPay
            // 
            this.PayName_gridPay.DataPropertyName = "PayName";
            this.PayName_gridPay.FillWeight = 30F;
            this.PayName_gridPay.HeaderText = "付款方式";
            this.PayName_gridPay.Name = "PayName_gridPay";
            this.PayName_gridPay.ReadOnly = true;
            this.PayName_gridPay.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // SellWayName_gridPay
            // 
            this.SellWayName_gridPay.DataPropertyName = "SellWayName";
            this.SellWayName_gridPay.FillWeight = 20F;
            this.SellWayName_gridPay.HeaderText = "类别";
            this.SellWayName_gridPay.Name = "SellWayName_gridPay";
            this.SellWayName_gridPay.ReadOnly = true;
            this.SellWayName_gridPay.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PayAmt_gridPay
            // 
            this.PayAmt_gridPay.DataPropertyName = "PayAmt";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "N2";
            this.PayAmt_gridPay.DefaultCellStyle = dataGridViewCellStyle7;
            this.PayAmt_gridPay.FillWeight = 25F;
            this.PayAmt_gridPay.HeaderText = "金额";
            this.PayAmt_gridPay.Name = "PayAmt_gridPay";
            this.PayAmt_gridPay.ReadOnly = true;
            this.PayAmt_gridPay.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // RtnPayAmt_gridPay
            // 
            this.RtnPayAmt_gridPay.DataPropertyName = "RtnPayAmt";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Format = "N2";
            this.RtnPayAmt_gridPay.DefaultCellStyle = dataGridViewCellStyle8;
            this.RtnPayAmt_gridPay.FillWeight = 25F;
            this.RtnPayAmt_gridPay.HeaderText = "已退";
            this.RtnPayAmt_gridPay.Name = "RtnPayAmt_gridPay";
            this.RtnPayAmt_gridPay.ReadOnly = true;
            this.RtnPayAmt_gridPay.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // btnPrint
            // 
            this.btnPrint.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.btnPrint.Location = new System.Drawing.Point(12, 626);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(150, 60);
            this.btnPrint.TabIndex = 4;
            this.btnPrint.Text = "重打小票";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.BtnPrint_Click);
            // 
            // btnRtnOrder
            // 
            this.btnRtnOrder.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.btnRtnOrder.Location = new System.Drawing.Point(180, 626);
            this.btnRtnOrder.Name = "btnRtnOrder";
            this.btnRtnOrder.Size = new System.Drawing.Size(150, 60);
            this.btnRtnOrder.TabIndex = 5;
            this.btnRtnOrder.Text = "整单退货";
            this.btnRtnOrder.UseVisualStyleBackColor = true;
            this.btnRtnOrder.Click += new System.EventHandler(this.BtnRtnOrder_Click);
            // 
            // btnBfRtn
            // 
            this.btnBfRtn.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.btnBfRtn.Location = new System.Drawing.Point(348, 626);
            this.btnBfRtn.Name = "btnBfRtn";
            this.btnBfRtn.Size = new System.Drawing.Size(150, 60);
            this.btnBfRtn.TabIndex = 6;
            this.btnBfRtn.Text = "部分退货";
            this.btnBfRtn.UseVisualStyleBackColor = true;
            this.btnBfRtn.Click += new System.EventHandler(this.BtnBfRtn_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.btnClose.Location = new System.Drawing.Point(838, 626);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(150, 60);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // FormPayHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(1000, 736);
            this.ControlBox = false;
            this.Controls.Add(this.lbAccDate);
            this.Controls.Add(this.dtpAccDate);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.lbCount);
            this.Controls.Add(this.gridTranPay);
            this.Controls.Add(this.lbPay);
            this.Controls.Add(this.gridPay);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnRtnOrder);
            this.Controls.Add(this.btnBfRtn);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormPayHistory";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "销售历史";
            this.Shown += new System.EventHandler(this.FormPayHistory_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.gridTranPay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPay)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbAccDate;
        private System.Windows.Forms.DateTimePicker dtpAccDate;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Label lbCount;
        private System.Windows.Forms.DataGridView gridTranPay;
        private System.Windows.Forms.DataGridViewTextBoxColumn FlowNo_gridTranPay;
        private System.Windows.Forms.DataGridViewTextBoxColumn OperDate_gridTranPay;
        private System.Windows.Forms.DataGridViewTextBoxColumn TranTypeName_gridTranPay;
        private System.Windows.Forms.DataGridViewTextBoxColumn SaleAmt_gridTranPay;
        private System.Windows.Forms.DataGridViewTextBoxColumn SaleQty_gridTranPay;
        private System.Windows.Forms.DataGridViewTextBoxColumn RtnFlowNo_gridTranPay;
        private System.Windows.Forms.Label lbPay;
        private System.Windows.Forms.DataGridView gridPay;
        private System.Windows.Forms.DataGridViewTextBoxColumn PayName_gridPay;
        private System.Windows.Forms.DataGridViewTextBoxColumn SellWayName_gridPay;
        private System.Windows.Forms.DataGridViewTextBoxColumn PayAmt_gridPay;
        private System.Windows.Forms.DataGridViewTextBoxColumn RtnPayAmt_gridPay;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnRtnOrder;
        private System.Windows.Forms.Button btnBfRtn;
        private System.Windows.Forms.Button btnClose;
    }
}
