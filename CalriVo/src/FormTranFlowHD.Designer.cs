namespace CalriVo
{
    partial class FormTranFlowHD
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
            this.lbHD = new System.Windows.Forms.Label();
            this.lbFood = new System.Windows.Forms.Label();
            this.gridHD = new System.Windows.Forms.DataGridView();
            this.CreateTime_gridHD = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OrderAmt_gridHD = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridFood = new System.Windows.Forms.DataGridView();
            this.OrderFoodName_gridFood = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SaleQty_gridFood = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SaleAmt_gridFood = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridHD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridFood)).BeginInit();
            this.SuspendLayout();
            // 
            // lbHD
            // 
            this.lbHD.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.lbHD.Location = new System.Drawing.Point(12, 10);
            this.lbHD.Name = "lbHD";
            this.lbHD.Size = new System.Drawing.Size(200, 30);
            this.lbHD.TabIndex = 10;
            this.lbHD.Text = "挂单列表";
            this.lbHD.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbFood
            // 
            this.lbFood.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.lbFood.Location = new System.Drawing.Point(400, 10);
            this.lbFood.Name = "lbFood";
            this.lbFood.Size = new System.Drawing.Size(200, 30);
            this.lbFood.TabIndex = 11;
            this.lbFood.Text = "挂单商品";
            this.lbFood.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gridHD
            // 
            this.gridHD.AllowUserToAddRows = false;
            this.gridHD.AllowUserToDeleteRows = false;
            this.gridHD.AllowUserToResizeRows = false;
            this.gridHD.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridHD.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 13F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridHD.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridHD.ColumnHeadersHeight = 40;
            this.gridHD.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gridHD.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CreateTime_gridHD,
            this.OrderAmt_gridHD});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 13F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridHD.DefaultCellStyle = dataGridViewCellStyle2;
            this.gridHD.Location = new System.Drawing.Point(12, 44);
            this.gridHD.MultiSelect = false;
            this.gridHD.Name = "gridHD";
            this.gridHD.ReadOnly = true;
            this.gridHD.RowHeadersVisible = false;
            this.gridHD.RowTemplate.Height = 44;
            this.gridHD.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridHD.Size = new System.Drawing.Size(376, 460);
            this.gridHD.TabIndex = 0;
            this.gridHD.SelectionChanged += new System.EventHandler(this.GridHD_SelectionChanged);
            this.gridHD.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.GridHD_CellMouseDoubleClick);
            // 
            // CreateTime_gridHD
            // 
            this.CreateTime_gridHD.DataPropertyName = "CreateTime";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Format = "yyyy-MM-dd HH:mm:ss";
            this.CreateTime_gridHD.DefaultCellStyle = dataGridViewCellStyle3;
            this.CreateTime_gridHD.FillWeight = 60F;
            this.CreateTime_gridHD.HeaderText = "挂单时间";
            this.CreateTime_gridHD.Name = "CreateTime_gridHD";
            this.CreateTime_gridHD.ReadOnly = true;
            this.CreateTime_gridHD.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // OrderAmt_gridHD
            // 
            this.OrderAmt_gridHD.DataPropertyName = "OrderAmt";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Format = "N2";
            this.OrderAmt_gridHD.DefaultCellStyle = dataGridViewCellStyle4;
            this.OrderAmt_gridHD.FillWeight = 40F;
            this.OrderAmt_gridHD.HeaderText = "金额";
            this.OrderAmt_gridHD.Name = "OrderAmt_gridHD";
            this.OrderAmt_gridHD.ReadOnly = true;
            this.OrderAmt_gridHD.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // gridFood
            // 
            this.gridFood.AllowUserToAddRows = false;
            this.gridFood.AllowUserToDeleteRows = false;
            this.gridFood.AllowUserToResizeRows = false;
            this.gridFood.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridFood.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("微软雅黑", 13F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridFood.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.gridFood.ColumnHeadersHeight = 40;
            this.gridFood.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gridFood.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.OrderFoodName_gridFood,
            this.SaleQty_gridFood,
            this.SaleAmt_gridFood});
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("微软雅黑", 13F);
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridFood.DefaultCellStyle = dataGridViewCellStyle6;
            this.gridFood.Location = new System.Drawing.Point(400, 44);
            this.gridFood.MultiSelect = false;
            this.gridFood.Name = "gridFood";
            this.gridFood.ReadOnly = true;
            this.gridFood.RowHeadersVisible = false;
            this.gridFood.RowTemplate.Height = 44;
            this.gridFood.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridFood.Size = new System.Drawing.Size(488, 460);
            this.gridFood.TabIndex = 1;
            // 
            // OrderFoodName_gridFood
            // 
            this.OrderFoodName_gridFood.DataPropertyName = "OrderFoodName";
            this.OrderFoodName_gridFood.FillWeight = 50F;
            this.OrderFoodName_gridFood.HeaderText = "名称";
            this.OrderFoodName_gridFood.Name = "OrderFoodName_gridFood";
            this.OrderFoodName_gridFood.ReadOnly = true;
            this.OrderFoodName_gridFood.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // SaleQty_gridFood
            // 
            this.SaleQty_gridFood.DataPropertyName = "SaleQty";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "0.###";
            this.SaleQty_gridFood.DefaultCellStyle = dataGridViewCellStyle7;
            this.SaleQty_gridFood.FillWeight = 25F;
            this.SaleQty_gridFood.HeaderText = "数量";
            this.SaleQty_gridFood.Name = "SaleQty_gridFood";
            this.SaleQty_gridFood.ReadOnly = true;
            this.SaleQty_gridFood.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // SaleAmt_gridFood
            // 
            this.SaleAmt_gridFood.DataPropertyName = "SaleAmt";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Format = "N2";
            this.SaleAmt_gridFood.DefaultCellStyle = dataGridViewCellStyle8;
            this.SaleAmt_gridFood.FillWeight = 25F;
            this.SaleAmt_gridFood.HeaderText = "金额";
            this.SaleAmt_gridFood.Name = "SaleAmt_gridFood";
            this.SaleAmt_gridFood.ReadOnly = true;
            this.SaleAmt_gridFood.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Green;
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.Location = new System.Drawing.Point(560, 520);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(150, 60);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "取单";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.btnCancel.Location = new System.Drawing.Point(738, 520);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(150, 60);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // FormTranFlowHD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(900, 630);
            this.ControlBox = false;
            this.Controls.Add(this.lbHD);
            this.Controls.Add(this.lbFood);
            this.Controls.Add(this.gridHD);
            this.Controls.Add(this.gridFood);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormTranFlowHD";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "取单";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormTranFlowHD_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.gridHD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridFood)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbHD;
        private System.Windows.Forms.Label lbFood;
        private System.Windows.Forms.DataGridView gridHD;
        private System.Windows.Forms.DataGridViewTextBoxColumn CreateTime_gridHD;
        private System.Windows.Forms.DataGridViewTextBoxColumn OrderAmt_gridHD;
        private System.Windows.Forms.DataGridView gridFood;
        private System.Windows.Forms.DataGridViewTextBoxColumn OrderFoodName_gridFood;
        private System.Windows.Forms.DataGridViewTextBoxColumn SaleQty_gridFood;
        private System.Windows.Forms.DataGridViewTextBoxColumn SaleAmt_gridFood;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
