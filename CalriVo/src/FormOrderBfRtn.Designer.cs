namespace CalriVo
{
    partial class FormOrderBfRtn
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvTranFlow = new System.Windows.Forms.DataGridView();
            this.PluName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalePrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SaleQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PluRtnQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BfPluRtnQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvTranPay = new System.Windows.Forms.DataGridView();
            this.PayName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PayAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RtnPayAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BfRtnPayAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.lbRtnQty = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lbRtnAmt = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTranFlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTranPay)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvTranFlow
            // 
            this.dgvTranFlow.AllowUserToAddRows = false;
            this.dgvTranFlow.AllowUserToDeleteRows = false;
            this.dgvTranFlow.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvTranFlow.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("黑体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTranFlow.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvTranFlow.ColumnHeadersHeight = 40;
            this.dgvTranFlow.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvTranFlow.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PluName,
            this.SalePrice,
            this.SaleQty,
            this.PluRtnQty,
            this.BfPluRtnQty});
            this.dgvTranFlow.Location = new System.Drawing.Point(12, 73);
            this.dgvTranFlow.MultiSelect = false;
            this.dgvTranFlow.Name = "dgvTranFlow";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("黑体", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTranFlow.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvTranFlow.RowHeadersVisible = false;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvTranFlow.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvTranFlow.RowTemplate.Height = 40;
            this.dgvTranFlow.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTranFlow.Size = new System.Drawing.Size(571, 476);
            this.dgvTranFlow.TabIndex = 2;
            this.dgvTranFlow.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTranFlow_CellClick);
            this.dgvTranFlow.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTranFlow_CellEndEdit);
            this.dgvTranFlow.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvTranFlow_DataError);
            this.dgvTranFlow.SelectionChanged += new System.EventHandler(this.dgvTranFlow_SelectionChanged);
            // 
            // PluName
            // 
            this.PluName.DataPropertyName = "PluName";
            this.PluName.FillWeight = 30F;
            this.PluName.HeaderText = "名称";
            this.PluName.Name = "PluName";
            this.PluName.ReadOnly = true;
            // 
            // SalePrice
            // 
            this.SalePrice.DataPropertyName = "SalePrice";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Format = "N2";
            dataGridViewCellStyle4.NullValue = "0";
            this.SalePrice.DefaultCellStyle = dataGridViewCellStyle4;
            this.SalePrice.FillWeight = 15F;
            this.SalePrice.HeaderText = "售价";
            this.SalePrice.Name = "SalePrice";
            this.SalePrice.ReadOnly = true;
            // 
            // SaleQty
            // 
            this.SaleQty.DataPropertyName = "SaleQty";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "N2";
            dataGridViewCellStyle5.NullValue = "0";
            this.SaleQty.DefaultCellStyle = dataGridViewCellStyle5;
            this.SaleQty.FillWeight = 15F;
            this.SaleQty.HeaderText = "数量";
            this.SaleQty.Name = "SaleQty";
            this.SaleQty.ReadOnly = true;
            // 
            // PluRtnQty
            // 
            this.PluRtnQty.DataPropertyName = "PluRtnQty";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "N2";
            dataGridViewCellStyle6.NullValue = "0";
            this.PluRtnQty.DefaultCellStyle = dataGridViewCellStyle6;
            this.PluRtnQty.FillWeight = 15F;
            this.PluRtnQty.HeaderText = "已退";
            this.PluRtnQty.Name = "PluRtnQty";
            this.PluRtnQty.ReadOnly = true;
            // 
            // BfPluRtnQty
            // 
            this.BfPluRtnQty.DataPropertyName = "BfPluRtnQty";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "0.##";
            dataGridViewCellStyle7.NullValue = "0";
            this.BfPluRtnQty.DefaultCellStyle = dataGridViewCellStyle7;
            this.BfPluRtnQty.FillWeight = 15F;
            this.BfPluRtnQty.HeaderText = "退货数量";
            this.BfPluRtnQty.Name = "BfPluRtnQty";
            // 
            // dgvTranPay
            // 
            this.dgvTranPay.AllowUserToAddRows = false;
            this.dgvTranPay.AllowUserToDeleteRows = false;
            this.dgvTranPay.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvTranPay.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("黑体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTranPay.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.dgvTranPay.ColumnHeadersHeight = 40;
            this.dgvTranPay.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvTranPay.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PayName,
            this.PayAmt,
            this.RtnPayAmt,
            this.BfRtnPayAmt});
            this.dgvTranPay.Location = new System.Drawing.Point(589, 73);
            this.dgvTranPay.MultiSelect = false;
            this.dgvTranPay.Name = "dgvTranPay";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("黑体", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTranPay.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.dgvTranPay.RowHeadersVisible = false;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvTranPay.RowsDefaultCellStyle = dataGridViewCellStyle10;
            this.dgvTranPay.RowTemplate.Height = 40;
            this.dgvTranPay.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTranPay.Size = new System.Drawing.Size(401, 476);
            this.dgvTranPay.TabIndex = 3;
            this.dgvTranPay.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTranPay_CellClick);
            this.dgvTranPay.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTranPay_CellEndEdit);
            this.dgvTranPay.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvTranPay_DataError);
            this.dgvTranPay.SelectionChanged += new System.EventHandler(this.dgvTranPay_SelectionChanged);
            // 
            // PayName
            // 
            this.PayName.DataPropertyName = "PayName";
            this.PayName.HeaderText = "支付方式";
            this.PayName.Name = "PayName";
            this.PayName.ReadOnly = true;
            // 
            // PayAmt
            // 
            this.PayAmt.DataPropertyName = "PayAmt";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.Format = "N2";
            dataGridViewCellStyle11.NullValue = "0";
            this.PayAmt.DefaultCellStyle = dataGridViewCellStyle11;
            this.PayAmt.HeaderText = "支付金额";
            this.PayAmt.Name = "PayAmt";
            this.PayAmt.ReadOnly = true;
            // 
            // RtnPayAmt
            // 
            this.RtnPayAmt.DataPropertyName = "RtnPayAmt";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle12.Format = "N2";
            dataGridViewCellStyle12.NullValue = "0";
            this.RtnPayAmt.DefaultCellStyle = dataGridViewCellStyle12;
            this.RtnPayAmt.HeaderText = "已退金额";
            this.RtnPayAmt.Name = "RtnPayAmt";
            this.RtnPayAmt.ReadOnly = true;
            // 
            // BfRtnPayAmt
            // 
            this.BfRtnPayAmt.DataPropertyName = "BfRtnPayAmt";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle13.Format = "0.##";
            dataGridViewCellStyle13.NullValue = "0";
            this.BfRtnPayAmt.DefaultCellStyle = dataGridViewCellStyle13;
            this.BfRtnPayAmt.HeaderText = "退款";
            this.BfRtnPayAmt.Name = "BfRtnPayAmt";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("黑体", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(233, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 21);
            this.label1.TabIndex = 1;
            this.label1.Text = "退货数量：";
            // 
            // lbRtnQty
            // 
            this.lbRtnQty.AutoSize = true;
            this.lbRtnQty.Font = new System.Drawing.Font("黑体", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbRtnQty.Location = new System.Drawing.Point(344, 32);
            this.lbRtnQty.Name = "lbRtnQty";
            this.lbRtnQty.Size = new System.Drawing.Size(21, 21);
            this.lbRtnQty.TabIndex = 1;
            this.lbRtnQty.Text = "0";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("黑体", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(463, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 21);
            this.label2.TabIndex = 1;
            this.label2.Text = "退单金额：";
            // 
            // lbRtnAmt
            // 
            this.lbRtnAmt.AutoSize = true;
            this.lbRtnAmt.Font = new System.Drawing.Font("黑体", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbRtnAmt.Location = new System.Drawing.Point(574, 32);
            this.lbRtnAmt.Name = "lbRtnAmt";
            this.lbRtnAmt.Size = new System.Drawing.Size(21, 21);
            this.lbRtnAmt.TabIndex = 1;
            this.lbRtnAmt.Text = "0";
            // 
            // btnOk
            // 
            this.btnOk.Font = new System.Drawing.Font("黑体", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.Location = new System.Drawing.Point(736, 12);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(92, 55);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("黑体", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Location = new System.Drawing.Point(848, 12);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(92, 55);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormOrderBfRtn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(1002, 561);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lbRtnAmt);
            this.Controls.Add(this.lbRtnQty);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgvTranPay);
            this.Controls.Add(this.dgvTranFlow);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormOrderBfRtn";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "部分退款";
            this.Load += new System.EventHandler(this.FormOrderBfRtn_Load);
            this.Shown += new System.EventHandler(this.FormOrderBfRtn_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTranFlow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTranPay)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvTranFlow;
        private System.Windows.Forms.DataGridView dgvTranPay;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbRtnQty;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbRtnAmt;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.DataGridViewTextBoxColumn PluName;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalePrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn SaleQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn PluRtnQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn BfPluRtnQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn PayName;
        private System.Windows.Forms.DataGridViewTextBoxColumn PayAmt;
        private System.Windows.Forms.DataGridViewTextBoxColumn RtnPayAmt;
        private System.Windows.Forms.DataGridViewTextBoxColumn BfRtnPayAmt;
    }
}
