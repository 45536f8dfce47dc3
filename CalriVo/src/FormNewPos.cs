using BLL.QianTai;
using CL.BaseModel;
using System;
using System.Windows.Forms;
using Tools;

namespace CalriVo
{
    /// <summary>
    /// 收银机注册
    /// Binds this till to an account, store and POS number on the back office. The program cannot go
    /// on without it: leaving the dialog any other way ends the program.
    /// </summary>
    public partial class FormNewPos : FormBase
    {
        private FormDownLoad formDownLoad;
        /// <summary>
        /// 注册成功
        /// </summary>
        private bool isBinded = false;

        public FormNewPos(FormDownLoad formDownLoad)
        {
            InitializeComponent();
            this.formDownLoad = formDownLoad;
            this.formDownLoad.formAIFood.SetAllBackColor(this);
        }

        private void FormNewPos_Load(object sender, EventArgs e)
        {
            MyBaseInfo baseInfo = formDownLoad.formAIFood.myBaseInfo;
            if (baseInfo != null)
            {
                // Whatever is already stored is offered again, so only the missing parts are typed.
                this.Text = baseInfo.AppName;
                tbTAccount.Text = baseInfo.TAccount;
                tbWarehouseId.Text = baseInfo.WarehouseId;
                tbPosNo.Text = baseInfo.PosNo;
            }
            else
            {
                this.Text = "称重收银";
            }
            lbPcName.Text = "本机名称: " + TDConfig.PcName;
            this.ActiveControl = tbTAccount;
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            string tAccount = tbTAccount.Text.Trim();
            string warehouseId = tbWarehouseId.Text.Trim();
            string posNo = tbPosNo.Text.Trim();
            string userID = tbUserID.Text.Trim();
            string pwd = tbPwd.Text;

            if (!CheckInput(tAccount, tbTAccount, "商户号")
                || !CheckInput(warehouseId, tbWarehouseId, "门店编号")
                || !CheckInput(posNo, tbPosNo, "收银机号")
                || !CheckInput(userID, tbUserID, "用户名")
                || !CheckInput(pwd, tbPwd, "密码"))
            {
                return;
            }

            btnOK.Enabled = false;
            this.Cursor = Cursors.WaitCursor;
            Rslt<string> rslt;
            try
            {
                rslt = new ActPosDef().BindPosDef(tAccount, warehouseId, posNo, TDConfig.PcName, userID, pwd);
            }
            catch (Exception ex)
            {
                _ErrorLog.Insert("收银机注册失败\r\n" + ex.Message);
                rslt = new Rslt<string>().BizErrorRslt(ex.Message, null);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                btnOK.Enabled = true;
            }

            if (!rslt.IsDefaultBizSuccess)
            {
                MessageBox.Show("注册失败:\r\n" + rslt.Message, this.Text);
                tbPwd.Text = "";
                tbPwd.Focus();
                return;
            }

            // BindPosDef stored the account, store and POS number and set the login token and user,
            // so the main window reads them again.
            formDownLoad.formAIFood.myBaseInfo = new MyBaseInfo();
            TDConfig.LoginUserName = FormLogIn.GetUserName(userID);
            isBinded = true;
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private bool CheckInput(string value, TextBox textBox, string name)
        {
            if (string.IsNullOrEmpty(value))
            {
                MessageBox.Show("请输入" + name, this.Text);
                textBox.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Enter moves to the next field; on the password it registers.
        /// </summary>
        private void TbInput_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
            {
                return;
            }
            e.SuppressKeyPress = true;
            if (sender == tbPwd)
            {
                BtnOK_Click(sender, e);
            }
            else
            {
                this.SelectNextControl((Control)sender, true, true, false, true);
            }
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Without a registration the program ends; the dialog never closes unregistered.
        /// </summary>
        private void FormNewPos_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!isBinded)
            {
                formDownLoad.formAIFood.OutApp();
                e.Cancel = true;
            }
        }
    }
}
