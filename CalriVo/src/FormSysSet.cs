/*
 * A settings dialog opened over the main weighing form. On load it fills the scale, printer and
 * customer-display boxes from the current TDConfig values and shows the bound weighing product and
 * auto-add products by name. Product binding is handed to FormChangeFood, and the labels are
 * refreshed when it returns. Saving validates the inputs, checks the receipt template through
 * ActPosBill, and then writes every value to the main form's ini file. The customer display is
 * reopened here only when its settings changed, while the scale is left for the caller to
 * reinitialise after the dialog closes.
 */
using BLL.QianTai;
using JalriTia.Extension;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Windows.Forms;
using Tools;

namespace CalriVo
{
    /// <summary>
    /// 设置：称重商品、自动加品、电子秤、打印机和小票模板、顾客显示屏(写 CalriVo.ini)；销售历史；退出程序
    /// </summary>
    public partial class FormSysSet : Form
    {
        /// <summary>
        /// The main form supplies the background colour, product-name lookup, ini file, app name,
        /// display-port opening and application exit.
        /// </summary>
        FormWeight formAIFood;

        /// <summary>
        /// WeightHelper 能解析的电子秤型号
        /// </summary>
        static readonly string[] WeightDevTypes = new string[]
        {
            "顶尖OS2X",
            "智崎/中崎SMART-A18*系列",
            "麟罗 ACS-PC",
            "七华-A 连续式",
            "七华 连续式",
            "迪宝G100/G310",
            "容大",
            "容大协议1",
            "容大协议2",
            "容大Y2机器",
            "容大协议2+",
            "大华ACS-15Ab",
            "浩顺T-76-70",
            "映拓GL-A622"
        };

        /// <summary>
        /// GuestDisplaysHelper 支持的顾客显示屏，空为不用
        /// </summary>
        static readonly string[] GuestDisplays = new string[] { "", "GHPOS3.5寸" };

        /// <summary>
        /// The scale and customer-display baud-rate boxes share this list; saving accepts any rate
        /// text that converts to a positive integer.
        /// </summary>
        static readonly string[] ComRates = new string[] { "1200", "2400", "4800", "9600", "19200", "38400", "57600", "115200" };

        public FormSysSet(FormWeight formAIFood)
        {
            InitializeComponent();
            this.formAIFood = formAIFood;
            // Runs after InitializeComponent because the colour is applied to controls that must
            // already exist.
            this.formAIFood.SetAllBackColor(this);
        }

        private void FormSysSet_Load(object sender, EventArgs e)
        {
            ShowFoodSet();

            // 电子秤
            cbWeightDevType.Items.AddRange(WeightDevTypes);
            // Called after AddRange so that an ini value matching a listed model is selected
            // rather than appended a second time.
            SelectOrAdd(cbWeightDevType, TDConfig.WeightDevType);
            FillComPorts(cbWeightDevCom, TDConfig.WeightDevCom);
            cbWeightDevRate.Items.AddRange(ComRates);
            cbWeightDevRate.Text = TDConfig.WeightDevRate;
            // Shown in the same "0.###" format that saving writes, e.g. 0.250 appears as "0.25"
            // and 2 as "2".
            tbCanPanWeight.Text = TDConfig.CanPanWeight.ToString("0.###");

            // 打印
            cbPrinterName.Items.Add("");
            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                cbPrinterName.Items.Add(printer);
            }
            SelectOrAdd(cbPrinterName, TDConfig.PrinterName);
            tbPosBill.Text = TDConfig.PosBill;

            // 顾客显示屏
            cbGuestDisplay.Items.AddRange(GuestDisplays);
            SelectOrAdd(cbGuestDisplay, TDConfig.GuestDisplay);
            FillComPorts(cbGuestDisplayComPort, TDConfig.GuestDisplayComPort);
            cbGuestDisplayComBtl.Items.AddRange(ComRates);
            cbGuestDisplayComBtl.Text = TDConfig.GuestDisplayComBtl;
        }

        /// <summary>
        /// 下拉框中没有当前值（如已拔掉的打印机）时加入，保证显示的就是 ini 中的值
        /// </summary>
        void SelectOrAdd(ComboBox comboBox, string value)
        {
            value = value.NotNullOrEmpty("");
            // The Contains check keeps the list free of duplicates while still showing a stale
            // value, such as a printer that is no longer installed.
            if (!comboBox.Items.Contains(value))
            {
                comboBox.Items.Add(value);
            }
            comboBox.SelectedItem = value;
        }

        void FillComPorts(ComboBox comboBox, string value)
        {
            foreach (string port in SerialPort.GetPortNames())
            {
                comboBox.Items.Add(port);
            }
            // Setting Text rather than SelectedItem shows a configured port even when it is not
            // currently present, without adding it to the list.
            comboBox.Text = value;
        }

        /// <summary>
        /// 显示绑定的称重商品和自动加品（商品名称）
        /// </summary>
        void ShowFoodSet()
        {
            string weightFoodNo = TDConfig.WeightFoodNo;
            lbWeightFoodName.Text = weightFoodNo.IsNullOrEmpty() ? "未绑定" : GetFoodNames(weightFoodNo);

            string autoAddFoods = TDConfig.AutoAddFoods;
            lbAutoAddFoodNames.Text = autoAddFoods.IsNullOrEmpty() ? "无" : GetFoodNames(autoAddFoods);
        }

        string GetFoodNames(string foodNos)
        {
            var names = new List<string>();
            // Empty entries are dropped, so "A1,,B2" looks up only A1 and B2.
            foreach (var foodNo in foodNos.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var foodName = formAIFood.GetOneFoodNameByFoodNo(foodNo);
                // If the lookup finds no name, the product number itself is shown, e.g. an unknown
                // B2 appears as "B2" in the joined list.
                names.Add(foodName.IsNullOrEmpty() ? foodNo : foodName);
            }
            return string.Join("，", names.ToArray());
        }

        private void BtnBindWeightFood_Click(object sender, EventArgs e)
        {
            OpenChangeFood(FormChangeFood.FormChangeFoodType.BindWeightFood);
        }

        private void BtnAutoAddFoods_Click(object sender, EventArgs e)
        {
            OpenChangeFood(FormChangeFood.FormChangeFoodType.AutoAddFoods);
        }

        /// <summary>
        /// FormChangeFood 自己写 ini(WeightSet/WeightFoodNo 或 AutoAddFoods)；
        /// 本窗体关闭后 btnSysSet_Click 调 WeightAutoInit 按新设置绑定
        /// </summary>
        void OpenChangeFood(FormChangeFood.FormChangeFoodType formChangeFoodType)
        {
            var formChangeFood = new FormChangeFood(formAIFood, formChangeFoodType, formAIFood.Width, formAIFood.Height, formAIFood.Location);
            formChangeFood.ShowDialog(this);
            // A form shown with ShowDialog is hidden, not disposed, when it closes, so it is
            // disposed explicitly here.
            formChangeFood.Dispose();
            // Reread because FormChangeFood may have written new product numbers to the ini.
            ShowFoodSet();
        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            decimal canPanWeight;
            // A tray weight of zero is allowed and a negative one is rejected; the text is parsed
            // with the current culture's number format.
            if (!decimal.TryParse(tbCanPanWeight.Text.Trim(), out canPanWeight) || canPanWeight < 0)
            {
                MessageBox.Show("托盘重量不正确", formAIFood.myBaseInfo.AppName);
                tbCanPanWeight.Focus();
                return;
            }
            // Each failed check shows a message, focuses the control and returns before anything
            // is written, so a rejected save leaves the ini untouched.
            if (cbWeightDevCom.Text.Trim().IsNullOrEmpty())
            {
                MessageBox.Show("请选择电子秤端口", formAIFood.myBaseInfo.AppName);
                cbWeightDevCom.Focus();
                return;
            }
            if (cbWeightDevRate.Text.Trim().ConvertToInt(0) <= 0)
            {
                MessageBox.Show("电子秤波特率不正确", formAIFood.myBaseInfo.AppName);
                cbWeightDevRate.Focus();
                return;
            }
            string guestDisplay = cbGuestDisplay.Text.Trim();
            // When the display type is empty, no display is used, so a blank port and rate are
            // accepted.
            if (!guestDisplay.IsNullOrEmpty())
            {
                if (cbGuestDisplayComPort.Text.Trim().IsNullOrEmpty())
                {
                    MessageBox.Show("请选择顾客显示屏端口", formAIFood.myBaseInfo.AppName);
                    cbGuestDisplayComPort.Focus();
                    return;
                }
                if (cbGuestDisplayComBtl.Text.Trim().ConvertToInt(0) <= 0)
                {
                    MessageBox.Show("顾客显示屏波特率不正确", formAIFood.myBaseInfo.AppName);
                    cbGuestDisplayComBtl.Focus();
                    return;
                }
            }
            // 小票模板须是已下载的 tbl_posBill 格式名
            string posBill = tbPosBill.Text.Trim();
            if (!posBill.IsNullOrEmpty())
            {
                var posBillRslt = new ActPosBill().GetPosBillByName(posBill);
                // A failed lookup shows the lookup's own message and stops the save; an empty
                // template name skips this check entirely.
                if (!posBillRslt.IsDefaultBizSuccess)
                {
                    MessageBox.Show(posBillRslt.Message, formAIFood.myBaseInfo.AppName);
                    return;
                }
                if (posBillRslt.Data.Count < 1)
                {
                    MessageBox.Show("打印格式[" + posBill + "]不存在!", formAIFood.myBaseInfo.AppName);
                    tbPosBill.Focus();
                    return;
                }
            }

            string guestDisplayComPort = cbGuestDisplayComPort.Text.Trim();
            string guestDisplayComBtl = cbGuestDisplayComBtl.Text.Trim();
            // Compared with TDConfig before any ini write, so the comparison reflects the settings
            // as they were when the dialog opened.
            bool guestDisplayChanged = guestDisplay != TDConfig.GuestDisplay
                || guestDisplayComPort != TDConfig.GuestDisplayComPort
                || guestDisplayComBtl != TDConfig.GuestDisplayComBtl;

            var iniFile = formAIFood.iniFile;
            iniFile.IniWriteValue("WeightSet", "WeightDevType", cbWeightDevType.Text.Trim());
            iniFile.IniWriteValue("WeightSet", "WeightDevCom", cbWeightDevCom.Text.Trim());
            iniFile.IniWriteValue("WeightSet", "WeightDevRate", cbWeightDevRate.Text.Trim());
            iniFile.IniWriteValue("WeightSet", "CanPanWeight", canPanWeight.ToString("0.###"));
            // The printer name is written untrimmed, unlike the other values.
            iniFile.IniWriteValue("SysSet", "PrinterName", cbPrinterName.Text);
            iniFile.IniWriteValue("SysSet", "PosBill", posBill);
            iniFile.IniWriteValue("SysSet", "GuestDisplay", guestDisplay);
            iniFile.IniWriteValue("SysSet", "GuestDisplayComPort", guestDisplayComPort);
            iniFile.IniWriteValue("SysSet", "GuestDisplayComBtl", guestDisplayComBtl);

            // 电子秤在本窗体关闭后由 btnSysSet_Click(WeightAutoInit) 按新设置打开；顾客显示屏在这里重新打开
            string custDisplayerErr = guestDisplayChanged ? formAIFood.OpenCustDisplayerPort() : "";
            if (!custDisplayerErr.IsNullOrEmpty())
            {
                // The values are already written at this point, so only the message differs from a
                // normal save.
                MessageBox.Show("已保存,但顾客显示屏端口打开失败:\r\n" + custDisplayerErr, formAIFood.myBaseInfo.AppName);
                return;
            }

            MessageBox.Show("保存成功", formAIFood.myBaseInfo.AppName);
        }

        private void BtnPayHistory_Click(object sender, EventArgs e)
        {
            var formPayHistory = new FormPayHistory(formAIFood);
            formPayHistory.ShowDialog(this);
            formPayHistory.Dispose();
        }

        private void BtnOutApp_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确定退出程序吗?", formAIFood.myBaseInfo.AppName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            // The dialog closes itself first, and then the main form performs the exit.
            Close();
            formAIFood.OutApp();
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
