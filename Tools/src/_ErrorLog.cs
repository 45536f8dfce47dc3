/*
 * Writes error messages to a daily Err_log file under the relative Syslog path. The params
 * overload first appends each extra string on its own line.
 */
using JalriTia;
using System;

namespace Tools
{
     public  class _ErrorLog
    {
         public static void Insert(string x)
         {
             string pathDir = @"Syslog\" + "Err_log";
             string logpath = pathDir + "" + DateTime.Now.Date.ToString("yyyy-MM-dd") + ".txt";
             LogHelper logHelper = new LogHelper();
             logHelper.WriteToFile(x,logpath);
         }

         public static void Insert(string x,params string[] y)
         {
             string pathDir = @"Syslog\" + "Err_log";
             string logpath = pathDir + "" + DateTime.Now.Date.ToString("yyyy-MM-dd") + ".txt";
             LogHelper logHelper = new LogHelper();
             foreach(string s in y)
             {
                 // Null or empty extras are skipped, so they add no blank lines; for example,
                 // Insert("a", "b", null) writes "a" with "b" on the next line.
                 if(!string.IsNullOrEmpty(s))
                 {
                     x += "\r\n" + s;
                 }
             }
             logHelper.WriteToFile(x, logpath);
         }
    }
}
