/*
 * Implements a product picker dialog that works on the owning FormWeight's food list, in one of
 * four modes fixed at construction. The constructor picks the tab pages for the mode, lays out the
 * on-screen keyboard and, in AddNewFood, the quick buttons and the paged preset grid. Typing on
 * either keyboard refilters the grid through ShowFoodList. In AddNewFood, choosing a row, quick
 * button or preset button finds the food, copies it, may ask for a price through FormNumber, and
 * hands it to formAIFood.DoChangeItem. The other modes build up food numbers in
 * simplePriceFoodListStr or pick one row, and OK writes them to the owner's ini file before
 * closing.
 */
using JalriTia.Extension;
using Models;
using Models.LanveRex;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Tools;

namespace CalriVo
{
    public partial class FormChangeFood : FormBase
    {
        /// <summary>
        /// 修改商品FormType
        /// </summary>
        public enum FormChangeFoodType
        {
            /// <summary>
            /// Shows both tabs; each chosen food goes to the weighing form and advances its
            /// orderFoodIndex.
            /// </summary>
            AddNewFood,
            /// <summary>
            /// Search tab only, with a check-box column; OK saves the checked numbers under
            /// SysSet/SimplePriceFoodStr.
            /// </summary>
            EditFoodList,
            /// <summary>
            /// Search tab only, single selection; OK, Enter or a double-click saves one food number
            /// under WeightSet/WeightFoodNo.
            /// </summary>
            BindWeightFood,
            /// <summary>
            /// Behaves like EditFoodList but starts from TDConfig.AutoAddFoods and saves under
            /// WeightSet/AutoAddFoods.
            /// </summary>
            AutoAddFoods
        }
        private int EditImgsX = 3;
        private int EditImgsY = 5;

        /// <summary>
        /// Set once in the constructor; nearly every handler below branches on it, so a new mode
        /// needs a case in each of them.
        /// </summary>
        private FormChangeFoodType formChangeFoodType;
        /// <summary>
        /// Owning weighing form: the source of foodList, name lookup by number, the ini file and
        /// DoChangeItem; the parameterised constructor dereferences it at once, so it must not be
        /// null.
        /// </summary>
        public FormWeight formAIFood;
        /// <summary>
        /// One-based page of the preset grid; the page buttons move it and EditSimpleFoodList
        /// resets it to 1 before rebuilding.
        /// </summary>
        private int foodPageCnt;
        /// <summary>
        /// 快捷商品缓存串
        /// </summary>
        string simplePriceFoodListStr = "";
        /// <summary>
        /// Only builds the designer controls: formAIFood stays null, the mode keeps its default
        /// AddNewFood, and none of the wiring done by the other constructor happens.
        /// </summary>
        public FormChangeFood()
        {
            InitializeComponent();
        }

        /// <summary>
        /// FormType：选择商品
        /// AddNewFood,
        /// EditFoodList,
        /// BindWeightFood,
        /// AutoAddFoods
        /// </summary>
        /// <param name="formAIFood"></param>
        /// <param name="formChangeFoodType"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="location"></param>
        public FormChangeFood(FormWeight formAIFood, FormChangeFoodType formChangeFoodType, int width, int height, Point location)
        {
            InitializeComponent();
            // Both pages are detached first so that only the pages the mode needs are re-added, in
            // an order that keeps the search page at index 0 whenever it is present.
            tabAllFood.Parent = null;
            tabSimpleFood.Parent = null;
            foodPageCnt = 1;
            this.formChangeFoodType = formChangeFoodType;
            // Only the two list-editing modes seed the working list; AddNewFood and BindWeightFood
            // leave it empty.
            if (formChangeFoodType == FormChangeFoodType.EditFoodList)
            {
                simplePriceFoodListStr = TDConfig.SimplePriceFoodStr;

            }
            else if (formChangeFoodType == FormChangeFoodType.AutoAddFoods)
            {
                simplePriceFoodListStr = TDConfig.AutoAddFoods;
            }
            if (formChangeFoodType == FormChangeFoodType.AddNewFood)
            {
                tabAllFood.Parent = tabFoodChoose;
                tabSimpleFood.Parent = tabFoodChoose;
                // Opens on the preset page when a preset list is configured, otherwise on the
                // search page.
                if (!TDConfig.SimplePriceFoodStr.IsNullOrEmpty())
                {
                    tabFoodChoose.SelectedIndex = 1;
                }
            }
            else
            {
                // Every other mode gets the search page alone, so index 0 is the only page.
                tabAllFood.Parent = tabFoodChoose;
                tabFoodChoose.SelectedIndex = 0;
            }


            //添加品项布局窗体服务无需定位
            if (!TDConfig.AutoCloseFoodForm && width > 800 && height > 600)
            {
                // The caller's geometry is taken only when auto-close is off and both sides exceed
                // the limits strictly; 1024x768 is used, while 800x600 falls back to centring.
                this.Width = width;
                this.Height = height;
                this.Location = location;
            }
            else
            {
                StartPosition = FormStartPosition.CenterScreen;
            }
            this.formAIFood = formAIFood;
            formAIFood.SetAllBackColor(this);
            // Both branches above attach the search page, so this block runs for every mode
            // through this constructor.
            if (tabAllFood.Parent == tabFoodChoose)
            {
                btnFood1.Hide();
                btnFood2.Hide();
                btnFood3.Hide();
                btnFood4.Hide();
                btnFood5.Hide();
                // The grid's designer columns bind by DataPropertyName; without this the
                // DataSource would add a column for every TDFoodInfo property.
                dgvFoodSearchList.AutoGenerateColumns = false;
                // Each of the 40 keys shares one handler, which tells them apart by Name.
                foreach (Button btnKeyBox in panelKeyBox.Controls)
                {
                    btnKeyBox.Click += new EventHandler(KeyBoxButtonClick);
                }
                // The first fill runs before the mode-specific column is inserted, with an empty
                // search that yields the first 50 foods.
                ShowFoodList();

                if (formChangeFoodType == FormChangeFoodType.AddNewFood)
                {
                    if (!TDConfig.SimpleFoodStr.IsNullOrEmpty())
                    {
                        var dic = new Dictionary<string, string>();
                        var foodNoArr = TDConfig.SimpleFoodStr.Split(',');
                        var foodNoList = new List<string>();
                        // Keeps the first five configured numbers whose name resolves; unknown
                        // numbers are skipped, and a number listed twice makes Dictionary.Add
                        // throw.
                        for (int i = 0; i < foodNoArr.Length; i++)
                        {
                            //限制只有5个
                            if (dic.Count >= 5)
                            {
                                break;
                            }
                            var foodname = formAIFood.GetOneFoodNameByFoodNo(foodNoArr[i]);
                            if (!foodname.IsNullOrEmpty())
                            {
                                dic.Add(foodNoArr[i], foodname);
                                foodNoList.Add(foodNoArr[i]);
                            }
                        }
                        //有效商品与配置不一致时，覆盖更新
                        if (foodNoArr.Length != foodNoList.Count)
                        {
                            formAIFood.iniFile.IniWriteValue("SysSet", "SimpleFoodStr", string.Join(",", foodNoList.ToArray()));
                        }
                        // x = 5 - i sends the first kept food to btnFood1 and the fifth to
                        // btnFood5; buttons with no food stay hidden.
                        for (int i = 0; i < dic.Count; i++)
                        {
                            var m = dic.ElementAt(i);
                            var item = m.Value;
                            var x = 5 - i;
                            switch (x)
                            {
                                case 5:
                                    btnFood1.Text = item;
                                    if (!btnFood1.Text.IsNullOrEmpty())
                                    {
                                        btnFood1.Show();
                                    }
                                    break;
                                case 4:
                                    btnFood2.Text = item;
                                    if (!btnFood2.Text.IsNullOrEmpty())
                                    {
                                        btnFood2.Show();
                                    }
                                    break;
                                case 3:
                                    btnFood3.Text = item;
                                    if (!btnFood3.Text.IsNullOrEmpty())
                                    {
                                        btnFood3.Show();
                                    }
                                    break;
                                case 2:
                                    btnFood4.Text = item;
                                    if (!btnFood4.Text.IsNullOrEmpty())
                                    {
                                        btnFood4.Show();
                                    }
                                    break;
                                case 1:
                                    btnFood5.Text = item;
                                    if (!btnFood5.Text.IsNullOrEmpty())
                                    {
                                        btnFood5.Show();
                                    }
                                    break;
                            }

                        }
                    }
                }
                else if (formChangeFoodType == FormChangeFoodType.EditFoodList ||
                    formChangeFoodType == FormChangeFoodType.AutoAddFoods)
                {
                    // In these modes the first quick button becomes a reset for the working list,
                    // handled in BtnFood1_Click; the other four stay hidden.
                    btnFood1.Text = "清空选择";
                    btnFood1.Show();
                    //编辑快捷商品菜单
                    var foodCheckBox = new DataGridViewCheckBoxColumn()
                    {
                        HeaderText = $"选择-{simplePriceFoodListStr.Split(',').Length}",
                        Name = "foodCheckBox",
                        TrueValue = true,
                        FalseValue = false,
                        DataPropertyName = "IsSimpleChecked",
                        MinimumWidth = 5,
                        FillWeight = 10,
                        Resizable = DataGridViewTriState.True
                    };
                    // Column 0 is now the check box, which CellMouseClick and BtnFood1_Click
                    // address by index, and the number column shifts to index 1.
                    dgvFoodSearchList.Columns.Insert(0, foodCheckBox);
                    // The number column gives up the 10 the check box takes (30 to 20), so the
                    // fill weights still total 100: 10+20+50+20.
                    dgvFoodSearchList.Columns[1].FillWeight -= 10;
                    // Many rows can be highlighted here, but membership is tracked in
                    // simplePriceFoodListStr, not in the selection.
                    dgvFoodSearchList.MultiSelect = true;
                }
                else if (formChangeFoodType == FormChangeFoodType.BindWeightFood)
                {
                    dgvFoodSearchList.MultiSelect = false;
                }
                // Hooked after the keys exist; the explicit ChangeSelectKeysSize call below does
                // the first layout, since no resize may come before showing.
                panelKeyBox.Resize += new EventHandler(panelKeyBox_Resize);
                // Owner draw with fixed 200x40 tabs; TabFoodChoose_DrawItem paints every header.
                tabFoodChoose.DrawMode = TabDrawMode.OwnerDrawFixed;
                tabFoodChoose.SizeMode = TabSizeMode.Fixed;
                tabFoodChoose.ItemSize = new Size { Width = 200, Height = 40 };
                tabFoodChoose.DrawItem += new DrawItemEventHandler(TabFoodChoose_DrawItem);
                ChangeSelectKeysSize();
            }
            // True only in AddNewFood.
            if (tabSimpleFood.Parent == tabFoodChoose)
            {
                AddSimpleFoods();
                panel2Foods.Resize += Panel2Foods_Resize;
            }

        }
        private void FormChangeFood_Load(object sender, EventArgs e)
        {

        }

        private void Panel2Foods_Resize(object sender, EventArgs e)
        {
            SimpleFoodsResize();
        }

        /// <summary>
        /// Rebuilds the preset grid for foodPageCnt from scratch: rowCnt x colCnt buttons, with
        /// Close and Edit in the last two cells and, once there are more numbers than cells minus
        /// two, page buttons in the two cells before them. For example, a 5-column panel 875 wide
        /// gives (875 - 30) / 5 = 169 pixel buttons.
        /// </summary>
        private void AddSimpleFoods()
        {
            panel2Foods.Controls.Clear();
            var rowCnt = TDConfig.ChooseFoodsX;
            var colCnt = TDConfig.ChooseFoodsY;
            //按钮间隔
            var margin = 5;
            //按钮Width
            var btnWidth = (panel2Foods.Width - margin * (colCnt + 1)) / colCnt;
            //按钮Height
            var btnHeight = (panel2Foods.Height - margin * (rowCnt + 1)) / rowCnt;

            var simpleFoodNoArr = TDConfig.SimplePriceFoodStr.Split(',');
            // Rows then columns, so control index i*colCnt + j is the cell position
            // SimpleFoodsResize relies on.
            for (int i = 0; i < rowCnt; i++)//行
            {
                for (int j = 0; j < colCnt; j++)//列
                {
                    var btn = new Button();
                    btn.AutoSize = false;
                    btn.BackColor = Color.White;
                    btn.Font = new Font("微软雅黑", 20);
                    btn.TextAlign = ContentAlignment.MiddleCenter;
                    btn.FlatStyle = FlatStyle.Flat;
                    btn.FlatAppearance.BorderSize = 0;
                    btn.Width = btnWidth;
                    btn.Height = btnHeight;
                    if (i == rowCnt - 1 && j == colCnt - 1)//最后一行的最后一列
                    {
                        btn.BackColor = Color.Silver;
                        btn.Name = "btnSimpleFoodFormClose";
                        btn.Text = "取消";
                    }
                    else if (i == rowCnt - 1 && j == colCnt - 2)
                    {
                        btn.BackColor = Color.Silver;
                        btn.Name = "btnSimpleFoodEdit";
                        btn.Text = "编辑";
                    }
                    //商品超过一页时，最后一行显示翻页按钮
                    else if (i == rowCnt - 1 && j == colCnt - 3 && simpleFoodNoArr.Length > ((rowCnt * colCnt) - 2))
                    {
                        btn.BackColor = Color.Silver;
                        btn.Name = "btnSimpleFoodNextPage";
                        btn.Text = "▼";
                    }
                    else if (i == rowCnt - 1 && j == colCnt - 4 && simpleFoodNoArr.Length > ((rowCnt * colCnt) - 2))
                    {
                        btn.BackColor = Color.Silver;
                        btn.Name = "btnSimpleFoodUpPage";
                        btn.Text = "▲";
                    }
                    else
                    {
                        // Function buttons sit after all food cells, so Controls.Count equals the
                        // food's index within the page. For example, on a 4x5 grid page 2 reads
                        // numbers 16 to 31, and cells past the end stay blank.
                        string foodName = null;
                        //每页数量-4个功能按钮，按页偏移
                        var btnNo = panel2Foods.Controls.Count + (((rowCnt * colCnt) - 4) * (foodPageCnt - 1));
                        if (btnNo < simpleFoodNoArr.Length)
                        {
                            foodName = formAIFood.GetOneFoodNameByFoodNo(simpleFoodNoArr[btnNo]);
                        }
                        // An unknown or out-of-range number leaves the button blank, and the check
                        // below gives it no click handler.
                        if (!foodName.IsNullOrEmpty())
                        {
                            btn.Text = foodName;
                        }
                    }
                    // Column j starts after j buttons and j+1 margins, the same spot
                    // SimpleFoodsResize computes as (w+5)*j+5.
                    btn.Left = btnWidth * j + (j + 1) * margin;
                    btn.Top = btnHeight * i + (i + 1) * margin;
                    if (!btn.Text.IsNullOrEmpty())
                    {
                        btn.Click += new EventHandler(SimpleFoodButtonClick);
                    }

                    panel2Foods.Controls.Add(btn);
                }
            }
        }

        /// <summary>
        /// 子界面大小changed
        /// </summary>
        private void SimpleFoodsResize()
        {
            // Re-lays the existing buttons from their control index instead of rebuilding them, so
            // the pages and texts stay as they are.
            var rowCnt = TDConfig.ChooseFoodsX;
            var colCnt = TDConfig.ChooseFoodsY;
            //按钮间隔
            var margin = 5;
            //按钮Width
            var btnWidth = (panel2Foods.Width - margin * (colCnt + 1)) / colCnt;
            //按钮Height
            var btnHeight = (panel2Foods.Height - margin * (rowCnt + 1)) / rowCnt;

            for (int i = 0; i < panel2Foods.Controls.Count; i++)
            {
                panel2Foods.Controls[i].Width = btnWidth;
                panel2Foods.Controls[i].Height = btnHeight;
                // The column is i % colCnt (adding colCnt does not change it) and the row is i /
                // colCnt; with 5 columns, control 7 is row 1, column 2.
                var y = (i + colCnt) % colCnt + 1;
                var x = (i / colCnt) + 1;
                panel2Foods.Controls[i].Left = (btnWidth + margin) * (y - 1) + margin;
                panel2Foods.Controls[i].Top = (btnHeight + margin) * (x - 1) + margin;
            }
        }

        /// <summary>
        /// Reached only from preset buttons with text; the function buttons are recognised by the
        /// Name given in AddSimpleFoods, and any other button's text is taken as a food name.
        /// </summary>
        private void SimpleFoodButtonClick(object sender, EventArgs e)
        {
            var btn = (Button)sender;
            if (btn.Name == "btnSimpleFoodFormClose")
            {
                Close();
                return;
            }
            if (btn.Name == "btnSimpleFoodEdit")
            {
                EditSimpleFoodList();
                return;
            }
            if (btn.Name == "btnSimpleFoodNextPage")
            {
                var rowCnt = TDConfig.ChooseFoodsX;
                var colCnt = TDConfig.ChooseFoodsY;
                var simpleFoodNoArr = TDConfig.SimplePriceFoodStr.Split(',');
                // Advances while earlier pages have not covered the list; with 16 foods per page
                // and 25 numbers, page 1 goes on (16 < 25) but page 2 stops (32 >= 25).
                if (((rowCnt * colCnt) - 4) * foodPageCnt < simpleFoodNoArr.Length)
                {
                    foodPageCnt += 1;
                    AddSimpleFoods();
                }
                else
                {
                    MessageBox.Show("已到最后一页");
                }
                return;
            }
            if (btn.Name == "btnSimpleFoodUpPage")
            {
                if (foodPageCnt > 1)
                {
                    foodPageCnt -= 1;
                    AddSimpleFoods();
                }
                else
                {
                    MessageBox.Show("已到第一页");
                }
                return;
            }
            // Foods are found by name, so two foods with the same name always resolve to the first
            // in foodList.
            var foodName = btn.Text;
            ChooseItem(foodName);
        }
        /// <summary>
        /// 编辑快捷商品
        /// </summary>
        private void EditSimpleFoodList()
        {
            // Opens a modal copy of this dialog over the same area in list-editing mode; after it
            // closes, the grid is rebuilt from page 1 with the current configuration.
            var formChangeFood = new FormChangeFood(formAIFood, FormChangeFoodType.EditFoodList, this.Width, this.Height, Location);
            formChangeFood.ShowDialog();
            formChangeFood.Dispose();
            foodPageCnt = 1;
            AddSimpleFoods();
        }

        private void panelKeyBox_Resize(object sender, EventArgs e)
        {
            ChangeSelectKeysSize();
        }

        /// <summary>
        /// Lays the 40 keys out as 10 columns by 4 rows in Controls order, which the designer fills
        /// as 1-0, Q-P, A-L plus back, and Z-M, point, OK and cancel. A 875x321 panel gives (875 -
        /// 55) / 10 = 82 by (321 - 25) / 4 = 74 pixel keys.
        /// </summary>
        private void ChangeSelectKeysSize()
        {
            var margin = 5;
            var btnWidth = (panelKeyBox.Width - margin * 11) / 10;
            var btnHeight = (panelKeyBox.Height - margin * 5) / 4;
            for (int i = 0; i < panelKeyBox.Controls.Count; i++)
            {
                panelKeyBox.Controls[i].Width = btnWidth;
                panelKeyBox.Controls[i].Height = btnHeight;
                // Mono draws no text on a key whose line is taller than the key: the letters get
                // the largest font that fits.
                Control key = panelKeyBox.Controls[i];
                // Steps down 2 points at a time, stopping once the size is 9 or below; fonts are
                // never enlarged again when the panel grows.
                while (key.Font.Size > 9 && TextRenderer.MeasureText(key.Text, key.Font).Height > btnHeight - 8)
                {
                    key.Font = new Font(key.Font.FontFamily, key.Font.Size - 2, key.Font.Style);
                }
                var y = (i + 10) % 10 + 1;
                var x = (i / 10) + 1;
                panelKeyBox.Controls[i].Left = (btnWidth + margin) * (y - 1) + margin;
                panelKeyBox.Controls[i].Top = (btnHeight + margin) * (x - 1) + margin;
                panelKeyBox.Controls[i].Name = panelKeyBox.Controls[i].Name;
            }
        }

        /// <summary>
        /// Every call repaints all headers rather than just e.Index: the selected tab takes
        /// TDConfig's back and fore colours, the others light grey with the default text colour.
        /// </summary>
        private void TabFoodChoose_DrawItem(object sender, DrawItemEventArgs e)
        {
            SolidBrush brush_selected, brush_noSelected;
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;
            for (int i = 0; i < tabFoodChoose.TabPages.Count; i++)
            {
                if (i == tabFoodChoose.SelectedIndex)
                {
                    brush_selected = new SolidBrush(TDConfig.BackColor);
                    brush_noSelected = new SolidBrush(TDConfig.ForeColor);
                    Rectangle rectangle = tabFoodChoose.GetTabRect(i);
                    e.Graphics.FillRectangle(brush_selected, rectangle);
                    e.Graphics.DrawString(tabFoodChoose.TabPages[i].Text, new Font("微软雅黑", 12), brush_noSelected, rectangle, stringFormat);
                }
                else
                {
                    brush_selected = new SolidBrush(Color.LightGray);
                    brush_noSelected = new SolidBrush(DefaultForeColor);
                    Rectangle rectangle = tabFoodChoose.GetTabRect(i);
                    e.Graphics.FillRectangle(brush_selected, rectangle);
                    e.Graphics.DrawString(tabFoodChoose.TabPages[i].Text, new Font("微软雅黑", 12), brush_noSelected, rectangle, stringFormat);
                }

            }
        }

        /// <summary>
        /// 窗体加载完成时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormChangeFood_Shown(object sender, EventArgs e)
        {
            // Puts typing from a physical keyboard into the search box as soon as the dialog
            // shows.
            tbFoodSearch.Focus();
        }

        /// <summary>
        /// 功能键监听
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Ctrl+Tab is swallowed, so the keyboard cannot switch tabs.
            switch (keyData)
            {
                case Keys.Control | Keys.Tab:
                    return true;
                case Keys.Up:
                    // Up and Down move the grid selection while the caret stays in the search box;
                    // with no selection the first row is taken, and the first and last rows stay
                    // where they are. Returning true keeps the text box from handling the key.
                    if (tbFoodSearch.Focused)
                    {
                        if (dgvFoodSearchList.Rows.Count > 0)
                        {
                            if (dgvFoodSearchList.SelectedRows.Count < 1)
                            {
                                dgvFoodSearchList.CurrentCell = dgvFoodSearchList.Rows[0].Cells[0];
                            }
                            else
                            {
                                var index = dgvFoodSearchList.SelectedRows[0].Index;
                                if (index != 0)
                                {
                                    dgvFoodSearchList.CurrentCell =
                                        dgvFoodSearchList.Rows[index - 1].Cells[0];
                                }
                            }

                        }
                        tbFoodSearch.Focus();
                        tbFoodSearch.SelectionStart =
                            tbFoodSearch.Text.Length;
                        tbFoodSearch.SelectionLength = 0;
                        return true;
                    }
                    break;
                case Keys.Down:
                    if (tbFoodSearch.Focused)
                    {
                        if (dgvFoodSearchList.Rows.Count > 0)
                        {
                            if (dgvFoodSearchList.SelectedRows.Count < 1)
                            {
                                dgvFoodSearchList.CurrentCell = dgvFoodSearchList.Rows[0].Cells[0];
                            }
                            else
                            {
                                var index = dgvFoodSearchList.SelectedRows[0].Index;
                                if (index != dgvFoodSearchList.Rows.Count - 1)
                                {
                                    dgvFoodSearchList.CurrentCell =
                                        dgvFoodSearchList.Rows[index + 1].Cells[0];
                                }
                            }

                        }
                        tbFoodSearch.Focus();
                        tbFoodSearch.SelectionStart =
                            tbFoodSearch.Text.Length;
                        tbFoodSearch.SelectionLength = 0;
                        return true;
                    }


                    break;
                // Escape closes the dialog but still goes on to the base handler.
                case Keys.Escape:
                    Close();
                    break;

            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// 键盘点击出发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void KeyBoxButtonClick(object sender, EventArgs e)
        {
            // Reads the caret before any edit, because assigning Text resets the selection; each
            // assignment also raises TextChanged, which refilters the grid.
            Button btn = (Button)sender;
            int tbSearchFoodPos = tbFoodSearch.SelectionStart;

            switch (btn.Name)
            {
                case "btnSearchFood_Ok":
                    // OK dispatches by mode: save the list, save the bound number, or add the
                    // selected row.
                    if (formChangeFoodType == FormChangeFoodType.EditFoodList ||
                    formChangeFoodType == FormChangeFoodType.AutoAddFoods)
                    {
                        SaveSimpPriceFoodList();
                        return;
                    }
                    else if (formChangeFoodType == FormChangeFoodType.BindWeightFood)
                    {
                        SaveWeightFoodNo();
                        return;
                    }
                    else
                    {
                        ChangeItem();
                    }
                    return;
                case "btnSearchFood_Cal":
                    Close();
                    return;
                case "btnSearchFood_Back":
                    // A selection is deleted as a whole; otherwise one character before the caret
                    // is removed, and nothing happens at position 0.
                    if (tbFoodSearch.SelectionLength > 0)
                    {
                        tbFoodSearch.Text = tbFoodSearch.Text.Remove(tbSearchFoodPos, tbFoodSearch.SelectionLength);
                        tbFoodSearch.SelectionStart = tbSearchFoodPos;
                    }
                    else
                    {
                        if (tbSearchFoodPos > 0)
                        {
                            tbFoodSearch.Text = tbFoodSearch.Text.Remove(tbSearchFoodPos - 1, 1);//移除一个文本
                            tbFoodSearch.SelectionStart = tbSearchFoodPos - 1;
                        }
                    }
                    tbFoodSearch.Focus();
                    tbFoodSearch.SelectionLength = 0;
                    return;
                default:
                    // Inserts the key's text at the caret, replacing any selection; with "AB" and
                    // the caret at 1, pressing C gives "ACB" with the caret at 2.
                    if (tbFoodSearch.SelectionLength > 0)
                    {
                        tbFoodSearch.Text = tbFoodSearch.Text.Remove(tbSearchFoodPos, tbFoodSearch.SelectionLength).Insert(tbSearchFoodPos, btn.Text);
                    }
                    else
                    {
                        tbFoodSearch.Text = tbFoodSearch.Text.Insert(tbSearchFoodPos, btn.Text);
                    }
                    break;

            }
            tbFoodSearch.Focus();
            // The +1 assumes a one-character key, which every key reaching this line is.
            tbFoodSearch.SelectionStart = tbSearchFoodPos + 1;//keyPos 作为替换之后的预设坐标
            tbFoodSearch.SelectionLength = 0;

        }

        /// <summary>
        /// 显示商品清单
        /// </summary>
        private void ShowFoodList()
        {
            // Matches case-insensitively on SpellName and case-sensitively as a substring of
            // FoodName, FoodNo or FoodSubName, keeping at most 50 rows; an empty search shows the
            // first 50 foods.
            var searchStr = tbFoodSearch.Text.Trim();
            List<TDFoodInfo> showLis;
            if (string.IsNullOrEmpty(searchStr))
            {
                showLis = formAIFood.foodList.Take(50).ToList();
            }
            else
            {
                showLis = formAIFood.foodList.Where(a => a.SpellName.ToLower().IndexOf(searchStr.ToLower()) > -1 ||
                    a.FoodName.IndexOf(searchStr) > -1 ||
                    a.FoodNo.IndexOf(searchStr) > -1 ||
                    a.FoodSubName.IndexOf(searchStr) > -1).Take(50)
                    .ToList();
            }
            if (formChangeFoodType == FormChangeFoodType.EditFoodList ||
                    formChangeFoodType == FormChangeFoodType.AutoAddFoods)
            {
                // Sets IsSimpleChecked on the owner's own TDFoodInfo objects, marking a row only
                // when its number is in the working list and still resolves to a name.
                foreach (var item in showLis)
                {
                    item.IsSimpleChecked = false;
                    var foodNoLis = simplePriceFoodListStr.Split(',');
                    for (int i = 0; i < foodNoLis.Length; i++)
                    {
                        if (!formAIFood.GetOneFoodNameByFoodNo(foodNoLis[i]).IsNullOrEmpty()
                        && foodNoLis[i] == item.FoodNo)
                        {
                            item.IsSimpleChecked = true;
                            break;
                        }
                    }
                }
            }
            // CellMouseClick casts DataSource back to List<TDFoodInfo>, so it must stay a list.
            dgvFoodSearchList.DataSource = showLis;
            tbFoodSearch.Focus();
        }

        private void TbFoodSearch_TextChanged(object sender, EventArgs e)
        {
            ShowFoodList();
        }

        /// <summary>
        /// 监听keydown事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TbFoodSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter acts only on the search page: AddNewFood adds the selected row, BindWeightFood
            // saves it if one is selected, and the list-editing modes ignore it.
            if (e.KeyCode == Keys.Enter)
            {
                //搜索选项卡时，禁止快捷商品修改
                if (tabFoodChoose.SelectedIndex == 0)
                {
                    if (formChangeFoodType == FormChangeFoodType.AddNewFood)
                    {
                        ChangeItem();
                    }
                    else if (formChangeFoodType == FormChangeFoodType.BindWeightFood)
                    {
                        if (dgvFoodSearchList.SelectedRows.Count > 0)
                        {
                            SaveWeightFoodNo();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 改变的商品
        /// </summary>
        public TDFoodInfo changeFood { get; set; }
        /// <summary>
        /// Adds the grid's selected row. FormNumber gets this form and, by the null check after it,
        /// reports its result through changeFood, which is cleared first so that a dialog closed
        /// without a result leaves it null and is reported as a price error.
        /// </summary>
        private void ChangeItem()
        {
            if (dgvFoodSearchList.SelectedRows.Count < 1)
            {
                MessageBox.Show("请选择正确的品项!", formAIFood.myBaseInfo.AppName);
                tbFoodSearchFocus();
            }
            else
            {
                DataGridViewRow dr = dgvFoodSearchList.SelectedRows[0];
                TDFoodInfo foodInfo = null;
                for (int i = 0; i < formAIFood.foodList.Count; i++)
                {
                    if (dr.Cells["FoodNo_dgvFoodSearchList"].Value.ToString() == formAIFood.foodList[i].FoodNo)
                    {
                        // The JSON round trip gives a separate copy, so a price set in FormNumber
                        // does not change the entry in foodList.
                        foodInfo = JsonHelper.deserialize<TDFoodInfo>(JsonHelper.serializer(formAIFood.foodList[i]));
                        break;
                    }
                }
                if (foodInfo == null)
                {
                    MessageBox.Show("未找到选择的品项!", formAIFood.myBaseInfo.AppName);
                    tbFoodSearchFocus();

                }
                else
                {
                    //商品不是按重计价的
                    if (foodInfo.SalePrice1 == 0 ||
                        foodInfo.CurrpriceFlag.ToUpper() == "Y" ||
                         (!foodInfo.FlagGroup.IsNullOrEmpty() && foodInfo.FlagGroup.Substring(0, 1).ToUpper() == "Y"))
                    {
                        //弹出价格对话框
                        changeFood = null;
                        Form formNumber = new FormNumber(this, FormNumberType.ChangeFoodAndSalePrice, foodInfo);
                        formNumber.ShowDialog(this);
                        formNumber.Dispose();
                        foodInfo = changeFood;
                        if (foodInfo == null)
                        {
                            MessageBox.Show("更改售价错误!", formAIFood.myBaseInfo.AppName);
                            tbFoodSearchFocus();
                            return;
                        }
                    }
                    DoChangeItem(foodInfo);
                }
            }
        }
        /// <summary>
        /// 保存快捷商品列表
        /// </summary>
        private void SaveSimpPriceFoodList()
        {
            // Resolves each working number against foodList, drops numbers not found, and saves
            // them in FIndex order rather than click order; for example, picking B then A, with A
            // before B in FIndex order, saves "A,B".
            var foodList = new List<TDFoodInfo>();
            var foodNoLis = simplePriceFoodListStr.Split(',').ToList();
            foreach (var item in foodNoLis)
            {
                for (int i = 0; i < formAIFood.foodList.Count; i++)
                {
                    if (formAIFood.foodList[i].FoodNo == item)
                    {
                        foodList.Add(formAIFood.foodList[i]);
                        break;
                    }
                }
            }
            //按选择的商品位置排序
            foodList = foodList.OrderBy(p => p.FIndex).ToList();
            foodNoLis = new List<string>();
            foreach (var item in foodList)
            {
                foodNoLis.Add(item.FoodNo);
            }

            // The ini section and key depend on the mode; both paths close the dialog afterwards.
            if (formChangeFoodType == FormChangeFoodType.EditFoodList)
            {
                formAIFood.iniFile.IniWriteValue("SysSet", "SimplePriceFoodStr", string.Join(",", foodNoLis.ToArray()));
            }
            else if (formChangeFoodType == FormChangeFoodType.AutoAddFoods)
            {
                formAIFood.iniFile.IniWriteValue("WeightSet", "AutoAddFoods", string.Join(",", foodNoLis.ToArray()));
            }
            Close();
        }

        /// <summary>
        /// 保存称重时自动选择的品项
        /// </summary>
        private void SaveWeightFoodNo()
        {
            // With no selected row an empty value is written, clearing the binding; the dialog
            // closes either way.
            if (dgvFoodSearchList.SelectedRows.Count == 0)
            {
                formAIFood.iniFile.IniWriteValue("WeightSet", "WeightFoodNo", "");
            }
            else
            {
                var foodNo = dgvFoodSearchList.SelectedRows[0].Cells["FoodNo_dgvFoodSearchList"].Value.ToString();
                formAIFood.iniFile.IniWriteValue("WeightSet", "WeightFoodNo", foodNo);
            }
            Close();
        }

        /// <summary>
        /// 双击修改品项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DgvFoodSearchList_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Double-clicks do nothing while editing lists, bind in BindWeightFood, and otherwise
            // add the row.
            if (formChangeFoodType == FormChangeFoodType.EditFoodList ||
                    formChangeFoodType == FormChangeFoodType.AutoAddFoods)
            {
                //常用商品，单击选中
                return;
            }
            else if (formChangeFoodType == FormChangeFoodType.BindWeightFood)
            {
                //绑定品项，双击绑定
                SaveWeightFoodNo();
                return;
            }
            ChangeItem();
        }

        private void DgvFoodSearchList_CurrentCellChanged(object sender, EventArgs e)
        {
            if (formChangeFoodType == FormChangeFoodType.EditFoodList ||
                    formChangeFoodType == FormChangeFoodType.AutoAddFoods)
            {
                //常用商品，选中状态不变
                return;
            }
            else if (formChangeFoodType == FormChangeFoodType.BindWeightFood)
            {
                //称码绑定商品
                return;
            }
            // Moves the caret to the end of the search text, with nothing selected, whenever the
            // grid row changes in AddNewFood.
            tbFoodSearch.SelectionStart = tbFoodSearch.Text.Length + 1;//避免删除时删掉选中的品项
            tbFoodSearch.SelectionLength = 0;
        }

        /// <summary>
        /// Shared by all five quick buttons. In the list-editing modes only btnFood1 is visible,
        /// and it empties the working list after confirmation, which is not saved until OK.
        /// </summary>
        private void BtnFood1_Click(object sender, EventArgs e)
        {
            if (formChangeFoodType == FormChangeFoodType.EditFoodList ||
                    formChangeFoodType == FormChangeFoodType.AutoAddFoods)
            {
                //清空常用商品
                if (MessageBox.Show("确定清空选择吗?", "提醒", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    simplePriceFoodListStr = "";
                    ShowFoodList();
                    // Resets the header count directly, because ShowFoodList does not touch the
                    // header.
                    dgvFoodSearchList.Columns[0].HeaderText = $"选择-0";
                }
                return;
            }
            else if (formChangeFoodType == FormChangeFoodType.BindWeightFood)
            {
                return;
            }
            var foodName = ((Button)sender).Text;
            ChooseItem(foodName);
        }

        /// <summary>
        /// Same as ChangeItem but finds the food by its name, for the quick and preset buttons; the
        /// first food with a matching name wins.
        /// </summary>
        private void ChooseItem(string foodName)
        {
            TDFoodInfo foodInfo = null;
            for (int i = 0; i < formAIFood.foodList.Count; i++)
            {
                if (foodName == formAIFood.foodList[i].FoodName)
                {
                    foodInfo = JsonHelper.deserialize<TDFoodInfo>(JsonHelper.serializer(formAIFood.foodList[i]));
                    break;
                }
            }
            if (foodInfo == null)
            {
                MessageBox.Show("未找到选择的品项!", formAIFood.myBaseInfo.AppName);
                tbFoodSearchFocus();

            }
            else
            {
                //商品不是按重计价的
                if (foodInfo.SalePrice1 == 0 ||
                    foodInfo.CurrpriceFlag.ToUpper() == "Y" ||
                     (!foodInfo.FlagGroup.IsNullOrEmpty() && foodInfo.FlagGroup.Substring(0, 1).ToUpper() == "Y"))
                {
                    //弹出价格对话框
                    changeFood = null;
                    Form formNumber = new FormNumber(this, FormNumberType.ChangeFoodAndSalePrice, foodInfo);
                    formNumber.ShowDialog(this);
                    formNumber.Dispose();
                    foodInfo = changeFood;
                    if (foodInfo == null)
                    {
                        MessageBox.Show("更改售价错误!", formAIFood.myBaseInfo.AppName);
                        tbFoodSearchFocus();
                        return;
                    }
                }
                DoChangeItem(foodInfo);
            }
        }

        private void DoChangeItem(TDFoodInfo foodInfo)
        {
            // The chosen copy goes to the weighing form first; when TDConfig.AutoCloseFoodForm is
            // set, Close() runs next, but the counter and focus steps below still execute.
            formAIFood.DoChangeItem(foodInfo);

            if (TDConfig.AutoCloseFoodForm)
            {
                Close();
            }

            //添加新商品添加序列
            if (formChangeFoodType == FormChangeFoodType.AddNewFood)
            {
                formAIFood.orderFoodIndex += 1;
            }
            tbFoodSearchFocus();
        }

        /// <summary>
        /// 选择框获得焦点
        /// </summary>
        private void tbFoodSearchFocus()
        {
            // Selecting the old text lets the next key typed replace it.
            tbFoodSearch.SelectAll();
            tbFoodSearch.Focus();
        }

        /// <summary>
        /// Lays the five quick buttons left to right in Controls order, hidden ones keeping their
        /// slot; a 628x71 panel gives buttons 120 wide and 61 high at lefts 0, 125, 250, 375 and
        /// 500.
        /// </summary>
        private void panelSearchFoodRight_Resize(object sender, EventArgs e)
        {
            var margin = 5;
            var btnWidth = (panelSearchFoodRight.Width - margin * 5) / 5;
            var btnHeight = panelSearchFoodRight.Height - margin * 2;
            int j = 0;
            foreach (Button btn in panelSearchFoodRight.Controls)
            {
                btn.Width = btnWidth;
                btn.Height = btnHeight;
                btn.Left = (btnWidth + margin) * j;
                btn.Top = margin;
                j++;
            }
        }

        private void tabFoodChoose_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returning to search clears the text, which through TextChanged shows the first 50
            // foods again.
            if (tabFoodChoose.SelectedIndex == 0)
            {
                tbFoodSearch.Clear();
                tbFoodSearch.ReadOnly = false;
                tbFoodSearch.Focus();
            }
            // -1: Mono reports the tab control without pages while the constructor takes them off
            // to put back the ones in use; the search box stays writable.
            else if (tabFoodChoose.SelectedIndex > 0)
            {
                // On the preset page the search box is made read-only.
                tbFoodSearch.ReadOnly = true;
            }

        }

        /// <summary>
        /// 表格单击，选中/取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvFoodSearchList_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // In the list-editing modes each click toggles the row's food number in the working
            // list: with "A,B", clicking B leaves "A", and clicking C gives "A,C".
            var lis = simplePriceFoodListStr.Split(',').ToList();
            if (formChangeFoodType == FormChangeFoodType.EditFoodList ||
                    formChangeFoodType == FormChangeFoodType.AutoAddFoods)
            {
                // Clicks on header cells report -1 and are ignored.
                if (e.RowIndex != -1 && e.ColumnIndex != -1)
                {
                    // The row pressed is the current one. Under Mono the press scrolls a partly
                    // hidden row into view, and the click then reports the row now under the mouse.
                    var rowIndex = dgvFoodSearchList.CurrentCell.RowIndex;
                    var arrIndex = lis.IndexOf(((List<TDFoodInfo>)dgvFoodSearchList.DataSource)[rowIndex].FoodNo);
                    if (arrIndex >= 0)
                    {
                        lis.RemoveAt(arrIndex);
                        dgvFoodSearchList.Rows[rowIndex].Cells[0].Value = false;
                    }
                    else
                    {
                        lis.Add(((List<TDFoodInfo>)dgvFoodSearchList.DataSource)[rowIndex].FoodNo);
                        dgvFoodSearchList.Rows[rowIndex].Cells[0].Value = true;
                    }
                    // The string is rebuilt at once so that ShowFoodList and OK see the change;
                    // the header shows the number of elements in the list.
                    simplePriceFoodListStr = string.Join(",", lis.ToArray());
                    dgvFoodSearchList.Columns[0].HeaderText = $"选择-{lis.Count()}";
                }

            }
        }
    }
}
