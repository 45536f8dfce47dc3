/*
 * Reads weight from a serial scale in two ways. WeightInit copies the scale settings from TDConfig
 * into static fields, opens one shared static port and subscribes DataReceviedHandler. That
 * handler decodes each incoming frame by the configured model string, applies the scale factor and
 * rounding format, and stores the result in the static weightValue for callers to poll. GetWeight
 * instead does a single manual read through a short-lived WeightReader, using settings passed as
 * arguments. WeightInit calls CloseWeight first so that only one port object is open at a time.
 */
using CL.BaseModel;
using JalriTia.Extension;
using Newtonsoft.Json;
using System;
using System.IO.Ports;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Tools.Weight
{
    public class WeightHelper
    {
        /// <summary>
        /// 初始化串口
        /// </summary>
        public static SerialPort serialPort = null;
        /// <summary>
        /// Copies of the TDConfig settings taken by WeightInit. The receive handler reads these
        /// copies, so a config change takes effect only after WeightInit runs again.
        /// </summary>
        private static string WeightDevCom = "";
        private static string WeightDevRate = "";
        private static string WtDevRoundOp = "";
        private static string WeightDevType = "";
        /// <summary>
        /// Multiplier applied to each decoded reading only when it is greater than zero. Zero or a
        /// negative value leaves the reading unscaled.
        /// </summary>
        private static decimal WeightDevSPValue = 1;

        /// <summary>
        /// 重量值
        /// </summary>
        public static decimal weightValue = 0M;

        /// <summary>
        /// 判断自动取重是否在工作
        /// </summary>
        /// <returns></returns>
        public static bool IsAutoWeightWorking()
        {
            // Reports on the port state alone. An open port does not mean that a frame has been
            // decoded yet.
            if (serialPort != null && serialPort.IsOpen)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 关闭所有端口
        /// </summary>
        public static void CloseWeight()
        {
            if (serialPort != null)
            {
                if (serialPort.IsOpen)
                {
                    serialPort.Close();
                }
                // The field is not reset to null, so later calls see a closed port object rather
                // than null, and IsAutoWeightWorking returns false.
                serialPort.Dispose();
            }
        }

        /// <summary>
        /// 自动称重初始化称重
        /// </summary>
        public static Rslt<string> WeightInit()
        {
            // Closes the previous port before a new one is built, so the old port cannot keep
            // raising DataReceived alongside the new one.
            CloseWeight();
            // Settings are re-read on every call, so the receive handler always uses the values
            // from the latest initialisation.
            WeightDevType = TDConfig.WeightDevType;
            WeightDevCom = TDConfig.WeightDevCom;
            WeightDevRate = TDConfig.WeightDevRate;
            WtDevRoundOp = TDConfig.WtDevRoundOp;
            WeightDevSPValue = TDConfig.WeightDevSPValue;
            try
            {
                if (string.IsNullOrEmpty(WeightDevType))
                {
                    return new Rslt<string>().BizErrorRslt("未设置取重秤型号", null);
                }
                if (string.IsNullOrEmpty(WeightDevCom))
                {
                    return new Rslt<string>().BizErrorRslt("未配置取重秤端口", null);
                }
                //WeightDevCom为要使用的具体串口。
                serialPort = new SerialPort(WeightDevCom, WeightDevRate.ConvertToInt(9600), Parity.None, 8);
                // DataReceived is raised only once at least 10 bytes are buffered. The baud rate
                // above comes from WeightDevRate, with 9600 passed as the fallback argument.
                serialPort.ReceivedBytesThreshold = 10;
                //设置数据流控制.
                serialPort.Handshake = Handshake.RequestToSend;
                //设置无奇偶校验位
                serialPort.Parity = Parity.None;
                //设置一个停止位
                serialPort.StopBits = StopBits.One;
                // These timeouts govern blocking reads and writes. The handler reads only what
                // BytesToRead reports.
                serialPort.ReadTimeout = 300;
                serialPort.WriteTimeout = 600;
                if (!serialPort.IsOpen)
                {
                    serialPort.Open();
                }
                // The handler is attached to the newly built port object, so each successful
                // initialisation subscribes it once.
                serialPort.DataReceived += new SerialDataReceivedEventHandler(DataReceviedHandler);
                return new Rslt<string>().BizSuccessRslt("初始化称设置成功", null);
            }
            catch (Exception ex)
            {
                // Any exception from building or opening the port, such as an unknown port name or
                // a port already in use, comes back as an error result with the exception message
                // appended.
                return new Rslt<string>().BizErrorRslt("初始化失败，请设置正确的取重秤" + ex.Message, null);
            }
        }

        /// <summary>
        /// Runs each time DataReceived fires. It waits 300 ms so the rest of a frame can arrive and
        /// drains everything buffered. It turns the bytes into text: space-separated hex for one
        /// model string, ASCII for all others. It then pulls a number out according to the model
        /// string, and finally scales, rounds and stores it in weightValue. Any failure, including
        /// a split that yields too few pieces, is caught and logged, leaving weightValue unchanged.
        /// </summary>
        private static void DataReceviedHandler(object sender, SerialDataReceivedEventArgs e)
        {
            string hexString = "";
            try
            {
                // Reopens the shared port if it was closed before this call. The open check that
                // follows guards the read.
                if (!serialPort.IsOpen)
                {
                    serialPort.Open();
                }
                if (serialPort.IsOpen)
                {
                    SerialPort serialPort1 = (SerialPort)sender;
                    Thread.Sleep(300);
                    string dev = WeightDevType;
                    // Everything buffered after the wait is taken as one frame. If more than one
                    // frame has accumulated, they are decoded together.
                    int bytesLength = serialPort1.BytesToRead;
                    byte[] bytes = new byte[bytesLength];
                    serialPort1.Read(bytes, 0, bytesLength);

                    if (dev == "映拓GL-A622")
                    {
                        var builder = new StringBuilder();
                        int count = 0;
                        // Converts at most the first 10 bytes to two-digit uppercase hex tokens,
                        // each followed by a space. For example, bytes 0x55 0xAA 0x01 become "55
                        // AA 01 ".
                        foreach (var item in bytes)
                        {
                            var hex = item.ToString("X2"); //通过ToString("X2")方法来实现开头补0
                            builder.Append((hex.Length == 1 ? "0" + hex : hex) + " ");
                            count++;
                            if (10 == count)
                            {
                                break;
                            }
                        }
                        hexString = builder.ToString();
                    }
                    else
                    {
                        hexString = Encoding.ASCII.GetString(bytes);
                    }
                    string srcString = hexString;
                    // Every branch below overwrites this value. An empty result after the branches
                    // makes the handler return without touching weightValue.
                    string qdtad = "0";

                    //根据型号处理取出结果
                    if (dev == "智崎/中崎SMART-A18*系列")
                    {
                        // Keeps the text between the first and second "kg". For example, "ST
                        // 1.20kg 1.25kg" splits into "ST 1.20" and " 1.25", and the regex keeps
                        // 1.25. Fewer than two pieces makes the index throw, and the catch below
                        // handles it.
                        srcString = srcString.Split(new string[] { "kg" }, StringSplitOptions.RemoveEmptyEntries)[1];
                        // Matches an optional minus sign, digits and an optional fractional part.
                        // Match returns the first such run, or an empty Value when there is none.
                        Regex r = new Regex(@"(-?\d+(\.\d+)?)", RegexOptions.Multiline | RegexOptions.Singleline);
                        qdtad = r.Match(srcString).Value;
                    }
                    else if (dev == "麟罗 ACS-PC")
                    {
                        // Splits the text into lines and uses the third piece. For single-line
                        // text it splits on "S" instead and, if that gives any piece, splits the
                        // whole text again on "U" and uses the third piece of that.
                        var srcSplit = srcString.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                        if (srcSplit.Length == 1)
                        {
                            srcSplit = srcString.Split(new string[] { "S" }, StringSplitOptions.RemoveEmptyEntries);
                            if (srcSplit.Length != 0)
                            {
                                srcSplit = srcString.Split(new string[] { "U" }, StringSplitOptions.RemoveEmptyEntries);
                            }
                        }
                        srcString = srcSplit[2];
                        Regex r = new Regex(@"(-?\d+(\.\d+)?)", RegexOptions.Multiline | RegexOptions.Singleline);
                        qdtad = r.Match(srcString).Value;
                    }
                    else if (dev == "七华-A 连续式")
                    {
                        // Keeps the part after the first "=", then the second comma-separated
                        // field within it.
                        srcString = srcString.Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries)[1];
                        srcString = srcString.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries)[1];
                        Regex r = new Regex(@"(-?\d+(\.\d+)?)", RegexOptions.Multiline | RegexOptions.Singleline);
                        qdtad = r.Match(srcString).Value;
                    }
                    else if (dev == "七华 连续式")
                    {
                        // Keeps the text between the first and second "+", then cuts it at the
                        // first "N".
                        srcString = srcString.Split(new string[] { "+" }, StringSplitOptions.RemoveEmptyEntries)[1];
                        srcString = srcString.Split(new string[] { "N" }, StringSplitOptions.RemoveEmptyEntries)[0];
                        Regex r = new Regex(@"(-?\d+(\.\d+)?)", RegexOptions.Multiline | RegexOptions.Singleline);
                        qdtad = r.Match(srcString).Value;
                    }
                    else if (dev == "顶尖OS2X")
                    {
                        // Uses the piece after the first "S".
                        srcString = srcString.Split(new string[] { "S" }, StringSplitOptions.RemoveEmptyEntries)[1];
                        Regex r = new Regex(@"(-?\d+(\.\d+)?)", RegexOptions.Multiline | RegexOptions.Singleline);
                        qdtad = r.Match(srcString).Value;
                    }
                    else if (dev == "迪宝G100/G310")
                    {
                        // Takes the second space-separated token as it is, with no regex, so any
                        // non-numeric characters in it reach ConvertToDecimal unchanged.
                        srcString = srcString.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries)[1];
                        qdtad = srcString;
                    }
                    else if (dev == "容大" || dev == "容大协议1")
                    {
                        // Splits on "N". When no N is present, it splits the lower-cased text on
                        // "kg" instead. In both cases the second piece holds the number.
                        string[] srcSSplit = srcString.Split(new string[] { "N" }, StringSplitOptions.RemoveEmptyEntries);
                        if (srcSSplit.Length == 1)
                        {
                            srcSSplit = srcString.ToLower().Split(new string[] { "kg" }, StringSplitOptions.RemoveEmptyEntries);
                        }
                        srcString = srcSSplit[1];
                        Regex r = new Regex(@"(-?\d+(\.\d+)?)", RegexOptions.Multiline | RegexOptions.Singleline);
                        qdtad = r.Match(srcString).Value;
                    }
                    else if (dev == "容大协议2")
                    {
                        // Uses the text after the first "KT".
                        srcString = srcString.Split(new string[] { "KT" }, StringSplitOptions.RemoveEmptyEntries)[1];
                        Regex r = new Regex(@"(-?\d+(\.\d+)?)", RegexOptions.Multiline | RegexOptions.Singleline);
                        qdtad = r.Match(srcString).Value;
                    }
                    else if (dev == "容大Y2机器" || dev == "容大协议2+")
                    {
                        // Takes the text before the first "K" and puts a decimal point after the
                        // first three digits of the match. For example, "012345" becomes
                        // "012.345", which parses to 12.345. A match shorter than three characters
                        // makes Substring throw.
                        srcString = srcString.Split(new string[] { "K" }, StringSplitOptions.RemoveEmptyEntries)[0];
                        Regex r = new Regex(@"(-?\d+(\.\d+)?)", RegexOptions.Multiline | RegexOptions.Singleline);
                        string result = r.Match(srcString).Value;
                        qdtad = decimal.Parse(result.Substring(0, 3) + "." + result.Substring(3)).ToString();
                    }
                    else if (dev == "大华ACS-15Ab")
                    {
                        // Puts a decimal point after the first digit of the first space-separated
                        // token. For example, "12345" becomes 1.2345.
                        srcString = srcString.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries)[0];
                        Regex r = new Regex(@"(-?\d+(\.\d+)?)", RegexOptions.Multiline | RegexOptions.Singleline);
                        string result = r.Match(srcString).Value;
                        qdtad = decimal.Parse(result.Substring(0, 1) + "." + result.Substring(1)).ToString();
                    }
                    else if (dev == "浩顺T-76-70")
                    {
                        var srcS = srcString.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        srcString = string.IsNullOrEmpty(srcS[0]) ? srcS[1] : srcS[0];
                        Regex r = new Regex(@"(-?\d+(\.\d+)?)", RegexOptions.Multiline | RegexOptions.Singleline);
                        string result = r.Match(srcString).Value;
                        // Uses one integer digit when the first token is four characters long,
                        // otherwise two. For example, first token "1234" gives 1.234, and "01234"
                        // gives "01.234", which is 1.234.
                        int intDigits = string.IsNullOrEmpty(srcS[0]) || srcS[0].Length == 4 ? 1 : 2;
                        qdtad = decimal.Parse(result.Substring(0, intDigits) + "." + result.Substring(intDigits)).ToString();
                    }
                    else if (dev == "映拓GL-A622")
                    {
                        var srcS = srcString.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        // The trailing space is stripped before the checksum test. A frame that
                        // fails the test is skipped, and the next DataReceived event re-reads the
                        // port.
                        if (!WeightReader.checkSum(srcString.Substring(0, hexString.Length - 1)))
                        {
                            return;
                        }
                        // Tokens 6 to 8 are joined into one hex integer and divided by 1000. For
                        // example, "00 30 39" gives 0x3039 = 12345, which is 12.345. A minus sign
                        // is prefixed when token 5 is not "00" and tokens 0 and 1 are "55" and
                        // "AA".
                        string demical = ((srcS[5] != "00" && srcS[0] == "55" && srcS[1] == "AA") ? "-" : "") + (Convert.ToDecimal(Convert.ToInt32(srcS[6] + srcS[7] + srcS[8], 16)) / 1000).ToString();
                        qdtad = demical;
                    }
                    else
                    {
                        // Any model string not matched above is parsed like the first branch, from
                        // the text between the first and second "kg".
                        srcString = srcString.Split(new string[] { "kg" }, StringSplitOptions.RemoveEmptyEntries)[1];
                        Regex r = new Regex(@"(-?\d+(\.\d+)?)", RegexOptions.Multiline | RegexOptions.Singleline);
                        qdtad = r.Match(srcString).Value;
                    }
                    // An empty match keeps the previous weight.
                    if (string.IsNullOrEmpty(qdtad))
                    {
                        return;
                    }
                    //系数
                    decimal value = qdtad.ConvertToDecimal(1);
                    // For example, a reading of 1.2345 with factor 2 gives 2.469.
                    if (WeightDevSPValue > 0)
                    {
                        value = qdtad.ConvertToDecimal(1) * WeightDevSPValue;
                    }
                    // WtDevRoundOp is used as a numeric format string, and the formatted text is
                    // parsed back. For example, 2.469 with "0.00" gives 2.47.
                    if (!WtDevRoundOp.IsNullOrEmpty())
                    {
                        //保留小数位数
                        value = value.ToString(WtDevRoundOp).ConvertToDecimal(1);
                    }
                    // weightValue is a static field written from the port's event thread and read
                    // elsewhere without a lock.
                    if (weightValue != value)
                    {
                        weightValue = value;
                    }
                }
            }
            catch (Exception ex)
            {
                _DebugLog.Insert("称重失败catch:" + ex.Message);
            }
        }

        /// <summary>
        /// 获取重量
        /// </summary>
        /// <param name="WeightDevType"></param>
        /// <param name="WeightDevCom"></param>
        /// <param name="WeightDevRate"></param>
        /// <param name="WtDevRoundOp"></param>
        /// <param name="WeightDevSPValue"></param>
        /// <returns></returns>
        public static Rslt<decimal> GetWeight(string WeightDevType, string WeightDevCom, string WeightDevRate, string WtDevRoundOp, decimal WeightDevSPValue)
        {
            // The parameters hide the static fields of the same names, so this manual read uses
            // only the values passed in and never touches the continuous-read port or weightValue.
            if (string.IsNullOrEmpty(WeightDevType))
            {
                return new Rslt<decimal>().BizErrorRslt("未设置取重秤型号", 0);
            }
            if (string.IsNullOrEmpty(WeightDevCom))
            {
                return new Rslt<decimal>().BizErrorRslt("未配置取重秤端口", 0);
            }
            WeightReader reader = new WeightReader();
            try
            {
                // 300 is the lowest value the reader's Speed setter accepts. The reader waits that
                // many milliseconds before each port read.
                var openRslt = reader.InitCom(WeightDevCom, WeightDevRate.ConvertToInt(9600), 300);
                if (!openRslt.IsDefaultBizSuccess)
                {
                    return new Rslt<decimal>().BizErrorRslt(openRslt.Message, 0);
                }
                //重量数据
                WeightInformation info = reader.ReadInfo(WeightDevType);
                // An empty WData covers both "no bytes received" and a decode failure, because the
                // reader's decoder returns an empty string on error.
                if (!string.IsNullOrEmpty(info.WData))
                {
                    _DebugLog.Insert("手动取重info：" + JsonConvert.SerializeObject(info));
                    _DebugLog.Insert("手动取重值：" + info.WData);
                    //系数
                    decimal result = info.WData.ConvertToDecimal(1);
                    if (WeightDevSPValue > 0)
                    {
                        result = result * WeightDevSPValue;
                    }
                    if (!WtDevRoundOp.IsNullOrEmpty())
                    {
                        //保留小数位数
                        result = result.ToString(WtDevRoundOp).ConvertToDecimal(1);
                    }
                    return new Rslt<decimal>().BizSuccessRslt("手动取重成功", result);
                }
                else
                {
                    return new Rslt<decimal>().BizErrorRslt("手动取重失败，请查看参数配置是否正确", 0);
                }
            }
            catch (Exception ex)
            {
                return new Rslt<decimal>().BizErrorRslt("手动取重失败：" + ex.Message, 0);
            }
            finally
            {
                // Closes the reader's port on every path, including the early error return after
                // InitCom.
                reader.Dispose();
            }
        }
    }
}
