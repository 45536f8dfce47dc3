/*
 * Performs one-shot weight reads from a scale, either on a serial port or, for one model string,
 * through a native library call. InitCom must run first to create and open the port. ReadInfo then
 * waits the configured buffer time, drains the buffered bytes and decodes them by model string
 * into weight text, retrying the port read once if nothing usable arrived. Dispose closes the port
 * and raises the Closing flag during the close. checkSum is also used by WeightHelper's receive
 * handler to validate hex frames.
 */
using System;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.IO.Ports;
using System.Text;
using CL.BaseModel;
using System.Linq;

namespace Tools.Weight
{
    public class WeightReader : IDisposable
    {
        /// <summary>
        /// Milliseconds ReadCom sleeps before reading. The Speed setter keeps it at 300 or more.
        /// </summary>
        private int _speed = 300;//串口读取缓冲时间

        DllClass.SensorInfo sendorinfo;
        DllClass.IS1Info is1Info;

        private SerialPort sp;
        /// <summary>
        /// Listening is true while ReadCom runs. Closing is true only during Dispose's Close call,
        /// and it makes ReadCom return "0" without reading.
        /// </summary>
        private bool Listening;
        private bool Closing;

        #region iSmart
        /// <summary>
        /// Resolved from pos_ad_dll.dll at the first call. If the library cannot be loaded, the
        /// call throws, and getiSmartEvoWeightData catches it.
        /// </summary>
        [DllImport("pos_ad_dll.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "read_standard_stdcall", CharSet = CharSet.Ansi)]
        public static extern int read_standard_stdcall(byte[] str);
        #endregion

        //设置读取缓冲时间
        public int Speed
        {
            get
            {
                return _speed;
            }
            set
            {
                // A value under 300 throws. Because InitCom sets Speed through this setter, such a
                // value becomes an error result there.
                if (value < 300)
                    throw new Exception("串口读取缓冲时间不能小于300毫秒!");
                _speed = value;
            }
        }
        /// <summary>
        /// 打开串口（默认串口速度)
        /// </summary>
        /// <param name="PortName">串口名字</param>
        /// <returns></returns>
        public Rslt<string> InitCom(string PortName)
        {
            // Uses 9600 baud and the minimum 300 ms buffer time.
            return InitCom(PortName, 9600, 300);
        }
        public Rslt<string> InitCom(string PortName, int BaudRate, int Speed)
        {
            try
            {
                string[] port = SerialPort.GetPortNames();
                sp = new SerialPort(PortName, BaudRate, Parity.None, 8);
                // Same line settings as WeightHelper.WeightInit, but with doubled read and write
                // timeouts.
                sp.ReceivedBytesThreshold = 10;
                //设置数据流控制.
                sp.Handshake = Handshake.RequestToSend;
                //设置无奇偶校验位
                sp.Parity = Parity.None;
                //设置一个停止位
                sp.StopBits = StopBits.One;
                sp.ReadTimeout = 600;
                sp.WriteTimeout = 1200;
                // Set before Open, so an invalid Speed throws before the port is opened.
                this.Speed = Speed;
                // Skips Open while Dispose is closing the port.
                if (!sp.IsOpen && !Closing)
                {
                    sp.Open();
                }

                return new Rslt<string>().BizSuccessRslt("成功打开串口", null);
            }
            catch (Exception ee)
            {
                // Failures are logged and returned as an error result instead of thrown. GetWeight
                // passes the message on.
                _ErrorLog.Insert($"打开串口取重：", ee.Message);
                return new Rslt<string>().BizErrorRslt(ee.Message, null);
            }
        }
        //读取重量数据函数
        public WeightInformation ReadInfo(string name)
        {
            try
            {
                //重量数据
                WeightInformation info = new WeightInformation();
                // This model string reads through the native library instead of the port, even
                // though the caller has already opened the port.
                if (name == "iSmart-Evo")
                {
                    info.WData = getiSmartEvoWeightData();
                }
                else
                {
                    //串口数据
                    string srcString = ReadCom(name);
                    // One retry. An empty result from no buffered data, a failed checksum or a
                    // read error gets a second wait-and-read cycle before decoding.
                    if (string.IsNullOrEmpty(srcString))
                    {
                        srcString = ReadCom(name);
                    }
                    // DecodeWeightData returns an empty string on any parse failure, and GetWeight
                    // reports that as a failed read.
                    info.WData = DecodeWeightData(srcString, name);
                }
                return info;
            }
            catch (Exception ex)
            {
                _ErrorLog.Insert($"ReadInfo 读取取重catch：", ex.Message);
                // Rethrows after logging, so GetWeight's catch builds the error result.
                throw;
            }
        }

        //从串口读数据
        private string ReadCom(string name)
        {
            // Returns "0" rather than an empty string, so ReadInfo does not retry while Dispose is
            // closing the port.
            if (Closing)// 关闭串口-等待 Closing = false
                return "0";
            try
            {
                if (sp.IsOpen)
                {
                    Listening = true;
                    // Waits so a whole frame can accumulate. The read below takes only what is
                    // buffered, so with no data the method returns an empty string.
                    Thread.Sleep(_speed);
                    int bytesLength = sp.BytesToRead;
                    string hexString = string.Empty;
                    if (bytesLength > 0)
                    {
                        Byte[] bytes = new Byte[bytesLength];
                        sp.Read(bytes, 0, bytesLength);
                        // Same hex conversion as WeightHelper's handler: at most 10 bytes, each as
                        // two uppercase hex digits plus a trailing space.
                        if (name == "映拓GL-A622")
                        {
                            var builder = new StringBuilder();
                            int count = 0;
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
                            // A frame that fails the checksum yields an empty string, so the
                            // caller's single retry reads the next frame.
                            if (!checkSum(hexString.Substring(0, hexString.Length - 1)))
                            {
                                return "";
                            }
                        }
                        else
                        {
                            hexString = Encoding.ASCII.GetString(bytes);
                        }
                        // This throw is caught by the catch below, which logs it and falls through
                        // to return an empty string.
                        if (hexString == "")
                            throw new Exception("串口读取数据为空，参数设置是否正确!");
                        return hexString;
                    }
                }
            }
            catch (Exception ex)
            {
                _ErrorLog.Insert($"错误：", ex.Message);
            }
            finally
            {
                Listening = false; //  我用完-p可以关闭串口了
            }
            return "";
        }
        /// <summary>
        /// Expects space-separated hex tokens with no trailing space. The header test rejects the
        /// frame at once only when token 0 is not "55" and token 1 is not "AA". Otherwise every
        /// token between the first two and the last is summed, and the sum's low byte must equal
        /// the last token. For example, in "55 AA 01 02 03 06", 1+2+3 = 6 matches 0x06, and a sum
        /// of 300 would be compared as 300 % 256 = 44. A non-hex token makes int.Parse throw to the
        /// caller.
        /// </summary>
        public static bool checkSum(string val)
        {
            string[] vals = val.Split(' ');
            if (vals.Length > 1 && vals[0] != "55" && vals[1] != "AA")
            {
                return false;
            }
            int sum = 0;
            for (int i = 0; i < vals.Length; i++)
            {
                if (i != 0 && i != 1 && i != vals.Length - 1)
                {
                    var hex_sum = int.Parse(vals[i], System.Globalization.NumberStyles.HexNumber);
                    sum = sum + hex_sum;
                }
            }
            var sum1 = int.Parse(vals[vals.Length - 1], System.Globalization.NumberStyles.HexNumber);
            if (sum > 255)
            {
                if (sum % 256 == sum1)
                {
                    return true;
                }
                return false;
            }
            else
            {
                if (sum == sum1)
                {
                    return true;
                }
                return false;
            }
        }
        //解码值
        private string DecodeValue(string head, int intervalLen, int valueLen, string src)
        {
            // Returns valueLen characters starting intervalLen past the first occurrence of head.
            // For example, head "PCS" with interval 3 and length 9 on "PCS123456789" returns
            // "123456789". If head is absent, IndexOf gives -1 and the offset counts from -1.
            int i = src.IndexOf(head);

            return src.Substring(i + intervalLen, valueLen);
        }

        //解码重量数据
        private string DecodeWeightData(string srcString, string name)
        {
            // These branches follow WeightHelper's receive handler but are not identical. Some
            // model strings accepted there fall through to the final "kg" branch here, and the
            // line-split and "S"-split branches use different fallbacks, so compare both before
            // editing either.
            try
            {
                #region 取出结果
                //根据厂家以及型号
                if (name == "智崎/中崎SMART-A18*系列")
                {
                    srcString = srcString.Split(new string[] { "kg" }, StringSplitOptions.RemoveEmptyEntries)[1];
                    Regex r = new Regex(@"(-?\d+(\.\d+)?)", RegexOptions.Multiline | RegexOptions.Singleline);
                    return r.Match(srcString).Value;
                }
                else if (name == "麟罗 ACS-PC")
                {
                    var srcSplit = srcString.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    if (srcSplit.Length == 1)
                    {
                        // Unlike the receive handler, the single-line case here splits only on "S"
                        // and takes the third piece.
                        srcSplit = srcString.Split(new string[] { "S" }, StringSplitOptions.RemoveEmptyEntries);
                    }
                    srcString = srcSplit[2];
                    Regex r = new Regex(@"(-?\d+(\.\d+)?)", RegexOptions.Multiline | RegexOptions.Singleline);
                    return r.Match(srcString).Value;
                }
                else if (name == "七华-A 连续式")
                {
                    srcString = srcString.Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries)[1];
                    srcString = srcString.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries)[1];
                    Regex r = new Regex(@"(-?\d+(\.\d+)?)", RegexOptions.Multiline | RegexOptions.Singleline);
                    return r.Match(srcString).Value;
                }
                else if (name == "七华 连续式")
                {
                    srcString = srcString.Split(new string[] { "+" }, StringSplitOptions.RemoveEmptyEntries)[1];
                    srcString = srcString.Split(new string[] { "N" }, StringSplitOptions.RemoveEmptyEntries)[0];
                    Regex r = new Regex(@"(-?\d+(\.\d+)?)", RegexOptions.Multiline | RegexOptions.Singleline);
                    return r.Match(srcString).Value;
                }
                else if (name == "顶尖OS2X")
                {
                    // Splits on "S", or on "U" when no S is present, and takes the second piece.
                    var srcSplit = srcString.Split(new string[] { "S" }, StringSplitOptions.RemoveEmptyEntries);
                    if (srcSplit.Length == 1)
                    {
                        srcSplit = srcString.Split(new string[] { "U" }, StringSplitOptions.RemoveEmptyEntries);
                    }
                    srcString = srcSplit[1];
                    // This pattern also accepts a doubled minus sign at the start of the match.
                    Regex r = new Regex(@"(-?-?\d+(\.\d+)?)", RegexOptions.Multiline | RegexOptions.Singleline);
                    return r.Match(srcString).Value;
                }
                else if (name == "迪宝G100/G310")
                {
                    srcString = srcString.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries)[1];
                    return srcString;
                }
                else if (name == "容大")
                {
                    string[] srcSSplit = srcString.Split(new string[] { "N" }, StringSplitOptions.RemoveEmptyEntries);
                    if (srcSSplit.Length == 1)
                    {
                        srcSSplit = srcString.ToLower().Split(new string[] { "kg" }, StringSplitOptions.RemoveEmptyEntries);
                    }
                    srcString = srcSSplit[1];
                    Regex r = new Regex(@"(-?\d+(\.\d+)?)", RegexOptions.Multiline | RegexOptions.Singleline);
                    return r.Match(srcString).Value;
                }
                else if (name == "容大协议2")
                {
                    srcString = srcString.Split(new string[] { "KT" }, StringSplitOptions.RemoveEmptyEntries)[1];
                    Regex r = new Regex(@"(-?\d+(\.\d+)?)", RegexOptions.Multiline | RegexOptions.Singleline);
                    return r.Match(srcString).Value;
                }
                else if (name == "容大Y2机器")
                {
                    srcString = srcString.Split(new string[] { "K" }, StringSplitOptions.RemoveEmptyEntries)[0];
                    Regex r = new Regex(@"(-?\d+(\.\d+)?)", RegexOptions.Multiline | RegexOptions.Singleline);
                    var result = r.Match(srcString).Value;
                    // Same three-integer-digit insertion as the receive handler: "012345" gives
                    // 12.345.
                    return decimal.Parse(result.Substring(0, 3) + "." + result.Substring(3)).ToString();
                }
                else if (name == "大华ACS-15Ab")
                {
                    srcString = srcString.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries)[0];
                    Regex r = new Regex(@"(-?\d+(\.\d+)?)", RegexOptions.Multiline | RegexOptions.Singleline);
                    var result = r.Match(srcString).Value;
                    return decimal.Parse(result.Substring(0, 1) + "." + result.Substring(1)).ToString();
                }
                else if (name == "浩顺T-76-70")
                {
                    var srcS = srcString.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    srcString = string.IsNullOrEmpty(srcS[0]) ? srcS[1] : srcS[0];
                    Regex r = new Regex(@"(-?\d+(\.\d+)?)", RegexOptions.Multiline | RegexOptions.Singleline);
                    var result = r.Match(srcString).Value;
                    int intDigits = string.IsNullOrEmpty(srcS[0]) || srcS[0].Length == 4 ? 1 : 2;
                    return decimal.Parse(result.Substring(0, intDigits) + "." + result.Substring(intDigits)).ToString();
                }
                else if (name == "映拓GL-A622")
                {

                    var srcS = srcString.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    // Same sign and hex rule as the receive handler. The frame has already passed
                    // checkSum inside ReadCom.
                    var demical = ((srcS[5] != "00" && srcS[0] == "55" && srcS[1] == "AA") ? "-" : "") + (Convert.ToDecimal(Convert.ToInt32(srcS[6] + srcS[7] + srcS[8], 16)) / 1000).ToString();
                    var demical1 = "";
                    foreach (var item in srcS)
                    {
                        demical1 += item;
                    }
                    return demical;
                }
                else
                {
                    // Unmatched model strings use the text between the first and second "kg".
                    srcString = srcString.Split(new string[] { "kg" }, StringSplitOptions.RemoveEmptyEntries)[1];
                    Regex r = new Regex(@"(-?\d+(\.\d+)?)", RegexOptions.Multiline | RegexOptions.Singleline);
                    return r.Match(srcString).Value;
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Every decode error, such as a missing split piece or a short Substring, is
                // logged here and turned into an empty string instead of propagating.
                _ErrorLog.Insert($"错误：", ex.Message);
                return "";
            }

        }

        /// <summary>
        /// Reads one sample from the native library into a 32-byte buffer. A return of 240 is
        /// treated as success: byte 0 holds flag bits, and bytes 1 onward hold text split on 'P'
        /// into net and tare. An unstable reading (bit 0 clear) returns "0", and a stable one with
        /// bit 2 set returns net minus tare. Any other return code leaves netWeight at "0". The
        /// status text is built in each case but reaches the log only in the catch.
        /// </summary>
        private string getiSmartEvoWeightData()
        {
            int ret = 0;
            byte[] buf = new byte[32];
            string status = null;
            string netWeight = "0";
            string tareWeight = "0";
            try
            {
                ret = read_standard_stdcall(buf);
                if (-2 == ret)
                {
                    status = "过载";
                }
                else if (-1 == ret)
                {
                    status = "欠载";
                }
                else if (240 == ret)
                {
                    status = "成功";
                    byte buf1 = buf[0];
                    // The text covers every remaining buffer byte, so tareWeight is the piece
                    // between the first and second 'P', or runs to the buffer's end if there is
                    // only one P.
                    var data = System.Text.UTF8Encoding.Default.GetString(buf, 1, buf.Length - 1);
                    netWeight = data.Split('P')[0];
                    tareWeight = data.Split('P')[1];
                    if (1 == (buf1 & 1))
                        status = status + "稳定";
                    else
                    {
                        status = status + "动态";
                        // An unstable reading reports zero weight even when the library returned a
                        // value.
                        netWeight = "0";
                    }
                    if (2 == (buf1 & 2))
                        status = status + "零位";
                    else
                        status = status + "非零位";
                    // Bit 2 means tare is present, and the tare is then subtracted from the net
                    // text of a stable reading.
                    if (4 == (buf1 & 4))
                    {
                        status = status + "有皮重";
                        if (1 == (buf1 & 1))
                            netWeight = (decimal.Parse(netWeight) - decimal.Parse(tareWeight)).ToString();
                    }
                    else
                        status = status + "无皮重";
                }
                else
                    status = "失败";
            }
            catch(Exception ex)
            {
                status = "异常" + ex.Message;
                _ErrorLog.Insert($"失败s：", status);
            }
            return netWeight;
        }

        //解码重量单位
        private string DecodeWeightUnit(string srcString)
        {
            // These fixed-offset decoders all go through DecodeValue. This one takes 2 characters
            // starting 12 characters after the start of "NT,".
            return DecodeValue("NT,", 12, 2, srcString);
        }


        //解码百分比
        private string DecodePercentage(string srcString)
        {
            // Takes 14 characters starting 4 characters after the start of "U.W.".
            return DecodeValue("U.W.", 4, 14, srcString);
        }

        //解码数量数据
        private string DecodeQualityData(string srcString)
        {
            // The quantity digits and the quantity unit both key off the first "PCS", at offsets 3
            // and 12.
            return DecodeValue("PCS", 3, 9, srcString);
        }

        //解码数量单位
        private string DecodeQualityUnit(string srcString)
        {
            return DecodeValue("PCS", 12, 3, srcString);
        }
        #region IDisposable 成员
        ///Dispose方法
        /// 类外部代理该类回收对象时，注意在方法结束后释放资源
        /// 检查代理对象是否已经触发Closing事件，之后才能释放
        public void Dispose()
        {
            // Does nothing when the port was never created or is already closed. Closing is raised
            // only for the duration of Close.
            if (sp != null)
            {
                if (sp.IsOpen)
                {
                    Closing = true;
                    sp.Close();
                    Closing = false; // 安全关闭串口
                }
            }
        }
        #endregion
    }
}
