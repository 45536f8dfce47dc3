/*
 * Drives a serial-attached customer display by building command frames as hex text, converting
 * them to bytes and writing them to the given SerialPort. Each band writer, WriteTitle through
 * WriteOrderRemark, first blanks a horizontal band with ClearDiv and then draws centered text into
 * it with WriteTxt, so leftover text from a longer earlier message is wiped. Text passes through
 * ResetString for trimming and padding, GetHexStr for GB2312 encoding and GetSendStr for framing,
 * while GetColorHexStr packs colors. The screen size, character cell and two colors are shared
 * static fields used by every frame. Exceptions during writes are logged and swallowed rather than
 * thrown.
 */
using System;
using System.IO.Ports;
using System.Text;
using System.Drawing;
using JalriTia.Extension;

namespace Tools.GuestDisplays {
    /// <summary>
    /// 35寸客显
    /// </summary>
    public class GHPOS35 {
        //设置字体枚举 左 中 右
        public enum FontDisplayStyle { Left, Center, Right }

        #region 属性
        //背景色
        private static Color myBackColor = Color.Blue;
        //字体色
        private static Color myFontColor = Color.FromArgb(255, 255, 0);
        //客显区域大小 宽度 高度
        private static int displayWidth = 479;
        /// <summary>
        /// These are the right and bottom edge coordinates: ResetString measures the available
        /// width from displayWidth, and SetAllBackColor clears from (0,0) to (displayWidth,
        /// displayHeight).
        /// </summary>
        private static int displayHeight = 319;
        //一个字/汉字的大小 宽度 高度
        private static int baseByteWidth = 12;
        /// <summary>
        /// Pixel size of one byte of text at scale 1; ResetString multiplies baseByteWidth by
        /// fontSizeX, and the band heights use baseByteHeight times fontSizeY.
        /// </summary>
        private static int baseByteHeight = 24;
        #endregion

        /// <summary>
        /// 写区域1 标题
        /// </summary>
        public static void WriteTitle(SerialPort custDisplayerPort, string title, int fontSizeX = 2, int fontSizeY = 2) {
            // The band runs from y 20 to 25 + 24*fontSizeY - 5, so with the default scale 2 it
            // clears rows 20 to 68, enough for one 48-pixel line.
            ClearDiv(custDisplayerPort, new Point(0, 20), new Point(displayWidth, (25 + baseByteHeight * fontSizeY - 5)));
            // The text drawn is TDConfig.PrintTitle; the title argument only decides whether
            // anything is drawn after the band is cleared.
            if (!title.IsNullOrEmpty()) { WriteTxt(custDisplayerPort, myFontColor, TDConfig.PrintTitle, 0, 0, 0, 20, fontSizeX, fontSizeY, FontDisplayStyle.Center); }
        }

        public static void WriteWelcome(SerialPort custDisplayerPort, string title, int fontSizeX = 2, int fontSizeY = 2) {
            // Shares the band at y 100 with WriteOrderAmt, so a welcome and an order total replace
            // each other; at scale 2 the cleared rows are 100 to 148.
            ClearDiv(custDisplayerPort, new Point(0, 100), new Point(displayWidth, (105 + baseByteHeight * fontSizeY - 5)));
            if (!title.IsNullOrEmpty()) { WriteTxt(custDisplayerPort, myFontColor, title, 0, 0, 0, 100, fontSizeX, fontSizeY, FontDisplayStyle.Center); }
            // Passing empty strings blanks the payment and remark bands without writing text,
            // because both methods skip WriteTxt on empty input.
            WritePayMent(custDisplayerPort, "");
            WriteOrderRemark(custDisplayerPort, "");
        }

        public static void WriteOrderAmt(SerialPort custDisplayerPort, Color fontColor, decimal orderAmt, int fontSizeX = 2, int fontSizeY = 2) {
            ClearDiv(custDisplayerPort, new Point(0, 100), new Point(displayWidth, (105 + baseByteHeight * fontSizeY - 5)));
            // A zero or negative total leaves the band blank; 12.5 is shown as 合计：12.50 because of
            // the F2 format.
            if (orderAmt > 0) {
                WriteTxt(custDisplayerPort, fontColor, "合计：" + orderAmt.ToString("F2"), 0, 0, 0, 100, fontSizeX, fontSizeY, FontDisplayStyle.Center);
            }
            WritePayMent(custDisplayerPort, "");
            WriteOrderRemark(custDisplayerPort, "");
        }

        /// <summary>
        /// Default width scale 1 and height scale 2 give 12-by-48 cells; the cleared band is rows
        /// 180 to 228.
        /// </summary>
        public static void WritePayMent(SerialPort custDisplayerPort, string payStr, int fontSizeX = 1, int fontSizeY = 2) {
            ClearDiv(custDisplayerPort, new Point(0, 180), new Point(displayWidth, (185 + baseByteHeight * fontSizeY - 5)));
            if (!payStr.IsNullOrEmpty()) { WriteTxt(custDisplayerPort, myFontColor, payStr, 0, 0, 0, 180, fontSizeX, fontSizeY, FontDisplayStyle.Center); }
        }

        public static void WriteOrderRemark(SerialPort custDisplayerPort, string title, int fontSizeX = 1, int fontSizeY = 2) {
            ClearDiv(custDisplayerPort, new Point(0, 260), new Point(displayWidth, (265 + baseByteHeight * fontSizeY - 5)));
            // y 260 is passed as high 1 and low 5 because the coordinate split used throughout
            // divides by 255, matching the 1 and 5 that ClearDiv produces for this band's top
            // edge.
            if (!title.IsNullOrEmpty()) { WriteTxt(custDisplayerPort, myFontColor, title, 0, 0, 1, 5, fontSizeX, fontSizeY, FontDisplayStyle.Center); }
        }

        #region 写入/清空内容
        /// <summary>
        /// 写文字并设置风格
        /// </summary>
        /// <param name="custDisplayerPort">客显串口</param>
        /// <param name="fontColor">字体颜色</param>
        /// <param name="sendStr">客显字符串</param>
        /// <param name="xH">区域左上角点x坐标值/256取商   0-177</param>
        /// <param name="xL">区域左上角点x坐标值/256取余   000-005</param>
        /// <param name="yH">区域左上角点y坐标值/256取商   000-004</param>
        /// <param name="yL">区域左上角点y坐标值/256取余   00-077</param>
        /// <param name="fontSizeX">X方向字符放大倍数</param>
        /// <param name="fontSizeY">Y方向字符放大倍数</param>
        /// <param name="fontDisplayStyle">字符的格式（左0，中1，右2）</param>
        public static void WriteTxt(SerialPort custDisplayerPort, Color fontColor, string sendStr, int xH = 0, int xL = 0, int yH = 0, int yL = 0, int fontSizeX = 1, int fontSizeY = 1, FontDisplayStyle fontDisplayStyle = FontDisplayStyle.Left) {
            try {
                // GetSendStr returns space-separated hex text; StrToHexByte turns it into raw
                // bytes before the single Write call.
                byte[] buff = StrToHexByte(GetSendStr(sendStr, myBackColor, fontColor, xH, xL, yH, yL, fontSizeX, fontSizeY, fontDisplayStyle));
                custDisplayerPort.Write(buff, 0, buff.Length);
            } catch (Exception ex) {
                // Errors are only logged, so callers cannot tell whether the display was updated.
                _ErrorLog.Insert("客显写信息\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// 清屏
        /// </summary>
        public static void ClearDiv(SerialPort custDisplayerPort, Point startPoint, Point endPoint) {
            try {
                // Fills the rectangle between the two corners with myBackColor; GetAllBackColorStr
                // encodes the corners.
                byte[] buff = StrToHexByte(GetAllBackColorStr(startPoint, endPoint, myBackColor));
                custDisplayerPort.Write(buff, 0, buff.Length);
            } catch (Exception ex) {
                _ErrorLog.Insert("设置客显背景\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// 设置整个屏幕背景色
        /// </summary>
        /// <param name="custDisplayerPort">客显串口</param>
        public static void SetAllBackColor(SerialPort custDisplayerPort) {
            try {
                // Sends the same frame as ClearDiv, with the rectangle spanning the whole 479 by
                // 319 area.
                byte[] buff = StrToHexByte(GetAllBackColorStr(new Point(0, 0), new Point(displayWidth, displayHeight), myBackColor));
                custDisplayerPort.Write(buff, 0, buff.Length);
            } catch (Exception ex) {
                _ErrorLog.Insert("设置客显背景\r\n" + ex.Message);
            }
        }
        #endregion

        #region 转换字符串内容
        /// <summary>
        /// 字符串转换成字节
        /// </summary>
        private static byte[] StrToHexByte(string hexString) {
            //判断字符串长度是否为奇数，如是则补空
            hexString = hexString.Replace(" ", "");
            // Spaces are removed first so every two characters form one byte, e.g. "1B 08" becomes
            // bytes 0x1B and 0x08.
            if ((hexString.Length % 2) != 0) {
                hexString += " ";
            }
            byte[] returnBytes = new byte[hexString.Length / 2];
            for (int i = 0; i < returnBytes.Length; i++) {
                // Each character pair is parsed as base 16.
                returnBytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            }
            return returnBytes;
        }

        /// <summary>
        /// 字符串转换成字符
        /// </summary>
        private static string GetHexStr(string voicestr) {
            //判断字符串长度是否为奇数，如是则补空
            if (voicestr.Length % 2 != 0) {
                // Padding is decided by character count, before the text is encoded to GB2312
                // bytes.
                voicestr += " ";
            }
            byte[] b1 = Encoding.GetEncoding("gb2312").GetBytes(voicestr);
            string str = "";
            for (int i = 0; i < b1.Length; i++) {
                // Each byte is appended as uppercase hex via {0:X} with no separator, forming the
                // text part of the frame.
                str += string.Format("{0:X}", b1[i]);
            }
            return str;
        }

        #region 获取字符串
        /// <summary>
        /// 返回字符串
        /// </summary>
        private static string GetSendStr(string sendStr, Color backColor, Color fontColor, int xH = 0, int xL = 0, int yH = 0, int yL = 0, int fontSizeX = 1, int fontSizeY = 1, FontDisplayStyle fontDisplayStyle = FontDisplayStyle.Center) {
            // Available width is displayWidth minus the start x rebuilt from the 255-based split;
            // every caller here passes 0 and 0, so text is fit into 479 pixels.
            sendStr = ResetString(sendStr, (displayWidth - 255 * xH - xL), fontSizeX, fontDisplayStyle);
            sendStr = GetHexStr(sendStr);
            // Field order: a fixed two-byte command, x high/low, y high/low, width and height
            // scales, font color and back color in two bytes each, the encoded text, then a fixed
            // two-byte terminator. Each integer field is GetIntHexStr output.
            return "1B 08"
                    + " " + GetIntHexStr(xH)
                    + " " + GetIntHexStr(xL)
                    + " " + GetIntHexStr(yH)
                    + " " + GetIntHexStr(yL)
                    + " " + GetIntHexStr(fontSizeX)
                    + " " + GetIntHexStr(fontSizeY)
                    + " " + GetColorHexStr(fontColor)
                    + " " + GetColorHexStr(backColor)
                    + " " + sendStr
                    + " " + "0D 0A";
        }

        /// <summary>
        /// 返回清屏的字符串
        /// </summary>
        private static string GetAllBackColorStr(Point startPoint, Point endPoint, Color backColor) {
            // Each coordinate becomes a high and a low part: values up to 255 give 0 and the
            // value, while larger ones give value/255 and the remainder, so 479 gives 1 and 224,
            // and 308 gives 1 and 53.
            return "1B 0D"
                + " " + GetIntHexStr(startPoint.X > 255 ? (startPoint.X / 255) : 0)
                + " " + GetIntHexStr(startPoint.X > 255 ? (startPoint.X - (255 * (startPoint.X / 255))) : startPoint.X)
                + " " + GetIntHexStr(startPoint.Y > 255 ? (startPoint.Y / 255) : 0)
                + " " + GetIntHexStr(startPoint.Y > 255 ? (startPoint.Y - (255 * (startPoint.Y / 255))) : startPoint.Y)
                + " " + GetIntHexStr(endPoint.X > 255 ? (endPoint.X / 255) : 0)
                + " " + GetIntHexStr(endPoint.X > 255 ? (endPoint.X - (255 * (endPoint.X / 255))) : endPoint.X)
                + " " + GetIntHexStr(endPoint.Y > 255 ? (endPoint.Y / 255) : 0)
                + " " + GetIntHexStr(endPoint.Y > 255 ? (endPoint.Y - (255 * (endPoint.Y / 255))) : endPoint.Y)
                + " " + GetColorHexStr(backColor);
        }
        #endregion

        #region 转换颜色
        /// <summary>
        /// 格式化颜色
        /// red 5位
        /// green 6位
        /// blue 5位
        /// </summary>
        private static string GetColorHexStr(Color color) {
            // Keeps the top 5, 6 and 5 bits of red, green and blue to pack a 16-bit color.
            string r = Convert.ToString(color.R, 2).PadLeft(8, '0').Substring(0, 5);
            string g = Convert.ToString(color.G, 2).PadLeft(8, '0').Substring(0, 6);
            string b = Convert.ToString(color.B, 2).PadLeft(8, '0').Substring(0, 5);
            // Example: the font color (255,255,0) gives 11111 111111 00000 = FFE0, and Color.Blue
            // gives 001F, where PadLeft widens GetIntHexStr's "1F" to four digits.
            return GetIntHexStr(Convert.ToInt32(r + g + b, 2)).PadLeft(4, '0');
        }

        /// <summary>
        /// 得到2位的字符串
        /// </summary>
        private static string GetIntHexStr(int val) {
            // Pads uppercase hex to an even number of digits so it parses as whole bytes: 5
            // becomes "05", 224 becomes "E0" and 256 becomes "0100".
            string hex = string.Format("{0:X}", val);
            if ((hex.Length % 2) == 0) {
                return hex;
            } else {
                return "0" + hex;
            }
        }
        #endregion

        #region 显示风格

        /// <summary>
        /// 格式化字符串
        /// </summary>
        private static string ResetString(string resetStr, int divLength, int fontSizeX = 1, FontDisplayStyle fontDisplayStyle = FontDisplayStyle.Center) {
            // One byte of text occupies baseByteWidth times fontSizeX pixels, which is 24 at scale
            // 2.
            int baseWidth1 = baseByteWidth * fontSizeX;
            int byteCount1 = Encoding.Default.GetByteCount(resetStr);

            // Drops characters from the end until the byte count times the cell width fits
            // divLength; at scale 2 and width 479, at most 19 bytes remain, since 19*24 = 456.
            while (divLength < (baseWidth1 * byteCount1)) {
                resetStr = resetStr.Substring(0, resetStr.Length - 1);
                byteCount1 = Encoding.Default.GetByteCount(resetStr);
            }

            // Counts the leftover whole cells; e.g. seven ASCII bytes at scale 2 use 168 pixels
            // and leave (479-168)/24 = 12 cells.
            int spaceCount = (divLength - baseWidth1 * byteCount1) / baseWidth1;
            switch (fontDisplayStyle) {
                case FontDisplayStyle.Left:
                    return resetStr;

                case FontDisplayStyle.Center:
                    // Center splits the leftover cells evenly, 6 spaces on each side in that
                    // example; an odd count leaves one cell unused.
                    resetStr = resetStr.PadLeft((resetStr.Length + spaceCount / 2));
                    resetStr = resetStr.PadRight((resetStr.Length + spaceCount / 2));
                    return resetStr;

                case FontDisplayStyle.Right:
                    // Right places all leftover cells as leading spaces.
                    resetStr = resetStr.PadLeft((resetStr.Length + spaceCount));
                    return resetStr;
                default:
                    return resetStr;
            }
        }
        #endregion
        #endregion
    }
}
