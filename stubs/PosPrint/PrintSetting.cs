/* STAND-IN for the receipt printing library PosPrint (PrintSetting.Print), which is not in the
 * repository. It lays out the bill template as plain text lines of a 58mm receipt (32 half-width
 * characters, aligned by spaces) and prints them through Tools.PrinterShift on a printer driver. */
using Models.AIPrint;
using Newtonsoft.Json;
using PosPrint.model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Tools;

namespace PosPrint
{
    /// <summary>
    /// 小票打印
    /// </summary>
    public static class PrintSetting
    {
        /// <summary>
        /// A 58mm receipt holds 32 half-width characters a line; a wide (Chinese) character takes two.
        /// </summary>
        private const int LineWidth = 32;

        /// <summary>
        /// Prints the bill (the JSON of a TblPosBillModel) on each printer; billCount copies each.
        /// Returns "ok", or the first error text. When printedLines is not null, it receives the
        /// laid-out lines once.
        /// </summary>
        public static string Print(string modelJson, List<tblkitPrtInfo> printers, List<PrintLine> printedLines)
        {
            try
            {
                TblPosBillModel bill = JsonConvert.DeserializeObject<TblPosBillModel>(modelJson);
                if (bill == null || bill.Model == null)
                {
                    return "打印内容为空";
                }
                List<PrintLine> lines = Layout(bill);
                if (printedLines != null)
                {
                    printedLines.AddRange(lines);
                }
                if (printers == null || printers.Count == 0)
                {
                    printers = new List<tblkitPrtInfo>() { new tblkitPrtInfo() { billCount = 1, kitInter = "DRV" } };
                }
                foreach (tblkitPrtInfo printer in printers)
                {
                    if (!string.IsNullOrEmpty(printer.kitInter) && printer.kitInter.ToUpper() != "DRV")
                    {
                        return "不支持的打印接口：" + printer.kitInter;
                    }
                    string printerName = string.IsNullOrEmpty(printer.prtIpAddr) ? bill.Model.PrinterName : printer.prtIpAddr;
                    if (string.IsNullOrEmpty(printerName))
                    {
                        return "未设置打印机";
                    }
                    for (int i = 0; i < Math.Max(1, printer.billCount); i++)
                    {
                        string result = PrinterShift.Print(lines, printerName);
                        if (result != "ok")
                        {
                            return result;
                        }
                    }
                }
                return "ok";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Template rows, by area (AreaNo) then itemIndex, join into one line until a row with
        /// LineLF; each row is a cell itemWidth wide (0 = the rest of the line). A line holding a
        /// PosBillCenter item prints once per sold item (under a caption line of the aliases); one
        /// holding a PosBillPayInfo item (or PosBillPayInfo) prints once per payment.
        /// </summary>
        private static List<PrintLine> Layout(TblPosBillModel bill)
        {
            PosBillModel model = bill.Model;
            List<PosBillCenter> items = model.CenterList ?? new List<PosBillCenter>();
            List<PosBillPayInfo> pays = bill.tranPayList ?? new List<PosBillPayInfo>();
            // The root row (itemno = the template name) only names the template.
            List<TblPosBill> rows = (bill.BillList ?? new List<TblPosBill>())
                .Where(r => !string.Equals(r.itemno, model.PosBill, StringComparison.OrdinalIgnoreCase) && !IsNo(r.itemVisible))
                .OrderBy(r => AreaRank(r)).ThenBy(r => r.itemIndex).ToList();

            List<List<TblPosBill>> groups = new List<List<TblPosBill>>();
            List<TblPosBill> group = new List<TblPosBill>();
            foreach (TblPosBill row in rows)
            {
                group.Add(row);
                if (!IsNo(row.LineLF) || row == rows[rows.Count - 1])
                {
                    groups.Add(group);
                    group = new List<TblPosBill>();
                }
            }

            Func<TblPosBill, bool> isItem = r => IsMember(typeof(PosBillCenter), ItemOf(r));
            Func<TblPosBill, bool> isPay = r => IsMember(typeof(PosBillPayInfo), ItemOf(r));
            List<PrintLine> lines = new List<PrintLine>();
            AddBlankLines(lines, model.HeaderEnterCount);
            for (int g = 0; g < groups.Count; g++)
            {
                if (groups[g].Any(isItem))
                {
                    // The run of item lines is printed as a block: captions, then each item.
                    int end = g;
                    while (end + 1 < groups.Count && groups[end + 1].Any(isItem))
                    {
                        end++;
                    }
                    List<List<TblPosBill>> run = groups.GetRange(g, end - g + 1);
                    foreach (List<TblPosBill> rg in run)
                    {
                        if (rg.Any(r => isItem(r) && !string.IsNullOrEmpty(r.itemAlias) && !IsNo(r.ItemAndValue)))
                        {
                            AddLine(lines, rg, r => isItem(r) && !IsNo(r.ItemAndValue) ? r.itemAlias : "");
                        }
                    }
                    foreach (PosBillCenter item in items)
                    {
                        foreach (List<TblPosBill> rg in run)
                        {
                            AddLine(lines, rg, r => isItem(r) ? Value(item, ItemOf(r), r.disFormat) : r.itemAlias);
                        }
                    }
                    g = end;
                }
                else if (groups[g].Any(isPay))
                {
                    foreach (PosBillPayInfo pay in pays.Where(p => !IsChange(p)))
                    {
                        AddLine(lines, groups[g], r => CellText(r, isPay(r) ? PayValue(pay, ItemOf(r), r.disFormat) : BillValue(model, pays, ItemOf(r), r.disFormat)));
                    }
                }
                else
                {
                    List<string> values = groups[g].Select(r => BillValue(model, pays, ItemOf(r), r.disFormat)).ToList();
                    // A line whose items all have no value (e.g. the store address when unset) is left out.
                    if (values.Any(v => v == null || v != ""))
                    {
                        List<TblPosBill> rg = groups[g];
                        AddLine(lines, rg, r => CellText(r, values[rg.IndexOf(r)]));
                    }
                    else
                    {
                        AddMarks(lines, groups[g]);
                    }
                }
            }
            AddBlankLines(lines, model.FooterEnterCount);
            return lines;
        }

        /// <summary>
        /// The item a row prints: its itemno when that names a value, else its itemName.
        /// </summary>
        private static string ItemOf(TblPosBill row)
        {
            string no = (row.itemno ?? "").ToUpper();
            if (IsMember(typeof(PosBillCenter), no) || IsMember(typeof(PosBillPayInfo), no) || IsBillValue(no)
                || no == "POSBILLCHANGEAMT" || no == "POSBILLMBINFO")
            {
                return row.itemno;
            }
            return row.itemName;
        }

        /// <summary>
        /// Header, center and footer: AreaNo as a number (1, 2, 3), or its name (H/C/F, 页首/明细/页尾).
        /// </summary>
        private static int AreaRank(TblPosBill row)
        {
            int n;
            if (int.TryParse(row.AreaNo, out n))
            {
                return n;
            }
            string a = ((row.AreaNo ?? "") + (row.AreaName ?? "")).Trim().ToUpper();
            if (a.StartsWith("H") || a.Contains("首") || a.Contains("头"))
            {
                return 1;
            }
            if (a.StartsWith("C") || a.Contains("中") || a.Contains("明细"))
            {
                return 2;
            }
            if (a.StartsWith("F") || a.Contains("尾"))
            {
                return 3;
            }
            return 0;
        }

        /// <summary>
        /// Alias and value, as ItemAndValue says; a row naming no value prints its alias (fixed text).
        /// </summary>
        private static string CellText(TblPosBill row, string value)
        {
            if (value == null)
            {
                return row.itemAlias ?? "";
            }
            return IsNo(row.ItemAndValue) ? value : (row.itemAlias ?? "") + value;
        }

        private static bool IsMember(Type type, string item)
        {
            return !string.IsNullOrEmpty(item) && (type.GetProperty(item, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase) != null
                || (type == typeof(PosBillPayInfo) && item.ToUpper() == "POSBILLPAYINFO"));
        }

        /// <summary>
        /// Whether item is one of the model's PosBill* values (not its printer settings or items).
        /// </summary>
        private static bool IsBillValue(string item)
        {
            return IsMember(typeof(PosBillModel), item) && item.ToUpper().StartsWith("POSBILL");
        }

        /// <summary>
        /// The value of item on obj, as text; decimals and dates by disFormat.
        /// </summary>
        private static string Value(object obj, string item, string disFormat)
        {
            PropertyInfo p = obj.GetType().GetProperty(item, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            object v = p.GetValue(obj, null);
            if (v is decimal)
            {
                return ((decimal)v).ToString(!string.IsNullOrEmpty(disFormat) ? disFormat : p.Name == "PosBillFoodQty" ? "0.###" : "0.00");
            }
            if (v is DateTime)
            {
                return ((DateTime)v).ToString(!string.IsNullOrEmpty(disFormat) ? disFormat : "yyyy-MM-dd HH:mm:ss");
            }
            return v == null ? "" : v.ToString();
        }

        private static string PayValue(PosBillPayInfo pay, string item, string disFormat)
        {
            if (item.ToUpper() == "POSBILLPAYINFO")
            {
                return pay.payName + " " + (pay.payAmt ?? 0).ToString("0.00");
            }
            return Value(pay, item, disFormat);
        }

        /// <summary>
        /// The bill's value of item, or null when item names no value. The change, the member and
        /// an unset close time (the last row's, the settlement's) come from the payments.
        /// </summary>
        private static string BillValue(PosBillModel model, List<PosBillPayInfo> pays, string item, string disFormat)
        {
            if (IsBillValue(item) && item.ToUpper() != "POSBILLCLOSEDESKTIME")
            {
                return Value(model, item, disFormat);
            }
            switch ((item ?? "").ToUpper())
            {
                case "POSBILLCLOSEDESKTIME":
                    if (!string.IsNullOrEmpty(model.PosBillCloseDeskTime) || pays.Count == 0 || pays[pays.Count - 1].operDate == null)
                    {
                        return model.PosBillCloseDeskTime ?? "";
                    }
                    return pays[pays.Count - 1].operDate.Value.ToString(!string.IsNullOrEmpty(disFormat) ? disFormat : "yyyy-MM-dd HH:mm:ss");
                case "POSBILLCHANGEAMT":
                    return pays.Sum(p => IsChange(p) ? p.payAmt ?? 0 : p.OverAmt ?? 0).ToString(!string.IsNullOrEmpty(disFormat) ? disFormat : "0.00");
                case "POSBILLMBINFO":
                    PosBillPayInfo mb = pays.FirstOrDefault(p => !string.IsNullOrEmpty(p.mbNo));
                    return mb == null ? "" : (mb.mbNo + " " + mb.mbName + " " + mb.mbMobile).Trim() + " 余额:" + (mb.cardCurrAmt ?? 0).ToString("0.00");
            }
            return null;
        }

        /// <summary>
        /// Lays the row cells out as one or more printed lines, then the rows' feeds and separators.
        /// </summary>
        private static void AddLine(List<PrintLine> lines, List<TblPosBill> group, Func<TblPosBill, string> textOf)
        {
            if (group.Count == 1 && group[0].itemWidth <= 0)
            {
                // A whole-line cell wraps onto further lines and is aligned across the paper.
                TblPosBill row = group[0];
                foreach (string part in Wrap(textOf(row) ?? ""))
                {
                    if (part != "")
                    {
                        lines.Add(new PrintLine() { Value = Pad(part, LineWidth, AlignOf(row)).TrimEnd() });
                    }
                }
            }
            else
            {
                StringBuilder sb = new StringBuilder();
                int pos = 0;
                foreach (TblPosBill row in group)
                {
                    string text = textOf(row) ?? "";
                    int width = row.itemWidth > 0 ? Math.Min(row.itemWidth, LineWidth - pos) : LineWidth - pos;
                    if (width <= 0)
                    {
                        break;
                    }
                    if (TextWidth(text) > width)
                    {
                        if (IsYes(row.overRange) || row.itemWidth <= 0)
                        {
                            // The text runs on; the next cells continue below at their columns.
                            foreach (string part in Wrap(sb.ToString() + text))
                            {
                                lines.Add(new PrintLine() { Value = part.TrimEnd() });
                            }
                            sb = new StringBuilder("".PadRight(pos + width));
                            pos += width;
                            continue;
                        }
                        text = text.Substring(0, PrinterShift.SubIndex(text, width));
                    }
                    sb.Append(Pad(text, width, AlignOf(row)));
                    pos += width;
                }
                if (sb.ToString().Trim() != "")
                {
                    lines.Add(new PrintLine() { Value = sb.ToString().TrimEnd() });
                }
            }
            AddMarks(lines, group);
        }

        /// <summary>
        /// After the line: LFCount feeds (one is the line's own), and a separator of lineMarkStr
        /// (or "-" when only spLineStyle asks for one) across the paper.
        /// </summary>
        private static void AddMarks(List<PrintLine> lines, List<TblPosBill> group)
        {
            TblPosBill last = group[group.Count - 1];
            for (int i = 1; i < last.LFCount; i++)
            {
                lines.Add(new PrintLine());
            }
            string mark = group.Select(r => r.lineMarkStr).FirstOrDefault(m => !string.IsNullOrEmpty(m));
            if (mark == null && group.Any(r => IsYes(r.spLineStyle)))
            {
                mark = "-";
            }
            if (mark != null)
            {
                StringBuilder sb = new StringBuilder();
                while (TextWidth(sb.ToString() + mark) <= LineWidth)
                {
                    sb.Append(mark);
                }
                lines.Add(new PrintLine() { Value = sb.ToString() });
            }
        }

        private static void AddBlankLines(List<PrintLine> lines, string count)
        {
            int n;
            int.TryParse(count, out n);
            for (int i = 0; i < n; i++)
            {
                lines.Add(new PrintLine());
            }
        }

        /// <summary>
        /// Pads text with spaces to width, placed as align says.
        /// </summary>
        private static string Pad(string text, int width, PrintLine.StringAlign align)
        {
            int blank = Math.Max(0, width - TextWidth(text));
            int left = align == PrintLine.StringAlign.Right ? blank : align == PrintLine.StringAlign.Center ? blank / 2 : 0;
            return "".PadRight(left) + text + "".PadRight(blank - left);
        }

        /// <summary>
        /// Splits text into lines of the paper width.
        /// </summary>
        private static List<string> Wrap(string text)
        {
            List<string> parts = new List<string>();
            while (TextWidth(text) > LineWidth)
            {
                int index = PrinterShift.SubIndex(text, LineWidth);
                parts.Add(text.Substring(0, index));
                text = text.Substring(index);
            }
            parts.Add(text);
            return parts;
        }

        /// <summary>
        /// Width in half-width characters, counted as PrinterShift.SubIndex does.
        /// </summary>
        private static int TextWidth(string text)
        {
            return text.Sum(c => Encoding.Default.GetBytes(c.ToString()).Length > 1 ? 2 : 1);
        }

        /// <summary>
        /// alignment: L/C/R, 0/1/2, Left/Center/Right or 左/中/右.
        /// </summary>
        private static PrintLine.StringAlign AlignOf(TblPosBill row)
        {
            string a = (row.alignment ?? "").Trim().ToUpper();
            if (a.StartsWith("C") || a == "1" || a.StartsWith("中") || a.StartsWith("居"))
            {
                return PrintLine.StringAlign.Center;
            }
            if (a.StartsWith("R") || a == "2" || a.StartsWith("右"))
            {
                return PrintLine.StringAlign.Right;
            }
            return PrintLine.StringAlign.Left;
        }

        /// <summary>
        /// The change given back on a cash or split payment is booked as a row of sellWay "D"; it is no payment.
        /// </summary>
        private static bool IsChange(PosBillPayInfo pay)
        {
            return pay.sellWay == "D";
        }

        private static bool IsYes(string flag)
        {
            string f = (flag ?? "").Trim().ToUpper();
            return f == "Y" || f == "1" || f == "T" || f == "TRUE";
        }

        private static bool IsNo(string flag)
        {
            string f = (flag ?? "").Trim().ToUpper();
            return f == "N" || f == "0" || f == "F" || f == "FALSE";
        }
    }
}
