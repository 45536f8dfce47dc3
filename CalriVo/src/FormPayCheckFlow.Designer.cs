namespace CalriVo
{
    partial class FormPayCheckFlow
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
            this.lbOrderAmt = new System.Windows.Forms.Label();
            this.gridPayCheck = new System.Windows.Forms.DataGridView();
            this.CreateTime_gridPayCheck = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TotalFee_gridPayCheck = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PayNo_gridPayCheck = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClientTradeNo_gridPayCheck = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ErrMsg_gridPayCheck = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lbMessage = new System.Windows.Forms.Label();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnCheck = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridPayCheck)).BeginInit();
            this.SuspendLayout();
            // 
            // lbOrderAmt
            // 
            this.lbOrderAmt.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold);
            this.lbOrderAmt.Location = new System.Drawing.Point(12, 10);
            this.lbOrderAmt.Name = "lbOrderAmt";
            this.lbOrderAmt.Size = new System.Drawing.Size(400, 36);
            this.lbOrderAmt.TabIndex = 10;
            this.lbOrderAmt.Text = "本单应付：0.00";
            this.lbOrderAmt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gridPayCheck
            // 
            this.gridPayCheck.AllowUserToAddRows = false;
            this.gridPayCheck.AllowUserToDeleteRows = false;
            this.gridPayCheck.AllowUserToResizeRows = false;
            this.gridPayCheck.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridPayCheck.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 13F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridPayCheck.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridPayCheck.ColumnHeadersHeight = 40;
            this.gridPayCheck.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gridPayCheck.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CreateTime_gridPayCheck,
            this.TotalFee_gridPayCheck,
            this.PayNo_gridPayCheck,
            this.ClientTradeNo_gridPayCheck,
            this.ErrMsg_gridPayCheck});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 13F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridPayCheck.DefaultCellStyle = dataGridViewCellStyle2;
            this.gridPayCheck.Location = new System.Drawing.Point(12, 54);
            this.gridPayCheck.MultiSelect = false;
            this.gridPayCheck.Name = "gridPayCheck";
            this.gridPayCheck.ReadOnly = true;
            this.gridPayCheck.RowHeadersVisible = false;
            this.gridPayCheck.RowTemplate.Height = 44;
            this.gridPayCheck.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridPayCheck.Size = new System.Drawing.Size(876, 420);
            this.gridPayCheck.TabIndex = 0;
            this.gridPayCheck.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.GridPayCheck_CellMouseDoubleClick);
            this.gridPayCheck.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.GridPayCheck_CellFormatting);
            // 
            // CreateTime_gridPayCheck
            // 
            this.CreateTime_gridPayCheck.DataPropertyName = "CreateTime";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Format = "MM-dd HH:mm:ss";
            this.CreateTime_gridPayCheck.DefaultCellStyle = dataGridViewCellStyle3;
            this.CreateTime_gridPayCheck.FillWeight = 22F;
            this.CreateTime_gridPayCheck.HeaderText = "时间";
            this.CreateTime_gridPayCheck.Name = "CreateTime_gridPayCheck";
            this.CreateTime_gridPayCheck.ReadOnly = true;
            this.CreateTime_gridPayCheck.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // TotalFee_gridPayCheck
            // 
            this.TotalFee_gridPayCheck.DataPropertyName = "TotalFee";
            this.TotalFee_gridPayCheck.FillWeight = 12F;
            this.TotalFee_gridPayCheck.HeaderText = "金额";
            this.TotalFee_gridPayCheck.Name = "TotalFee_gridPayCheck";
            this.TotalFee_gridPayCheck.ReadOnly = true;
            this.TotalFee_gridPayCheck.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PayNo_gridPayCheck
            // 
            this.PayNo_gridPayCheck.DataPropertyName = "PayNo";
            this.PayNo_gridPayCheck.FillWeight = 12F;
            this.PayNo_gridPayCheck.HeaderText = "付款方式";
            this.PayNo_gridPayCheck.Name = "PayNo_gridPayCheck";
            this.PayNo_gridPayCheck.ReadOnly = true;
            this.PayNo_gridPayCheck.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ClientTradeNo_gridPayCheck
            // 
            this.ClientTradeNo_gridPayCheck.DataPropertyName = "ClientTradeNo";
            this.ClientTradeNo_gridPayCheck.FillWeight = 26F;
            this.ClientTradeNo_gridPayCheck.HeaderText = "支付单号";
            this.ClientTradeNo_gridPayCheck.Name = "ClientTradeNo_gridPayCheck";
            this.ClientTradeNo_gridPayCheck.ReadOnly = true;
            this.ClientTradeNo_gridPayCheck.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ErrMsg_gridPayCheck
            // 
            this.ErrMsg_gridPayCheck.DataPropertyName = "ErrMsg";
            this.ErrMsg_gridPayCheck.FillWeight = 28F;
            this.ErrMsg_gridPayCheck.HeaderText = "说明";
            this.ErrMsg_gridPayCheck.Name = "ErrMsg_gridPayCheck";
            this.ErrMsg_gridPayCheck.ReadOnly = true;
            this.ErrMsg_gridPayCheck.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // lbMessage
            // 
            this.lbMessage.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.lbMessage.Location = new System.Drawing.Point(12, 482);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new System.Drawing.Size(876, 32);
            this.lbMessage.TabIndex = 11;
            this.lbMessage.Text = "";
            this.lbMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.btnRefresh.Location = new System.Drawing.Point(12, 522);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(150, 60);
            this.btnRefresh.TabIndex = 3;
            this.btnRefresh.Text = "刷新";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.BtnRefresh_Click);
            // 
            // btnCheck
            // 
            this.btnCheck.BackColor = System.Drawing.Color.Green;
            this.btnCheck.FlatAppearance.BorderSize = 0;
            this.btnCheck.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCheck.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.btnCheck.ForeColor = System.Drawing.Color.White;
            this.btnCheck.Location = new System.Drawing.Point(560, 522);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(150, 60);
            this.btnCheck.TabIndex = 1;
            this.btnCheck.Text = "核销";
            this.btnCheck.UseVisualStyleBackColor = false;
            this.btnCheck.Click += new System.EventHandler(this.BtnCheck_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.btnCancel.Location = new System.Drawing.Point(738, 522);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(150, 60);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // FormPayCheckFlow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(900, 632);
            this.ControlBox = false;
            this.Controls.Add(this.lbOrderAmt);
            this.Controls.Add(this.gridPayCheck);
            this.Controls.Add(this.lbMessage);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.btnCheck);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormPayCheckFlow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "支付核销";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormPayCheckFlow_FormClosed);
            this.Shown += new System.EventHandler(this.FormPayCheckFlow_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.gridPayCheck)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbOrderAmt;
        private System.Windows.Forms.DataGridView gridPayCheck;
        private System.Windows.Forms.DataGridViewTextBoxColumn CreateTime_gridPayCheck;
        private System.Windows.Forms.DataGridViewTextBoxColumn TotalFee_gridPayCheck;
        private System.Windows.Forms.DataGridViewTextBoxColumn PayNo_gridPayCheck;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClientTradeNo_gridPayCheck;
        private System.Windows.Forms.DataGridViewTextBoxColumn ErrMsg_gridPayCheck;
        private System.Windows.Forms.Label lbMessage;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button btnCheck;
        private System.Windows.Forms.Button btnCancel;
    }
}
