/*
 * Opens a cash drawer through a native Drawcash.dll export that takes five integer codes and a
 * printer name. OpenDriverCash parses a comma-separated code string and falls back to a fixed
 * default sequence when the string is short or contains a non-integer. It then turns the native
 * bool into an Rslt<bool>.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CL.BaseModel;
using JalriTia.Extension;

namespace Tools
{
    /// <summary>
    /// 钱箱助手
    /// </summary>
    public class DriverCashHelper
    {
        /// <summary>
        /// This is a P/Invoke binding; if Drawcash.dll cannot be loaded when the call is made, a
        /// DllNotFoundException is thrown.
        /// </summary>
        [DllImport("Drawcash.dll", EntryPoint = "OpenDriverCash2")]
        public static extern bool OpenDriverCash2(int code1, int code2, int code3, int code4, int code5,string printerName);

        /// <summary>
        /// 打开钱箱
        /// </summary>
        /// <returns></returns>
        public static Rslt<bool> OpenDriverCash(string printerName, string paramsStr)
        {
       
            if (printerName.IsNullOrEmpty())
            {
                return new Rslt<bool>().BizErrorRslt("打印机名称为空", false);
            }
            List<int> param = new List<int>();
            string[] args = paramsStr.Split(',');
            // Fewer than five fields selects the default codes; this includes an empty string,
            // which splits into one field.
            if (args.Length < 5)
            {
                param.Add(27);
                param.Add(112);
                param.Add(0);
                param.Add(128);
                param.Add(128);

            }
            else
            {
                for (int i = 0; i < args.Length; i++)
                {
                    int val;
                    // One bad field discards everything parsed so far and restores the defaults,
                    // so "27,112,x,128,128" sends the same codes as an empty string. Fields beyond
                    // five are parsed, but only the first five are passed on.
                    if (!ConvertHelper.TryParseInt(args[i], out val))
                    {

                        param = new List<int>();
                         param.Add(27);
                        param.Add(112);
                        param.Add(0);
                        param.Add(128);
                        param.Add(128);
                        break;
                    }
                    else
                        param.Add(val);
                }
            }

            int code1 = param[0];
            int code2 = param[1];
            int code3 = param[2];
            int code4 = param[3];
            int code5 = param[4];

            //ESC,p,0,128,128,
            //0x1b,0x70,0,128,128
            //27,112,0,128,128
             bool ret =Tools.DriverCashHelper.OpenDriverCash2(code1, code2, code3, code4, code5, TDConfig.PrinterName);
            // The native call receives TDConfig.PrinterName, not the printerName argument, which
            // is only checked for emptiness.
            if (ret)
                return new Rslt<bool>().BizSuccessRslt(null, true);
            return new Rslt<bool>().BizErrorRslt("打开钱箱失败", false);
        }
    }
}
