/*
 * Writes like _ActionLog but to a daily Debug_log file, and only while a file named debug.test
 * exists in the current working directory, so creating that file turns debug logging on.
 */
using System;
using System.IO;

namespace Tools
{
    public class _DebugLog
    {
        public static void Insert(string x)
        {
            if(File.Exists(Environment.CurrentDirectory + @"\debug.test"))
            {
                string pathDir = @"Syslog\" + "Debug_log";
                string logpath = pathDir + "" + DateTime.Now.Date.ToString("yyyy-MM-dd") + ".txt";
                LogHelper logHelper = new LogHelper();
                logHelper.WriteToFile(x, logpath);
            }
        }
    }
}
