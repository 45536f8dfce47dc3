namespace CalriVo
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class FormWeight : CalriVo.FormBase
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWeight));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle FoodPrice = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelTop = new System.Windows.Forms.Panel();
            this.panelTileRight = new System.Windows.Forms.Panel();
            this.panelAppState = new System.Windows.Forms.Panel();
            this.lbErroMessage = new System.Windows.Forms.Label();
            this.lbTime = new System.Windows.Forms.Label();
            this.lbUserName = new System.Windows.Forms.Label();
            this.lbPosNo = new System.Windows.Forms.Label();
            this.btnOut = new System.Windows.Forms.Button();
            this.panelAppName = new System.Windows.Forms.Panel();
            this.lbAppName = new System.Windows.Forms.Label();
            this.btnMinimized = new System.Windows.Forms.Button();
            this.timerTime = new System.Windows.Forms.Timer(this.components);
            this.panelCenter = new System.Windows.Forms.Panel();
            this.panelImgs = new System.Windows.Forms.Panel();
            this.lbWeight = new System.Windows.Forms.Label();
            this.panelCenterTop = new System.Windows.Forms.Panel();
            this.lbAIRslt = new System.Windows.Forms.Label();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.btnCheckPayList = new System.Windows.Forms.Button();
            this.btnDownload = new System.Windows.Forms.Button();
            this.btnKaiBan = new System.Windows.Forms.Button();
            this.btnPrintType = new System.Windows.Forms.Button();
            this.btnSysSet = new System.Windows.Forms.Button();
            this.btnRePicture = new System.Windows.Forms.Button();
            this.panelOrder = new System.Windows.Forms.Panel();
            this.panelOrderGrid = new System.Windows.Forms.Panel();
            this.gridOrderList = new System.Windows.Forms.DataGridView();
            this.FoodName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalePrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SaleQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SaleAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelOrderRight = new System.Windows.Forms.Panel();
            this.btnAddFood = new System.Windows.Forms.Button();
            this.btnSaleQty = new System.Windows.Forms.Button();
            this.btnOrderJian = new System.Windows.Forms.Button();
            this.btnOrderJia = new System.Windows.Forms.Button();
            this.btnGive = new System.Windows.Forms.Button();
            this.btnOneDisc = new System.Windows.Forms.Button();
            this.btnOrderDel = new System.Windows.Forms.Button();
            this.btnOrderClear = new System.Windows.Forms.Button();
            this.btnOrderHold = new System.Windows.Forms.Button();
            this.panelAIMoreButtons = new System.Windows.Forms.Panel();
            this.btnChooseMb = new System.Windows.Forms.Button();
            this.btnPayWayTogether = new System.Windows.Forms.Button();
            this.btnOrderDisc = new System.Windows.Forms.Button();
            this.btnNoDisc = new System.Windows.Forms.Button();
            this.btnMbAddAmt = new System.Windows.Forms.Button();
            this.panelHeJi1 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lbDiscAmt = new System.Windows.Forms.Label();
            this.lbDisc = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lbBeforeDiscAmt = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lbCount = new System.Windows.Forms.Label();
            this.lbAmt = new System.Windows.Forms.Label();
            this.panelCameraButtons = new System.Windows.Forms.Panel();
            this.btnPayTogether = new System.Windows.Forms.Button();
            this.btnXianJin = new System.Windows.Forms.Button();
            this.btnAIMore = new System.Windows.Forms.Button();
            this.btnPay = new System.Windows.Forms.Button();
            this.panelCenterLeft = new System.Windows.Forms.Panel();
            this.panelOrderDiv = new System.Windows.Forms.Panel();
            this.panelHeJi = new System.Windows.Forms.Panel();
            this.panelHejiRight = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panelHejiLeft = new System.Windows.Forms.Panel();
            this.lbCountText = new System.Windows.Forms.Label();
            this.timerUpLoad = new System.Windows.Forms.Timer(this.components);
            this.pictureBoxWaitPay = new System.Windows.Forms.PictureBox();
            this.panelTop.SuspendLayout();
            this.panelTileRight.SuspendLayout();
            this.panelAppState.SuspendLayout();
            this.panelAppName.SuspendLayout();
            this.panelCenter.SuspendLayout();
            this.panelImgs.SuspendLayout();
            this.panelCenterTop.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.panelOrder.SuspendLayout();
            this.panelOrderGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridOrderList)).BeginInit();
            this.panelOrderRight.SuspendLayout();
            this.panelAIMoreButtons.SuspendLayout();
            this.panelHeJi1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelCameraButtons.SuspendLayout();
            this.panelCenterLeft.SuspendLayout();
            this.panelOrderDiv.SuspendLayout();
            this.panelHeJi.SuspendLayout();
            this.panelHejiRight.SuspendLayout();
            this.panelHejiLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWaitPay)).BeginInit();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.Color.White;
            this.panelTop.Controls.Add(this.panelTileRight);
            this.panelTop.Controls.Add(this.panelAppName);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(15, 15);
            this.panelTop.Name = "panelTop";
            this.panelTop.Padding = new System.Windows.Forms.Padding(5);
            this.panelTop.Size = new System.Drawing.Size(1186, 48);
            this.panelTop.TabIndex = 2;
            // 
            // panelTileRight
            // 
            this.panelTileRight.Controls.Add(this.panelAppState);
            this.panelTileRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTileRight.Location = new System.Drawing.Point(325, 5);
            this.panelTileRight.Name = "panelTileRight";
            this.panelTileRight.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.panelTileRight.Size = new System.Drawing.Size(856, 38);
            this.panelTileRight.TabIndex = 2;
            // 
            // panelAppState
            // 
            this.panelAppState.BackColor = System.Drawing.Color.Transparent;
            this.panelAppState.Controls.Add(this.lbErroMessage);
            this.panelAppState.Controls.Add(this.lbTime);
            this.panelAppState.Controls.Add(this.lbUserName);
            this.panelAppState.Controls.Add(this.lbPosNo);
            this.panelAppState.Controls.Add(this.btnOut);
            this.panelAppState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAppState.Location = new System.Drawing.Point(5, 0);
            this.panelAppState.Margin = new System.Windows.Forms.Padding(0);
            this.panelAppState.Name = "panelAppState";
            this.panelAppState.Size = new System.Drawing.Size(851, 38);
            this.panelAppState.TabIndex = 1;
            // 
            // lbErroMessage
            // 
            this.lbErroMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbErroMessage.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbErroMessage.ForeColor = System.Drawing.Color.Silver;
            this.lbErroMessage.Location = new System.Drawing.Point(396, 0);
            this.lbErroMessage.Margin = new System.Windows.Forms.Padding(0);
            this.lbErroMessage.Name = "lbErroMessage";
            this.lbErroMessage.Size = new System.Drawing.Size(422, 38);
            this.lbErroMessage.TabIndex = 0;
            this.lbErroMessage.Text = "传输状态";
            this.lbErroMessage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbTime
            // 
            this.lbTime.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbTime.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbTime.Location = new System.Drawing.Point(242, 0);
            this.lbTime.Name = "lbTime";
            this.lbTime.Size = new System.Drawing.Size(154, 38);
            this.lbTime.TabIndex = 0;
            this.lbTime.Text = "日期时间";
            this.lbTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbUserName
            // 
            this.lbUserName.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbUserName.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbUserName.Location = new System.Drawing.Point(117, 0);
            this.lbUserName.Name = "lbUserName";
            this.lbUserName.Size = new System.Drawing.Size(125, 38);
            this.lbUserName.TabIndex = 0;
            this.lbUserName.Text = "用户 张三";
            this.lbUserName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbPosNo
            // 
            this.lbPosNo.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbPosNo.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbPosNo.Location = new System.Drawing.Point(0, 0);
            this.lbPosNo.Name = "lbPosNo";
            this.lbPosNo.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.lbPosNo.Size = new System.Drawing.Size(117, 38);
            this.lbPosNo.TabIndex = 0;
            this.lbPosNo.Text = "机号(01)";
            this.lbPosNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnOut
            // 
            this.btnOut.BackColor = System.Drawing.Color.Transparent;
            this.btnOut.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOut.BackgroundImage")));
            this.btnOut.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnOut.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOut.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOut.FlatAppearance.BorderSize = 0;
            this.btnOut.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOut.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOut.Location = new System.Drawing.Point(818, 0);
            this.btnOut.Margin = new System.Windows.Forms.Padding(0);
            this.btnOut.Name = "btnOut";
            this.btnOut.Size = new System.Drawing.Size(33, 38);
            this.btnOut.TabIndex = 999;
            this.btnOut.UseVisualStyleBackColor = false;
            this.btnOut.Click += new System.EventHandler(this.btnOut_Click);
            // 
            // panelAppName
            // 
            this.panelAppName.BackColor = System.Drawing.Color.Transparent;
            this.panelAppName.Controls.Add(this.lbAppName);
            this.panelAppName.Controls.Add(this.btnMinimized);
            this.panelAppName.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelAppName.Location = new System.Drawing.Point(5, 5);
            this.panelAppName.Margin = new System.Windows.Forms.Padding(0);
            this.panelAppName.Name = "panelAppName";
            this.panelAppName.Size = new System.Drawing.Size(320, 38);
            this.panelAppName.TabIndex = 1;
            // 
            // lbAppName
            // 
            this.lbAppName.BackColor = System.Drawing.Color.Transparent;
            this.lbAppName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbAppName.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbAppName.ForeColor = System.Drawing.Color.Black;
            this.lbAppName.Location = new System.Drawing.Point(34, 0);
            this.lbAppName.Name = "lbAppName";
            this.lbAppName.Size = new System.Drawing.Size(286, 38);
            this.lbAppName.TabIndex = 0;
            this.lbAppName.Text = "称重收银";
            this.lbAppName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnMinimized
            // 
            this.btnMinimized.BackColor = System.Drawing.Color.Transparent;
            this.btnMinimized.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnMinimized.BackgroundImage")));
            this.btnMinimized.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnMinimized.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnMinimized.FlatAppearance.BorderSize = 0;
            this.btnMinimized.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMinimized.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnMinimized.Location = new System.Drawing.Point(0, 0);
            this.btnMinimized.Margin = new System.Windows.Forms.Padding(0);
            this.btnMinimized.Name = "btnMinimized";
            this.btnMinimized.Size = new System.Drawing.Size(34, 38);
            this.btnMinimized.TabIndex = 999;
            this.btnMinimized.UseVisualStyleBackColor = false;
            this.btnMinimized.Click += new System.EventHandler(this.btnMinimized_Click);
            // 
            // timerTime
            // 
            this.timerTime.Tick += new System.EventHandler(this.timerTime_Tick);
            // 
            // panelCenter
            // 
            this.panelCenter.BackColor = System.Drawing.Color.Transparent;
            this.panelCenter.Controls.Add(this.panelImgs);
            this.panelCenter.Controls.Add(this.panelCenterTop);
            this.panelCenter.Controls.Add(this.panelBottom);
            this.panelCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCenter.Location = new System.Drawing.Point(15, 63);
            this.panelCenter.Margin = new System.Windows.Forms.Padding(0);
            this.panelCenter.Name = "panelCenter";
            this.panelCenter.Padding = new System.Windows.Forms.Padding(0, 15, 10, 0);
            this.panelCenter.Size = new System.Drawing.Size(609, 826);
            this.panelCenter.TabIndex = 3;
            // 
            // panelImgs
            // 
            this.panelImgs.BackColor = System.Drawing.Color.Transparent;
            this.panelImgs.Controls.Add(this.pictureBoxWaitPay);
            this.panelImgs.Controls.Add(this.lbWeight);
            this.panelImgs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelImgs.Location = new System.Drawing.Point(0, 71);
            this.panelImgs.Name = "panelImgs";
            this.panelImgs.Size = new System.Drawing.Size(599, 703);
            this.panelImgs.TabIndex = 15;
            // 
            // lbWeight
            // 
            this.lbWeight.AutoSize = true;
            this.lbWeight.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Bold);
            this.lbWeight.Location = new System.Drawing.Point(359, 18);
            this.lbWeight.Name = "lbWeight";
            this.lbWeight.Size = new System.Drawing.Size(88, 45);
            this.lbWeight.TabIndex = 0;
            this.lbWeight.Text = "重量";
            // 
            // panelCenterTop
            // 
            this.panelCenterTop.Controls.Add(this.lbAIRslt);
            this.panelCenterTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCenterTop.Location = new System.Drawing.Point(0, 15);
            this.panelCenterTop.Name = "panelCenterTop";
            this.panelCenterTop.Size = new System.Drawing.Size(599, 56);
            this.panelCenterTop.TabIndex = 17;
            // 
            // lbAIRslt
            // 
            this.lbAIRslt.BackColor = System.Drawing.Color.White;
            this.lbAIRslt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbAIRslt.Font = new System.Drawing.Font("微软雅黑", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbAIRslt.ForeColor = System.Drawing.Color.Green;
            this.lbAIRslt.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbAIRslt.Location = new System.Drawing.Point(0, 0);
            this.lbAIRslt.Name = "lbAIRslt";
            this.lbAIRslt.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.lbAIRslt.Size = new System.Drawing.Size(599, 56);
            this.lbAIRslt.TabIndex = 14;
            this.lbAIRslt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.Color.White;
            this.panelBottom.Controls.Add(this.btnCheckPayList);
            this.panelBottom.Controls.Add(this.btnDownload);
            this.panelBottom.Controls.Add(this.btnKaiBan);
            this.panelBottom.Controls.Add(this.btnPrintType);
            this.panelBottom.Controls.Add(this.btnSysSet);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 774);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(599, 52);
            this.panelBottom.TabIndex = 16;
            this.panelBottom.Visible = false;
            this.panelBottom.SizeChanged += new System.EventHandler(this.panelBottom_SizeChanged);
            // 
            // btnCheckPayList
            // 
            this.btnCheckPayList.BackColor = System.Drawing.Color.White;
            this.btnCheckPayList.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnCheckPayList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCheckPayList.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.btnCheckPayList.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCheckPayList.Location = new System.Drawing.Point(395, 4);
            this.btnCheckPayList.Name = "btnCheckPayList";
            this.btnCheckPayList.Size = new System.Drawing.Size(112, 44);
            this.btnCheckPayList.TabIndex = 1;
            this.btnCheckPayList.Text = "支付核销";
            this.btnCheckPayList.UseVisualStyleBackColor = false;
            this.btnCheckPayList.Click += new System.EventHandler(this.btnCheckPayList_Click);
            // 
            // btnDownload
            // 
            this.btnDownload.BackColor = System.Drawing.Color.White;
            this.btnDownload.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnDownload.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDownload.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.btnDownload.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDownload.Location = new System.Drawing.Point(260, 4);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(103, 44);
            this.btnDownload.TabIndex = 1;
            this.btnDownload.Text = "同步数据";
            this.btnDownload.UseVisualStyleBackColor = false;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // btnKaiBan
            // 
            this.btnKaiBan.BackColor = System.Drawing.Color.White;
            this.btnKaiBan.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnKaiBan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKaiBan.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.btnKaiBan.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnKaiBan.Location = new System.Drawing.Point(176, 4);
            this.btnKaiBan.Name = "btnKaiBan";
            this.btnKaiBan.Size = new System.Drawing.Size(78, 44);
            this.btnKaiBan.TabIndex = 1;
            this.btnKaiBan.Text = "开班";
            this.btnKaiBan.UseVisualStyleBackColor = false;
            this.btnKaiBan.Click += new System.EventHandler(this.BtnKaiBan_Click);
            // 
            // btnPrintType
            // 
            this.btnPrintType.BackColor = System.Drawing.Color.Green;
            this.btnPrintType.FlatAppearance.BorderSize = 0;
            this.btnPrintType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrintType.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.btnPrintType.ForeColor = System.Drawing.Color.White;
            this.btnPrintType.Location = new System.Drawing.Point(55, 4);
            this.btnPrintType.Name = "btnPrintType";
            this.btnPrintType.Size = new System.Drawing.Size(115, 44);
            this.btnPrintType.TabIndex = 12;
            this.btnPrintType.Text = "结账打印";
            this.btnPrintType.UseVisualStyleBackColor = false;
            this.btnPrintType.Click += new System.EventHandler(this.BtnPrintType_Click);
            // 
            // btnSysSet
            // 
            this.btnSysSet.BackColor = System.Drawing.Color.Transparent;
            this.btnSysSet.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSysSet.BackgroundImage")));
            this.btnSysSet.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnSysSet.FlatAppearance.BorderSize = 0;
            this.btnSysSet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSysSet.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSysSet.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSysSet.Location = new System.Drawing.Point(3, 6);
            this.btnSysSet.Name = "btnSysSet";
            this.btnSysSet.Size = new System.Drawing.Size(47, 44);
            this.btnSysSet.TabIndex = 1;
            this.btnSysSet.UseVisualStyleBackColor = false;
            this.btnSysSet.Click += new System.EventHandler(this.btnSysSet_Click);
            // 
            // btnRePicture
            // 
            this.btnRePicture.BackColor = System.Drawing.Color.White;
            this.btnRePicture.FlatAppearance.BorderSize = 0;
            this.btnRePicture.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRePicture.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRePicture.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnRePicture.Location = new System.Drawing.Point(6, 3);
            this.btnRePicture.Name = "btnRePicture";
            this.btnRePicture.Size = new System.Drawing.Size(86, 50);
            this.btnRePicture.TabIndex = 2;
            this.btnRePicture.Text = "读称(&F3)";
            this.btnRePicture.UseVisualStyleBackColor = false;
            this.btnRePicture.Click += new System.EventHandler(this.BtnRePicture_Click);
            // 
            // panelOrder
            // 
            this.panelOrder.BackColor = System.Drawing.Color.Transparent;
            this.panelOrder.Controls.Add(this.panelOrderGrid);
            this.panelOrder.Controls.Add(this.panelOrderRight);
            this.panelOrder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelOrder.Location = new System.Drawing.Point(0, 116);
            this.panelOrder.Name = "panelOrder";
            this.panelOrder.Padding = new System.Windows.Forms.Padding(0, 10, 0, 15);
            this.panelOrder.Size = new System.Drawing.Size(551, 539);
            this.panelOrder.TabIndex = 2;
            // 
            // panelOrderGrid
            // 
            this.panelOrderGrid.BackColor = System.Drawing.Color.White;
            this.panelOrderGrid.Controls.Add(this.gridOrderList);
            this.panelOrderGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelOrderGrid.Location = new System.Drawing.Point(0, 10);
            this.panelOrderGrid.Margin = new System.Windows.Forms.Padding(0);
            this.panelOrderGrid.Name = "panelOrderGrid";
            this.panelOrderGrid.Size = new System.Drawing.Size(427, 514);
            this.panelOrderGrid.TabIndex = 5;
            // 
            // gridOrderList
            // 
            this.gridOrderList.AllowUserToAddRows = false;
            this.gridOrderList.AllowUserToDeleteRows = false;
            this.gridOrderList.AllowUserToResizeRows = false;
            this.gridOrderList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridOrderList.BackgroundColor = System.Drawing.Color.White;
            this.gridOrderList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridOrderList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridOrderList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridOrderList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridOrderList.ColumnHeadersHeight = 50;
            this.gridOrderList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]{
            this.FoodName,
            this.SalePrice,
            this.SaleQty,
            this.SaleAmt});
            this.gridOrderList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridOrderList.Location = new System.Drawing.Point(0, 0);
            this.gridOrderList.MultiSelect = false;
            this.gridOrderList.Name = "gridOrderList";
            this.gridOrderList.ReadOnly = true;
            this.gridOrderList.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.gridOrderList.RowHeadersVisible = false;
            this.gridOrderList.RowHeadersWidth = 51;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.gridOrderList.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.gridOrderList.RowTemplate.Height = 50;
            this.gridOrderList.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.gridOrderList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.gridOrderList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridOrderList.Size = new System.Drawing.Size(427, 514);
            this.gridOrderList.TabIndex = 0;
            this.gridOrderList.DataSourceChanged += new System.EventHandler(this.GridOrderList_DataSourceChanged);
            this.gridOrderList.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.GridFoodList_CellMouseClick);
            this.gridOrderList.CurrentCellChanged += new System.EventHandler(this.gridOrderList_CurrentCellChanged);
            // 
            // FoodName
            // 
            this.FoodName.DataPropertyName = "OrderFoodName";
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FoodName.DefaultCellStyle = dataGridViewCellStyle3;
            this.FoodName.FillWeight = 6F;
            this.FoodName.HeaderText = "品项名称";
            this.FoodName.MinimumWidth = 6;
            this.FoodName.Name = "FoodName";
            this.FoodName.ReadOnly = true;
            // 
            // SalePrice
            // 
            this.SalePrice.DataPropertyName = "SalePrice";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("微软雅黑", 15F);
            dataGridViewCellStyle8.Format = "N2";
            dataGridViewCellStyle8.NullValue = "0";
            this.SalePrice.DefaultCellStyle = dataGridViewCellStyle8;
            this.SalePrice.FillWeight = 3F;
            this.SalePrice.HeaderText = "价格";
            this.SalePrice.MinimumWidth = 6;
            this.SalePrice.Name = "SalePrice";
            this.SalePrice.ReadOnly = true;
            // 
            // SaleQty
            // 
            this.SaleQty.DataPropertyName = "SaleQty";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("微软雅黑", 15F);
            dataGridViewCellStyle9.Format = "N2";
            dataGridViewCellStyle9.NullValue = "0";
            this.SaleQty.DefaultCellStyle = dataGridViewCellStyle9;
            this.SaleQty.FillWeight = 3F;
            this.SaleQty.HeaderText = "数量";
            this.SaleQty.MinimumWidth = 6;
            this.SaleQty.Name = "SaleQty";
            this.SaleQty.ReadOnly = true;
            // 
            // SaleAmt
            // 
            this.SaleAmt.DataPropertyName = "SaleAmt";
            FoodPrice.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            FoodPrice.Font = new System.Drawing.Font("微软雅黑", 15F);
            FoodPrice.Format = "N2";
            FoodPrice.NullValue = "0";
            this.SaleAmt.DefaultCellStyle = FoodPrice;
            this.SaleAmt.FillWeight = 3F;
            this.SaleAmt.HeaderText = "总计";
            this.SaleAmt.MinimumWidth = 6;
            this.SaleAmt.Name = "SaleAmt";
            this.SaleAmt.ReadOnly = true;
            // 
            // panelOrderRight
            // 
            this.panelOrderRight.BackColor = System.Drawing.Color.Transparent;
            this.panelOrderRight.Controls.Add(this.btnAddFood);
            this.panelOrderRight.Controls.Add(this.btnSaleQty);
            this.panelOrderRight.Controls.Add(this.btnOrderJian);
            this.panelOrderRight.Controls.Add(this.btnOrderJia);
            this.panelOrderRight.Controls.Add(this.btnGive);
            this.panelOrderRight.Controls.Add(this.btnOneDisc);
            this.panelOrderRight.Controls.Add(this.btnOrderDel);
            this.panelOrderRight.Controls.Add(this.btnOrderClear);
            this.panelOrderRight.Controls.Add(this.btnOrderHold);
            this.panelOrderRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelOrderRight.Location = new System.Drawing.Point(427, 10);
            this.panelOrderRight.Margin = new System.Windows.Forms.Padding(0);
            this.panelOrderRight.Name = "panelOrderRight";
            this.panelOrderRight.Size = new System.Drawing.Size(124, 514);
            this.panelOrderRight.TabIndex = 4;
            this.panelOrderRight.Visible = false;
            this.panelOrderRight.SizeChanged += new System.EventHandler(this.PanelOrderRight_SizeChanged);
            // 
            // btnAddFood
            // 
            this.btnAddFood.BackColor = System.Drawing.Color.White;
            this.btnAddFood.FlatAppearance.BorderSize = 0;
            this.btnAddFood.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddFood.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAddFood.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnAddFood.Location = new System.Drawing.Point(8, 4);
            this.btnAddFood.Name = "btnAddFood";
            this.btnAddFood.Size = new System.Drawing.Size(72, 50);
            this.btnAddFood.TabIndex = 2;
            this.btnAddFood.Text = "添加(&+)";
            this.btnAddFood.UseVisualStyleBackColor = false;
            this.btnAddFood.Click += new System.EventHandler(this.BtnAddFood_Click);
            // 
            // btnSaleQty
            // 
            this.btnSaleQty.BackColor = System.Drawing.Color.White;
            this.btnSaleQty.FlatAppearance.BorderSize = 0;
            this.btnSaleQty.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaleQty.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSaleQty.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSaleQty.Location = new System.Drawing.Point(8, 58);
            this.btnSaleQty.Name = "btnSaleQty";
            this.btnSaleQty.Size = new System.Drawing.Size(72, 50);
            this.btnSaleQty.TabIndex = 2;
            this.btnSaleQty.Text = "数量(&*)";
            this.btnSaleQty.UseVisualStyleBackColor = false;
            this.btnSaleQty.Click += new System.EventHandler(this.BtnSaleQty_Click);
            // 
            // btnOrderJian
            // 
            this.btnOrderJian.BackColor = System.Drawing.Color.White;
            this.btnOrderJian.FlatAppearance.BorderSize = 0;
            this.btnOrderJian.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOrderJian.Font = new System.Drawing.Font("微软雅黑", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOrderJian.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOrderJian.Location = new System.Drawing.Point(8, 112);
            this.btnOrderJian.Name = "btnOrderJian";
            this.btnOrderJian.Size = new System.Drawing.Size(72, 50);
            this.btnOrderJian.TabIndex = 2;
            this.btnOrderJian.Text = "-";
            this.btnOrderJian.UseVisualStyleBackColor = false;
            this.btnOrderJian.Click += new System.EventHandler(this.BtnOrderJian_Click);
            // 
            // btnOrderJia
            // 
            this.btnOrderJia.BackColor = System.Drawing.Color.White;
            this.btnOrderJia.FlatAppearance.BorderSize = 0;
            this.btnOrderJia.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOrderJia.Font = new System.Drawing.Font("微软雅黑", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOrderJia.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOrderJia.Location = new System.Drawing.Point(8, 166);
            this.btnOrderJia.Name = "btnOrderJia";
            this.btnOrderJia.Size = new System.Drawing.Size(72, 50);
            this.btnOrderJia.TabIndex = 2;
            this.btnOrderJia.Text = "+";
            this.btnOrderJia.UseVisualStyleBackColor = false;
            this.btnOrderJia.Click += new System.EventHandler(this.BtnOrderJia_Click);
            // 
            // btnGive
            // 
            this.btnGive.BackColor = System.Drawing.Color.White;
            this.btnGive.FlatAppearance.BorderSize = 0;
            this.btnGive.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGive.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnGive.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnGive.Location = new System.Drawing.Point(8, 220);
            this.btnGive.Name = "btnGive";
            this.btnGive.Size = new System.Drawing.Size(72, 50);
            this.btnGive.TabIndex = 2;
            this.btnGive.Text = "赠送";
            this.btnGive.UseVisualStyleBackColor = false;
            this.btnGive.Click += new System.EventHandler(this.btnGive_Click);
            // 
            // btnOneDisc
            // 
            this.btnOneDisc.BackColor = System.Drawing.Color.White;
            this.btnOneDisc.FlatAppearance.BorderSize = 0;
            this.btnOneDisc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOneDisc.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOneDisc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOneDisc.Location = new System.Drawing.Point(8, 274);
            this.btnOneDisc.Name = "btnOneDisc";
            this.btnOneDisc.Size = new System.Drawing.Size(72, 64);
            this.btnOneDisc.TabIndex = 2;
            this.btnOneDisc.Text = "折扣";
            this.btnOneDisc.UseVisualStyleBackColor = false;
            this.btnOneDisc.Click += new System.EventHandler(this.btnOneDisc_Click);
            // 
            // btnOrderDel
            // 
            this.btnOrderDel.BackColor = System.Drawing.Color.White;
            this.btnOrderDel.FlatAppearance.BorderSize = 0;
            this.btnOrderDel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOrderDel.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOrderDel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOrderDel.Location = new System.Drawing.Point(8, 342);
            this.btnOrderDel.Name = "btnOrderDel";
            this.btnOrderDel.Size = new System.Drawing.Size(72, 57);
            this.btnOrderDel.TabIndex = 2;
            this.btnOrderDel.Text = "删除(Del)";
            this.btnOrderDel.UseVisualStyleBackColor = false;
            this.btnOrderDel.Click += new System.EventHandler(this.BtnOrderDel_Click);
            // 
            // btnOrderClear
            // 
            this.btnOrderClear.BackColor = System.Drawing.Color.White;
            this.btnOrderClear.FlatAppearance.BorderSize = 0;
            this.btnOrderClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOrderClear.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOrderClear.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOrderClear.Location = new System.Drawing.Point(8, 403);
            this.btnOrderClear.Name = "btnOrderClear";
            this.btnOrderClear.Size = new System.Drawing.Size(72, 50);
            this.btnOrderClear.TabIndex = 2;
            this.btnOrderClear.Text = "清空(F2)";
            this.btnOrderClear.UseVisualStyleBackColor = false;
            this.btnOrderClear.Click += new System.EventHandler(this.BtnOrderClear_Click);
            // 
            // btnOrderHold
            // 
            this.btnOrderHold.BackColor = System.Drawing.Color.White;
            this.btnOrderHold.FlatAppearance.BorderSize = 0;
            this.btnOrderHold.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOrderHold.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOrderHold.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOrderHold.Location = new System.Drawing.Point(8, 459);
            this.btnOrderHold.Name = "btnOrderHold";
            this.btnOrderHold.Size = new System.Drawing.Size(72, 50);
            this.btnOrderHold.TabIndex = 6;
            this.btnOrderHold.Text = "取单";
            this.btnOrderHold.UseVisualStyleBackColor = false;
            this.btnOrderHold.Click += new System.EventHandler(this.btnOrderHold_Click);
            // 
            // panelAIMoreButtons
            // 
            this.panelAIMoreButtons.BackColor = System.Drawing.Color.Transparent;
            this.panelAIMoreButtons.Controls.Add(this.btnChooseMb);
            this.panelAIMoreButtons.Controls.Add(this.btnPayWayTogether);
            this.panelAIMoreButtons.Controls.Add(this.btnOrderDisc);
            this.panelAIMoreButtons.Controls.Add(this.btnNoDisc);
            this.panelAIMoreButtons.Controls.Add(this.btnMbAddAmt);
            this.panelAIMoreButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAIMoreButtons.Location = new System.Drawing.Point(0, 58);
            this.panelAIMoreButtons.Margin = new System.Windows.Forms.Padding(0);
            this.panelAIMoreButtons.Name = "panelAIMoreButtons";
            this.panelAIMoreButtons.Size = new System.Drawing.Size(551, 58);
            this.panelAIMoreButtons.TabIndex = 4;
            this.panelAIMoreButtons.Visible = false;
            // 
            // btnChooseMb
            // 
            this.btnChooseMb.BackColor = System.Drawing.Color.White;
            this.btnChooseMb.FlatAppearance.BorderSize = 0;
            this.btnChooseMb.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnChooseMb.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnChooseMb.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnChooseMb.Location = new System.Drawing.Point(6, 3);
            this.btnChooseMb.Name = "btnChooseMb";
            this.btnChooseMb.Size = new System.Drawing.Size(86, 50);
            this.btnChooseMb.TabIndex = 2;
            this.btnChooseMb.Text = "储值卡";
            this.btnChooseMb.UseVisualStyleBackColor = false;
            this.btnChooseMb.Click += new System.EventHandler(this.BtnChooseMb_Click);
            // 
            // btnPayWayTogether
            // 
            this.btnPayWayTogether.BackColor = System.Drawing.Color.White;
            this.btnPayWayTogether.FlatAppearance.BorderSize = 0;
            this.btnPayWayTogether.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPayWayTogether.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPayWayTogether.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnPayWayTogether.Location = new System.Drawing.Point(99, 3);
            this.btnPayWayTogether.Name = "btnPayWayTogether";
            this.btnPayWayTogether.Size = new System.Drawing.Size(86, 50);
            this.btnPayWayTogether.TabIndex = 2;
            this.btnPayWayTogether.Text = "组合支付";
            this.btnPayWayTogether.UseVisualStyleBackColor = false;
            this.btnPayWayTogether.Click += new System.EventHandler(this.btnPayWayTogether_Click);
            // 
            // btnOrderDisc
            // 
            this.btnOrderDisc.BackColor = System.Drawing.Color.White;
            this.btnOrderDisc.FlatAppearance.BorderSize = 0;
            this.btnOrderDisc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOrderDisc.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOrderDisc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOrderDisc.Location = new System.Drawing.Point(192, 3);
            this.btnOrderDisc.Name = "btnOrderDisc";
            this.btnOrderDisc.Size = new System.Drawing.Size(86, 50);
            this.btnOrderDisc.TabIndex = 2;
            this.btnOrderDisc.Text = "整单折扣";
            this.btnOrderDisc.UseVisualStyleBackColor = false;
            this.btnOrderDisc.Click += new System.EventHandler(this.btnOrderDisc_Click);
            // 
            // btnNoDisc
            // 
            this.btnNoDisc.BackColor = System.Drawing.Color.White;
            this.btnNoDisc.FlatAppearance.BorderSize = 0;
            this.btnNoDisc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNoDisc.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNoDisc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnNoDisc.Location = new System.Drawing.Point(285, 3);
            this.btnNoDisc.Name = "btnNoDisc";
            this.btnNoDisc.Size = new System.Drawing.Size(86, 50);
            this.btnNoDisc.TabIndex = 2;
            this.btnNoDisc.Text = "取消折扣";
            this.btnNoDisc.UseVisualStyleBackColor = false;
            this.btnNoDisc.Click += new System.EventHandler(this.btnNoDisc_Click);
            // 
            // btnMbAddAmt
            // 
            this.btnMbAddAmt.BackColor = System.Drawing.Color.White;
            this.btnMbAddAmt.FlatAppearance.BorderSize = 0;
            this.btnMbAddAmt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMbAddAmt.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnMbAddAmt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnMbAddAmt.Location = new System.Drawing.Point(378, 3);
            this.btnMbAddAmt.Name = "btnMbAddAmt";
            this.btnMbAddAmt.Size = new System.Drawing.Size(86, 50);
            this.btnMbAddAmt.TabIndex = 5;
            this.btnMbAddAmt.Text = "会员";
            this.btnMbAddAmt.UseVisualStyleBackColor = false;
            this.btnMbAddAmt.Click += new System.EventHandler(this.BtnMbAddAmt_Click);
            // 
            // panelHeJi1
            // 
            this.panelHeJi1.BackColor = System.Drawing.Color.White;
            this.panelHeJi1.Controls.Add(this.panel1);
            this.panelHeJi1.Controls.Add(this.panel2);
            this.panelHeJi1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelHeJi1.Location = new System.Drawing.Point(0, 655);
            this.panelHeJi1.Margin = new System.Windows.Forms.Padding(0);
            this.panelHeJi1.Name = "panelHeJi1";
            this.panelHeJi1.Size = new System.Drawing.Size(551, 52);
            this.panelHeJi1.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(240, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(311, 52);
            this.panel1.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lbDiscAmt);
            this.panel3.Controls.Add(this.lbDisc);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(311, 52);
            this.panel3.TabIndex = 1;
            // 
            // lbDiscAmt
            // 
            this.lbDiscAmt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbDiscAmt.Font = new System.Drawing.Font("微软雅黑", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbDiscAmt.ForeColor = System.Drawing.Color.OrangeRed;
            this.lbDiscAmt.Location = new System.Drawing.Point(61, 0);
            this.lbDiscAmt.Name = "lbDiscAmt";
            this.lbDiscAmt.Size = new System.Drawing.Size(250, 52);
            this.lbDiscAmt.TabIndex = 4;
            this.lbDiscAmt.Text = "0.00";
            this.lbDiscAmt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbDisc
            // 
            this.lbDisc.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbDisc.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lbDisc.Location = new System.Drawing.Point(0, 0);
            this.lbDisc.Name = "lbDisc";
            this.lbDisc.Size = new System.Drawing.Size(61, 52);
            this.lbDisc.TabIndex = 4;
            this.lbDisc.Text = "折扣:";
            this.lbDisc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lbBeforeDiscAmt);
            this.panel2.Controls.Add(this.label11);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(240, 52);
            this.panel2.TabIndex = 2;
            // 
            // lbBeforeDiscAmt
            // 
            this.lbBeforeDiscAmt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbBeforeDiscAmt.Font = new System.Drawing.Font("微软雅黑", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbBeforeDiscAmt.Location = new System.Drawing.Point(61, 0);
            this.lbBeforeDiscAmt.Name = "lbBeforeDiscAmt";
            this.lbBeforeDiscAmt.Size = new System.Drawing.Size(179, 52);
            this.lbBeforeDiscAmt.TabIndex = 4;
            this.lbBeforeDiscAmt.Text = "0.00";
            this.lbBeforeDiscAmt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label11
            // 
            this.label11.Dock = System.Windows.Forms.DockStyle.Left;
            this.label11.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label11.Location = new System.Drawing.Point(0, 0);
            this.label11.Margin = new System.Windows.Forms.Padding(0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(61, 52);
            this.label11.TabIndex = 4;
            this.label11.Text = "应收:";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbCount
            // 
            this.lbCount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbCount.Font = new System.Drawing.Font("微软雅黑", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbCount.Location = new System.Drawing.Point(61, 0);
            this.lbCount.Name = "lbCount";
            this.lbCount.Size = new System.Drawing.Size(179, 52);
            this.lbCount.TabIndex = 3;
            this.lbCount.Text = "0.00";
            this.lbCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbAmt
            // 
            this.lbAmt.BackColor = System.Drawing.Color.OrangeRed;
            this.lbAmt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbAmt.Font = new System.Drawing.Font("微软雅黑", 32.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbAmt.ForeColor = System.Drawing.Color.White;
            this.lbAmt.Location = new System.Drawing.Point(61, 0);
            this.lbAmt.Margin = new System.Windows.Forms.Padding(0);
            this.lbAmt.Name = "lbAmt";
            this.lbAmt.Size = new System.Drawing.Size(250, 52);
            this.lbAmt.TabIndex = 2;
            this.lbAmt.Text = "0.00";
            this.lbAmt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelCameraButtons
            // 
            this.panelCameraButtons.BackColor = System.Drawing.Color.Transparent;
            this.panelCameraButtons.Controls.Add(this.btnRePicture);
            this.panelCameraButtons.Controls.Add(this.btnPayTogether);
            this.panelCameraButtons.Controls.Add(this.btnXianJin);
            this.panelCameraButtons.Controls.Add(this.btnAIMore);
            this.panelCameraButtons.Controls.Add(this.btnPay);
            this.panelCameraButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCameraButtons.Location = new System.Drawing.Point(0, 0);
            this.panelCameraButtons.Margin = new System.Windows.Forms.Padding(0);
            this.panelCameraButtons.Name = "panelCameraButtons";
            this.panelCameraButtons.Size = new System.Drawing.Size(551, 58);
            this.panelCameraButtons.TabIndex = 0;
            // 
            // btnPayTogether
            // 
            this.btnPayTogether.BackColor = System.Drawing.Color.White;
            this.btnPayTogether.FlatAppearance.BorderSize = 0;
            this.btnPayTogether.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPayTogether.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPayTogether.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnPayTogether.Location = new System.Drawing.Point(99, 3);
            this.btnPayTogether.Name = "btnPayTogether";
            this.btnPayTogether.Size = new System.Drawing.Size(86, 50);
            this.btnPayTogether.TabIndex = 1001;
            this.btnPayTogether.Text = "续盘";
            this.btnPayTogether.UseVisualStyleBackColor = false;
            this.btnPayTogether.Click += new System.EventHandler(this.BtnPayTogether_Click);
            // 
            // btnXianJin
            // 
            this.btnXianJin.BackColor = System.Drawing.Color.White;
            this.btnXianJin.FlatAppearance.BorderSize = 0;
            this.btnXianJin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnXianJin.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnXianJin.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnXianJin.Location = new System.Drawing.Point(192, 3);
            this.btnXianJin.Name = "btnXianJin";
            this.btnXianJin.Size = new System.Drawing.Size(86, 50);
            this.btnXianJin.TabIndex = 1;
            this.btnXianJin.Text = "现金";
            this.btnXianJin.UseVisualStyleBackColor = false;
            this.btnXianJin.Click += new System.EventHandler(this.BtnXianJin_Click);
            // 
            // btnAIMore
            // 
            this.btnAIMore.BackColor = System.Drawing.Color.White;
            this.btnAIMore.FlatAppearance.BorderSize = 0;
            this.btnAIMore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAIMore.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAIMore.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnAIMore.Location = new System.Drawing.Point(285, 3);
            this.btnAIMore.Name = "btnAIMore";
            this.btnAIMore.Size = new System.Drawing.Size(86, 50);
            this.btnAIMore.TabIndex = 2;
            this.btnAIMore.Text = "更多";
            this.btnAIMore.UseVisualStyleBackColor = false;
            this.btnAIMore.Click += new System.EventHandler(this.btnAIMore_Click);
            // 
            // btnPay
            // 
            this.btnPay.BackColor = System.Drawing.Color.White;
            this.btnPay.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnPay.FlatAppearance.BorderSize = 0;
            this.btnPay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPay.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPay.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnPay.Location = new System.Drawing.Point(378, 3);
            this.btnPay.Name = "btnPay";
            this.btnPay.Size = new System.Drawing.Size(86, 50);
            this.btnPay.TabIndex = 1;
            this.btnPay.Text = "结算(&-)";
            this.btnPay.UseVisualStyleBackColor = false;
            this.btnPay.Click += new System.EventHandler(this.BtnPay_Click);
            // 
            // panelCenterLeft
            // 
            this.panelCenterLeft.Controls.Add(this.panelOrderDiv);
            this.panelCenterLeft.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelCenterLeft.Location = new System.Drawing.Point(624, 63);
            this.panelCenterLeft.Margin = new System.Windows.Forms.Padding(0);
            this.panelCenterLeft.Name = "panelCenterLeft";
            this.panelCenterLeft.Padding = new System.Windows.Forms.Padding(5, 15, 0, 0);
            this.panelCenterLeft.Size = new System.Drawing.Size(577, 826);
            this.panelCenterLeft.TabIndex = 1;
            // 
            // panelOrderDiv
            // 
            this.panelOrderDiv.Controls.Add(this.panelOrder);
            this.panelOrderDiv.Controls.Add(this.panelHeJi1);
            this.panelOrderDiv.Controls.Add(this.panelAIMoreButtons);
            this.panelOrderDiv.Controls.Add(this.panelCameraButtons);
            this.panelOrderDiv.Controls.Add(this.panelHeJi);
            this.panelOrderDiv.Location = new System.Drawing.Point(5, 42);
            this.panelOrderDiv.Margin = new System.Windows.Forms.Padding(0);
            this.panelOrderDiv.Name = "panelOrderDiv";
            this.panelOrderDiv.Size = new System.Drawing.Size(551, 759);
            this.panelOrderDiv.TabIndex = 13;
            // 
            // panelHeJi
            // 
            this.panelHeJi.BackColor = System.Drawing.Color.White;
            this.panelHeJi.Controls.Add(this.panelHejiRight);
            this.panelHeJi.Controls.Add(this.panelHejiLeft);
            this.panelHeJi.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelHeJi.Location = new System.Drawing.Point(0, 707);
            this.panelHeJi.Margin = new System.Windows.Forms.Padding(0);
            this.panelHeJi.Name = "panelHeJi";
            this.panelHeJi.Size = new System.Drawing.Size(551, 52);
            this.panelHeJi.TabIndex = 5;
            // 
            // panelHejiRight
            // 
            this.panelHejiRight.Controls.Add(this.lbAmt);
            this.panelHejiRight.Controls.Add(this.label1);
            this.panelHejiRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelHejiRight.Location = new System.Drawing.Point(240, 0);
            this.panelHejiRight.Name = "panelHejiRight";
            this.panelHejiRight.Size = new System.Drawing.Size(311, 52);
            this.panelHejiRight.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Left;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 52);
            this.label1.TabIndex = 5;
            this.label1.Text = "应付:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelHejiLeft
            // 
            this.panelHejiLeft.Controls.Add(this.lbCount);
            this.panelHejiLeft.Controls.Add(this.lbCountText);
            this.panelHejiLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelHejiLeft.Location = new System.Drawing.Point(0, 0);
            this.panelHejiLeft.Name = "panelHejiLeft";
            this.panelHejiLeft.Size = new System.Drawing.Size(240, 52);
            this.panelHejiLeft.TabIndex = 0;
            // 
            // lbCountText
            // 
            this.lbCountText.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbCountText.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lbCountText.Location = new System.Drawing.Point(0, 0);
            this.lbCountText.Name = "lbCountText";
            this.lbCountText.Size = new System.Drawing.Size(61, 52);
            this.lbCountText.TabIndex = 5;
            this.lbCountText.Text = "总数:";
            this.lbCountText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timerUpLoad
            // 
            this.timerUpLoad.Interval = 120000;
            this.timerUpLoad.Tick += new System.EventHandler(this.TimerUpLoad_Tick);
            // 
            // pictureBoxWaitPay
            // 
            this.pictureBoxWaitPay.Location = new System.Drawing.Point(140, 170);
            this.pictureBoxWaitPay.Name = "pictureBoxWaitPay";
            this.pictureBoxWaitPay.Size = new System.Drawing.Size(199, 172);
            this.pictureBoxWaitPay.TabIndex = 1;
            this.pictureBoxWaitPay.TabStop = false;
            // 
            // FormWeight
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1216, 904);
            this.ControlBox = false;
            this.Controls.Add(this.panelCenter);
            this.Controls.Add(this.panelCenterLeft);
            this.Controls.Add(this.panelTop);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormWeight";
            this.Padding = new System.Windows.Forms.Padding(15);
            this.Text = "称重收银";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormAIFood_FormClosed);
            this.Load += new System.EventHandler(this.FormAIFood_Load);
            this.panelTop.ResumeLayout(false);
            this.panelTileRight.ResumeLayout(false);
            this.panelAppState.ResumeLayout(false);
            this.panelAppName.ResumeLayout(false);
            this.panelCenter.ResumeLayout(false);
            this.panelImgs.ResumeLayout(false);
            this.panelImgs.PerformLayout();
            this.panelCenterTop.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.panelOrder.ResumeLayout(false);
            this.panelOrderGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridOrderList)).EndInit();
            this.panelOrderRight.ResumeLayout(false);
            this.panelAIMoreButtons.ResumeLayout(false);
            this.panelHeJi1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelCameraButtons.ResumeLayout(false);
            this.panelCenterLeft.ResumeLayout(false);
            this.panelOrderDiv.ResumeLayout(false);
            this.panelHeJi.ResumeLayout(false);
            this.panelHejiRight.ResumeLayout(false);
            this.panelHejiLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWaitPay)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
