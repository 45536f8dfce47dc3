/*
 * Holds layout settings for one bill item, such as fonts, widths, alignment and flags, and
 * converts itself to PosPrint's TblPosBill. The constructor starts every string at empty and every
 * int at 0, and ToTblPosBill copies those values across. A bill built from a fresh instance
 * therefore carries empty strings rather than nulls for these members, unless a caller sets one to
 * null first.
 */
using PosPrint.model;

namespace Models.QianTai
{
    public class MyTDPosBill : DradaRoModelBase
    {
        /// <summary>
        /// Sets every property declared here to string.Empty or 0 and TId and TAccount to 0.
        /// TId_local, TCreateTime and the inherited audit fields stay null.
        /// </summary>
        public MyTDPosBill()
        {
            TId = 0;
            TAccount = 0;
            WarehouseId = string.Empty;
            ItemNo = string.Empty;
            ItemName = string.Empty;
            ParentNo = string.Empty;
            ItemIndex = 0;
            AreaNo = string.Empty;
            AreaName = string.Empty;
            ItemAlias = string.Empty;
            ItemWidth = 0;
            ItemVisible = string.Empty;
            LineLF = string.Empty;
            LFCount = 0;
            LineHeight = 0;
            ItemAndValue = string.Empty;
            DisFormat = string.Empty;
            DisColor = 0;
            DrvFontSize = 0;
            DrvFontName = string.Empty;
            DrvFontStyle = string.Empty;
            CodeFontStyle = string.Empty;
            CodeDeepFlag = string.Empty;
            Alignment = string.Empty;
            OverRange = string.Empty;
            FlagGroup = string.Empty;
            SpLineStyle = string.Empty;
            LineMarkStr = string.Empty;
            SysFlag = string.Empty;
            StepFlag = string.Empty;
            ValueStyle = string.Empty;
            ItemRemark = string.Empty;
        }

        /// <summary>
        /// Each property maps to exactly one TblPosBill member in ToTblPosBill, several under
        /// lower-camel names such as lineMarkStr or itemno, so renaming one here means updating
        /// that mapping.
        /// </summary>
        public string WarehouseId { get; set; }
        public string ItemNo { get; set; }
        public string ItemName { get; set; }
        public string ParentNo { get; set; }
        public int ItemIndex { get; set; }
        public string AreaNo { get; set; }
        public string AreaName { get; set; }
        public string ItemAlias { get; set; }
        public int ItemWidth { get; set; }
        public string ItemVisible { get; set; }
        public string LineLF { get; set; }
        public int LFCount { get; set; }
        public int LineHeight { get; set; }
        public string ItemAndValue { get; set; }
        public string DisFormat { get; set; }
        public int DisColor { get; set; }
        public int DrvFontSize { get; set; }
        public string DrvFontName { get; set; }
        public string DrvFontStyle { get; set; }
        public string CodeFontStyle { get; set; }
        public string CodeDeepFlag { get; set; }
        public string Alignment { get; set; }
        public string OverRange { get; set; }
        public string FlagGroup { get; set; }
        public string SpLineStyle { get; set; }
        public string LineMarkStr { get; set; }
        public string SysFlag { get; set; }
        public string StepFlag { get; set; }
        public string ValueStyle { get; set; }
        public string ItemRemark { get; set; }

        /// <summary>
        /// Builds a new TblPosBill on each call, copying every property declared here plus TId,
        /// TId_local and TAccount. TCreateTime and the create/modify audit fields are not carried
        /// over. Every copied value is a string, int or nullable int, so later edits to either
        /// object don't affect the other.
        /// </summary>
        public TblPosBill ToTblPosBill()
        {
            // The object initializer assigns members by name, so any TblPosBill member left out
            // here keeps whatever default TblPosBill gives it.
            var value = new TblPosBill()
            {
                StepFlag = this.StepFlag,
                SysFlag = this.SysFlag,
                lineMarkStr = this.LineMarkStr,
                spLineStyle = this.SpLineStyle,
                FlagGroup = this.FlagGroup,
                overRange = this.OverRange,
                alignment = this.Alignment,
                codeDeepFlag = this.CodeDeepFlag,
                codeFontStyle = this.CodeFontStyle,
                drvFontStyle = this.DrvFontStyle,
                drvFontName = this.DrvFontName,
                drvFontSize = this.DrvFontSize,
                disColor = this.DisColor,
                disFormat = this.DisFormat,
                ItemAndValue = this.ItemAndValue,
                LineHeight = this.LineHeight,
                LFCount = this.LFCount,
                TId = this.TId,
                TId_local = this.TId_local,
                TAccount = this.TAccount,
                warehouseId = this.WarehouseId,
                itemno = this.ItemNo,
                itemName = this.ItemName,
                ValueStyle =this.ValueStyle,
                ParentNo =this.ParentNo,
                AreaNo=this.AreaNo,
                AreaName = this.AreaName,
                itemAlias =this.ItemAlias,
                itemWidth =this.ItemWidth,
                itemVisible =this.ItemVisible,
                LineLF =this.LineLF,
                itemIndex =this.ItemIndex,
                ItemRemark =this.ItemRemark,
            };

            return value;
        }

    }
}
