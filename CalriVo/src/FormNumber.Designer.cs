namespace CalriVo
{
    partial class FormNumber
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
            this.lbTitle = new System.Windows.Forms.Label();
            this.lbInfo = new System.Windows.Forms.Label();
            this.tbNumber = new System.Windows.Forms.TextBox();
            this.panelKeyBox = new System.Windows.Forms.Panel();
            this.btnNum_7 = new System.Windows.Forms.Button();
            this.btnNum_8 = new System.Windows.Forms.Button();
            this.btnNum_9 = new System.Windows.Forms.Button();
            this.btnNum_Back = new System.Windows.Forms.Button();
            this.btnNum_4 = new System.Windows.Forms.Button();
            this.btnNum_5 = new System.Windows.Forms.Button();
            this.btnNum_6 = new System.Windows.Forms.Button();
            this.btnNum_Clear = new System.Windows.Forms.Button();
            this.btnNum_1 = new System.Windows.Forms.Button();
            this.btnNum_2 = new System.Windows.Forms.Button();
            this.btnNum_3 = new System.Windows.Forms.Button();
            this.btnNum_Cal = new System.Windows.Forms.Button();
            this.btnNum_0 = new System.Windows.Forms.Button();
            this.btnNum_00 = new System.Windows.Forms.Button();
            this.btnNum_Point = new System.Windows.Forms.Button();
            this.btnNum_Ok = new System.Windows.Forms.Button();
            this.panelKeyBox.SuspendLayout();
            this.SuspendLayout();
            //
            // lbTitle
            //
            this.lbTitle.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbTitle.Location = new System.Drawing.Point(12, 8);
            this.lbTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(396, 40);
            this.lbTitle.TabIndex = 0;
            this.lbTitle.Text = "请输入数字";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // lbInfo
            //
            this.lbInfo.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbInfo.Location = new System.Drawing.Point(12, 50);
            this.lbInfo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(396, 56);
            this.lbInfo.TabIndex = 1;
            this.lbInfo.Text = "";
            this.lbInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // tbNumber
            //
            this.tbNumber.Font = new System.Drawing.Font("微软雅黑", 26F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbNumber.Location = new System.Drawing.Point(12, 112);
            this.tbNumber.Margin = new System.Windows.Forms.Padding(4);
            this.tbNumber.Name = "tbNumber";
            this.tbNumber.Size = new System.Drawing.Size(396, 43);
            this.tbNumber.TabIndex = 2;
            this.tbNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TbNumber_KeyPress);
            this.tbNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TbNumber_KeyDown);
            //
            // panelKeyBox
            //
            this.panelKeyBox.Controls.Add(this.btnNum_7);
            this.panelKeyBox.Controls.Add(this.btnNum_8);
            this.panelKeyBox.Controls.Add(this.btnNum_9);
            this.panelKeyBox.Controls.Add(this.btnNum_Back);
            this.panelKeyBox.Controls.Add(this.btnNum_4);
            this.panelKeyBox.Controls.Add(this.btnNum_5);
            this.panelKeyBox.Controls.Add(this.btnNum_6);
            this.panelKeyBox.Controls.Add(this.btnNum_Clear);
            this.panelKeyBox.Controls.Add(this.btnNum_1);
            this.panelKeyBox.Controls.Add(this.btnNum_2);
            this.panelKeyBox.Controls.Add(this.btnNum_3);
            this.panelKeyBox.Controls.Add(this.btnNum_Cal);
            this.panelKeyBox.Controls.Add(this.btnNum_0);
            this.panelKeyBox.Controls.Add(this.btnNum_00);
            this.panelKeyBox.Controls.Add(this.btnNum_Point);
            this.panelKeyBox.Controls.Add(this.btnNum_Ok);
            this.panelKeyBox.Location = new System.Drawing.Point(12, 176);
            this.panelKeyBox.Margin = new System.Windows.Forms.Padding(4);
            this.panelKeyBox.Name = "panelKeyBox";
            this.panelKeyBox.Size = new System.Drawing.Size(396, 316);
            this.panelKeyBox.TabIndex = 3;
            //
            // btnNum_7
            //
            this.btnNum_7.BackColor = System.Drawing.Color.White;
            this.btnNum_7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNum_7.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNum_7.Location = new System.Drawing.Point(0, 0);
            this.btnNum_7.Margin = new System.Windows.Forms.Padding(4);
            this.btnNum_7.Name = "btnNum_7";
            this.btnNum_7.Size = new System.Drawing.Size(96, 76);
            this.btnNum_7.TabIndex = 4;
            this.btnNum_7.Text = "7";
            this.btnNum_7.UseVisualStyleBackColor = false;
            this.btnNum_7.Click += new System.EventHandler(this.KeyBoxButtonClick);
            //
            // btnNum_8
            //
            this.btnNum_8.BackColor = System.Drawing.Color.White;
            this.btnNum_8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNum_8.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNum_8.Location = new System.Drawing.Point(100, 0);
            this.btnNum_8.Margin = new System.Windows.Forms.Padding(4);
            this.btnNum_8.Name = "btnNum_8";
            this.btnNum_8.Size = new System.Drawing.Size(96, 76);
            this.btnNum_8.TabIndex = 5;
            this.btnNum_8.Text = "8";
            this.btnNum_8.UseVisualStyleBackColor = false;
            this.btnNum_8.Click += new System.EventHandler(this.KeyBoxButtonClick);
            //
            // btnNum_9
            //
            this.btnNum_9.BackColor = System.Drawing.Color.White;
            this.btnNum_9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNum_9.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNum_9.Location = new System.Drawing.Point(200, 0);
            this.btnNum_9.Margin = new System.Windows.Forms.Padding(4);
            this.btnNum_9.Name = "btnNum_9";
            this.btnNum_9.Size = new System.Drawing.Size(96, 76);
            this.btnNum_9.TabIndex = 6;
            this.btnNum_9.Text = "9";
            this.btnNum_9.UseVisualStyleBackColor = false;
            this.btnNum_9.Click += new System.EventHandler(this.KeyBoxButtonClick);
            //
            // btnNum_Back
            //
            this.btnNum_Back.BackColor = System.Drawing.Color.White;
            this.btnNum_Back.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNum_Back.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNum_Back.Location = new System.Drawing.Point(300, 0);
            this.btnNum_Back.Margin = new System.Windows.Forms.Padding(4);
            this.btnNum_Back.Name = "btnNum_Back";
            this.btnNum_Back.Size = new System.Drawing.Size(96, 76);
            this.btnNum_Back.TabIndex = 7;
            this.btnNum_Back.Text = "←";
            this.btnNum_Back.UseVisualStyleBackColor = false;
            this.btnNum_Back.Click += new System.EventHandler(this.KeyBoxButtonClick);
            //
            // btnNum_4
            //
            this.btnNum_4.BackColor = System.Drawing.Color.White;
            this.btnNum_4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNum_4.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNum_4.Location = new System.Drawing.Point(0, 80);
            this.btnNum_4.Margin = new System.Windows.Forms.Padding(4);
            this.btnNum_4.Name = "btnNum_4";
            this.btnNum_4.Size = new System.Drawing.Size(96, 76);
            this.btnNum_4.TabIndex = 8;
            this.btnNum_4.Text = "4";
            this.btnNum_4.UseVisualStyleBackColor = false;
            this.btnNum_4.Click += new System.EventHandler(this.KeyBoxButtonClick);
            //
            // btnNum_5
            //
            this.btnNum_5.BackColor = System.Drawing.Color.White;
            this.btnNum_5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNum_5.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNum_5.Location = new System.Drawing.Point(100, 80);
            this.btnNum_5.Margin = new System.Windows.Forms.Padding(4);
            this.btnNum_5.Name = "btnNum_5";
            this.btnNum_5.Size = new System.Drawing.Size(96, 76);
            this.btnNum_5.TabIndex = 9;
            this.btnNum_5.Text = "5";
            this.btnNum_5.UseVisualStyleBackColor = false;
            this.btnNum_5.Click += new System.EventHandler(this.KeyBoxButtonClick);
            //
            // btnNum_6
            //
            this.btnNum_6.BackColor = System.Drawing.Color.White;
            this.btnNum_6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNum_6.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNum_6.Location = new System.Drawing.Point(200, 80);
            this.btnNum_6.Margin = new System.Windows.Forms.Padding(4);
            this.btnNum_6.Name = "btnNum_6";
            this.btnNum_6.Size = new System.Drawing.Size(96, 76);
            this.btnNum_6.TabIndex = 10;
            this.btnNum_6.Text = "6";
            this.btnNum_6.UseVisualStyleBackColor = false;
            this.btnNum_6.Click += new System.EventHandler(this.KeyBoxButtonClick);
            //
            // btnNum_Clear
            //
            this.btnNum_Clear.BackColor = System.Drawing.Color.White;
            this.btnNum_Clear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNum_Clear.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNum_Clear.Location = new System.Drawing.Point(300, 80);
            this.btnNum_Clear.Margin = new System.Windows.Forms.Padding(4);
            this.btnNum_Clear.Name = "btnNum_Clear";
            this.btnNum_Clear.Size = new System.Drawing.Size(96, 76);
            this.btnNum_Clear.TabIndex = 11;
            this.btnNum_Clear.Text = "清空";
            this.btnNum_Clear.UseVisualStyleBackColor = false;
            this.btnNum_Clear.Click += new System.EventHandler(this.KeyBoxButtonClick);
            //
            // btnNum_1
            //
            this.btnNum_1.BackColor = System.Drawing.Color.White;
            this.btnNum_1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNum_1.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNum_1.Location = new System.Drawing.Point(0, 160);
            this.btnNum_1.Margin = new System.Windows.Forms.Padding(4);
            this.btnNum_1.Name = "btnNum_1";
            this.btnNum_1.Size = new System.Drawing.Size(96, 76);
            this.btnNum_1.TabIndex = 12;
            this.btnNum_1.Text = "1";
            this.btnNum_1.UseVisualStyleBackColor = false;
            this.btnNum_1.Click += new System.EventHandler(this.KeyBoxButtonClick);
            //
            // btnNum_2
            //
            this.btnNum_2.BackColor = System.Drawing.Color.White;
            this.btnNum_2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNum_2.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNum_2.Location = new System.Drawing.Point(100, 160);
            this.btnNum_2.Margin = new System.Windows.Forms.Padding(4);
            this.btnNum_2.Name = "btnNum_2";
            this.btnNum_2.Size = new System.Drawing.Size(96, 76);
            this.btnNum_2.TabIndex = 13;
            this.btnNum_2.Text = "2";
            this.btnNum_2.UseVisualStyleBackColor = false;
            this.btnNum_2.Click += new System.EventHandler(this.KeyBoxButtonClick);
            //
            // btnNum_3
            //
            this.btnNum_3.BackColor = System.Drawing.Color.White;
            this.btnNum_3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNum_3.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNum_3.Location = new System.Drawing.Point(200, 160);
            this.btnNum_3.Margin = new System.Windows.Forms.Padding(4);
            this.btnNum_3.Name = "btnNum_3";
            this.btnNum_3.Size = new System.Drawing.Size(96, 76);
            this.btnNum_3.TabIndex = 14;
            this.btnNum_3.Text = "3";
            this.btnNum_3.UseVisualStyleBackColor = false;
            this.btnNum_3.Click += new System.EventHandler(this.KeyBoxButtonClick);
            //
            // btnNum_Cal
            //
            this.btnNum_Cal.BackColor = System.Drawing.Color.White;
            this.btnNum_Cal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNum_Cal.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNum_Cal.Location = new System.Drawing.Point(300, 160);
            this.btnNum_Cal.Margin = new System.Windows.Forms.Padding(4);
            this.btnNum_Cal.Name = "btnNum_Cal";
            this.btnNum_Cal.Size = new System.Drawing.Size(96, 76);
            this.btnNum_Cal.TabIndex = 15;
            this.btnNum_Cal.Text = "取消";
            this.btnNum_Cal.UseVisualStyleBackColor = false;
            this.btnNum_Cal.Click += new System.EventHandler(this.KeyBoxButtonClick);
            //
            // btnNum_0
            //
            this.btnNum_0.BackColor = System.Drawing.Color.White;
            this.btnNum_0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNum_0.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNum_0.Location = new System.Drawing.Point(0, 240);
            this.btnNum_0.Margin = new System.Windows.Forms.Padding(4);
            this.btnNum_0.Name = "btnNum_0";
            this.btnNum_0.Size = new System.Drawing.Size(96, 76);
            this.btnNum_0.TabIndex = 16;
            this.btnNum_0.Text = "0";
            this.btnNum_0.UseVisualStyleBackColor = false;
            this.btnNum_0.Click += new System.EventHandler(this.KeyBoxButtonClick);
            //
            // btnNum_00
            //
            this.btnNum_00.BackColor = System.Drawing.Color.White;
            this.btnNum_00.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNum_00.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNum_00.Location = new System.Drawing.Point(100, 240);
            this.btnNum_00.Margin = new System.Windows.Forms.Padding(4);
            this.btnNum_00.Name = "btnNum_00";
            this.btnNum_00.Size = new System.Drawing.Size(96, 76);
            this.btnNum_00.TabIndex = 17;
            this.btnNum_00.Text = "00";
            this.btnNum_00.UseVisualStyleBackColor = false;
            this.btnNum_00.Click += new System.EventHandler(this.KeyBoxButtonClick);
            //
            // btnNum_Point
            //
            this.btnNum_Point.BackColor = System.Drawing.Color.White;
            this.btnNum_Point.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNum_Point.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNum_Point.Location = new System.Drawing.Point(200, 240);
            this.btnNum_Point.Margin = new System.Windows.Forms.Padding(4);
            this.btnNum_Point.Name = "btnNum_Point";
            this.btnNum_Point.Size = new System.Drawing.Size(96, 76);
            this.btnNum_Point.TabIndex = 18;
            this.btnNum_Point.Text = ".";
            this.btnNum_Point.UseVisualStyleBackColor = false;
            this.btnNum_Point.Click += new System.EventHandler(this.KeyBoxButtonClick);
            //
            // btnNum_Ok
            //
            this.btnNum_Ok.BackColor = System.Drawing.Color.White;
            this.btnNum_Ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNum_Ok.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNum_Ok.Location = new System.Drawing.Point(300, 240);
            this.btnNum_Ok.Margin = new System.Windows.Forms.Padding(4);
            this.btnNum_Ok.Name = "btnNum_Ok";
            this.btnNum_Ok.Size = new System.Drawing.Size(96, 76);
            this.btnNum_Ok.TabIndex = 19;
            this.btnNum_Ok.Text = "确定";
            this.btnNum_Ok.UseVisualStyleBackColor = false;
            this.btnNum_Ok.Click += new System.EventHandler(this.KeyBoxButtonClick);
            //
            // FormNumber
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.btnNum_Cal;
            this.ClientSize = new System.Drawing.Size(420, 502);
            this.ControlBox = false;
            this.Controls.Add(this.panelKeyBox);
            this.Controls.Add(this.tbNumber);
            this.Controls.Add(this.lbInfo);
            this.Controls.Add(this.lbTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "FormNumber";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FormNumber";
            this.Load += new System.EventHandler(this.FormNumber_Load);
            this.panelKeyBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.Label lbInfo;
        private System.Windows.Forms.TextBox tbNumber;
        private System.Windows.Forms.Panel panelKeyBox;
        private System.Windows.Forms.Button btnNum_7;
        private System.Windows.Forms.Button btnNum_8;
        private System.Windows.Forms.Button btnNum_9;
        private System.Windows.Forms.Button btnNum_Back;
        private System.Windows.Forms.Button btnNum_4;
        private System.Windows.Forms.Button btnNum_5;
        private System.Windows.Forms.Button btnNum_6;
        private System.Windows.Forms.Button btnNum_Clear;
        private System.Windows.Forms.Button btnNum_1;
        private System.Windows.Forms.Button btnNum_2;
        private System.Windows.Forms.Button btnNum_3;
        private System.Windows.Forms.Button btnNum_Cal;
        private System.Windows.Forms.Button btnNum_0;
        private System.Windows.Forms.Button btnNum_00;
        private System.Windows.Forms.Button btnNum_Point;
        private System.Windows.Forms.Button btnNum_Ok;
    }
}
