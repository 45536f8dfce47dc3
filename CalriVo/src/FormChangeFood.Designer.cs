namespace CalriVo
{
    partial class FormChangeFood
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelFoodGrid = new System.Windows.Forms.Panel();
            this.tabFoodChoose = new System.Windows.Forms.TabControl();
            this.tabAllFood = new System.Windows.Forms.TabPage();
            this.dgvFoodSearchList = new System.Windows.Forms.DataGridView();
            this.FoodNo_dgvFoodSearchList = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FoodName_dgvFoodSearchList = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalePrice_dgvFoodSearchList = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelSearchFood = new System.Windows.Forms.Panel();
            this.panelSearchFoodRight = new System.Windows.Forms.Panel();
            this.btnFood1 = new System.Windows.Forms.Button();
            this.btnFood2 = new System.Windows.Forms.Button();
            this.btnFood3 = new System.Windows.Forms.Button();
            this.btnFood4 = new System.Windows.Forms.Button();
            this.btnFood5 = new System.Windows.Forms.Button();
            this.panelSearch = new System.Windows.Forms.Panel();
            this.tbFoodSearch = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panelKeyBox = new System.Windows.Forms.Panel();
            this.btnSearchFood_0 = new System.Windows.Forms.Button();
            this.btnSearchFood_1 = new System.Windows.Forms.Button();
            this.btnSearchFood_2 = new System.Windows.Forms.Button();
            this.btnSearchFood_3 = new System.Windows.Forms.Button();
            this.btnSearchFood_4 = new System.Windows.Forms.Button();
            this.btnSearchFood_5 = new System.Windows.Forms.Button();
            this.btnSearchFood_6 = new System.Windows.Forms.Button();
            this.btnSearchFood_7 = new System.Windows.Forms.Button();
            this.btnSearchFood_8 = new System.Windows.Forms.Button();
            this.btnSearchFood_9 = new System.Windows.Forms.Button();
            this.btnSearchFood_Q = new System.Windows.Forms.Button();
            this.btnSearchFood_W = new System.Windows.Forms.Button();
            this.btnSearchFood_E = new System.Windows.Forms.Button();
            this.btnSearchFood_R = new System.Windows.Forms.Button();
            this.btnSearchFood_T = new System.Windows.Forms.Button();
            this.btnSearchFood_Y = new System.Windows.Forms.Button();
            this.btnSearchFood_U = new System.Windows.Forms.Button();
            this.btnSearchFood_I = new System.Windows.Forms.Button();
            this.btnSearchFood_O = new System.Windows.Forms.Button();
            this.btnSearchFood_P = new System.Windows.Forms.Button();
            this.btnSearchFood_A = new System.Windows.Forms.Button();
            this.btnSearchFood_S = new System.Windows.Forms.Button();
            this.btnSearchFood_D = new System.Windows.Forms.Button();
            this.btnSearchFood_F = new System.Windows.Forms.Button();
            this.btnSearchFood_G = new System.Windows.Forms.Button();
            this.btnSearchFood_H = new System.Windows.Forms.Button();
            this.btnSearchFood_J = new System.Windows.Forms.Button();
            this.btnSearchFood_K = new System.Windows.Forms.Button();
            this.btnSearchFood_L = new System.Windows.Forms.Button();
            this.btnSearchFood_Back = new System.Windows.Forms.Button();
            this.btnSearchFood_Z = new System.Windows.Forms.Button();
            this.btnSearchFood_X = new System.Windows.Forms.Button();
            this.btnSearchFood_C = new System.Windows.Forms.Button();
            this.btnSearchFood_V = new System.Windows.Forms.Button();
            this.btnSearchFood_B = new System.Windows.Forms.Button();
            this.btnSearchFood_N = new System.Windows.Forms.Button();
            this.btnSearchFood_M = new System.Windows.Forms.Button();
            this.btnSearchFood_Point = new System.Windows.Forms.Button();
            this.btnSearchFood_Ok = new System.Windows.Forms.Button();
            this.btnSearchFood_Cal = new System.Windows.Forms.Button();
            this.tabSimpleFood = new System.Windows.Forms.TabPage();
            this.panel2Foods = new System.Windows.Forms.Panel();
            this.panelFoodGrid.SuspendLayout();
            this.tabFoodChoose.SuspendLayout();
            this.tabAllFood.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFoodSearchList)).BeginInit();
            this.panelSearchFood.SuspendLayout();
            this.panelSearchFoodRight.SuspendLayout();
            this.panelSearch.SuspendLayout();
            this.panelKeyBox.SuspendLayout();
            this.tabSimpleFood.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelFoodGrid
            // 
            this.panelFoodGrid.Controls.Add(this.tabFoodChoose);
            this.panelFoodGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFoodGrid.Location = new System.Drawing.Point(0, 0);
            this.panelFoodGrid.Name = "panelFoodGrid";
            this.panelFoodGrid.Size = new System.Drawing.Size(889, 646);
            this.panelFoodGrid.TabIndex = 6;
            // 
            // tabFoodChoose
            // 
            this.tabFoodChoose.Controls.Add(this.tabAllFood);
            this.tabFoodChoose.Controls.Add(this.tabSimpleFood);
            this.tabFoodChoose.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabFoodChoose.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabFoodChoose.ItemSize = new System.Drawing.Size(100, 40);
            this.tabFoodChoose.Location = new System.Drawing.Point(0, 0);
            this.tabFoodChoose.Margin = new System.Windows.Forms.Padding(0);
            this.tabFoodChoose.Name = "tabFoodChoose";
            this.tabFoodChoose.SelectedIndex = 0;
            this.tabFoodChoose.Size = new System.Drawing.Size(889, 646);
            this.tabFoodChoose.TabIndex = 6;
            this.tabFoodChoose.SelectedIndexChanged += new System.EventHandler(this.tabFoodChoose_SelectedIndexChanged);
            // 
            // tabAllFood
            // 
            this.tabAllFood.Controls.Add(this.dgvFoodSearchList);
            this.tabAllFood.Controls.Add(this.panelSearchFood);
            this.tabAllFood.Controls.Add(this.panelKeyBox);
            this.tabAllFood.Location = new System.Drawing.Point(4, 44);
            this.tabAllFood.Name = "tabAllFood";
            this.tabAllFood.Padding = new System.Windows.Forms.Padding(3);
            this.tabAllFood.Size = new System.Drawing.Size(881, 598);
            this.tabAllFood.TabIndex = 0;
            this.tabAllFood.Text = "模糊查询";
            this.tabAllFood.UseVisualStyleBackColor = true;
            // 
            // dgvFoodSearchList
            // 
            this.dgvFoodSearchList.AllowUserToAddRows = false;
            this.dgvFoodSearchList.AllowUserToDeleteRows = false;
            this.dgvFoodSearchList.AllowUserToOrderColumns = true;
            this.dgvFoodSearchList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvFoodSearchList.BackgroundColor = System.Drawing.Color.Azure;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(203)))), ((int)(((byte)(167)))));
            dataGridViewCellStyle5.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvFoodSearchList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvFoodSearchList.ColumnHeadersHeight = 35;
            this.dgvFoodSearchList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.FoodNo_dgvFoodSearchList,
            this.FoodName_dgvFoodSearchList,
            this.SalePrice_dgvFoodSearchList});
            this.dgvFoodSearchList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvFoodSearchList.Location = new System.Drawing.Point(3, 3);
            this.dgvFoodSearchList.MultiSelect = false;
            this.dgvFoodSearchList.Name = "dgvFoodSearchList";
            this.dgvFoodSearchList.ReadOnly = true;
            this.dgvFoodSearchList.RowHeadersVisible = false;
            this.dgvFoodSearchList.RowHeadersWidth = 51;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.dgvFoodSearchList.RowsDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvFoodSearchList.RowTemplate.Height = 40;
            this.dgvFoodSearchList.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFoodSearchList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvFoodSearchList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvFoodSearchList.Size = new System.Drawing.Size(875, 198);
            this.dgvFoodSearchList.TabIndex = 2;
            this.dgvFoodSearchList.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvFoodSearchList_CellMouseClick);
            this.dgvFoodSearchList.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DgvFoodSearchList_CellMouseDoubleClick);
            this.dgvFoodSearchList.CurrentCellChanged += new System.EventHandler(this.DgvFoodSearchList_CurrentCellChanged);
            // 
            // FoodNo_dgvFoodSearchList
            // 
            this.FoodNo_dgvFoodSearchList.DataPropertyName = "FoodNo";
            this.FoodNo_dgvFoodSearchList.FillWeight = 30F;
            this.FoodNo_dgvFoodSearchList.HeaderText = "编号";
            this.FoodNo_dgvFoodSearchList.MinimumWidth = 6;
            this.FoodNo_dgvFoodSearchList.Name = "FoodNo_dgvFoodSearchList";
            this.FoodNo_dgvFoodSearchList.ReadOnly = true;
            // 
            // FoodName_dgvFoodSearchList
            // 
            this.FoodName_dgvFoodSearchList.DataPropertyName = "FoodName";
            this.FoodName_dgvFoodSearchList.FillWeight = 50F;
            this.FoodName_dgvFoodSearchList.HeaderText = "名称";
            this.FoodName_dgvFoodSearchList.MinimumWidth = 6;
            this.FoodName_dgvFoodSearchList.Name = "FoodName_dgvFoodSearchList";
            this.FoodName_dgvFoodSearchList.ReadOnly = true;
            // 
            // SalePrice_dgvFoodSearchList
            // 
            this.SalePrice_dgvFoodSearchList.DataPropertyName = "SalePrice1";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "N2";
            dataGridViewCellStyle7.NullValue = "0";
            this.SalePrice_dgvFoodSearchList.DefaultCellStyle = dataGridViewCellStyle7;
            this.SalePrice_dgvFoodSearchList.FillWeight = 20F;
            this.SalePrice_dgvFoodSearchList.HeaderText = "售价";
            this.SalePrice_dgvFoodSearchList.MinimumWidth = 6;
            this.SalePrice_dgvFoodSearchList.Name = "SalePrice_dgvFoodSearchList";
            this.SalePrice_dgvFoodSearchList.ReadOnly = true;
            // 
            // panelSearchFood
            // 
            this.panelSearchFood.BackColor = System.Drawing.Color.LightGray;
            this.panelSearchFood.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelSearchFood.Controls.Add(this.panelSearchFoodRight);
            this.panelSearchFood.Controls.Add(this.panelSearch);
            this.panelSearchFood.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelSearchFood.Location = new System.Drawing.Point(3, 201);
            this.panelSearchFood.Name = "panelSearchFood";
            this.panelSearchFood.Size = new System.Drawing.Size(875, 73);
            this.panelSearchFood.TabIndex = 5;
            // 
            // panelSearchFoodRight
            // 
            this.panelSearchFoodRight.Controls.Add(this.btnFood1);
            this.panelSearchFoodRight.Controls.Add(this.btnFood2);
            this.panelSearchFoodRight.Controls.Add(this.btnFood3);
            this.panelSearchFoodRight.Controls.Add(this.btnFood4);
            this.panelSearchFoodRight.Controls.Add(this.btnFood5);
            this.panelSearchFoodRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSearchFoodRight.Location = new System.Drawing.Point(245, 0);
            this.panelSearchFoodRight.Name = "panelSearchFoodRight";
            this.panelSearchFoodRight.Size = new System.Drawing.Size(628, 71);
            this.panelSearchFoodRight.TabIndex = 3;
            this.panelSearchFoodRight.Resize += new System.EventHandler(this.panelSearchFoodRight_Resize);
            // 
            // btnFood1
            // 
            this.btnFood1.BackColor = System.Drawing.Color.White;
            this.btnFood1.FlatAppearance.BorderSize = 0;
            this.btnFood1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFood1.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.btnFood1.Location = new System.Drawing.Point(34, 11);
            this.btnFood1.Name = "btnFood1";
            this.btnFood1.Size = new System.Drawing.Size(103, 46);
            this.btnFood1.TabIndex = 2;
            this.btnFood1.Text = "商品一";
            this.btnFood1.UseVisualStyleBackColor = false;
            this.btnFood1.Visible = false;
            this.btnFood1.Click += new System.EventHandler(this.BtnFood1_Click);
            // 
            // btnFood2
            // 
            this.btnFood2.BackColor = System.Drawing.Color.White;
            this.btnFood2.FlatAppearance.BorderSize = 0;
            this.btnFood2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFood2.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.btnFood2.Location = new System.Drawing.Point(152, 11);
            this.btnFood2.Name = "btnFood2";
            this.btnFood2.Size = new System.Drawing.Size(103, 46);
            this.btnFood2.TabIndex = 2;
            this.btnFood2.Text = "商品一";
            this.btnFood2.UseVisualStyleBackColor = false;
            this.btnFood2.Visible = false;
            this.btnFood2.Click += new System.EventHandler(this.BtnFood1_Click);
            // 
            // btnFood3
            // 
            this.btnFood3.BackColor = System.Drawing.Color.White;
            this.btnFood3.FlatAppearance.BorderSize = 0;
            this.btnFood3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFood3.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.btnFood3.Location = new System.Drawing.Point(270, 11);
            this.btnFood3.Name = "btnFood3";
            this.btnFood3.Size = new System.Drawing.Size(103, 46);
            this.btnFood3.TabIndex = 2;
            this.btnFood3.Text = "商品一";
            this.btnFood3.UseVisualStyleBackColor = false;
            this.btnFood3.Visible = false;
            this.btnFood3.Click += new System.EventHandler(this.BtnFood1_Click);
            // 
            // btnFood4
            // 
            this.btnFood4.BackColor = System.Drawing.Color.White;
            this.btnFood4.FlatAppearance.BorderSize = 0;
            this.btnFood4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFood4.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.btnFood4.Location = new System.Drawing.Point(388, 11);
            this.btnFood4.Name = "btnFood4";
            this.btnFood4.Size = new System.Drawing.Size(103, 46);
            this.btnFood4.TabIndex = 2;
            this.btnFood4.Text = "商品一";
            this.btnFood4.UseVisualStyleBackColor = false;
            this.btnFood4.Visible = false;
            this.btnFood4.Click += new System.EventHandler(this.BtnFood1_Click);
            // 
            // btnFood5
            // 
            this.btnFood5.BackColor = System.Drawing.Color.White;
            this.btnFood5.FlatAppearance.BorderSize = 0;
            this.btnFood5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFood5.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.btnFood5.Location = new System.Drawing.Point(506, 11);
            this.btnFood5.Name = "btnFood5";
            this.btnFood5.Size = new System.Drawing.Size(103, 46);
            this.btnFood5.TabIndex = 2;
            this.btnFood5.Text = "商品一";
            this.btnFood5.UseVisualStyleBackColor = false;
            this.btnFood5.Visible = false;
            this.btnFood5.Click += new System.EventHandler(this.BtnFood1_Click);
            // 
            // panelSearch
            // 
            this.panelSearch.Controls.Add(this.tbFoodSearch);
            this.panelSearch.Controls.Add(this.label1);
            this.panelSearch.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelSearch.Location = new System.Drawing.Point(0, 0);
            this.panelSearch.Name = "panelSearch";
            this.panelSearch.Size = new System.Drawing.Size(245, 71);
            this.panelSearch.TabIndex = 4;
            // 
            // tbFoodSearch
            // 
            this.tbFoodSearch.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbFoodSearch.Location = new System.Drawing.Point(90, 16);
            this.tbFoodSearch.Name = "tbFoodSearch";
            this.tbFoodSearch.Size = new System.Drawing.Size(149, 42);
            this.tbFoodSearch.TabIndex = 1;
            this.tbFoodSearch.TextChanged += new System.EventHandler(this.TbFoodSearch_TextChanged);
            this.tbFoodSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TbFoodSearch_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 24);
            this.label1.TabIndex = 2;
            this.label1.Text = "模糊查询";
            // 
            // panelKeyBox
            // 
            this.panelKeyBox.BackColor = System.Drawing.Color.LightGray;
            this.panelKeyBox.Controls.Add(this.btnSearchFood_0);
            this.panelKeyBox.Controls.Add(this.btnSearchFood_1);
            this.panelKeyBox.Controls.Add(this.btnSearchFood_2);
            this.panelKeyBox.Controls.Add(this.btnSearchFood_3);
            this.panelKeyBox.Controls.Add(this.btnSearchFood_4);
            this.panelKeyBox.Controls.Add(this.btnSearchFood_5);
            this.panelKeyBox.Controls.Add(this.btnSearchFood_6);
            this.panelKeyBox.Controls.Add(this.btnSearchFood_7);
            this.panelKeyBox.Controls.Add(this.btnSearchFood_8);
            this.panelKeyBox.Controls.Add(this.btnSearchFood_9);
            this.panelKeyBox.Controls.Add(this.btnSearchFood_Q);
            this.panelKeyBox.Controls.Add(this.btnSearchFood_W);
            this.panelKeyBox.Controls.Add(this.btnSearchFood_E);
            this.panelKeyBox.Controls.Add(this.btnSearchFood_R);
            this.panelKeyBox.Controls.Add(this.btnSearchFood_T);
            this.panelKeyBox.Controls.Add(this.btnSearchFood_Y);
            this.panelKeyBox.Controls.Add(this.btnSearchFood_U);
            this.panelKeyBox.Controls.Add(this.btnSearchFood_I);
            this.panelKeyBox.Controls.Add(this.btnSearchFood_O);
            this.panelKeyBox.Controls.Add(this.btnSearchFood_P);
            this.panelKeyBox.Controls.Add(this.btnSearchFood_A);
            this.panelKeyBox.Controls.Add(this.btnSearchFood_S);
            this.panelKeyBox.Controls.Add(this.btnSearchFood_D);
            this.panelKeyBox.Controls.Add(this.btnSearchFood_F);
            this.panelKeyBox.Controls.Add(this.btnSearchFood_G);
            this.panelKeyBox.Controls.Add(this.btnSearchFood_H);
            this.panelKeyBox.Controls.Add(this.btnSearchFood_J);
            this.panelKeyBox.Controls.Add(this.btnSearchFood_K);
            this.panelKeyBox.Controls.Add(this.btnSearchFood_L);
            this.panelKeyBox.Controls.Add(this.btnSearchFood_Back);
            this.panelKeyBox.Controls.Add(this.btnSearchFood_Z);
            this.panelKeyBox.Controls.Add(this.btnSearchFood_X);
            this.panelKeyBox.Controls.Add(this.btnSearchFood_C);
            this.panelKeyBox.Controls.Add(this.btnSearchFood_V);
            this.panelKeyBox.Controls.Add(this.btnSearchFood_B);
            this.panelKeyBox.Controls.Add(this.btnSearchFood_N);
            this.panelKeyBox.Controls.Add(this.btnSearchFood_M);
            this.panelKeyBox.Controls.Add(this.btnSearchFood_Point);
            this.panelKeyBox.Controls.Add(this.btnSearchFood_Ok);
            this.panelKeyBox.Controls.Add(this.btnSearchFood_Cal);
            this.panelKeyBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelKeyBox.Location = new System.Drawing.Point(3, 274);
            this.panelKeyBox.Name = "panelKeyBox";
            this.panelKeyBox.Size = new System.Drawing.Size(875, 321);
            this.panelKeyBox.TabIndex = 4;
            // 
            // btnSearchFood_0
            // 
            this.btnSearchFood_0.BackColor = System.Drawing.Color.White;
            this.btnSearchFood_0.FlatAppearance.BorderSize = 0;
            this.btnSearchFood_0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchFood_0.Font = new System.Drawing.Font("微软雅黑", 38F, System.Drawing.FontStyle.Bold);
            this.btnSearchFood_0.Location = new System.Drawing.Point(787, 4);
            this.btnSearchFood_0.Name = "btnSearchFood_0";
            this.btnSearchFood_0.Size = new System.Drawing.Size(83, 75);
            this.btnSearchFood_0.TabIndex = 2;
            this.btnSearchFood_0.Text = "0";
            this.btnSearchFood_0.UseVisualStyleBackColor = false;
            // 
            // btnSearchFood_1
            // 
            this.btnSearchFood_1.BackColor = System.Drawing.Color.White;
            this.btnSearchFood_1.FlatAppearance.BorderSize = 0;
            this.btnSearchFood_1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchFood_1.Font = new System.Drawing.Font("微软雅黑", 38F, System.Drawing.FontStyle.Bold);
            this.btnSearchFood_1.Location = new System.Drawing.Point(4, 4);
            this.btnSearchFood_1.Name = "btnSearchFood_1";
            this.btnSearchFood_1.Size = new System.Drawing.Size(83, 75);
            this.btnSearchFood_1.TabIndex = 2;
            this.btnSearchFood_1.Text = "1";
            this.btnSearchFood_1.UseVisualStyleBackColor = false;
            // 
            // btnSearchFood_2
            // 
            this.btnSearchFood_2.BackColor = System.Drawing.Color.White;
            this.btnSearchFood_2.FlatAppearance.BorderSize = 0;
            this.btnSearchFood_2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchFood_2.Font = new System.Drawing.Font("微软雅黑", 38F, System.Drawing.FontStyle.Bold);
            this.btnSearchFood_2.Location = new System.Drawing.Point(91, 4);
            this.btnSearchFood_2.Name = "btnSearchFood_2";
            this.btnSearchFood_2.Size = new System.Drawing.Size(83, 75);
            this.btnSearchFood_2.TabIndex = 2;
            this.btnSearchFood_2.Text = "2";
            this.btnSearchFood_2.UseVisualStyleBackColor = false;
            // 
            // btnSearchFood_3
            // 
            this.btnSearchFood_3.BackColor = System.Drawing.Color.White;
            this.btnSearchFood_3.FlatAppearance.BorderSize = 0;
            this.btnSearchFood_3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchFood_3.Font = new System.Drawing.Font("微软雅黑", 38F, System.Drawing.FontStyle.Bold);
            this.btnSearchFood_3.Location = new System.Drawing.Point(178, 4);
            this.btnSearchFood_3.Name = "btnSearchFood_3";
            this.btnSearchFood_3.Size = new System.Drawing.Size(83, 75);
            this.btnSearchFood_3.TabIndex = 2;
            this.btnSearchFood_3.Text = "3";
            this.btnSearchFood_3.UseVisualStyleBackColor = false;
            // 
            // btnSearchFood_4
            // 
            this.btnSearchFood_4.BackColor = System.Drawing.Color.White;
            this.btnSearchFood_4.FlatAppearance.BorderSize = 0;
            this.btnSearchFood_4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchFood_4.Font = new System.Drawing.Font("微软雅黑", 38F, System.Drawing.FontStyle.Bold);
            this.btnSearchFood_4.Location = new System.Drawing.Point(265, 4);
            this.btnSearchFood_4.Name = "btnSearchFood_4";
            this.btnSearchFood_4.Size = new System.Drawing.Size(83, 75);
            this.btnSearchFood_4.TabIndex = 2;
            this.btnSearchFood_4.Text = "4";
            this.btnSearchFood_4.UseVisualStyleBackColor = false;
            // 
            // btnSearchFood_5
            // 
            this.btnSearchFood_5.BackColor = System.Drawing.Color.White;
            this.btnSearchFood_5.FlatAppearance.BorderSize = 0;
            this.btnSearchFood_5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchFood_5.Font = new System.Drawing.Font("微软雅黑", 38F, System.Drawing.FontStyle.Bold);
            this.btnSearchFood_5.Location = new System.Drawing.Point(352, 4);
            this.btnSearchFood_5.Name = "btnSearchFood_5";
            this.btnSearchFood_5.Size = new System.Drawing.Size(83, 75);
            this.btnSearchFood_5.TabIndex = 2;
            this.btnSearchFood_5.Text = "5";
            this.btnSearchFood_5.UseVisualStyleBackColor = false;
            // 
            // btnSearchFood_6
            // 
            this.btnSearchFood_6.BackColor = System.Drawing.Color.White;
            this.btnSearchFood_6.FlatAppearance.BorderSize = 0;
            this.btnSearchFood_6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchFood_6.Font = new System.Drawing.Font("微软雅黑", 38F, System.Drawing.FontStyle.Bold);
            this.btnSearchFood_6.Location = new System.Drawing.Point(439, 4);
            this.btnSearchFood_6.Name = "btnSearchFood_6";
            this.btnSearchFood_6.Size = new System.Drawing.Size(83, 75);
            this.btnSearchFood_6.TabIndex = 2;
            this.btnSearchFood_6.Text = "6";
            this.btnSearchFood_6.UseVisualStyleBackColor = false;
            // 
            // btnSearchFood_7
            // 
            this.btnSearchFood_7.BackColor = System.Drawing.Color.White;
            this.btnSearchFood_7.FlatAppearance.BorderSize = 0;
            this.btnSearchFood_7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchFood_7.Font = new System.Drawing.Font("微软雅黑", 38F, System.Drawing.FontStyle.Bold);
            this.btnSearchFood_7.Location = new System.Drawing.Point(526, 4);
            this.btnSearchFood_7.Name = "btnSearchFood_7";
            this.btnSearchFood_7.Size = new System.Drawing.Size(83, 75);
            this.btnSearchFood_7.TabIndex = 2;
            this.btnSearchFood_7.Text = "7";
            this.btnSearchFood_7.UseVisualStyleBackColor = false;
            // 
            // btnSearchFood_8
            // 
            this.btnSearchFood_8.BackColor = System.Drawing.Color.White;
            this.btnSearchFood_8.FlatAppearance.BorderSize = 0;
            this.btnSearchFood_8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchFood_8.Font = new System.Drawing.Font("微软雅黑", 38F, System.Drawing.FontStyle.Bold);
            this.btnSearchFood_8.Location = new System.Drawing.Point(613, 4);
            this.btnSearchFood_8.Name = "btnSearchFood_8";
            this.btnSearchFood_8.Size = new System.Drawing.Size(83, 75);
            this.btnSearchFood_8.TabIndex = 2;
            this.btnSearchFood_8.Text = "8";
            this.btnSearchFood_8.UseVisualStyleBackColor = false;
            // 
            // btnSearchFood_9
            // 
            this.btnSearchFood_9.BackColor = System.Drawing.Color.White;
            this.btnSearchFood_9.FlatAppearance.BorderSize = 0;
            this.btnSearchFood_9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchFood_9.Font = new System.Drawing.Font("微软雅黑", 38F, System.Drawing.FontStyle.Bold);
            this.btnSearchFood_9.Location = new System.Drawing.Point(700, 4);
            this.btnSearchFood_9.Name = "btnSearchFood_9";
            this.btnSearchFood_9.Size = new System.Drawing.Size(83, 75);
            this.btnSearchFood_9.TabIndex = 2;
            this.btnSearchFood_9.Text = "9";
            this.btnSearchFood_9.UseVisualStyleBackColor = false;
            // 
            // btnSearchFood_Q
            // 
            this.btnSearchFood_Q.BackColor = System.Drawing.Color.White;
            this.btnSearchFood_Q.FlatAppearance.BorderSize = 0;
            this.btnSearchFood_Q.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchFood_Q.Font = new System.Drawing.Font("微软雅黑", 38F, System.Drawing.FontStyle.Bold);
            this.btnSearchFood_Q.Location = new System.Drawing.Point(4, 83);
            this.btnSearchFood_Q.Name = "btnSearchFood_Q";
            this.btnSearchFood_Q.Size = new System.Drawing.Size(83, 75);
            this.btnSearchFood_Q.TabIndex = 2;
            this.btnSearchFood_Q.Text = "Q";
            this.btnSearchFood_Q.UseVisualStyleBackColor = false;
            // 
            // btnSearchFood_W
            // 
            this.btnSearchFood_W.BackColor = System.Drawing.Color.White;
            this.btnSearchFood_W.FlatAppearance.BorderSize = 0;
            this.btnSearchFood_W.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchFood_W.Font = new System.Drawing.Font("微软雅黑", 38F, System.Drawing.FontStyle.Bold);
            this.btnSearchFood_W.Location = new System.Drawing.Point(91, 83);
            this.btnSearchFood_W.Name = "btnSearchFood_W";
            this.btnSearchFood_W.Size = new System.Drawing.Size(83, 75);
            this.btnSearchFood_W.TabIndex = 2;
            this.btnSearchFood_W.Text = "W";
            this.btnSearchFood_W.UseVisualStyleBackColor = false;
            // 
            // btnSearchFood_E
            // 
            this.btnSearchFood_E.BackColor = System.Drawing.Color.White;
            this.btnSearchFood_E.FlatAppearance.BorderSize = 0;
            this.btnSearchFood_E.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchFood_E.Font = new System.Drawing.Font("微软雅黑", 38F, System.Drawing.FontStyle.Bold);
            this.btnSearchFood_E.Location = new System.Drawing.Point(178, 83);
            this.btnSearchFood_E.Name = "btnSearchFood_E";
            this.btnSearchFood_E.Size = new System.Drawing.Size(83, 75);
            this.btnSearchFood_E.TabIndex = 2;
            this.btnSearchFood_E.Text = "E";
            this.btnSearchFood_E.UseVisualStyleBackColor = false;
            // 
            // btnSearchFood_R
            // 
            this.btnSearchFood_R.BackColor = System.Drawing.Color.White;
            this.btnSearchFood_R.FlatAppearance.BorderSize = 0;
            this.btnSearchFood_R.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchFood_R.Font = new System.Drawing.Font("微软雅黑", 38F, System.Drawing.FontStyle.Bold);
            this.btnSearchFood_R.Location = new System.Drawing.Point(265, 83);
            this.btnSearchFood_R.Name = "btnSearchFood_R";
            this.btnSearchFood_R.Size = new System.Drawing.Size(83, 75);
            this.btnSearchFood_R.TabIndex = 2;
            this.btnSearchFood_R.Text = "R";
            this.btnSearchFood_R.UseVisualStyleBackColor = false;
            // 
            // btnSearchFood_T
            // 
            this.btnSearchFood_T.BackColor = System.Drawing.Color.White;
            this.btnSearchFood_T.FlatAppearance.BorderSize = 0;
            this.btnSearchFood_T.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchFood_T.Font = new System.Drawing.Font("微软雅黑", 38F, System.Drawing.FontStyle.Bold);
            this.btnSearchFood_T.Location = new System.Drawing.Point(352, 83);
            this.btnSearchFood_T.Name = "btnSearchFood_T";
            this.btnSearchFood_T.Size = new System.Drawing.Size(83, 75);
            this.btnSearchFood_T.TabIndex = 2;
            this.btnSearchFood_T.Text = "T";
            this.btnSearchFood_T.UseVisualStyleBackColor = false;
            // 
            // btnSearchFood_Y
            // 
            this.btnSearchFood_Y.BackColor = System.Drawing.Color.White;
            this.btnSearchFood_Y.FlatAppearance.BorderSize = 0;
            this.btnSearchFood_Y.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchFood_Y.Font = new System.Drawing.Font("微软雅黑", 38F, System.Drawing.FontStyle.Bold);
            this.btnSearchFood_Y.Location = new System.Drawing.Point(439, 83);
            this.btnSearchFood_Y.Name = "btnSearchFood_Y";
            this.btnSearchFood_Y.Size = new System.Drawing.Size(83, 75);
            this.btnSearchFood_Y.TabIndex = 2;
            this.btnSearchFood_Y.Text = "Y";
            this.btnSearchFood_Y.UseVisualStyleBackColor = false;
            // 
            // btnSearchFood_U
            // 
            this.btnSearchFood_U.BackColor = System.Drawing.Color.White;
            this.btnSearchFood_U.FlatAppearance.BorderSize = 0;
            this.btnSearchFood_U.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchFood_U.Font = new System.Drawing.Font("微软雅黑", 38F, System.Drawing.FontStyle.Bold);
            this.btnSearchFood_U.Location = new System.Drawing.Point(526, 83);
            this.btnSearchFood_U.Name = "btnSearchFood_U";
            this.btnSearchFood_U.Size = new System.Drawing.Size(83, 75);
            this.btnSearchFood_U.TabIndex = 2;
            this.btnSearchFood_U.Text = "U";
            this.btnSearchFood_U.UseVisualStyleBackColor = false;
            // 
            // btnSearchFood_I
            // 
            this.btnSearchFood_I.BackColor = System.Drawing.Color.White;
            this.btnSearchFood_I.FlatAppearance.BorderSize = 0;
            this.btnSearchFood_I.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchFood_I.Font = new System.Drawing.Font("微软雅黑", 38F, System.Drawing.FontStyle.Bold);
            this.btnSearchFood_I.Location = new System.Drawing.Point(613, 83);
            this.btnSearchFood_I.Name = "btnSearchFood_I";
            this.btnSearchFood_I.Size = new System.Drawing.Size(83, 75);
            this.btnSearchFood_I.TabIndex = 2;
            this.btnSearchFood_I.Text = "I";
            this.btnSearchFood_I.UseVisualStyleBackColor = false;
            // 
            // btnSearchFood_O
            // 
            this.btnSearchFood_O.BackColor = System.Drawing.Color.White;
            this.btnSearchFood_O.FlatAppearance.BorderSize = 0;
            this.btnSearchFood_O.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchFood_O.Font = new System.Drawing.Font("微软雅黑", 38F, System.Drawing.FontStyle.Bold);
            this.btnSearchFood_O.Location = new System.Drawing.Point(700, 83);
            this.btnSearchFood_O.Name = "btnSearchFood_O";
            this.btnSearchFood_O.Size = new System.Drawing.Size(83, 75);
            this.btnSearchFood_O.TabIndex = 2;
            this.btnSearchFood_O.Text = "O";
            this.btnSearchFood_O.UseVisualStyleBackColor = false;
            // 
            // btnSearchFood_P
            // 
            this.btnSearchFood_P.BackColor = System.Drawing.Color.White;
            this.btnSearchFood_P.FlatAppearance.BorderSize = 0;
            this.btnSearchFood_P.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchFood_P.Font = new System.Drawing.Font("微软雅黑", 38F, System.Drawing.FontStyle.Bold);
            this.btnSearchFood_P.Location = new System.Drawing.Point(787, 83);
            this.btnSearchFood_P.Name = "btnSearchFood_P";
            this.btnSearchFood_P.Size = new System.Drawing.Size(83, 75);
            this.btnSearchFood_P.TabIndex = 2;
            this.btnSearchFood_P.Text = "P";
            this.btnSearchFood_P.UseVisualStyleBackColor = false;
            // 
            // btnSearchFood_A
            // 
            this.btnSearchFood_A.BackColor = System.Drawing.Color.White;
            this.btnSearchFood_A.FlatAppearance.BorderSize = 0;
            this.btnSearchFood_A.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchFood_A.Font = new System.Drawing.Font("微软雅黑", 38F, System.Drawing.FontStyle.Bold);
            this.btnSearchFood_A.Location = new System.Drawing.Point(4, 162);
            this.btnSearchFood_A.Name = "btnSearchFood_A";
            this.btnSearchFood_A.Size = new System.Drawing.Size(83, 75);
            this.btnSearchFood_A.TabIndex = 2;
            this.btnSearchFood_A.Text = "A";
            this.btnSearchFood_A.UseVisualStyleBackColor = false;
            // 
            // btnSearchFood_S
            // 
            this.btnSearchFood_S.BackColor = System.Drawing.Color.White;
            this.btnSearchFood_S.FlatAppearance.BorderSize = 0;
            this.btnSearchFood_S.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchFood_S.Font = new System.Drawing.Font("微软雅黑", 38F, System.Drawing.FontStyle.Bold);
            this.btnSearchFood_S.Location = new System.Drawing.Point(91, 162);
            this.btnSearchFood_S.Name = "btnSearchFood_S";
            this.btnSearchFood_S.Size = new System.Drawing.Size(83, 75);
            this.btnSearchFood_S.TabIndex = 2;
            this.btnSearchFood_S.Text = "S";
            this.btnSearchFood_S.UseVisualStyleBackColor = false;
            // 
            // btnSearchFood_D
            // 
            this.btnSearchFood_D.BackColor = System.Drawing.Color.White;
            this.btnSearchFood_D.FlatAppearance.BorderSize = 0;
            this.btnSearchFood_D.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchFood_D.Font = new System.Drawing.Font("微软雅黑", 38F, System.Drawing.FontStyle.Bold);
            this.btnSearchFood_D.Location = new System.Drawing.Point(178, 162);
            this.btnSearchFood_D.Name = "btnSearchFood_D";
            this.btnSearchFood_D.Size = new System.Drawing.Size(83, 75);
            this.btnSearchFood_D.TabIndex = 2;
            this.btnSearchFood_D.Text = "D";
            this.btnSearchFood_D.UseVisualStyleBackColor = false;
            // 
            // btnSearchFood_F
            // 
            this.btnSearchFood_F.BackColor = System.Drawing.Color.White;
            this.btnSearchFood_F.FlatAppearance.BorderSize = 0;
            this.btnSearchFood_F.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchFood_F.Font = new System.Drawing.Font("微软雅黑", 38F, System.Drawing.FontStyle.Bold);
            this.btnSearchFood_F.Location = new System.Drawing.Point(265, 162);
            this.btnSearchFood_F.Name = "btnSearchFood_F";
            this.btnSearchFood_F.Size = new System.Drawing.Size(83, 75);
            this.btnSearchFood_F.TabIndex = 2;
            this.btnSearchFood_F.Text = "F";
            this.btnSearchFood_F.UseVisualStyleBackColor = false;
            // 
            // btnSearchFood_G
            // 
            this.btnSearchFood_G.BackColor = System.Drawing.Color.White;
            this.btnSearchFood_G.FlatAppearance.BorderSize = 0;
            this.btnSearchFood_G.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchFood_G.Font = new System.Drawing.Font("微软雅黑", 38F, System.Drawing.FontStyle.Bold);
            this.btnSearchFood_G.Location = new System.Drawing.Point(352, 162);
            this.btnSearchFood_G.Name = "btnSearchFood_G";
            this.btnSearchFood_G.Size = new System.Drawing.Size(83, 75);
            this.btnSearchFood_G.TabIndex = 2;
            this.btnSearchFood_G.Text = "G";
            this.btnSearchFood_G.UseVisualStyleBackColor = false;
            // 
            // btnSearchFood_H
            // 
            this.btnSearchFood_H.BackColor = System.Drawing.Color.White;
            this.btnSearchFood_H.FlatAppearance.BorderSize = 0;
            this.btnSearchFood_H.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchFood_H.Font = new System.Drawing.Font("微软雅黑", 38F, System.Drawing.FontStyle.Bold);
            this.btnSearchFood_H.Location = new System.Drawing.Point(439, 162);
            this.btnSearchFood_H.Name = "btnSearchFood_H";
            this.btnSearchFood_H.Size = new System.Drawing.Size(83, 75);
            this.btnSearchFood_H.TabIndex = 2;
            this.btnSearchFood_H.Text = "H";
            this.btnSearchFood_H.UseVisualStyleBackColor = false;
            // 
            // btnSearchFood_J
            // 
            this.btnSearchFood_J.BackColor = System.Drawing.Color.White;
            this.btnSearchFood_J.FlatAppearance.BorderSize = 0;
            this.btnSearchFood_J.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchFood_J.Font = new System.Drawing.Font("微软雅黑", 38F, System.Drawing.FontStyle.Bold);
            this.btnSearchFood_J.Location = new System.Drawing.Point(526, 162);
            this.btnSearchFood_J.Name = "btnSearchFood_J";
            this.btnSearchFood_J.Size = new System.Drawing.Size(83, 75);
            this.btnSearchFood_J.TabIndex = 2;
            this.btnSearchFood_J.Text = "J";
            this.btnSearchFood_J.UseVisualStyleBackColor = false;
            // 
            // btnSearchFood_K
            // 
            this.btnSearchFood_K.BackColor = System.Drawing.Color.White;
            this.btnSearchFood_K.FlatAppearance.BorderSize = 0;
            this.btnSearchFood_K.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchFood_K.Font = new System.Drawing.Font("微软雅黑", 38F, System.Drawing.FontStyle.Bold);
            this.btnSearchFood_K.Location = new System.Drawing.Point(613, 162);
            this.btnSearchFood_K.Name = "btnSearchFood_K";
            this.btnSearchFood_K.Size = new System.Drawing.Size(83, 75);
            this.btnSearchFood_K.TabIndex = 2;
            this.btnSearchFood_K.Text = "K";
            this.btnSearchFood_K.UseVisualStyleBackColor = false;
            // 
            // btnSearchFood_L
            // 
            this.btnSearchFood_L.BackColor = System.Drawing.Color.White;
            this.btnSearchFood_L.FlatAppearance.BorderSize = 0;
            this.btnSearchFood_L.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchFood_L.Font = new System.Drawing.Font("微软雅黑", 38F, System.Drawing.FontStyle.Bold);
            this.btnSearchFood_L.Location = new System.Drawing.Point(700, 162);
            this.btnSearchFood_L.Name = "btnSearchFood_L";
            this.btnSearchFood_L.Size = new System.Drawing.Size(83, 75);
            this.btnSearchFood_L.TabIndex = 2;
            this.btnSearchFood_L.Text = "L";
            this.btnSearchFood_L.UseVisualStyleBackColor = false;
            // 
            // btnSearchFood_Back
            // 
            this.btnSearchFood_Back.BackColor = System.Drawing.Color.White;
            this.btnSearchFood_Back.FlatAppearance.BorderSize = 0;
            this.btnSearchFood_Back.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchFood_Back.Font = new System.Drawing.Font("微软雅黑", 38F, System.Drawing.FontStyle.Bold);
            this.btnSearchFood_Back.Location = new System.Drawing.Point(787, 162);
            this.btnSearchFood_Back.Name = "btnSearchFood_Back";
            this.btnSearchFood_Back.Size = new System.Drawing.Size(83, 75);
            this.btnSearchFood_Back.TabIndex = 2;
            this.btnSearchFood_Back.Text = "←";
            this.btnSearchFood_Back.UseVisualStyleBackColor = false;
            // 
            // btnSearchFood_Z
            // 
            this.btnSearchFood_Z.BackColor = System.Drawing.Color.White;
            this.btnSearchFood_Z.FlatAppearance.BorderSize = 0;
            this.btnSearchFood_Z.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchFood_Z.Font = new System.Drawing.Font("微软雅黑", 38F, System.Drawing.FontStyle.Bold);
            this.btnSearchFood_Z.Location = new System.Drawing.Point(4, 241);
            this.btnSearchFood_Z.Name = "btnSearchFood_Z";
            this.btnSearchFood_Z.Size = new System.Drawing.Size(83, 75);
            this.btnSearchFood_Z.TabIndex = 2;
            this.btnSearchFood_Z.Text = "Z";
            this.btnSearchFood_Z.UseVisualStyleBackColor = false;
            // 
            // btnSearchFood_X
            // 
            this.btnSearchFood_X.BackColor = System.Drawing.Color.White;
            this.btnSearchFood_X.FlatAppearance.BorderSize = 0;
            this.btnSearchFood_X.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchFood_X.Font = new System.Drawing.Font("微软雅黑", 38F, System.Drawing.FontStyle.Bold);
            this.btnSearchFood_X.Location = new System.Drawing.Point(91, 241);
            this.btnSearchFood_X.Name = "btnSearchFood_X";
            this.btnSearchFood_X.Size = new System.Drawing.Size(83, 75);
            this.btnSearchFood_X.TabIndex = 2;
            this.btnSearchFood_X.Text = "X";
            this.btnSearchFood_X.UseVisualStyleBackColor = false;
            // 
            // btnSearchFood_C
            // 
            this.btnSearchFood_C.BackColor = System.Drawing.Color.White;
            this.btnSearchFood_C.FlatAppearance.BorderSize = 0;
            this.btnSearchFood_C.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchFood_C.Font = new System.Drawing.Font("微软雅黑", 38F, System.Drawing.FontStyle.Bold);
            this.btnSearchFood_C.Location = new System.Drawing.Point(178, 241);
            this.btnSearchFood_C.Name = "btnSearchFood_C";
            this.btnSearchFood_C.Size = new System.Drawing.Size(83, 75);
            this.btnSearchFood_C.TabIndex = 2;
            this.btnSearchFood_C.Text = "C";
            this.btnSearchFood_C.UseVisualStyleBackColor = false;
            // 
            // btnSearchFood_V
            // 
            this.btnSearchFood_V.BackColor = System.Drawing.Color.White;
            this.btnSearchFood_V.FlatAppearance.BorderSize = 0;
            this.btnSearchFood_V.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchFood_V.Font = new System.Drawing.Font("微软雅黑", 38F, System.Drawing.FontStyle.Bold);
            this.btnSearchFood_V.Location = new System.Drawing.Point(265, 241);
            this.btnSearchFood_V.Name = "btnSearchFood_V";
            this.btnSearchFood_V.Size = new System.Drawing.Size(83, 75);
            this.btnSearchFood_V.TabIndex = 2;
            this.btnSearchFood_V.Text = "V";
            this.btnSearchFood_V.UseVisualStyleBackColor = false;
            // 
            // btnSearchFood_B
            // 
            this.btnSearchFood_B.BackColor = System.Drawing.Color.White;
            this.btnSearchFood_B.FlatAppearance.BorderSize = 0;
            this.btnSearchFood_B.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchFood_B.Font = new System.Drawing.Font("微软雅黑", 38F, System.Drawing.FontStyle.Bold);
            this.btnSearchFood_B.Location = new System.Drawing.Point(352, 241);
            this.btnSearchFood_B.Name = "btnSearchFood_B";
            this.btnSearchFood_B.Size = new System.Drawing.Size(83, 75);
            this.btnSearchFood_B.TabIndex = 2;
            this.btnSearchFood_B.Text = "B";
            this.btnSearchFood_B.UseVisualStyleBackColor = false;
            // 
            // btnSearchFood_N
            // 
            this.btnSearchFood_N.BackColor = System.Drawing.Color.White;
            this.btnSearchFood_N.FlatAppearance.BorderSize = 0;
            this.btnSearchFood_N.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchFood_N.Font = new System.Drawing.Font("微软雅黑", 38F, System.Drawing.FontStyle.Bold);
            this.btnSearchFood_N.Location = new System.Drawing.Point(439, 241);
            this.btnSearchFood_N.Name = "btnSearchFood_N";
            this.btnSearchFood_N.Size = new System.Drawing.Size(83, 75);
            this.btnSearchFood_N.TabIndex = 2;
            this.btnSearchFood_N.Text = "N";
            this.btnSearchFood_N.UseVisualStyleBackColor = false;
            // 
            // btnSearchFood_M
            // 
            this.btnSearchFood_M.BackColor = System.Drawing.Color.White;
            this.btnSearchFood_M.FlatAppearance.BorderSize = 0;
            this.btnSearchFood_M.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchFood_M.Font = new System.Drawing.Font("微软雅黑", 38F, System.Drawing.FontStyle.Bold);
            this.btnSearchFood_M.Location = new System.Drawing.Point(526, 241);
            this.btnSearchFood_M.Name = "btnSearchFood_M";
            this.btnSearchFood_M.Size = new System.Drawing.Size(83, 75);
            this.btnSearchFood_M.TabIndex = 2;
            this.btnSearchFood_M.Text = "M";
            this.btnSearchFood_M.UseVisualStyleBackColor = false;
            // 
            // btnSearchFood_Point
            // 
            this.btnSearchFood_Point.BackColor = System.Drawing.Color.White;
            this.btnSearchFood_Point.FlatAppearance.BorderSize = 0;
            this.btnSearchFood_Point.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchFood_Point.Font = new System.Drawing.Font("微软雅黑", 38F, System.Drawing.FontStyle.Bold);
            this.btnSearchFood_Point.Location = new System.Drawing.Point(613, 241);
            this.btnSearchFood_Point.Name = "btnSearchFood_Point";
            this.btnSearchFood_Point.Size = new System.Drawing.Size(83, 75);
            this.btnSearchFood_Point.TabIndex = 2;
            this.btnSearchFood_Point.Text = ".";
            this.btnSearchFood_Point.UseVisualStyleBackColor = false;
            // 
            // btnSearchFood_Ok
            // 
            this.btnSearchFood_Ok.BackColor = System.Drawing.Color.White;
            this.btnSearchFood_Ok.FlatAppearance.BorderSize = 0;
            this.btnSearchFood_Ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchFood_Ok.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.btnSearchFood_Ok.Location = new System.Drawing.Point(700, 241);
            this.btnSearchFood_Ok.Name = "btnSearchFood_Ok";
            this.btnSearchFood_Ok.Size = new System.Drawing.Size(83, 75);
            this.btnSearchFood_Ok.TabIndex = 2;
            this.btnSearchFood_Ok.Text = "确定";
            this.btnSearchFood_Ok.UseVisualStyleBackColor = false;
            // 
            // btnSearchFood_Cal
            // 
            this.btnSearchFood_Cal.BackColor = System.Drawing.Color.Silver;
            this.btnSearchFood_Cal.FlatAppearance.BorderSize = 0;
            this.btnSearchFood_Cal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchFood_Cal.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.btnSearchFood_Cal.Location = new System.Drawing.Point(787, 241);
            this.btnSearchFood_Cal.Name = "btnSearchFood_Cal";
            this.btnSearchFood_Cal.Size = new System.Drawing.Size(83, 75);
            this.btnSearchFood_Cal.TabIndex = 2;
            this.btnSearchFood_Cal.Text = "取消";
            this.btnSearchFood_Cal.UseVisualStyleBackColor = false;
            // 
            // tabSimpleFood
            // 
            this.tabSimpleFood.BackColor = System.Drawing.Color.LightGray;
            this.tabSimpleFood.Controls.Add(this.panel2Foods);
            this.tabSimpleFood.Location = new System.Drawing.Point(4, 44);
            this.tabSimpleFood.Margin = new System.Windows.Forms.Padding(0);
            this.tabSimpleFood.Name = "tabSimpleFood";
            this.tabSimpleFood.Padding = new System.Windows.Forms.Padding(3);
            this.tabSimpleFood.Size = new System.Drawing.Size(881, 598);
            this.tabSimpleFood.TabIndex = 1;
            this.tabSimpleFood.Text = "预设商品";
            // 
            // panel2Foods
            // 
            this.panel2Foods.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2Foods.Location = new System.Drawing.Point(3, 3);
            this.panel2Foods.Name = "panel2Foods";
            this.panel2Foods.Size = new System.Drawing.Size(875, 592);
            this.panel2Foods.TabIndex = 0;
            // 
            // FormChangeFood
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(889, 646);
            this.Controls.Add(this.panelFoodGrid);
            this.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormChangeFood";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.FormChangeFood_Load);
            this.Shown += new System.EventHandler(this.FormChangeFood_Shown);
            this.panelFoodGrid.ResumeLayout(false);
            this.tabFoodChoose.ResumeLayout(false);
            this.tabAllFood.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFoodSearchList)).EndInit();
            this.panelSearchFood.ResumeLayout(false);
            this.panelSearchFoodRight.ResumeLayout(false);
            this.panelSearch.ResumeLayout(false);
            this.panelSearch.PerformLayout();
            this.panelKeyBox.ResumeLayout(false);
            this.tabSimpleFood.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelFoodGrid;
        private System.Windows.Forms.TabControl tabFoodChoose;
        private System.Windows.Forms.TabPage tabAllFood;
        private System.Windows.Forms.DataGridView dgvFoodSearchList;
        private System.Windows.Forms.Panel panelSearchFood;
        private System.Windows.Forms.Panel panelSearchFoodRight;
        private System.Windows.Forms.Button btnFood1;
        private System.Windows.Forms.Button btnFood2;
        private System.Windows.Forms.Button btnFood3;
        private System.Windows.Forms.Button btnFood4;
        private System.Windows.Forms.Button btnFood5;
        private System.Windows.Forms.Panel panelSearch;
        private System.Windows.Forms.TextBox tbFoodSearch;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panelKeyBox;
        private System.Windows.Forms.Button btnSearchFood_0;
        private System.Windows.Forms.Button btnSearchFood_1;
        private System.Windows.Forms.Button btnSearchFood_2;
        private System.Windows.Forms.Button btnSearchFood_3;
        private System.Windows.Forms.Button btnSearchFood_4;
        private System.Windows.Forms.Button btnSearchFood_5;
        private System.Windows.Forms.Button btnSearchFood_6;
        private System.Windows.Forms.Button btnSearchFood_7;
        private System.Windows.Forms.Button btnSearchFood_8;
        private System.Windows.Forms.Button btnSearchFood_9;
        private System.Windows.Forms.Button btnSearchFood_Q;
        private System.Windows.Forms.Button btnSearchFood_W;
        private System.Windows.Forms.Button btnSearchFood_E;
        private System.Windows.Forms.Button btnSearchFood_R;
        private System.Windows.Forms.Button btnSearchFood_T;
        private System.Windows.Forms.Button btnSearchFood_Y;
        private System.Windows.Forms.Button btnSearchFood_U;
        private System.Windows.Forms.Button btnSearchFood_I;
        private System.Windows.Forms.Button btnSearchFood_O;
        private System.Windows.Forms.Button btnSearchFood_P;
        private System.Windows.Forms.Button btnSearchFood_A;
        private System.Windows.Forms.Button btnSearchFood_S;
        private System.Windows.Forms.Button btnSearchFood_D;
        private System.Windows.Forms.Button btnSearchFood_F;
        private System.Windows.Forms.Button btnSearchFood_G;
        private System.Windows.Forms.Button btnSearchFood_H;
        private System.Windows.Forms.Button btnSearchFood_J;
        private System.Windows.Forms.Button btnSearchFood_K;
        private System.Windows.Forms.Button btnSearchFood_L;
        private System.Windows.Forms.Button btnSearchFood_Back;
        private System.Windows.Forms.Button btnSearchFood_Z;
        private System.Windows.Forms.Button btnSearchFood_X;
        private System.Windows.Forms.Button btnSearchFood_C;
        private System.Windows.Forms.Button btnSearchFood_V;
        private System.Windows.Forms.Button btnSearchFood_B;
        private System.Windows.Forms.Button btnSearchFood_N;
        private System.Windows.Forms.Button btnSearchFood_M;
        private System.Windows.Forms.Button btnSearchFood_Point;
        private System.Windows.Forms.Button btnSearchFood_Ok;
        private System.Windows.Forms.Button btnSearchFood_Cal;
        private System.Windows.Forms.TabPage tabSimpleFood;
        private System.Windows.Forms.Panel panel2Foods;
        private System.Windows.Forms.DataGridViewTextBoxColumn FoodNo_dgvFoodSearchList;
        private System.Windows.Forms.DataGridViewTextBoxColumn FoodName_dgvFoodSearchList;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalePrice_dgvFoodSearchList;
    }
}
