/*
 * Shows the cashier login dialog. BtnOK_Click validates the input, passes the negated result of
 * WebConnectHelper.IsOnLine to CheckUsers as its local flag, and on success stores the token, the
 * user ID and the user's name in TDConfig and sets the main form's local-mode flag. The isLogin
 * flag ties the button to the closing handler: any close while it is unset calls OutApp and is
 * cancelled.
 */
using BLL.Sys;
using CL.BaseModel;
using System;
using System.Windows.Forms;
using Tools;
using Tools.http;

namespace CalriVo
{
    /// <summary>
    /// 收银员登录
    /// Checks user and password against the back office (or the local user table when offline) and
    /// sets the login token, user ID and user name. Leaving the dialog without a login ends the
    /// program.
    /// </summary>
    public partial class FormLogIn : FormBase
    {
        /// <summary>
        /// Used only for its main form, which supplies colours, settings, the local-mode flag and
        /// OutApp.
        /// </summary>
        private FormDownLoad formDownLoad;
        /// <summary>
        /// 登录成功
        /// </summary>
        private bool isLogin = false;

        public FormLogIn(FormDownLoad formDownLoad)
        {
            InitializeComponent();
            this.formDownLoad = formDownLoad;
            this.formDownLoad.formAIFood.SetAllBackColor(this);
        }

        private void FormLogIn_Load(object sender, EventArgs e)
        {
            MyBaseInfo baseInfo = formDownLoad.formAIFood.myBaseInfo;
            this.Text = baseInfo.AppName;
            lbPosInfo.Text = "门店: " + baseInfo.WarehouseId + "    机号: " + baseInfo.PosNo;
            // Focus starts on the user field. Enter there moves to the password, and Enter in the
            // password submits.
            this.ActiveControl = tbUserID;
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            // The user ID is trimmed, but the password is taken exactly as typed, so spaces in it
            // count.
            string userID = tbUserID.Text.Trim();
            string pwd = tbPwd.Text;
            if (string.IsNullOrEmpty(userID))
            {
                MessageBox.Show("请输入用户名", this.Text);
                tbUserID.Focus();
                return;
            }
            if (string.IsNullOrEmpty(pwd))
            {
                MessageBox.Show("请输入密码", this.Text);
                tbPwd.Focus();
                return;
            }

            MyBaseInfo baseInfo = formDownLoad.formAIFood.myBaseInfo;
            // The button is disabled and the wait cursor shown during the check; finally restores
            // both even after an exception.
            btnOK.Enabled = false;
            this.Cursor = Cursors.WaitCursor;
            bool checkInLocal = false;
            Rslt<string> rslt;
            try
            {
                // Without the back office the password is checked against the local user table and
                // the program runs in local mode.
                checkInLocal = !WebConnectHelper.IsOnLine();
                // checkInLocal is assigned before this call. If IsOnLine throws, it stays false,
                // but rslt is then a failure and the flag is not used.
                rslt = new ActUsers().CheckUsers(baseInfo.TAccount, baseInfo.WarehouseId, baseInfo.PosNo, userID, pwd, checkInLocal);
            }
            catch (Exception ex)
            {
                _ErrorLog.Insert("登录失败\r\n" + ex.Message);
                rslt = new Rslt<string>().BizErrorRslt(ex.Message, null);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                btnOK.Enabled = true;
            }

            if (!rslt.IsDefaultBizSuccess)
            {
                MessageBox.Show("登录失败:\r\n" + rslt.Message, this.Text);
                // Only the password is cleared on failure; the user ID is kept for another try.
                tbPwd.Text = "";
                tbPwd.Focus();
                return;
            }

            // The Data of a successful check is stored as the login token.
            TDConfig.LoginToken = rslt.Data;
            TDConfig.LoginUserID = userID;
            TDConfig.LoginUserName = GetUserName(userID);
            // Records whether this session was checked against the local user table.
            formDownLoad.formAIFood.IsLocalMode = checkInLocal;
            // Must be set before Close; otherwise FormLogIn_FormClosing would end the program and
            // cancel the close.
            isLogin = true;
            this.DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// 用户名称取本地用户表，没有时用用户编号
        /// </summary>
        internal static string GetUserName(string userID)
        {
            // Only the first entry's UserName is used. A failed lookup, an empty list or a blank
            // name returns userID unchanged, for example "1001" stays "1001".
            var userRslt = new ActUsers().GetUserList(userID);
            if (userRslt.IsDefaultBizSuccess && userRslt.Data != null && userRslt.Data.Count > 0
                && !string.IsNullOrEmpty(userRslt.Data[0].UserName))
            {
                return userRslt.Data[0].UserName;
            }
            return userID;
        }

        private void TbUserID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // SuppressKeyPress keeps the Enter key from reaching the text box.
                e.SuppressKeyPress = true;
                tbPwd.Focus();
            }
        }

        private void TbPwd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                // Enter in the password field runs the same checks as the login button.
                BtnOK_Click(sender, e);
            }
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // Closing without a login goes through FormLogIn_FormClosing, which ends the program.
            Close();
        }

        /// <summary>
        /// Without a login the program ends; the dialog never closes unlogged.
        /// </summary>
        private void FormLogIn_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!isLogin)
            {
                // OutApp runs on every unlogged close attempt, and the close itself is cancelled
                // whatever OutApp does.
                formDownLoad.formAIFood.OutApp();
                e.Cancel = true;
            }
        }
    }
}
