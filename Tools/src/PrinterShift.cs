/*
 * Prints a receipt-style list of PrintLine entries on a named installed printer. Print stores the
 * list and the paper size in static fields. PrintCustomize, raised by PrintDocument, then lays out
 * each entry as one text line, padding label and value into columns and cutting text wider than
 * the page. SubIndex and SubIndexleft find cut positions, counting multibyte characters as two
 * units. Because this state is static, overlapping Print calls share one list and one page size.
 */
using Models.AIPrint;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;

namespace Tools
{
    public class PrinterShift
    {
        StringReader sr;
        /// <summary>
        /// Paper width and height in hundredths of an inch, copied by Print from the default paper
        /// size and read by PrintCustomize.
        /// </summary>
        private static int w = 0;
        private static int h = 0;

        /// <summary>
        /// Lines of the current job, assigned before pd.Print so the page handler can read them.
        /// </summary>
        private static List<PrintLine> printStrList;
        public static string Print(List<PrintLine> strList, string printerName)
        {
            // The return value is "ok" on success, or otherwise an error message text.
            string result = "ok";
            try
            {
                printStrList = strList;
                PrintDocument pd = new PrintDocument();
                pd.PrintController = new StandardPrintController();//关闭打印进度条
                //获取系统中的打印机名   
                PrinterSettings.StringCollection lstInstalledPrinters = PrinterSettings.InstalledPrinters;
                bool check = false;
                // The name must match an installed printer exactly; otherwise nothing prints and a
                // message is returned.
                foreach (string prn in lstInstalledPrinters)
                {
                    if (printerName == prn)
                    {
                        pd.PrinterSettings.PrinterName = printerName;
                        check = true;
                        break;
                    }
                }
                if (!check)
                {
                    return "未找到您设置得打印机：" + printerName;
                }
                pd.DefaultPageSettings.Margins.Top = 2;
                pd.DefaultPageSettings.Margins.Left = 0;
                int defaultDPIx = pd.DefaultPageSettings.PrinterResolution.X;//每英寸横向点阵数   
                int defaultDPIy = pd.DefaultPageSettings.PrinterResolution.Y;//没英寸纵向点阵数   
                w = pd.DefaultPageSettings.PaperSize.Width;//得到页宽度   
                h = pd.DefaultPageSettings.PaperSize.Height;//得到页高度   
                // The handler reads the static fields set above, so they must be assigned before
                // Print raises PrintPage.
                pd.PrintPage += new PrintPageEventHandler(PrintCustomize);
                pd.Print();
            }
            catch (System.Exception ex)
            {
                result = ex.Message;
            }
            return result;
        }


        private static void PrintCustomize(object sender, PrintPageEventArgs e)
        {
            int lineHeight = 15;
            // Text starts two line heights from the top. Each text line advances y by 15, and a
            // separator line adds another 15 after the rule.
            int y = lineHeight * 2;

            int useWidth = w;
            int startX = 0;

            string strValue;
            foreach (PrintLine pl in printStrList)
            {
                Font font = new Font("黑体", 9);
                StringFormat strFormat = new StringFormat();
                strFormat.Alignment = (pl.AlignType == PrintLine.StringAlign.Center) ? StringAlignment.Center : (pl.AlignType == PrintLine.StringAlign.Right ? StringAlignment.Far : StringAlignment.Near);
                string strLalbel = string.IsNullOrEmpty(pl.Label) ? "" : pl.Label;
                string strValueSub = string.IsNullOrEmpty(pl.Value) ? "" : pl.Value;
                if (!string.IsNullOrEmpty(pl.Label) && !string.IsNullOrEmpty(pl.Value))
                {
                    StringFormat stringFormat = StringFormat.GenericTypographic;
                    stringFormat.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
                    SizeF laberSizeF = e.Graphics.MeasureString(strLalbel, font, PointF.Empty, stringFormat);
                    // The label is shortened one character at a time until it is narrower than two
                    // fifths of the page. For example, with w = 300 it must measure under 120.
                    while (laberSizeF.Width >= (w * 2 / 5))
                    {
                        strLalbel = strLalbel.Substring(0, strLalbel.Length - 1);
                        laberSizeF = e.Graphics.MeasureString(strLalbel, font, PointF.Empty, stringFormat);
                    }

                    SizeF spaceSizeF = e.Graphics.MeasureString(" ", font, PointF.Empty, stringFormat);
                    // Counts the spaces needed to fill the rest of the label column, one fewer
                    // than would fit; a negative count becomes zero.
                    int xblank = (int)Math.Floor((w * 2 / 5 - laberSizeF.Width) / spaceSizeF.Width) - 1;

                    if (xblank < 0)
                    {
                        xblank = 0;
                    }
                    strLalbel += "".PadRight(xblank);


                    SizeF valueSizeF = e.Graphics.MeasureString(strValueSub, font, PointF.Empty, stringFormat);
                    if (pl.AlignType == PrintLine.StringAlign.LeftAndRight)
                    {
                        // For LeftAndRight the value is left-padded so that it ends near the right
                        // edge of the remaining three fifths.
                        xblank = (int)Math.Floor((w * 3 / 5 - valueSizeF.Width) / spaceSizeF.Width) - 1;
                        if (xblank < 0)
                        {
                            xblank = 0;
                        }
                        strValueSub = "".PadRight(xblank) + strValueSub;
                    }

                    strValue = strLalbel + strValueSub;
                }
                else
                {
                    // When the label or the value is empty, only the value is printed; an entry
                    // with just a label therefore becomes a blank line.
                    strValue = pl.Value;
                }
                // Empty text still advances y, which leaves a blank line on the page.
                if (string.IsNullOrEmpty(strValue))
                {
                    y += lineHeight;
                    continue;
                }
                else
                {

                    StringFormat stringFormat = StringFormat.GenericTypographic;
                    stringFormat.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
                    SizeF sizeF = e.Graphics.MeasureString("a", font, PointF.Empty, stringFormat);
                    // Estimates how many units fit across the page from the width of one "a",
                    // minus two, and uses that as SubIndex's budget. For example, w 300 with an
                    // "a" 6 wide gives 48.
                    int maxLength = (int)Math.Floor(w / sizeF.Width) - 2;
                    bool isCut = e.Graphics.MeasureString(strValue, font, PointF.Empty, stringFormat).Width - w > 0;
                    if (pl.FenGeXian)
                    {
                        if (isCut)
                        {
                            int index = SubIndex(strValue, maxLength);
                            strValue = strValue.Substring(0, index);
                            Rectangle rect = new Rectangle((startX == 0 ? e.MarginBounds.Left : startX), y, useWidth, y);
                            e.Graphics.DrawString(strValue, font, Brushes.Black, rect, strFormat);
                        }
                        else
                        {
                            Rectangle rect = new Rectangle(e.MarginBounds.Left, y, useWidth, y);
                            e.Graphics.DrawString(strValue, font, Brushes.Black, rect, strFormat);
                        }
                        y += lineHeight;
                        // The rule spans the whole page width from x 0 and sits one line below the
                        // text.
                        e.Graphics.DrawLine(Pens.Black, 0, y, w, y);
                        y += lineHeight;
                    }
                    else
                    {
                        if (isCut)
                        {
                            int index = SubIndex(strValue, maxLength);
                            strValue = strValue.Substring(0, index);
                            Rectangle rect = new Rectangle((startX == 0 ? e.MarginBounds.Left : startX), y, useWidth, y);
                            e.Graphics.DrawString(strValue, font, Brushes.Black, rect, strFormat);
                        }
                        else
                        {
                            Rectangle rect = new Rectangle((startX == 0 ? e.MarginBounds.Left : startX), y, useWidth, y);
                            e.Graphics.DrawString(strValue, font, Brushes.Black, rect, strFormat);
                        }
                        y += lineHeight;
                    }

                }
            }
            // Everything goes on one page; lines below the page bottom are not carried onto a
            // further page.
            e.HasMorePages = false;
        }
        /// <summary>
        /// Counts one unit per character that the system default encoding writes in one byte, and
        /// two per character it writes in more. Returns how many leading characters fit in max
        /// units. For example, "ab中d" with max 3 counts 1, 2, then 4 &gt; 3, and returns 2. It
        /// returns 0 when the whole text fits without reaching max exactly.
        /// </summary>
        public static int SubIndex(string text, int max)
        {
            if (String.IsNullOrEmpty(text)) return 0;
            int lenMatch = 0;
            for (int i = 0; i < text.Length; i++)
            {
                if (System.Text.Encoding.Default.GetBytes(text.Substring(i, 1)).Length > 1)
                {
                    lenMatch += 2;
                }
                else
                {
                    lenMatch += 1;
                }
                if (lenMatch == max)
                {
                    return i + 1;
                }
                else if (lenMatch > max)
                {
                    return i;
                }
            }
            return 0;
        }

        /// <summary>
        /// Counts in the same way from the end of the text and returns the start index of the
        /// longest suffix that fits. For example, "ab中d" with max 3 counts d as 1 and 中 as 2 more,
        /// reaching 3, and returns 2; the result is 0 when the whole text fits.
        /// </summary>
        public static int SubIndexleft(string text, int max)
        {
            int lenMatch = 0;
            for (int i = text.Length - 1; i >= 0; i--)
            {
                if (System.Text.Encoding.Default.GetBytes(text.Substring(i, 1)).Length > 1)
                {
                    lenMatch += 2;
                }
                else
                {
                    lenMatch += 1;
                }
                if (lenMatch == max)
                {
                    return i;
                }
                else if (lenMatch > max)
                {
                    return i + 1;
                }
            }
            return 0;
        }
    }
}
