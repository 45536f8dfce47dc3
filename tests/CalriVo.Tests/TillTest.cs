using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BLL.QianTai;
using CalriVo.Stubs.Servers;
using Xunit;

namespace CalriVo.Tests
{
    /// <summary>
    /// A till registered at the hosted stand-in and started the way Program starts it:
    /// FormDownLoad(formWeight, 1) builds the database, downloads every table and shows FormWeight.
    /// </summary>
    public abstract class TillTest : TempDirTest
    {
        protected readonly StubServer Server;
        protected readonly FormWeight Till;

        protected TillTest()
        {
            Server = StartServer();
            new BLL.App.ActApp().InitDB();
            // What FormNewPos does with what the cashier types.
            Assert.True(new ActPosDef().BindPosDef("1001", "01", "01", "PC", "001", "123456").IsDefaultBizSuccess);

            Setting("WeightSet", "WeightFoodNo", "1001");
            Till = new FormWeight();
            Till.myBaseInfo = new MyBaseInfo();
            var context = new ApplicationContext(new FormDownLoad(Till, 1));
            Till.Shown += (s, e) => context.ExitThread();
            Application.Run(context);
        }

        protected const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>Calls a method of a dialog, private ones too.</summary>
        protected static object Do(object form, string method, params object[] args)
        {
            return form.GetType().GetMethod(method, Any).Invoke(form, args);
        }

        /// <summary>A field of a dialog, private ones too.</summary>
        protected static T F<T>(object form, string field)
        {
            return (T)form.GetType().GetField(field, Any).GetValue(form);
        }

        /// <summary>A field of the till, private ones too.</summary>
        protected T Get<T>(string name)
        {
            return (T)typeof(FormWeight).GetField(name, Any).GetValue(Till);
        }

        protected void Set(string name, object value)
        {
            typeof(FormWeight).GetField(name, Any).SetValue(Till, value);
        }

        /// <summary>Calls a method of the till, private ones (handlers) too.</summary>
        protected object Call(string name, params object[] args)
        {
            return typeof(FormWeight).GetMethods(Any).Single(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(Till, args);
        }

        /// <summary>
        /// Runs a job that opens modal dialogs: a message box is answered OK and its text kept, any
        /// other dialog is handed to answer. Returns the message boxes' texts.
        /// </summary>
        protected static List<string> Modal(Action job, Action<Form> answer = null)
        {
            var texts = new List<string>();
            var seen = new HashSet<Form>();
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && seen.Add(f)).ToList())
                    {
                        if (f.GetType().Name == "MessageBoxForm")
                        {
                            texts.Add(F<string>(f, "msgbox_text"));
                            f.DialogResult = DialogResult.OK;
                        }
                        else if (answer != null)
                        {
                            f.BeginInvoke((Action)(() => answer(f)));
                        }
                    }
                };
                timer.Start();
                job();
            }
            return texts;
        }

        /// <summary>开班 with a float of 100, as FormNumber hands it to the till's OpenShift.</summary>
        protected void OpenShift()
        {
            Till.newShiftJieLing = "100.00";
            Assert.StartsWith("开班成功", Modal(Till.OpenShift).Single());
        }

        public override void Dispose()
        {
            Set("WeightKeepWork", false);
            foreach (var form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Dispose();
            }
            base.Dispose();
        }
    }

    public class StartTests : TillTest
    {
        [Fact]
        public void FirstStart_DownloadsEveryTable_AndOpensTheMainWindowWithItsLists()
        {
            Assert.True(Till.Visible);
            Assert.Equal("机号(01)", Get<Label>("lbPosNo").Text);
            Assert.Equal("CalriVo演示门店", Get<Label>("lbAppName").Text);
            Assert.Equal(Server.State.Table("tbl_foodinfo").Count, Till.allFoodList.Count);
            Assert.Equal("1001", Get<Models.LanveRex.TDFoodInfo>("WeightFoodInfo").FoodNo);
            Assert.Equal(2, Till.discZkblList.Count);
            Assert.Equal("开班", Get<Button>("btnKaiBan").Text);
            Assert.Equal(Server.State.Table("ts_sysinfo").Count, new CL.BaseModel.SQLiteDB().BaseInt("select count(1) from ts_sysinfo").Data);
        }
    }
}
