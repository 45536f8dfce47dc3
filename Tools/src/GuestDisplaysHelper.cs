/*
 * Sends content to a customer-facing display on a serial port by delegating to
 * Tools.GuestDisplays.GHPOS35. Every public method uses the same guard: the port must be non-null
 * and open, and TDConfig.GuestDisplay must equal exactly "GHPOS3.5寸"; otherwise the call does
 * nothing. Exceptions from the display calls are caught and logged through _ErrorLog.Insert rather
 * than rethrown. InitDisplay sets up the screen with background, title and welcome text, and each
 * other method writes one piece.
 */
using System.IO.Ports;
using System;
using System.Drawing;
using CL.BaseModel;
using JalriTia.Extension;

namespace Tools
{
    /// <summary>
    /// 客显操作辅助类
    /// </summary>
    public class GuestDisplaysHelper
    {
        /// <summary>
        /// 初始化时
        /// </summary>
        public static void InitDisplay(SerialPort custDisplayerPort)
        {
            if (custDisplayerPort != null && custDisplayerPort.IsOpen)
            {
                if (TDConfig.GuestDisplay == "GHPOS3.5寸")
                {
                    // The steps run in order inside one try, so if setting the background or
                    // writing the title throws, the welcome line is skipped and the error is
                    // logged with a prefix.
                    try
                    { 
                        //先初始化客显背景颜色
                        Tools.GuestDisplays.GHPOS35.SetAllBackColor(custDisplayerPort);
                        //表头
                        if(!TDConfig.PrintTitle.IsNullOrEmpty())
                        Tools.GuestDisplays.GHPOS35.WriteTitle(custDisplayerPort,TDConfig.PrintTitle, 2, 2);
                        // The title line above is written only when TDConfig.PrintTitle is
                        // non-empty; the welcome text is written in either case.
                        Tools.GuestDisplays.GHPOS35.WriteWelcome(custDisplayerPort,"欢迎光临", 2, 2);

                    }
                    catch (Exception ex)
                    {
                        _ErrorLog.Insert("初始化客显失败\r\n" + ex.Message);
                    }
                }


            }
        }
        public static void WriteWelcome(SerialPort custDisplayerPort)
        {
            if (custDisplayerPort != null && custDisplayerPort.IsOpen)
            {
                if (TDConfig.GuestDisplay == "GHPOS3.5寸")
                {
                    try
                    {
                        Tools.GuestDisplays.GHPOS35.WriteWelcome(custDisplayerPort, "欢迎光临", 2, 2);
                    }
                    catch (Exception ex)
                    {
                        // Unlike InitDisplay, only the exception message is logged here, with no
                        // context prefix.
                        _ErrorLog.Insert(ex.Message);
                    }
                }
            }
        }

        public static void WriteOrderAmt(SerialPort custDisplayerPort, decimal orderAmt)
        {
            if (custDisplayerPort != null&&custDisplayerPort.IsOpen)
            {
                if (TDConfig.GuestDisplay == "GHPOS3.5寸")
                {
                    try
                    {
                        // The amount is drawn in pure red, RGB 255, 0, 0.
                        Tools.GuestDisplays.GHPOS35.WriteOrderAmt(custDisplayerPort, Color.FromArgb(255, 0, 0), orderAmt, 2, 2);
                    }
                    catch(Exception ex)
                    {
                        _ErrorLog.Insert(ex.Message);
                    }
                }
            }
        }

        public static void WritePayMent(SerialPort custDisplayerPort, string payStr)
        {
            if (custDisplayerPort != null&&custDisplayerPort.IsOpen)
            {
                if (TDConfig.GuestDisplay == "GHPOS3.5寸")
                {
                    try
                    {
                        // Payment and remark text pass 1, 2 as the trailing arguments, where the
                        // welcome, title and amount calls pass 2, 2.
                        Tools.GuestDisplays.GHPOS35.WritePayMent(custDisplayerPort,payStr, 1, 2);
                    }
                    catch (Exception ex)
                    {
                        _ErrorLog.Insert(ex.Message);
                    }
                }
            }
        }

        public static void WriteOrderRemark(SerialPort custDisplayerPort, string title)
        {
            if (custDisplayerPort != null && custDisplayerPort.IsOpen)
            {
                if (TDConfig.GuestDisplay == "GHPOS3.5寸")
                {
                    try
                    {
                        Tools.GuestDisplays.GHPOS35.WriteOrderRemark(custDisplayerPort, title, 1, 2);
                    }
                    catch (Exception ex)
                    {
                        _ErrorLog.Insert(ex.Message);
                    }
                }
            }
        }

    }
}
