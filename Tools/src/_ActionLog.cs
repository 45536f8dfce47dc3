/*
 * Appends an action message to a daily file, taking the relative path "Syslog\Act_log" followed by
 * the date as yyyy-MM-dd and ".txt".
 */
using System;

namespace Tools
{
    public class _ActionLog
    {
        public static void Insert(string x)
        {
            string pathDir = @"Syslog\" + "Act_log";
            string logpath = pathDir + "" + DateTime.Now.Date.ToString("yyyy-MM-dd") + ".txt";
            LogHelper logHelper = new LogHelper();
            logHelper.WriteToFile(x, logpath);
        }
    }
}
