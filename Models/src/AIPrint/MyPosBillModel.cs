using Newtonsoft.Json;
using PosPrint.model;
using System.Collections.Generic;

namespace Models.AIPrint
{
    /// <summary>
    /// Bill data handed to the printing side, mostly as preformatted strings. Only PrinterName
    /// carries [JsonProperty], but with no opt-in attribute on the class, Newtonsoft.Json still
    /// serializes every public property.
    /// </summary>
    public class MyPosBillModel
    {
        /// <summary>
        /// 打印机名称
        /// </summary>
        [JsonProperty]
        public string PrinterName { get; set; }
        /// <summary>
        /// 类名
        /// </summary>
        public string PosBill { get; set; }
        /// <summary>
        /// 打印次数
        /// </summary>
        public string BillPrintCount { get; set; }
        /// <summary>
        /// 页首空行数
        /// </summary>
        public string HeaderEnterCount { get; set; }
        /// <summary>
        /// 页尾空行数
        /// </summary>
        public string FooterEnterCount { get; set; }
        /// <summary>
        /// 单据提示
        /// </summary>
        public string PosBillTips { get; set; }
        /// <summary>
        /// 类型1=消费(默认)2=退款4=预点菜
        /// </summary>
        public string PosBillType { get; set; }
        /// <summary>
        /// 单据抬头/标题
        /// </summary>
        public string PosBillTitle { get; set; }
        /// <summary>
        /// 牌號
        /// </summary>
        public string PosBillPaiHao { get; set; }
        /// <summary>
        /// 公司全称
        /// </summary>
        public string PosBillCompanyName { get; set; }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string PosBillStoreName { get; set; }
        /// <summary>
        /// 门店地址
        /// </summary>
        public string PosBillComAddr { get; set; }
        /// <summary>
        /// 配送员姓名
        /// </summary>
        public string PosBillTKSenderName { get; set; }
        /// <summary>
        /// 配送时间
        /// </summary>
        public string PosBillTKSpTime { get; set; }
        /// <summary>
        /// 外卖单号
        /// </summary>
        public string PosBillTKFlowNo { get; set; }
        /// <summary>
        /// 客人姓名
        /// </summary>
        public string PosBillTKCustName { get; set; }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string PosBillTKCustTel { get; set; }
        /// <summary>
        /// 送货地址
        /// </summary>
        public string PosBillTKCustAddr { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string PosBillTKCustRemark { get; set; }
        /// <summary>
        /// 预订客人姓名
        /// </summary>
        public string PosBillBKCustName { get; set; }
        /// <summary>
        /// 预订电话
        /// </summary>
        public string PosBillBKCustTel { get; set; }
        /// <summary>
        /// 预订地址
        /// </summary>
        public string PosBillBKCustAddr { get; set; }
        /// <summary>
        /// 预订开台时间
        /// </summary>
        public string PosBillBKOperTime { get; set; }
        /// <summary>
        /// 预订时间
        /// </summary>
        public string PosBillBKBookTime { get; set; }
        /// <summary>
        /// 结账时间
        /// </summary>
        public string PosBillCloseDeskTime { get; set; }
        /// <summary>
        /// 流水号
        /// </summary>
        public string PosBillFlowNo { get; set; }
        /// <summary>
        /// 人数
        /// </summary>
        public string PosBillCustNumber { get; set; }
        /// <summary>
        /// 服务员姓名
        /// </summary>
        public string PosBillSalesManName { get; set; }
        /// <summary>
        /// 台号
        /// </summary>
        public string PosBillDeskName { get; set; }
        /// <summary>
        /// 收银员姓名
        /// </summary>
        public string PosBillCashierName { get; set; }
        /// <summary>
        /// 机号
        /// </summary>
        public string PosBillPosNo { get; set; }
        /// <summary>
        /// 开台时间
        /// </summary>
        public string PosBillOpenDeskTime { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string PosBillDeskRemark { get; set; }
        /// <summary>
        /// 就餐时间
        /// </summary>
        public string PosBillEatTime { get; set; }
        /// <summary>
        /// 关联台号
        /// </summary>
        public string PosBillRelateDesk { get; set; }
        /// <summary>
        /// 打印提示1
        /// </summary>
        public string PosBillTopStr1 { get; set; }
        /// <summary>
        /// 点菜契金额
        /// </summary>
        public string PosBillGrosalAmt { get; set; }
        /// <summary>
        /// 打印提示2
        /// </summary>
        public string PosBillBtmStr1 { get; set; }
        /// <summary>
        /// 折扣约定丰富
        /// </summary>
        public string PosBillDiscPayInfo { get; set; }
        /// <summary>
        /// 菜品总金额
        /// </summary>
        public string PosBillTotalAmt { get; set; }
        /// <summary>
        /// 低消
        /// </summary>
        public string PosBillLowAmt { get; set; }
        /// <summary>
        /// 服务费
        /// </summary>
        public string PosBillServiceAmt { get; set; }
        /// <summary>
        /// 赠送金额
        /// </summary>
        public string PosBillGiveAmt { get; set; }
        /// <summary>
        /// 折后文字描述
        /// </summary>
        public string PosBillAfterDiscCn { get; set; }
        /// <summary>
        /// 折后金額
        /// </summary>
        public string PosBillAfterDiscAmt { get; set; }
        /// <summary>
        /// 预打折扣金额
        /// </summary>
        public string PosBillSpDiscAmt { get; set; }
        /// <summary>
        /// 抹零金额
        /// </summary>
        public string PosBillSmallAmt { get; set; }
        /// <summary>
        /// 应收金额（折后-预打-抹零）
        /// </summary>
        public string PosBillShouldAmt { get; set; }
        /// <summary>
        /// 赠送金额+折扣
        /// </summary>
        public string PosBillTotalDisc { get; set; }
        /// <summary>
        /// 付費列表信息
        /// </summary>
        public string PosBillPayInfo { get; set; }
        /// <summary>
        /// 找零金额
        /// </summary>
        public string PosBillChangeAmt { get; set; }
        /// <summary>
        /// 挂礼金额
        /// </summary>
        public string PosBillOverAmt { get; set; }
        /// <summary>
        /// 会员信息
        /// </summary>
        public string PosBillMbInfo { get; set; }
        /// <summary>
        /// 会员流水号
        /// </summary>
        public string PosBillFlowHdNo { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string PosBillPayRemark { get; set; }
        /// <summary>
        /// 客单编号
        /// </summary>
        public string PosBillOrgFlowNo { get; set; }
        /// <summary>
        /// 门店电话
        /// </summary>
        public string PosBillComTel { get; set; }
        /// <summary>
        /// 单据页尾
        /// </summary>
        public string PosBillFooterStr { get; set; }
        /// <summary>
        /// NSA单号Code39码
        /// </summary>
        public string PosBillUniqueBarCode { get; set; }
        /// <summary>
        /// 供餐公司信息
        /// </summary>
        public string PosBillVenderInfo { get; set; }
        /// <summary>
        /// 点单菜品集合
        /// </summary>
        public List<MyPosBillCenter> CenterList { get; set; }

        /// <summary>
        /// Every string field except PrinterName starts as an empty string, so callers and
        /// serialization see "" rather than null for anything left unset. PrinterName is not
        /// assigned here and stays null until set.
        /// </summary>
        public MyPosBillModel()
        {
            // These counts are held as strings, so the empty default is not a number. Anything
            // parsing them has to handle "" as well as digits.
            BillPrintCount = string.Empty;
            HeaderEnterCount = string.Empty;
            FooterEnterCount = string.Empty;

            // The header, takeaway (TK) and booking (BK) fields default to empty. A bill of one
            // kind can then leave the other kind's fields untouched.
            PosBill = string.Empty;
            PosBillTips = string.Empty;
            PosBillType = string.Empty;
            PosBillTitle = string.Empty;
            PosBillPaiHao = string.Empty;
            PosBillCompanyName = string.Empty;
            PosBillStoreName = string.Empty;
            PosBillComAddr = string.Empty;
            PosBillTKSenderName = string.Empty;
            PosBillTKSpTime = string.Empty;
            PosBillTKFlowNo = string.Empty;
            PosBillTKCustName = string.Empty;
            PosBillTKCustTel = string.Empty;
            PosBillTKCustAddr = string.Empty;
            PosBillTKCustRemark = string.Empty;
            PosBillBKCustName = string.Empty;
            PosBillBKCustTel = string.Empty;
            PosBillBKCustAddr = string.Empty;
            PosBillBKOperTime = string.Empty;
            PosBillBKBookTime = string.Empty;
            PosBillCloseDeskTime = string.Empty;
            PosBillFlowNo = string.Empty;
            PosBillCustNumber = string.Empty;
            PosBillSalesManName = string.Empty;
            PosBillDeskName = string.Empty;
            PosBillCashierName = string.Empty;
            PosBillPosNo = string.Empty;
            PosBillOpenDeskTime = string.Empty;
            PosBillDeskRemark = string.Empty;
            PosBillEatTime = string.Empty;
            PosBillRelateDesk = string.Empty;
            PosBillTopStr1 = string.Empty;
            // Amounts are stored as text already formatted for printing. No arithmetic is done on
            // them in this class, so the totals below are not checked against each other here.
            PosBillGrosalAmt = string.Empty;
            PosBillBtmStr1 = string.Empty;
            PosBillDiscPayInfo = string.Empty;
            PosBillTotalAmt = string.Empty;
            PosBillLowAmt = string.Empty;
            PosBillServiceAmt = string.Empty;
            PosBillGiveAmt = string.Empty;
            PosBillAfterDiscCn = string.Empty;
            PosBillAfterDiscAmt = string.Empty;
            PosBillSpDiscAmt = string.Empty;
            PosBillSmallAmt = string.Empty;
            // Per its field comment, the amount due is after-discount minus pre-print discount
            // minus rounding-off. For example, 100.00 - 5.00 - 0.50 gives 94.50. That figure has
            // to be filled in already worked out, because this model does not compute it.
            PosBillShouldAmt = string.Empty;
            PosBillTotalDisc = string.Empty;
            PosBillPayInfo = string.Empty;
            PosBillChangeAmt = string.Empty;
            PosBillOverAmt = string.Empty;
            PosBillMbInfo = string.Empty;
            PosBillFlowHdNo = string.Empty;
            PosBillPayRemark = string.Empty;
            PosBillOrgFlowNo = string.Empty;
            PosBillComTel = string.Empty;
            PosBillFooterStr = string.Empty;
            PosBillUniqueBarCode = string.Empty;
            PosBillVenderInfo = string.Empty;

            // The dish list starts empty rather than null, so callers can add lines or loop over
            // it straight away. A bill with no dishes is then an empty list.
            CenterList = new List<MyPosBillCenter>();
        }
    }

    /// <summary>
    /// One ordered dish line. Quantities and prices are decimals so that fractional amounts, such
    /// as weighed dishes, keep exact values. Codes and labels stay strings.
    /// </summary>
    public class MyPosBillCenter
    {
        /// <summary>
        /// 销售方式1-餐饮2-外卖'
        /// </summary>
        public string SellWay { get; set; }
        /// <summary>
        /// 菜品类型0=普通菜1=套菜
        /// </summary>
        public string FoodType { get; set; }
        /// <summary>
        /// 套菜编号
        /// </summary>
        public string SuitNo { get; set; }
        /// <summary>
        /// 预打菜折扣类型0=统一折扣1=单个菜折扣'
        /// </summary>
        public string SpDiscType { get; set; }
        /// <summary>
        /// 流水单序
        /// </summary>
        public string PosBillItemSeq { get; set; }
        /// <summary>
        /// 菜名称
        /// </summary>
        public string PosBillFoodName { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal PosBillFoodQty { get; set; }
        /// <summary>
        /// 菜品单位
        /// </summary>
        public string PosBillFoodUnit { get; set; }
        /// <summary>
        /// 售价
        /// </summary>
        public decimal PosBillSalePrice { get; set; }
        /// <summary>
        /// 菜品单价：时价商品且有计重关系时此价格为理论称重相应的价格
        /// </summary>
        public decimal PosBillFoodPrice { get; set; }
        /// <summary>
        /// 菜品总价（）
        /// </summary>
        public decimal PosBillSubAmt { get; set; }
        /// <summary>
        /// 菜品总价（打印用）
        /// </summary>
        public decimal PosBillSubAmtExt { get; set; }
        /// <summary>
        /// 预打菜折扣前价格
        /// </summary>
        public decimal PosBillSpOrgPrice { get; set; }
        /// <summary>
        /// 预打折 前赠送，折扣前）金额
        /// </summary>
        public decimal PosBillFoodDiscAmt { get; set; }
        /// <summary>
        /// 毎項折扣比RATE
        /// </summary>
        public string PosBillFoodDiscRate { get; set; }
        /// <summary>
        /// 菜编号
        /// </summary>
        public string PosBillFoodNo { get; set; }
        /// <summary>
        /// 菜品打印用名称
        /// </summary>
        public string PosBillFoodSubName { get; set; }
        /// <summary>
        /// 口味信息
        /// </summary>
        public string PosBillFoodTasteStr { get; set; }

        /// <summary>
        /// Builds the printing library's line item from the item argument, not from the instance
        /// the method is called on. A null item throws NullReferenceException on its first property
        /// read.
        /// </summary>
        public PosBillCenter ToPosBillCenter(MyPosBillCenter item)
        {
            // Only the display and amount fields are copied. SellWay, FoodType, SuitNo and
            // SpDiscType have no counterpart set here, so they do not reach the printed line.
            // Decimal fields are copied by value. String fields refer to the same immutable
            // strings.
            PosBillCenter model = new PosBillCenter
            {
                PosBillItemSeq = item.PosBillItemSeq,
                PosBillFoodName = item.PosBillFoodName,
                PosBillFoodQty = item.PosBillFoodQty,
                PosBillFoodUnit = item.PosBillFoodUnit,
                PosBillSalePrice = item.PosBillSalePrice,
                PosBillFoodPrice = item.PosBillFoodPrice,
                PosBillSubAmt = item.PosBillSubAmt,
                PosBillSubAmtExt = item.PosBillSubAmtExt,
                PosBillSpOrgPrice = item.PosBillSpOrgPrice,
                PosBillFoodDiscAmt = item.PosBillFoodDiscAmt,
                PosBillFoodDiscRate = item.PosBillFoodDiscRate,
                PosBillFoodNo = item.PosBillFoodNo,
                PosBillFoodSubName = item.PosBillFoodSubName,
                PosBillFoodTasteStr = item.PosBillFoodTasteStr
            };
            // A new object is returned on every call, so changing it leaves the source line
            // unchanged.
            return model;
        }
    }
}
