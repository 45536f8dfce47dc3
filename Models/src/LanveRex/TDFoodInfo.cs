/*
 * Describes one dish. It holds catalogue data such as codes, names, category, unit, several
 * prices, taxes, flags and printer names, together with ordering-time values such as sale price,
 * quantity, discount and give status. Two computed properties build display values from stored
 * ones: PicSPath derives a small-picture path from PicPath, and OrderFoodName marks FoodName
 * according to the give flag, price, FoodType and SuitNo. The prices compared there are
 * non-nullable decimals, so an unset price reads as 0.
 */
using System;

namespace Models.LanveRex
{
    public class TDFoodInfo : DradaRoModelBase
    {
        public string YSWareHouseNo { get; set; }

        public string FoodNo { get; set; }

        public string ItemNo { get; set; }

        public string FoodName { get; set; }

        public string FoodSubName { get; set; }

        public string SpellName { get; set; }

        public string CatNo { get; set; }

        public string UnitNo { get; set; }

        public string BrandNo { get; set; }

        public string OrderUnit { get; set; }

        public decimal OrdPack { get; set; }

        public string SupNo { get; set; }

        public decimal CostPrice { get; set; }

        /// <summary>
        /// SalePrice1 is the reference price that OrderFoodName compares SalePrice against to
        /// decide the special-price mark.
        /// </summary>
        public decimal SalePrice1 { get; set; }

        public decimal SalePrice2 { get; set; }

        public decimal SalePrice3 { get; set; }

        public decimal MemberPrice { get; set; }

        public decimal? PurchaseTax { get; set; }

        public decimal? DeliveryTax { get; set; }

        public string DisableFlag { get; set; }

        public string PrintFlag { get; set; }

        public string DiscFlag { get; set; }

        public string TcFlag { get; set; }

        public decimal? TcRate { get; set; }

        public string CurrpriceFlag { get; set; }

        public string FoodType { get; set; }

        public string NewFoodFlag { get; set; }

        public string PrinterName { get; set; }

        public string PrinterNameExt1 { get; set; }

        public string PrinterNameExt2 { get; set; }

        public string ChangepxFlag { get; set; }

        public string CanScoreFlag { get; set; }

        public string CanOrderFlag { get; set; }

        public string CanStockFlag { get; set; }

        public string ItemSize { get; set; }

        public string ProductArea { get; set; }

        public int? FColor { get; set; }

        public string Remark { get; set; }

        public string FlagGroup { get; set; }

        public decimal? CanSellDay { get; set; }

        public string PrintKitAndKC { get; set; }

        public string TXFlag { get; set; }

        public decimal? TXAmt { get; set; }

        public string DCFlag { get; set; }

        public decimal? DCAmt { get; set; }

        public string WareHouseID { get; set; }

        public string StockSolution { get; set; }

        public string KitSolution { get; set; }

        public decimal? BuyCycle { get; set; }

        public decimal? ArriveCycle { get; set; }

        public decimal? BatchPrice { get; set; }

        public decimal? ScoreRate { get; set; }

        public string BatStyle { get; set; }

        public decimal? BatAmt { get; set; }

        public decimal? OrdPoint { get; set; }

        public decimal? OrdFull { get; set; }

        public string BalPluNo { get; set; }

        public int? AiIndex { get; set; }

        public string Grade { get; set; }

        public string ProductProp { get; set; }

        public decimal? LyRate { get; set; }

        public int? FIndex { get; set; }

        public string SCatName { get; set; }

        public string BCatNo { get; set; }

        public string BCatName { get; set; }

        public string UnitName { get; set; }

        public string PicTId { get; set; }

        /// <summary>
        /// 大图路径
        /// </summary>
        public string PicPath { get; set; }

        /// <summary>
        /// 小图路径
        /// </summary>
        public string PicSPath 
        {
            get 
            {
                if (PicPath != null)
                {
                    // Every "/B-" in the path is replaced, so "pics/B-1.png" becomes
                    // "pics/S-1.png". A path without that segment comes back unchanged, and a null
                    // PicPath gives an empty string rather than null.
                    return PicPath.Replace("/B-", "/S-");
                }
                else 
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// 成本价
        /// </summary>
        public decimal UnitPrice { get; set; }

        /// <summary>
        /// 销售价
        /// </summary>
        public decimal SalePrice { get; set; }

        /// <summary>
        /// SaleQty and SaleAmt are plain stored values, and this class never multiplies SalePrice
        /// by SaleQty to fill SaleAmt.
        /// </summary>
        public decimal SaleQty { get; set; }

        public decimal SaleAmt { get; set; }

        public bool IsPmChanged { get; set; }

        /// <summary>
        /// 点菜界面显示的菜品名称
        /// </summary>
        public string OrderFoodName 
        {
            get 
            {
                // The checks run in a fixed order and the first match wins, so a given dish always
                // shows the give prefix even when it is also cheaper than SalePrice1 or of type
                // "T".
                if (IsGive)
                {
                    return "(赠)" + FoodName;
                }

                // With SalePrice 8 and SalePrice1 10 the name gets the special-price suffix. A
                // SalePrice left at 0 while SalePrice1 is positive also takes this branch.
                if (SalePrice < SalePrice1)
                {
                    return FoodName + "(特价)";
                }

                // FoodType comparisons are exact and case-sensitive, and "T" is tested before "M".
                if (this.FoodType == "T")
                {
                    return "(套)" + FoodName;
                }

                // An "M" dish gets the detail prefix only when SuitNo is neither null nor empty;
                // otherwise the plain FoodName is returned.
                if (this.FoodType == "M" && (!string.IsNullOrEmpty(this.SuitNo)))
                {
                    return "(细)" + FoodName;
                }

                return this.FoodName;
            }
        }

        /// <summary>
        /// 特殊折扣类型(membersale-会员价;from02-第二价...)
        /// </summary>
        public string SpDiscType { get; set; }

        /// <summary>
        /// 非数据库字段 true-代表图片有误
        /// </summary>
        public bool IsPicErro { get; set; }

        /// <summary>
        /// 该菜品相关的折扣是否赠送
        /// </summary>
        public bool IsGive { get; set; }

        /// <summary>
        /// 菜品折扣金额
        /// </summary>
        public decimal FoodDiscAmt { get; set; }

        /// <summary>
        /// 非数据库字段 true-代表简单菜品选择时选择了该菜品
        /// </summary>
        public bool IsSimpleChecked { get; set; }

        /// <summary>
        /// 细类编号
        /// </summary>
        public string SuitNo { get; set; }
    }
}
