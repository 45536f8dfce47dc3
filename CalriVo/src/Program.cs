using System;
using System.Windows.Forms;

namespace CalriVo
{
    static class Program
    {
        /// <summary>
        /// The splash form FormDownLoad builds the database, registers the POS, logs in and
        /// downloads the tables, then shows FormWeight; closing FormWeight ends the program.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // CalriVo.ini, CalriVo.db, Sounds\ and the logs are all found through the working
            // directory, so it must be the program's own folder before anything reads them.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            var fw = new FormWeight();
            fw.myBaseInfo = new MyBaseInfo();
            var formDownLoad = new FormDownLoad(fw, 1);

            var context = new ApplicationContext(formDownLoad);
            fw.FormClosed += (sender, e) => context.ExitThread();
            Application.Run(context);
        }
    }
}
