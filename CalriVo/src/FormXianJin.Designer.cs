namespace CalriVo
{
    partial class FormXianJin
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
            this.lbTitle = new System.Windows.Forms.Label();
            this.lbDueAmtText = new System.Windows.Forms.Label();
            this.lbDueAmt = new System.Windows.Forms.Label();
            this.lbRealAmtText = new System.Windows.Forms.Label();
            this.tbRealAmt = new System.Windows.Forms.TextBox();
            this.lbZhaoLingText = new System.Windows.Forms.Label();
            this.lbZhaoLing = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panelKeyBox = new System.Windows.Forms.Panel();
            this.btnXj_7 = new System.Windows.Forms.Button();
            this.btnXj_8 = new System.Windows.Forms.Button();
            this.btnXj_9 = new System.Windows.Forms.Button();
            this.btnXj_4 = new System.Windows.Forms.Button();
            this.btnXj_5 = new System.Windows.Forms.Button();
            this.btnXj_6 = new System.Windows.Forms.Button();
            this.btnXj_1 = new System.Windows.Forms.Button();
            this.btnXj_2 = new System.Windows.Forms.Button();
            this.btnXj_3 = new System.Windows.Forms.Button();
            this.btnXj_0 = new System.Windows.Forms.Button();
            this.btnXj_00 = new System.Windows.Forms.Button();
            this.btnXj_Point = new System.Windows.Forms.Button();
            this.btnXj_Back = new System.Windows.Forms.Button();
            this.btnXj_Clear = new System.Windows.Forms.Button();
            this.timerClose = new System.Windows.Forms.Timer(this.components);
            this.panelKeyBox.SuspendLayout();
            this.SuspendLayout();
            //
            // lbTitle
            //
            this.lbTitle.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbTitle.Location = new System.Drawing.Point(20, 12);
            this.lbTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(330, 44);
            this.lbTitle.TabIndex = 0;
            this.lbTitle.Text = "请收取现金";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // lbDueAmtText
            //
            this.lbDueAmtText.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbDueAmtText.Location = new System.Drawing.Point(20, 70);
            this.lbDueAmtText.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbDueAmtText.Name = "lbDueAmtText";
            this.lbDueAmtText.Size = new System.Drawing.Size(120, 56);
            this.lbDueAmtText.TabIndex = 1;
            this.lbDueAmtText.Text = "应收:";
            this.lbDueAmtText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lbDueAmt
            //
            this.lbDueAmt.Font = new System.Drawing.Font("微软雅黑", 26F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbDueAmt.ForeColor = System.Drawing.Color.Red;
            this.lbDueAmt.Location = new System.Drawing.Point(140, 70);
            this.lbDueAmt.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbDueAmt.Name = "lbDueAmt";
            this.lbDueAmt.Size = new System.Drawing.Size(210, 56);
            this.lbDueAmt.TabIndex = 2;
            this.lbDueAmt.Text = "0.00";
            this.lbDueAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lbRealAmtText
            //
            this.lbRealAmtText.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbRealAmtText.Location = new System.Drawing.Point(20, 146);
            this.lbRealAmtText.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbRealAmtText.Name = "lbRealAmtText";
            this.lbRealAmtText.Size = new System.Drawing.Size(120, 56);
            this.lbRealAmtText.TabIndex = 3;
            this.lbRealAmtText.Text = "实收:";
            this.lbRealAmtText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // tbRealAmt
            //
            this.tbRealAmt.Font = new System.Drawing.Font("微软雅黑", 26F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbRealAmt.Location = new System.Drawing.Point(140, 148);
            this.tbRealAmt.Margin = new System.Windows.Forms.Padding(4);
            this.tbRealAmt.Name = "tbRealAmt";
            this.tbRealAmt.Size = new System.Drawing.Size(210, 43);
            this.tbRealAmt.TabIndex = 4;
            this.tbRealAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbRealAmt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TbRealAmt_KeyPress);
            this.tbRealAmt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TbRealAmt_KeyDown);
            this.tbRealAmt.TextChanged += new System.EventHandler(this.TbRealAmt_TextChanged);
            //
            // lbZhaoLingText
            //
            this.lbZhaoLingText.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbZhaoLingText.Location = new System.Drawing.Point(20, 222);
            this.lbZhaoLingText.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbZhaoLingText.Name = "lbZhaoLingText";
            this.lbZhaoLingText.Size = new System.Drawing.Size(120, 56);
            this.lbZhaoLingText.TabIndex = 5;
            this.lbZhaoLingText.Text = "找零:";
            this.lbZhaoLingText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lbZhaoLing
            //
            this.lbZhaoLing.Font = new System.Drawing.Font("微软雅黑", 26F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbZhaoLing.ForeColor = System.Drawing.Color.Blue;
            this.lbZhaoLing.Location = new System.Drawing.Point(140, 222);
            this.lbZhaoLing.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbZhaoLing.Name = "lbZhaoLing";
            this.lbZhaoLing.Size = new System.Drawing.Size(210, 56);
            this.lbZhaoLing.TabIndex = 6;
            this.lbZhaoLing.Text = "0.00";
            this.lbZhaoLing.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // btnOK
            //
            this.btnOK.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.Location = new System.Drawing.Point(20, 320);
            this.btnOK.Margin = new System.Windows.Forms.Padding(4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(160, 76);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.BtnOK_Click);
            //
            // btnCancel
            //
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Location = new System.Drawing.Point(190, 320);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(160, 76);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            //
            // panelKeyBox
            //
            this.panelKeyBox.Controls.Add(this.btnXj_7);
            this.panelKeyBox.Controls.Add(this.btnXj_8);
            this.panelKeyBox.Controls.Add(this.btnXj_9);
            this.panelKeyBox.Controls.Add(this.btnXj_4);
            this.panelKeyBox.Controls.Add(this.btnXj_5);
            this.panelKeyBox.Controls.Add(this.btnXj_6);
            this.panelKeyBox.Controls.Add(this.btnXj_1);
            this.panelKeyBox.Controls.Add(this.btnXj_2);
            this.panelKeyBox.Controls.Add(this.btnXj_3);
            this.panelKeyBox.Controls.Add(this.btnXj_0);
            this.panelKeyBox.Controls.Add(this.btnXj_00);
            this.panelKeyBox.Controls.Add(this.btnXj_Point);
            this.panelKeyBox.Controls.Add(this.btnXj_Back);
            this.panelKeyBox.Controls.Add(this.btnXj_Clear);
            this.panelKeyBox.Location = new System.Drawing.Point(370, 12);
            this.panelKeyBox.Margin = new System.Windows.Forms.Padding(4);
            this.panelKeyBox.Name = "panelKeyBox";
            this.panelKeyBox.Size = new System.Drawing.Size(330, 410);
            this.panelKeyBox.TabIndex = 9;
            //
            // btnXj_7
            //
            this.btnXj_7.BackColor = System.Drawing.Color.White;
            this.btnXj_7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnXj_7.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnXj_7.Location = new System.Drawing.Point(0, 0);
            this.btnXj_7.Margin = new System.Windows.Forms.Padding(4);
            this.btnXj_7.Name = "btnXj_7";
            this.btnXj_7.Size = new System.Drawing.Size(100, 74);
            this.btnXj_7.TabIndex = 10;
            this.btnXj_7.Text = "7";
            this.btnXj_7.UseVisualStyleBackColor = false;
            this.btnXj_7.Click += new System.EventHandler(this.KeyBoxButtonClick);
            //
            // btnXj_8
            //
            this.btnXj_8.BackColor = System.Drawing.Color.White;
            this.btnXj_8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnXj_8.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnXj_8.Location = new System.Drawing.Point(105, 0);
            this.btnXj_8.Margin = new System.Windows.Forms.Padding(4);
            this.btnXj_8.Name = "btnXj_8";
            this.btnXj_8.Size = new System.Drawing.Size(100, 74);
            this.btnXj_8.TabIndex = 11;
            this.btnXj_8.Text = "8";
            this.btnXj_8.UseVisualStyleBackColor = false;
            this.btnXj_8.Click += new System.EventHandler(this.KeyBoxButtonClick);
            //
            // btnXj_9
            //
            this.btnXj_9.BackColor = System.Drawing.Color.White;
            this.btnXj_9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnXj_9.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnXj_9.Location = new System.Drawing.Point(210, 0);
            this.btnXj_9.Margin = new System.Windows.Forms.Padding(4);
            this.btnXj_9.Name = "btnXj_9";
            this.btnXj_9.Size = new System.Drawing.Size(100, 74);
            this.btnXj_9.TabIndex = 12;
            this.btnXj_9.Text = "9";
            this.btnXj_9.UseVisualStyleBackColor = false;
            this.btnXj_9.Click += new System.EventHandler(this.KeyBoxButtonClick);
            //
            // btnXj_4
            //
            this.btnXj_4.BackColor = System.Drawing.Color.White;
            this.btnXj_4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnXj_4.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnXj_4.Location = new System.Drawing.Point(0, 79);
            this.btnXj_4.Margin = new System.Windows.Forms.Padding(4);
            this.btnXj_4.Name = "btnXj_4";
            this.btnXj_4.Size = new System.Drawing.Size(100, 74);
            this.btnXj_4.TabIndex = 13;
            this.btnXj_4.Text = "4";
            this.btnXj_4.UseVisualStyleBackColor = false;
            this.btnXj_4.Click += new System.EventHandler(this.KeyBoxButtonClick);
            //
            // btnXj_5
            //
            this.btnXj_5.BackColor = System.Drawing.Color.White;
            this.btnXj_5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnXj_5.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnXj_5.Location = new System.Drawing.Point(105, 79);
            this.btnXj_5.Margin = new System.Windows.Forms.Padding(4);
            this.btnXj_5.Name = "btnXj_5";
            this.btnXj_5.Size = new System.Drawing.Size(100, 74);
            this.btnXj_5.TabIndex = 14;
            this.btnXj_5.Text = "5";
            this.btnXj_5.UseVisualStyleBackColor = false;
            this.btnXj_5.Click += new System.EventHandler(this.KeyBoxButtonClick);
            //
            // btnXj_6
            //
            this.btnXj_6.BackColor = System.Drawing.Color.White;
            this.btnXj_6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnXj_6.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnXj_6.Location = new System.Drawing.Point(210, 79);
            this.btnXj_6.Margin = new System.Windows.Forms.Padding(4);
            this.btnXj_6.Name = "btnXj_6";
            this.btnXj_6.Size = new System.Drawing.Size(100, 74);
            this.btnXj_6.TabIndex = 15;
            this.btnXj_6.Text = "6";
            this.btnXj_6.UseVisualStyleBackColor = false;
            this.btnXj_6.Click += new System.EventHandler(this.KeyBoxButtonClick);
            //
            // btnXj_1
            //
            this.btnXj_1.BackColor = System.Drawing.Color.White;
            this.btnXj_1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnXj_1.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnXj_1.Location = new System.Drawing.Point(0, 158);
            this.btnXj_1.Margin = new System.Windows.Forms.Padding(4);
            this.btnXj_1.Name = "btnXj_1";
            this.btnXj_1.Size = new System.Drawing.Size(100, 74);
            this.btnXj_1.TabIndex = 16;
            this.btnXj_1.Text = "1";
            this.btnXj_1.UseVisualStyleBackColor = false;
            this.btnXj_1.Click += new System.EventHandler(this.KeyBoxButtonClick);
            //
            // btnXj_2
            //
            this.btnXj_2.BackColor = System.Drawing.Color.White;
            this.btnXj_2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnXj_2.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnXj_2.Location = new System.Drawing.Point(105, 158);
            this.btnXj_2.Margin = new System.Windows.Forms.Padding(4);
            this.btnXj_2.Name = "btnXj_2";
            this.btnXj_2.Size = new System.Drawing.Size(100, 74);
            this.btnXj_2.TabIndex = 17;
            this.btnXj_2.Text = "2";
            this.btnXj_2.UseVisualStyleBackColor = false;
            this.btnXj_2.Click += new System.EventHandler(this.KeyBoxButtonClick);
            //
            // btnXj_3
            //
            this.btnXj_3.BackColor = System.Drawing.Color.White;
            this.btnXj_3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnXj_3.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnXj_3.Location = new System.Drawing.Point(210, 158);
            this.btnXj_3.Margin = new System.Windows.Forms.Padding(4);
            this.btnXj_3.Name = "btnXj_3";
            this.btnXj_3.Size = new System.Drawing.Size(100, 74);
            this.btnXj_3.TabIndex = 18;
            this.btnXj_3.Text = "3";
            this.btnXj_3.UseVisualStyleBackColor = false;
            this.btnXj_3.Click += new System.EventHandler(this.KeyBoxButtonClick);
            //
            // btnXj_0
            //
            this.btnXj_0.BackColor = System.Drawing.Color.White;
            this.btnXj_0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnXj_0.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnXj_0.Location = new System.Drawing.Point(0, 237);
            this.btnXj_0.Margin = new System.Windows.Forms.Padding(4);
            this.btnXj_0.Name = "btnXj_0";
            this.btnXj_0.Size = new System.Drawing.Size(100, 74);
            this.btnXj_0.TabIndex = 19;
            this.btnXj_0.Text = "0";
            this.btnXj_0.UseVisualStyleBackColor = false;
            this.btnXj_0.Click += new System.EventHandler(this.KeyBoxButtonClick);
            //
            // btnXj_00
            //
            this.btnXj_00.BackColor = System.Drawing.Color.White;
            this.btnXj_00.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnXj_00.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnXj_00.Location = new System.Drawing.Point(105, 237);
            this.btnXj_00.Margin = new System.Windows.Forms.Padding(4);
            this.btnXj_00.Name = "btnXj_00";
            this.btnXj_00.Size = new System.Drawing.Size(100, 74);
            this.btnXj_00.TabIndex = 20;
            this.btnXj_00.Text = "00";
            this.btnXj_00.UseVisualStyleBackColor = false;
            this.btnXj_00.Click += new System.EventHandler(this.KeyBoxButtonClick);
            //
            // btnXj_Point
            //
            this.btnXj_Point.BackColor = System.Drawing.Color.White;
            this.btnXj_Point.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnXj_Point.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnXj_Point.Location = new System.Drawing.Point(210, 237);
            this.btnXj_Point.Margin = new System.Windows.Forms.Padding(4);
            this.btnXj_Point.Name = "btnXj_Point";
            this.btnXj_Point.Size = new System.Drawing.Size(100, 74);
            this.btnXj_Point.TabIndex = 21;
            this.btnXj_Point.Text = ".";
            this.btnXj_Point.UseVisualStyleBackColor = false;
            this.btnXj_Point.Click += new System.EventHandler(this.KeyBoxButtonClick);
            //
            // btnXj_Back
            //
            this.btnXj_Back.BackColor = System.Drawing.Color.White;
            this.btnXj_Back.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnXj_Back.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnXj_Back.Location = new System.Drawing.Point(0, 316);
            this.btnXj_Back.Margin = new System.Windows.Forms.Padding(4);
            this.btnXj_Back.Name = "btnXj_Back";
            this.btnXj_Back.Size = new System.Drawing.Size(100, 74);
            this.btnXj_Back.TabIndex = 22;
            this.btnXj_Back.Text = "←";
            this.btnXj_Back.UseVisualStyleBackColor = false;
            this.btnXj_Back.Click += new System.EventHandler(this.KeyBoxButtonClick);
            //
            // btnXj_Clear
            //
            this.btnXj_Clear.BackColor = System.Drawing.Color.White;
            this.btnXj_Clear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnXj_Clear.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnXj_Clear.Location = new System.Drawing.Point(105, 316);
            this.btnXj_Clear.Margin = new System.Windows.Forms.Padding(4);
            this.btnXj_Clear.Name = "btnXj_Clear";
            this.btnXj_Clear.Size = new System.Drawing.Size(205, 74);
            this.btnXj_Clear.TabIndex = 23;
            this.btnXj_Clear.Text = "清空";
            this.btnXj_Clear.UseVisualStyleBackColor = false;
            this.btnXj_Clear.Click += new System.EventHandler(this.KeyBoxButtonClick);
            //
            // timerClose
            //
            this.timerClose.Interval = 1000;
            this.timerClose.Tick += new System.EventHandler(this.TimerClose_Tick);
            //
            // FormXianJin
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(720, 450);
            this.ControlBox = false;
            this.Controls.Add(this.panelKeyBox);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lbZhaoLing);
            this.Controls.Add(this.lbZhaoLingText);
            this.Controls.Add(this.tbRealAmt);
            this.Controls.Add(this.lbRealAmtText);
            this.Controls.Add(this.lbDueAmt);
            this.Controls.Add(this.lbDueAmtText);
            this.Controls.Add(this.lbTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "FormXianJin";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FormXianJin";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormXianJin_FormClosed);
            this.Load += new System.EventHandler(this.FormXianJin_Load);
            this.panelKeyBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.Label lbDueAmtText;
        private System.Windows.Forms.Label lbDueAmt;
        private System.Windows.Forms.Label lbRealAmtText;
        private System.Windows.Forms.TextBox tbRealAmt;
        private System.Windows.Forms.Label lbZhaoLingText;
        private System.Windows.Forms.Label lbZhaoLing;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel panelKeyBox;
        private System.Windows.Forms.Button btnXj_7;
        private System.Windows.Forms.Button btnXj_8;
        private System.Windows.Forms.Button btnXj_9;
        private System.Windows.Forms.Button btnXj_4;
        private System.Windows.Forms.Button btnXj_5;
        private System.Windows.Forms.Button btnXj_6;
        private System.Windows.Forms.Button btnXj_1;
        private System.Windows.Forms.Button btnXj_2;
        private System.Windows.Forms.Button btnXj_3;
        private System.Windows.Forms.Button btnXj_0;
        private System.Windows.Forms.Button btnXj_00;
        private System.Windows.Forms.Button btnXj_Point;
        private System.Windows.Forms.Button btnXj_Back;
        private System.Windows.Forms.Button btnXj_Clear;
        private System.Windows.Forms.Timer timerClose;
    }
}
