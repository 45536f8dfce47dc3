namespace CalriVo
{
    partial class FormMbInfoList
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gridMbList = new System.Windows.Forms.DataGridView();
            this.MbNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MbName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MbMobile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CardState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DeliveryCardFlagExt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridMbList)).BeginInit();
            this.SuspendLayout();
            //
            // btnOK
            //
            this.btnOK.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.Location = new System.Drawing.Point(290, 568);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(167, 60);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            //
            // btnCancel
            //
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Location = new System.Drawing.Point(534, 568);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(167, 60);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // gridMbList
            //
            this.gridMbList.AllowUserToAddRows = false;
            this.gridMbList.AllowUserToDeleteRows = false;
            this.gridMbList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridMbList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridMbList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridMbList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.MbNo,
            this.MbName,
            this.MbMobile,
            this.CardState,
            this.DeliveryCardFlagExt});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridMbList.DefaultCellStyle = dataGridViewCellStyle2;
            this.gridMbList.Location = new System.Drawing.Point(10, 12);
            this.gridMbList.Name = "gridMbList";
            this.gridMbList.ReadOnly = true;
            this.gridMbList.RowHeadersVisible = false;
            this.gridMbList.RowHeadersWidth = 51;
            this.gridMbList.RowTemplate.Height = 50;
            this.gridMbList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridMbList.Size = new System.Drawing.Size(977, 532);
            this.gridMbList.TabIndex = 1;
            this.gridMbList.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridMbList_CellMouseDoubleClick);
            //
            // MbNo
            //
            this.MbNo.DataPropertyName = "MbNo";
            this.MbNo.FillWeight = 25F;
            this.MbNo.HeaderText = "编号";
            this.MbNo.MinimumWidth = 6;
            this.MbNo.Name = "MbNo";
            this.MbNo.ReadOnly = true;
            //
            // MbName
            //
            this.MbName.DataPropertyName = "MbName";
            this.MbName.FillWeight = 25F;
            this.MbName.HeaderText = "名称";
            this.MbName.MinimumWidth = 6;
            this.MbName.Name = "MbName";
            this.MbName.ReadOnly = true;
            //
            // MbMobile
            //
            this.MbMobile.DataPropertyName = "MbMobile";
            this.MbMobile.FillWeight = 20F;
            this.MbMobile.HeaderText = "手机";
            this.MbMobile.MinimumWidth = 6;
            this.MbMobile.Name = "MbMobile";
            this.MbMobile.ReadOnly = true;
            //
            // CardState
            //
            this.CardState.DataPropertyName = "CardState";
            this.CardState.FillWeight = 15F;
            this.CardState.HeaderText = "状态";
            this.CardState.MinimumWidth = 6;
            this.CardState.Name = "CardState";
            this.CardState.ReadOnly = true;
            //
            // DeliveryCardFlagExt
            //
            this.DeliveryCardFlagExt.DataPropertyName = "DeliveryCardFlagExt";
            this.DeliveryCardFlagExt.FillWeight = 15F;
            this.DeliveryCardFlagExt.HeaderText = "发卡";
            this.DeliveryCardFlagExt.MinimumWidth = 6;
            this.DeliveryCardFlagExt.Name = "DeliveryCardFlagExt";
            this.DeliveryCardFlagExt.ReadOnly = true;
            //
            // FormMbInfoList
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(996, 653);
            this.ControlBox = false;
            this.Controls.Add(this.gridMbList);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormMbInfoList";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "请选择会员";
            this.Load += new System.EventHandler(this.FormMbInfoList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridMbList)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.DataGridView gridMbList;
        private System.Windows.Forms.DataGridViewTextBoxColumn MbNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn MbName;
        private System.Windows.Forms.DataGridViewTextBoxColumn MbMobile;
        private System.Windows.Forms.DataGridViewTextBoxColumn CardState;
        private System.Windows.Forms.DataGridViewTextBoxColumn DeliveryCardFlagExt;
    }
}
