/*
 * Declares the entry points of the native SensorDll.dll that drives the scale, along with delegate
 * shapes for callbacks the library can invoke. Strings go to the library as ANSI, including on
 * entries without an explicit CharSet, since that is the default. Each bool result is marshaled as
 * a four-byte Win32 BOOL.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Tools.Weight
{
    /// <summary>
    /// SensorDll.dll调用类
    /// </summary>
    public class DllClass
    {
        /// <summary>
        /// 初始化读取称
        /// </summary>
        /// <param name="CommName">指定通讯组件名称</param>
        /// <param name="BaudRate">指定通讯波特率</param>
        [DllImport("SensorDll.dll", EntryPoint = "__Open",
            CallingConvention = CallingConvention.StdCall,
            CharSet = CharSet.Ansi)]
        public extern static bool __Open(string CommName, int BaudRate);

        /// <summary>
        /// 关闭读取称
        /// </summary>
        [DllImport("SensorDll.dll", EntryPoint = "__Close")]
        public extern static bool __Close();

        /// <summary>
        /// 读取重量
        /// </summary>
        [DllImport("SensorDll.dll",
            EntryPoint = "__GetWeightEx",
            CallingConvention = CallingConvention.StdCall,
            CharSet = CharSet.Ansi)]
        public extern static bool __GetWeightEx(StringBuilder ret);

        /// <summary>
        /// 读皮重
        /// </summary>
        [DllImport("SensorDll.dll",
            EntryPoint = "__ReadTare",
            CallingConvention = CallingConvention.StdCall,
            CharSet = CharSet.Ansi)]
        public extern static bool __ReadTare(string Id, StringBuilder ret);

        /// <summary>
        /// 置零
        /// </summary>
        [DllImport("SensorDll.dll", EntryPoint = "__Zero")]
        public extern static bool __Zero(string Id);

        /// <summary>
        /// 去皮
        /// </summary>
        [DllImport("SensorDll.dll", EntryPoint = "__Tare")]
        public extern static bool __Tare(string Id);

        /// <summary>
        /// The delegate is marshaled to a native function pointer. The caller must keep the managed
        /// delegate referenced for as long as the library may call it, or the garbage collector can
        /// collect it.
        /// </summary>
        [DllImport("SensorDll.dll", EntryPoint = "__SetCallBackFunc")]
        public extern static void __SetCallBackFunc(string funcId, Delegate funcInfo);

        /// <summary>
        /// A callback shape with weight, sign and unit passed as strings. It has no
        /// UnmanagedFunctionPointer attribute, so it uses the platform default calling convention,
        /// which is StdCall on Windows.
        /// </summary>
        public delegate void IS1Info(string status,
                                        string sign, string Weight,
                                        string fUnit, int flag);

        [DllImport("SensorDll.dll", EntryPoint = "__SetCommMode")]  //设置通信方式为TCP/IP方式
        public extern static bool __SetCommMode(UInt16 iMode);

        /// <summary>
        /// A callback shape carrying net, tare and gross weight as doubles, followed by integer
        /// fields. It has the same default calling convention as IS1Info.
        /// </summary>
        public delegate void SensorInfo(double NetWeight, double Tare, double Grossweight,
                                       int Mode, int DecimalDigit, int UnitChar, int OldAd,
                                       int FilterAd, int ZeroAd, int WeightAd, int flag);


        /// <summary>
        /// Returns a raw native pointer without any conversion. The declaration says nothing about
        /// what the pointer refers to or who frees it, so the caller must marshal it.
        /// </summary>
        [DllImport("SensorDll.dll", EntryPoint = "GetWeight")]
        public extern static IntPtr GetWeight();
    }
}
