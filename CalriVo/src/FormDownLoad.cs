/*
 * Shows a borderless splash form that runs a numbered sequence of startup steps on a background
 * thread. The steps create the local database, register and log in the POS terminal when needed,
 * and then download reference data through the BLL classes. The Shown event starts a timer. Its
 * tick sets the progress maximum, stops the timer and starts a worker thread that runs DoDownLoad.
 * Each step reports progress through SetTextMesssage, which hands the update to the UI thread, and
 * dialogs are also shown there through Invoke. After the last step, control passes back to the
 * owning FormWeight through one of two handoff methods, picked by the step the run started from.
 */
using BLL.App;
namespace CalriVo
{
    using BLL.LanveRex;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;
    
    /// <summary>
    /// Splash and progress form whose fields formAIFood and downStep must be set by the
    /// two-argument constructor before it is shown, because DoDownLoad and both handoff methods
    /// read them.
    /// </summary>
    public class FormDownLoad : FormBase
    {
        /// <summary>
        /// Worker thread running DoDownLoad; it stays null until the first timer tick, and
        /// FormThreadClose checks for that null.
        /// </summary>
        public Thread fThread;
        private IContainer components;
        private ProgressBar pgb_DownLoad;
        private Label lbDownLoad;
        private Panel panelDownLoad;
        private PictureBox pictureBoxDownload;
        /// <summary>
        /// One-shot timer that delays starting the worker until after the form is shown; its tick
        /// stops it again.
        /// </summary>
        private System.Windows.Forms.Timer myTimer;

        // Methods
        public FormDownLoad()
        {
            // Only builds the controls; formAIFood stays null and downStep stays 0, so this form
            // is only fully usable through the two-argument constructor.
            this.InitializeComponent();
        }

        /// <summary>
        /// With downStep 1 (the default) every step runs, including database creation, terminal
        /// registration and login. A higher value skips the earlier steps. For example, downStep 4
        /// starts at the unit data download and, when the loop ends, takes the base-data reload
        /// path instead of the full owner initialisation.
        /// </summary>
        public FormDownLoad(FormWeight formAIFood, int downStep = 1)
        {
            this.InitializeComponent();
            this.formAIFood = formAIFood;
            // The owner applies its own background colours to this form's controls.
            this.formAIFood.SetAllBackColor(this);
            this.downStep = downStep;
            base.StartPosition = FormStartPosition.CenterScreen;
            // Docking is set here, after InitializeComponent, so the progress panel sits at the
            // bottom and the picture fills the rest of the form.
            this.panelDownLoad.Dock = DockStyle.Bottom;
            this.pictureBoxDownload.Dock = DockStyle.Fill;
            this.pictureBoxDownload.Load(AppDomain.CurrentDomain.BaseDirectory + "/BackImg/DownLoad.png");
            this.pgb_DownLoad.Left = 0;
            // The progress bar is re-anchored to the left edge and stretched to the panel width
            // after the panel has been docked.
            this.pgb_DownLoad.Width = this.panelDownLoad.Width;
        }

        /// <summary>
        /// Handoff for a full run (downStep 1); it is called on the UI thread through Invoke. It
        /// initialises and shows the owner but does not close this form.
        /// </summary>
        private void FormAIFoodInit()
        {
            this.formAIFood.FormInit();
            this.formAIFood.Show();
        }

        /// <summary>
        /// Handoff for a partial run (downStep other than 1). It reloads the owner's base data and
        /// weighing setup, then stops the worker thread and closes this form.
        /// </summary>
        private void FormAIFoodInitBaseData()
        {
            this.formAIFood.InitBaseData();
            this.formAIFood.WeightAutoInit();
            this.FormThreadClose();
            base.Close();
        }

        private void FormDownLoad_Load(object sender, EventArgs e)
        {
        }

        private void FormDownLoad_Shown(object sender, EventArgs e)
        {
            this.myTimer.Start();
        }

        /// <summary>
        /// Aborts the worker, if one was started, and then polls every 50 ms until its state
        /// reports Aborted or Stopped.
        /// </summary>
        public void FormThreadClose()
        {
            if (this.fThread != null)
            {
                this.fThread.Abort();
                // The bitwise test ends the wait as soon as either state flag is set, even if
                // other state bits are set as well.
                while ((this.fThread.ThreadState & (ThreadState.Aborted | ThreadState.Stopped)) == 0)
                {
                    Thread.Sleep(50);
                }
            }
        }

        public void DoDownLoad()
        {
            // Runs from downStep up to the progress maximum, inclusive. The maximum is set to 23
            // in the timer tick before the thread starts, so with downStep 1 each case from 1 to
            // 23 runs once, in order. A step number with no matching case does nothing.
            for (int step = this.downStep; step <= this.pgb_DownLoad.Maximum; step++)
            {
                switch (step)
                {
                    case 1:
                        this.SetTextMesssage(1, "正在创建数据库...");
                        BLL.App.ActApp app0 = new BLL.App.ActApp();
                        // Step 1 creates the local database; on failure the error is shown and the
                        // owner's OutApp is called.
                        var initApp=app0.InitDB();
                        if (!initApp.IsDefaultBizSuccess)
                        {
                            MessageBox.Show("创建数据库出错:\r\n" + initApp.Message);
                            this.formAIFood.OutApp();
                        }
                        break;
                        
                    case 2:
                        // Registration runs only when the owner has no base info, or when its
                        // account, warehouse id or POS number is null or empty; otherwise this
                        // step only updates the text.
                        if (((this.formAIFood.myBaseInfo == null) || string.IsNullOrEmpty(this.formAIFood.myBaseInfo.TAccount)) || (string.IsNullOrEmpty(this.formAIFood.myBaseInfo.WarehouseId) || string.IsNullOrEmpty(this.formAIFood.myBaseInfo.PosNo)))
                        {
                            this.SetTextMesssage(2, "正在注册POS机终端...");
                            // Invoke runs the registration dialog on the UI thread and blocks the
                            // worker until the dialog closes, so step 3 cannot start while
                            // registration is still open.
                            this.Invoke(new MethodInvoker(() => {
                                FormNewPos pos = new FormNewPos(this);
                                pos.ShowDialog();
                                pos.Dispose();
                            }));
                        }
                        this.SetTextMesssage(2, "POS机终端注册成功...");
                        break;
                    case 3:
                        this.SetTextMesssage(3, "POS机终端登录成功...");
                        // A non-empty LoginToken skips the login dialog. The progress text for
                        // this step is set before the check, so it appears in both cases.
                        if (!string.IsNullOrEmpty(Tools.TDConfig.LoginToken))
                        {
                            break;
                        }
                        // The splash is hidden while the modal login dialog is up and shown again
                        // after the dialog is disposed; the worker waits on Invoke for all of
                        // this.
                        this.Invoke(new MethodInvoker(() => {
                            this.Hide();
                            FormLogIn fLogIn = new FormLogIn(this);
                            fLogIn.ShowDialog();
                            fLogIn.Dispose();
                            this.Show();
                        }));
                        break;
                    case 4:
                        this.SetTextMesssage(4, "正在下载单位信息...");
                        // Each download step follows the same pattern: create a BLL object, call
                        // its download, and if IsDefaultBizSuccess is false, show the message with
                        // the app name as caption and call OutApp on the owner.
                        var unitObj= new BLL.LanveRex.ActUnit().DownloadUnitData(); 
                        if (!unitObj.IsDefaultBizSuccess)
                        {
                            MessageBox.Show(unitObj.Message, this.formAIFood.myBaseInfo.AppName);
                            this.formAIFood.OutApp();
                        }
                        // Discount data is downloaded in the same step as unit data, straight
                        // after it, and has its own success check.
                        var discountObj= new BLL.LanveRex.ActUnit().DownloadDiscount(); 
                        if (!discountObj.IsDefaultBizSuccess)
                        {
                            MessageBox.Show(discountObj.Message, this.formAIFood.myBaseInfo.AppName);
                            this.formAIFood.OutApp();
                        }
                        break;
                    case 5:
                        this.SetTextMesssage(5, "正在下载付款方式信息...");
                        var bllRslt= new BLL.LanveRex.ActPayment().DownloadPaymentData(); 
                        if (!bllRslt.IsDefaultBizSuccess)
                        {
                            MessageBox.Show(bllRslt.Message, this.formAIFood.myBaseInfo.AppName);
                            this.formAIFood.OutApp();
                        }
                        break;
                    case 6:
                        this.SetTextMesssage(6, "正在下载原因信息...");
                        var initfruit= new BLL.LanveRex.ActCodeInfo().DownloadData(); 
                        if (!initfruit.IsDefaultBizSuccess)
                        {
                            MessageBox.Show(initfruit.Message, this.formAIFood.myBaseInfo.AppName);
                            this.formAIFood.OutApp();
                        }
                        break;
                    case 7:
                        this.SetTextMesssage(7, "正在下载打印格式信息...");
                        var initPosBill= new BLL.QianTai.ActPosBill().DownloadPosBillData(); 
                        if (!initPosBill.IsDefaultBizSuccess)
                        {
                            MessageBox.Show(initPosBill.Message, this.formAIFood.myBaseInfo.AppName);
                            this.formAIFood.OutApp();
                        }
                        break;
                    case 8:
                        this.SetTextMesssage(8, "正在下载用户信息...");
                        var initDowUser= new BLL.Sys.ActUsers().DownloadUsers(); 
                        if (!initDowUser.IsDefaultBizSuccess)
                        {
                            MessageBox.Show(initDowUser.Message, this.formAIFood.myBaseInfo.AppName);
                            this.formAIFood.OutApp();
                        }
                        break;
                    case 9:
                        this.SetTextMesssage(9, "正在下载品项大类信息...");
                        var initBInfo= new BLL.LanveRex.ActCatInfo().DownloadBCatData(); 
                        if (!initBInfo.IsDefaultBizSuccess)
                        {
                            MessageBox.Show(initBInfo.Message, this.formAIFood.myBaseInfo.AppName);
                            this.formAIFood.OutApp();
                        }
                        break;
                    case 10:
                        this.SetTextMesssage(10, "正在下载品项小类信息...");
                        var initSInfo= new BLL.LanveRex.ActCatInfo().DownloadSCatData(); 
                        if (!initSInfo.IsDefaultBizSuccess)
                        {
                            MessageBox.Show(initSInfo.Message, this.formAIFood.myBaseInfo.AppName);
                            this.formAIFood.OutApp();
                        }
                        break;
                    case 11:
                        this.SetTextMesssage(11, "正在下载品项信息...");
                        // Step 11 performs three downloads in a fixed order (food data, suits,
                        // suit extensions), each checked separately.
                        var initFoodInfo= new BLL.LanveRex.ActFoodInfo().DownloadFoodData();  
                        if (!initFoodInfo.IsDefaultBizSuccess)
                        {
                            MessageBox.Show(initFoodInfo.Message, this.formAIFood.myBaseInfo.AppName);
                            this.formAIFood.OutApp();
                        }
                        var initSuit= new BLL.LanveRex.ActFoodInfo().DownloadFoodSuit();  
                        if (!initSuit.IsDefaultBizSuccess)
                        {
                            MessageBox.Show(initSuit.Message, this.formAIFood.myBaseInfo.AppName);
                            this.formAIFood.OutApp();
                        }
                        var initSuitExt= new BLL.LanveRex.ActFoodInfo().DownloadFoodSuitExt();  
                        if (!initSuitExt.IsDefaultBizSuccess)
                        {
                            MessageBox.Show(initSuitExt.Message, this.formAIFood.myBaseInfo.AppName);
                            this.formAIFood.OutApp();
                        }
                        break;
                    case 12:
                        // DownMbInfo only changes the text shown for step 12; the member type
                        // download runs whether the flag is true or false.
                        this.SetTextMesssage(12, Tools.TDConfig.DownMbInfo ? "正在下载会员类型..." : "...");
                        var initMbType= new BLL.HuiYuan.ActMbType().DownloadData();
                        if (!initMbType.IsDefaultBizSuccess)
                        {
                            MessageBox.Show(initMbType.Message, this.formAIFood.myBaseInfo.AppName);
                            this.formAIFood.OutApp();
                        }
                        break;
                    case 13:
                        this.SetTextMesssage(13, Tools.TDConfig.DownMbInfo ? "正在下载会员信息..." : "...");
                        // Unlike step 12, steps 13 and 14 skip their download entirely when
                        // DownMbInfo is false, and show only the placeholder text.
                        if (Tools.TDConfig.DownMbInfo)
                        {
                            var initMbInfo= new BLL.HuiYuan.ActMbInfo().DownloadData();
                            if (!initMbInfo.IsDefaultBizSuccess)
                            {
                                MessageBox.Show(initMbInfo.Message, this.formAIFood.myBaseInfo.AppName);
                                this.formAIFood.OutApp();
                            }
                        }
                        break;
                    case 14:
                        this.SetTextMesssage(14, Tools.TDConfig.DownMbInfo ? "正在下载会员卡信息..." : "...");
                        if (Tools.TDConfig.DownMbInfo)
                        {
                            var initMbCard= new BLL.HuiYuan.ActMbCard().DownloadData();
                            if (!initMbCard.IsDefaultBizSuccess)
                            {
                                MessageBox.Show(initMbCard.Message, this.formAIFood.myBaseInfo.AppName);
                                this.formAIFood.OutApp();
                            }
                        }
                        break;
                    case 15:
                        this.SetTextMesssage(15, "正在下载方案信息...");
                        var initSoluInfoM= new BLL.HuiYuan.ActSoluInfo().DownloadMaster();
                        if (!initSoluInfoM.IsDefaultBizSuccess)
                        {
                            MessageBox.Show(initSoluInfoM.Message, this.formAIFood.myBaseInfo.AppName);
                            this.formAIFood.OutApp();
                        }
                        break;
                    case 16:
                        this.SetTextMesssage(16, "正在下载方案明细...");
                        var initSoluInfoD= new BLL.HuiYuan.ActSoluInfo().DownloadDetail();
                        if (!initSoluInfoD.IsDefaultBizSuccess)
                        {
                            MessageBox.Show(initSoluInfoD.Message, this.formAIFood.myBaseInfo.AppName);
                            this.formAIFood.OutApp();
                        }
                        break;
                    case 17:
                        this.SetTextMesssage(17, "正在下载门店参数设置...");
                        var initScInfo= new BLL.Sys.ActScInfo().DownloadData();
                        if (!initScInfo.IsDefaultBizSuccess)
                        {
                            MessageBox.Show(initScInfo.Message, this.formAIFood.myBaseInfo.AppName);
                            this.formAIFood.OutApp();
                        }
                        break;
                    case 18:
                        this.SetTextMesssage(18, "正在下载后台参数设置...");
                        var initSysInfo= new BLL.Sys.ActSysInfo().DownloadData();
                        if (!initSysInfo.IsDefaultBizSuccess)
                        {
                            MessageBox.Show(initSysInfo.Message, this.formAIFood.myBaseInfo.AppName);
                            this.formAIFood.OutApp();
                        }
                        break;
                    case 19:
                        this.SetTextMesssage(19, "正在下载促销单据...");
                        var initChangeMaster= new BLL.QianTai.ActChangeMaster().DownloadData();
                        if (!initChangeMaster.IsDefaultBizSuccess)
                        {
                            MessageBox.Show(initChangeMaster.Message, this.formAIFood.myBaseInfo.AppName);
                            this.formAIFood.OutApp();
                        }
                        break;
                    case 20:
                        this.SetTextMesssage(20, "正在下载促销明细...");
                        var initChangeDetail= new BLL.QianTai.ActChangeDetail().DownloadData();
                        if (!initChangeDetail.IsDefaultBizSuccess)
                        {
                            MessageBox.Show(initChangeDetail.Message, this.formAIFood.myBaseInfo.AppName);
                            this.formAIFood.OutApp();
                        }
                        break;
                    case 21:
                        this.SetTextMesssage(21, "正在下载促销商品...");
                        var initSpPrice= new BLL.QianTai.ActSpPrice().DownloadData();
                        if (!initSpPrice.IsDefaultBizSuccess)
                        {
                            MessageBox.Show(initSpPrice.Message, this.formAIFood.myBaseInfo.AppName);
                            this.formAIFood.OutApp();
                        }
                        break;
                    case 22:
                        this.SetTextMesssage(22, "正在下载商品群组...");
                        var initChangeDetail0= new BLL.QianTai.ActSpplugrp().DownloadData();
                        if (!initChangeDetail0.IsDefaultBizSuccess)
                        {
                            MessageBox.Show(initChangeDetail0.Message, this.formAIFood.myBaseInfo.AppName);
                            this.formAIFood.OutApp();
                        }
                        break;
                    case 23:
                        this.SetTextMesssage(23, "正在初始化页面...");
                        // The last step only updates the text, so the bar reaches its maximum
                        // before the handoff to the owner.
                        break;
                }
            }
            MethodInvoker method;
            // The handoff is chosen by the starting step: 1 means a full startup, and any other
            // value means a data refresh that closes this form afterwards.
            if (this.downStep == 1)
            {
                method=new MethodInvoker(this.FormAIFoodInit);
            }
            else
            {
                method = new MethodInvoker(this.FormAIFoodInitBaseData);
            }
            // Invoke is synchronous, so the worker thread waits here until the chosen handoff
            // method has returned on the UI thread.
            this.Invoke(method);
        }

        /// <summary>
        /// The timer was created with the components container, so it is disposed here along with
        /// the other components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormDownLoad));
            this.pgb_DownLoad = new ProgressBar();
            this.lbDownLoad = new Label();
            this.panelDownLoad = new Panel();
            this.pictureBoxDownload = new PictureBox();
            this.myTimer = new System.Windows.Forms.Timer(this.components);
            this.panelDownLoad.SuspendLayout();
            ((ISupportInitialize) this.pictureBoxDownload).BeginInit();
            base.SuspendLayout();
            this.pgb_DownLoad.Dock = DockStyle.Bottom;
            this.pgb_DownLoad.ForeColor = Color.FromArgb(0, 0x80, 0x87);
            this.pgb_DownLoad.Location = new Point(0, 0x25);
            this.pgb_DownLoad.Margin = new Padding(0);
            this.pgb_DownLoad.Name = "pgb_DownLoad";
            this.pgb_DownLoad.Size = new Size(0x124, 0x1d);
            this.pgb_DownLoad.TabIndex = 0;
            this.lbDownLoad.BackColor = Color.Transparent;
            this.lbDownLoad.Dock = DockStyle.Fill;
            this.lbDownLoad.ForeColor = Color.FromArgb(0, 0x80, 0x87);
            this.lbDownLoad.Location = new Point(0, 0);
            this.lbDownLoad.Margin = new Padding(4, 0, 4, 0);
            this.lbDownLoad.Name = "lbDownLoad";
            this.lbDownLoad.Padding = new Padding(7, 6, 7, 6);
            this.lbDownLoad.Size = new Size(0x124, 0x25);
            this.lbDownLoad.TabIndex = 1;
            this.lbDownLoad.Text = "正在下载...";
            this.lbDownLoad.TextAlign = ContentAlignment.MiddleLeft;
            this.panelDownLoad.BackColor = Color.White;
            this.panelDownLoad.Controls.Add(this.lbDownLoad);
            this.panelDownLoad.Controls.Add(this.pgb_DownLoad);
            this.panelDownLoad.Location = new Point(11, 0x18a);
            this.panelDownLoad.Margin = new Padding(4);
            this.panelDownLoad.Name = "panelDownLoad";
            this.panelDownLoad.Size = new Size(0x124, 0x42);
            this.panelDownLoad.TabIndex = 2;
            this.pictureBoxDownload.Location = new Point(0x1c, 0x4e);
            this.pictureBoxDownload.Margin = new Padding(4);
            this.pictureBoxDownload.Name = "pictureBoxDownload";
            this.pictureBoxDownload.Size = new Size(0x85, 0x3e);
            this.pictureBoxDownload.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBoxDownload.TabIndex = 3;
            this.pictureBoxDownload.TabStop = false;
            this.myTimer.Interval = 200;
            this.myTimer.Tick += new EventHandler(this.MyTimer_Tick);
            base.AutoScaleDimensions = new SizeF(8f, 15f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            base.ClientSize = new Size(0x350, 470);
            base.Controls.Add(this.pictureBoxDownload);
            base.Controls.Add(this.panelDownLoad);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.Margin = new Padding(5);
            base.Name = "FormDownLoad";
            this.Text = "FormDownLoad";
            base.Load += new EventHandler(this.FormDownLoad_Load);
            base.Shown += new EventHandler(this.FormDownLoad_Shown);
            this.panelDownLoad.ResumeLayout(false);
            ((ISupportInitialize) this.pictureBoxDownload).EndInit();
            base.ResumeLayout(false);
        }

        private void MyTimer_Tick(object sender, EventArgs e)
        {
            // 0x17 is 23, the number of the last case in DoDownLoad, so each step maps directly to
            // one unit of the progress bar.
            this.pgb_DownLoad.Maximum = 0x17;
            
            // The timer is stopped here, on the UI thread, so only one worker thread runs DoDownLoad.
            this.myTimer.Stop();
            // A new thread is created on each tick, but the timer is stopped just before, so only
            // the first tick starts a worker.
            this.fThread = new Thread(new ThreadStart(this.DoDownLoad));
            this.fThread.Start();
           
        }

        /// <summary>
        /// Safe to call from any thread. From the worker it re-invokes itself on the UI thread
        /// through the SetPos delegate, and because Invoke waits, progress updates arrive in step
        /// order.
        /// </summary>
        private void SetTextMesssage(int ipos, string vinfo)
        {
            if (this.InvokeRequired)
            {
                SetPos method = new SetPos(this.SetTextMesssage);
                this.Invoke(method, new object[] { ipos, vinfo});
            }
            else
            {
                // ipos must lie within the bar's Minimum..Maximum range, or ProgressBar.Value
                // throws ArgumentOutOfRangeException. Steps 1 to 23 fit once Maximum is 23.
                this.pgb_DownLoad.Value = ipos;
                this.lbDownLoad.Text = vinfo;
            }
        }

        // Properties
        public FormWeight formAIFood { get; set; }

        // 从第几步开始下载
        public int downStep { get; set; }

        // Nested Types
        private delegate void SetPos(int ipos, string vinfo);
    }
}
