using CL.BaseModel;
using JalriTia.Extension;
using Models.QianTai;
using Models.SaaSSystem;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using Models.LanveRex;
using Tools;
using BLL.Sys;

namespace BLL.QianTai
{
    /// <summary>
    /// 特价折扣变换
    /// </summary>
    public class DiscSaleChange
    {
        List<TDSpPrice> changeDetaiList;
        List<TDSpplugrp> grpFoodList;
        bool IsMinPrice;
        List<string> changeOrderList;

        /// <summary>
        /// 构造函数，初始化部分变量
        /// </summary>
        public DiscSaleChange()
        {
            // Promotion rows and dish-group rows are loaded once here; every later lookup filters
            // these cached lists, so changes made after construction are not seen until a new
            // instance is created.
            changeDetaiList = new ActSpPrice().GetAll().Data;
            grpFoodList = new ActSpplugrp().GetAll().Data;
            // A missing or unreadable SPPriceGetLow setting counts as true; only a value other
            // than "Y" (case-insensitive) turns it off and selects the configured type order
            // instead.
            IsMinPrice = GetIsMinPrice();
            changeOrderList = GetDiscParam();
        }

        /// <summary>
        /// 按什么方式显示特价优惠
        /// </summary>
        /// <returns></returns>
        private bool GetIsMinPrice()
        {
            Rslt<List<TDSysInfo>> res = new ActSysInfo().GetList("SPPriceGetLow");
            if (!res.IsDefaultBizSuccess || res.Data.Count < 1)
            {
                return true;
            }
            else
            {
                if (res.Data[0].PValue.ToUpper() != "Y")
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// 优先折扣方式
        /// </summary>
        /// <returns></returns>
        private List<string> GetDiscParam()
        {
            // Default priority used when SPPriceOrder is not configured; each character is one
            // promotion type code, tried left to right.
            string param = "MOTSLJ";
            Rslt<List<TDSysInfo>> res = new ActSysInfo().GetList("SPPriceOrder");
            if (res.IsDefaultBizSuccess && res.Data.Count > 0)
            {
                param = res.Data[0].PValue;
            }
            // Every character becomes its own entry, so type codes are single letters and an empty
            // setting leaves the list empty, in which case no single-dish promotion is found on
            // that path.
            char[] chars = param.ToCharArray();
            List<string> paramList = new List<string>();
            foreach (char c in chars)
            {
                paramList.Add(c.ToString());
            }
            return paramList;
        }

        /// <summary>
        /// 获取菜品当前参加的折扣
        /// </summary>
        /// <param name="productno"></param>
        /// <returns></returns>
        private Rslt<TDSpPrice> GetFoodDiscDetail(string productno)
        {
            //获取菜品所在的分组
            List<TDSpplugrp> foodGrpNoList = new List<TDSpplugrp>();
            foodGrpNoList = grpFoodList.Where(p => p.pluno == productno).ToList();
            //获取菜品所在的类别打折折扣
            TDSpPrice foodGrpOrderPrice = null;
            if (foodGrpNoList.Count > 0)
            {
                List<string> grpNos = new List<string>();
                foreach (TDSpplugrp plu in foodGrpNoList)
                {
                    grpNos.Add(plu.codeno);
                }
                // Group promotions (types C and H) are keyed by group code in productno, not by
                // dish number, so they are matched through the dish's group memberships.
                List<TDSpPrice> detailGrpList = changeDetaiList.Where(d => (d.SpType.ToUpper() == "C" || d.SpType.ToUpper() == "H") && grpNos.Contains(d.productno)).ToList();
                CheckDate(ref detailGrpList);
                if (detailGrpList.Count > 0)
                {
                    // The first group promotion still valid by date and time wins; the list is not
                    // sorted, so this follows the order of the cached rows.
                    foodGrpOrderPrice = detailGrpList[0];
                }
            }
            //获取菜品当前参加的折扣
            TDSpPrice foodOrderPrice = null;
            if (IsMinPrice)
            {
                // The list is sorted by spPrice ascending before taking the first entry, so the
                // lowest special price among the valid rows is picked.
                List<TDSpPrice> detailList = changeDetaiList.Where(d => (d.SpType.ToUpper() != "C" && d.SpType.ToUpper() != "H") && d.productno == productno).OrderBy(d => d.spPrice).ToList();
                CheckDate(ref detailList);
                if (detailList.Count > 0)
                {
                    foodOrderPrice = detailList[0];
                }
            }
            else
            {
                // Types are tried in configured priority order, and the first type with any valid
                // row for this dish wins.
                for (int i = 0; i < changeOrderList.Count; i++)
                {
                    List<TDSpPrice> detailList = changeDetaiList.Where(d => d.SpType.ToUpper() == changeOrderList[i].ToUpper() && d.productno == productno).ToList();
                    CheckDate(ref detailList);
                    if (detailList.Count > 0)
                    {
                        foodOrderPrice = detailList[0];
                        break;
                    }
                }
            }

            TDSpPrice detail = foodGrpOrderPrice;
            if (detail != null)
            {
                if (foodOrderPrice != null)
                {
                    // When both a group and a single-dish promotion apply, the one with the larger
                    // TId is kept; on equal TId the group promotion stays.
                    if (detail.TId < foodOrderPrice.TId)
                    {
                        detail = foodOrderPrice;
                    }
                }
            }
            else
            {
                detail = foodOrderPrice;
            }
            return new Rslt<TDSpPrice>().BizSuccessRslt(null, detail);
        }

        /// <summary>
        /// 菜品折扣计算
        /// </summary>
        /// <param name="orderFoodList">点单菜品列表</param>
        /// <param name="canMb">是否计算M类特价</param>
        /// <param name="canDisc">是否计算折扣</param>
        /// <returns></returns>
        public Rslt<string> Pm_ChangeDetail(ref List<TDFoodInfo> orderFoodList, bool canMb = false, bool canDisc = true)
        {
            Rslt < string > result = new Rslt<string>().BizSuccessRslt(null, null);

            //把所有菜品的折扣初始化
            foreach (TDFoodInfo food in orderFoodList)
            {
                if (!food.IsGive && food.FoodDiscAmt == 0)
                {
                    food.IsPmChanged = false;
                    // Each dish not given away and without a per-dish discount is reset to its
                    // list price first, so running this again does not compound earlier
                    // promotions.
                    food.UnitPrice = food.SalePrice1;
                    food.SalePrice = food.SalePrice1;
                    food.SaleAmt = food.UnitPrice * food.SaleQty;
                }
            }

            if (canDisc)
            {
                for (int orderFoodListIndex = 0; orderFoodListIndex < orderFoodList.Count; orderFoodListIndex++)
                {
                    // Only recognised dishes that are not given away, have no per-dish discount
                    // and are not part of a set meal are priced here.
                    if (orderFoodList[orderFoodListIndex].FoodName != "未识别"
                        && !orderFoodList[orderFoodListIndex].IsGive
                        && orderFoodList[orderFoodListIndex].FoodDiscAmt == 0
                        && orderFoodList[orderFoodListIndex].SuitNo.IsNullOrEmpty()
                    )
                    {//无单点折扣，无套菜属性的菜品才参与计算
                        // The first failure stops processing and is returned; dishes already
                        // changed keep their new prices.
                        result = Pm_ChangeOneFoodNo(orderFoodListIndex, ref orderFoodList, canMb);
                        if (!result.IsDefaultBizSuccess)
                        {
                            return result;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 单品改价计算
        /// </summary>
        /// <param name="orderFoodListIndex">当前点菜菜品索引</param>
        /// <param name="orderFoodList">点单菜品列表</param>
        /// <param name="canMb">是否计算M类特价</param>
        /// <returns></returns>
        private Rslt<string> Pm_ChangeOneFoodNo(int orderFoodListIndex, ref List<TDFoodInfo> orderFoodList, bool canMb = false)
        {
            decimal saleprice = 0;//菜品改价后的价格
            // IsPmChanged marks dishes already handled by an earlier index; the promotion branches
            // set it on every matching later line, so each dish number is priced once, from its
            // first occurrence.
            if (!orderFoodList[orderFoodListIndex].IsPmChanged)
            {
                orderFoodList[orderFoodListIndex].IsPmChanged = true;

                var detailRes = GetFoodDiscDetail(orderFoodList[orderFoodListIndex].FoodNo);
                if (!detailRes.IsDefaultBizSuccess)
                {
                    return new Rslt<string>().BizErrorRslt(detailRes.Message);
                }
                TDSpPrice detail = detailRes.Data;//获取菜品折扣详情

                //时价或单点选项菜品的原价与特价单原价不同时，按比例调整特价
                if (detail != null
                    && (((detail.SpType == "O" || detail.SpType == "T" || detail.SpType == "S" || detail.SpType == "M" || detail.SpType == "L")
                        && detail.oldPrice != null)
                        && detail.oldPrice != 0)
                        && (orderFoodList[orderFoodListIndex].CurrpriceFlag.ToUpper() == "Y"//菜品时价
                        || (!orderFoodList[orderFoodListIndex].FlagGroup.IsNullOrEmpty()//菜品其他单点选项
                           && orderFoodList[orderFoodListIndex].FlagGroup.Substring(0, 1).ToUpper() == "Y"))
                    && (detail.oldPrice != orderFoodList[orderFoodListIndex].SalePrice1)
                )
                {
                    // Scales the special price in proportion when a market-price or option dish
                    // costs differently from the promotion's original price. For example, oldPrice
                    // 40, spPrice 30 and actual price 50 give 50*30/40 = 37.5. The scaled price goes
                    // into a copy, so the cached row keeps its own for later calculations.
                    detail = JsonConvert.DeserializeObject<TDSpPrice>(JsonConvert.SerializeObject(detail));
                    detail.spPrice = (orderFoodList[orderFoodListIndex].SalePrice1 * detail.spPrice) / detail.oldPrice;
                }

                if (detail == null)
                {
                    return new Rslt<string>().BizSuccessRslt(null, null);
                }

                switch (detail.SpType)
                {
                    case "O"://点菜折扣"O"
                        decimal count = 0;
                        // Scanning starts at the current index; lines before it with the same dish
                        // number were already marked and are not counted.
                        for (int i = orderFoodListIndex; i < orderFoodList.Count; i++)
                        {//获取参加活动的该菜品数量
                            if (orderFoodList[i].FoodNo == detail.productno)
                            {
                                orderFoodList[i].IsPmChanged = true;
                                count += orderFoodList[i].SaleQty;
                            }
                        }
                        // The special price applies only once the total quantity of this dish on
                        // the order reaches saleQty, and then to every matching line.
                        if (count >= detail.saleQty)
                        {//参加活动的数量大于优惠条件的设置值
                            for (int i = orderFoodListIndex; i < orderFoodList.Count; i++)
                            {//对原价大于特价的修改价格
                                if (orderFoodList[i].FoodNo == detail.productno)
                                {
                                    orderFoodList[i].IsPmChanged = true;
                                    // The price is only ever lowered; a line already cheaper than
                                    // the special price keeps its price, but its amount is still
                                    // recalculated.
                                    if (orderFoodList[i].UnitPrice > detail.spPrice)
                                    {
                                        Tools.ConvertHelper.TryParseDecimal(detail.spPrice.ToString(), out saleprice, orderFoodList[i].UnitPrice);
                                        orderFoodList[i].UnitPrice = saleprice;
                                        orderFoodList[i].SalePrice = saleprice;
                                        orderFoodList[i].SpDiscType = detail.SpType;
                                    }
                                    orderFoodList[i].SaleAmt = orderFoodList[i].SaleQty * orderFoodList[i].SalePrice;
                                }
                            }
                        }
                        break;
                    case "T":
                    case "S":
                        // T/S 菜品促销
                        for (int i = orderFoodListIndex; i < orderFoodList.Count; i++)
                        {
                            if (orderFoodList[i].FoodNo == detail.productno)
                            {
                                orderFoodList[i].IsPmChanged = true;
                                if (orderFoodList[i].UnitPrice > detail.spPrice)
                                {
                                    Tools.ConvertHelper.TryParseDecimal(detail.spPrice.ToString(), out saleprice, orderFoodList[i].UnitPrice);
                                    orderFoodList[i].UnitPrice = saleprice;
                                    orderFoodList[i].SalePrice = saleprice;
                                    orderFoodList[i].SpDiscType = detail.SpType;
                                }
                                orderFoodList[i].SaleAmt = orderFoodList[i].SalePrice * orderFoodList[i].SaleQty;
                            }
                        }
                        break;
                    case "M":
                        //特价促销M
                        if (!canMb)
                        {
                            break;
                        }
                        for (int i = orderFoodListIndex; i < orderFoodList.Count; i++)
                        {
                            if (orderFoodList[i].FoodNo == detail.productno)
                            {
                                orderFoodList[i].IsPmChanged = true;
                                if (orderFoodList[i].UnitPrice > detail.spPrice)
                                {
                                    Tools.ConvertHelper.TryParseDecimal(detail.spPrice.ToString(), out saleprice, orderFoodList[i].UnitPrice);
                                    orderFoodList[i].UnitPrice = saleprice;
                                    orderFoodList[i].SalePrice = saleprice;
                                    orderFoodList[i].SpDiscType = detail.SpType;
                                }
                                orderFoodList[i].SaleAmt = orderFoodList[i].SalePrice * orderFoodList[i].SaleQty;
                            }
                        }
                        break;
                    case "L":
                        decimal lcount = 0;
                        for (int i = orderFoodListIndex; i < orderFoodList.Count; i++)
                        {
                            if (orderFoodList[i].FoodNo == detail.productno)
                            {
                                orderFoodList[i].IsPmChanged = true;
                                // Lines are still priced while the running count equals the limit;
                                // each later line only gets the special price for the part that
                                // falls under the limit.
                                if (!(lcount > detail.saleQty))
                                {
                                    Tools.ConvertHelper.TryParseDecimal(detail.spPrice.ToString(), out saleprice, orderFoodList[i].UnitPrice);//当次点菜数量的特价
                                    if (lcount + orderFoodList[i].SaleQty > detail.saleQty)
                                    {//点菜数量超过特价限量时，超出部分按实际价格计算
                                        if (orderFoodList[i].UnitPrice > saleprice)
                                        {
                                            // Only the part beyond the limit is charged at the
                                            // normal price, and the unit price becomes a blended
                                            // average. For example, limit 2, already 1, line
                                            // quantity 3 and prices 10 and 20 give discountcount 2
                                            // and an amount of 10*1 + 20*2 = 50, so the unit price
                                            // is 16.67.
                                            decimal discountcount = lcount + orderFoodList[i].SaleQty - detail.saleQty.Value;//超出特价限量的数量
                                            decimal realprice = orderFoodList[i].SalePrice;//实际价格
                                            decimal realcount = discountcount * realprice;//按实际价格计算的点菜金额
                                            orderFoodList[i].SaleAmt = saleprice * (orderFoodList[i].SaleQty - discountcount);
                                            orderFoodList[i].SaleAmt += realcount;
                                            orderFoodList[i].UnitPrice = orderFoodList[i].SaleAmt / orderFoodList[i].SaleQty;
                                            orderFoodList[i].SalePrice = orderFoodList[i].UnitPrice;
                                            orderFoodList[i].SpDiscType = detail.SpType;
                                        }
                                    }
                                    else if (orderFoodList[i].UnitPrice > saleprice)
                                    {
                                        orderFoodList[i].UnitPrice = saleprice;
                                        orderFoodList[i].SalePrice = saleprice;
                                        orderFoodList[i].SpDiscType = detail.SpType;
                                        orderFoodList[i].SaleAmt = orderFoodList[i].SaleQty * saleprice;
                                    }
                                    lcount += orderFoodList[i].SaleQty;//累计数量
                                }
                            }
                        }
                        break;
                    case "J":
                        //按件数轮换使用各档价格计算
                        decimal jcount = 0;
                        // Prices rotate in a three-step cycle by item count: the 1st item uses
                        // spPrice, the 2nd uses saleQty and the 3rd uses discount (remainder 0).
                        // When oldPrice equals discount the cycle has two steps, alternating
                        // spPrice and discount.
                        int index = 3;
                        if (detail.oldPrice.Value == detail.discount.Value)
                        {
                            index = 2;//原价与折扣相同时只在两档价格间轮换
                        }
                        for (int i = orderFoodListIndex; i < orderFoodList.Count; i++)
                        {
                            if (orderFoodList[i].FoodNo == detail.productno)
                            {
                                orderFoodList[i].IsPmChanged = true;
                                decimal discount = 0;
                                for (int j = 0; j < orderFoodList[i].SaleQty; j++)
                                {
                                    // Whole items each advance the counter by 1; quantities below
                                    // one advance it by 1 minus the quantity.
                                    if (1 <= orderFoodList[i].SaleQty)
                                    {
                                        jcount += 1;//当前为1件商品判断优惠
                                    }
                                    else
                                    {
                                        jcount += (1 - orderFoodList[i].SaleQty);//当前为非1件商品判断优惠
                                    }

                                    decimal step = jcount % index;
                                    if (step == 1)
                                    {
                                        // With grpID "P" each tier value is a percentage of the
                                        // unit price, otherwise it is the per-item price itself.
                                        // For example, P with spPrice 50 and a unit price 20 gives
                                        // 10 for that item.
                                        if (detail.grpID.ToUpper() == "P")
                                        {
                                            discount += detail.spPrice.Value * orderFoodList[i].UnitPrice / 100;
                                        }
                                        else
                                        {
                                            discount += detail.spPrice.Value;
                                        }
                                    }
                                    else if (step == 2)
                                    {
                                        if (detail.grpID.ToUpper() == "P")
                                        {
                                            discount += detail.saleQty.Value * orderFoodList[i].UnitPrice / 100;
                                        }
                                        else
                                        {
                                            discount += detail.saleQty.Value;
                                        }
                                    }
                                    else
                                    {
                                        if (detail.grpID.ToUpper() == "P")
                                        {
                                            discount += detail.discount.Value * orderFoodList[i].UnitPrice / 100;
                                        }
                                        else
                                        {
                                            discount += detail.discount.Value;
                                        }
                                    }
                                }
                                // The line amount is the sum of the per-item tier prices, and the
                                // unit price is that sum's average.
                                orderFoodList[i].SaleAmt = discount;
                                orderFoodList[i].UnitPrice = orderFoodList[i].SaleAmt / orderFoodList[i].SaleQty;
                                orderFoodList[i].SalePrice = orderFoodList[i].UnitPrice;
                                orderFoodList[i].SpDiscType = detail.SpType;
                            }
                        }
                        break;
                    case "C":
                        // 特价菜组合类型C
                        List<TDSpPrice> grpChangeDetaiList = changeDetaiList.Where(d => d.pmSheetNo == detail.pmSheetNo).ToList();//特价单详情
                        foreach (TDSpPrice grpDetail in grpChangeDetaiList)
                        {
                            decimal count2 = 0;//点菜数量
                            decimal amount = 0;//点菜金额
                            List<TDSpplugrp> grpFoodList3 = grpFoodList.Where(d => d.codeno == grpDetail.productno).ToList();//特价单菜品
                            //统计特价单对应菜品的数量和金额
                            for (int i = orderFoodListIndex; i < orderFoodList.Count; i++)
                            {
                                for (int j = 0; j < grpFoodList3.Count; j++)
                                {
                                    if (orderFoodList[i].FoodNo == grpFoodList3[j].pluno) //判断点菜菜品是否在特价单中
                                    {
                                        orderFoodList[i].IsPmChanged = true;
                                        count2 += orderFoodList[i].SaleQty;
                                        amount += orderFoodList[i].SaleAmt;
                                        break;
                                    }
                                }
                            }
                            // The threshold type and threshold value come from the matched
                            // promotion row (detail), while the adjustment comes from each sheet
                            // row (grpDetail).
                            switch (detail.SpStyle.ToUpper())
                            {
                                case "Q"://以数量为条件
                                    //数量不达到促销条件
                                    if (count2 < detail.soldQty)
                                    {
                                        continue;
                                    }
                                    for (int i = orderFoodListIndex; i < orderFoodList.Count; i++)
                                    {
                                        for (int j = 0; j < grpFoodList3.Count; j++)
                                        {
                                            if (orderFoodList[i].FoodNo == grpFoodList3[j].pluno)
                                            {
                                                orderFoodList[i].SpDiscType = detail.SpType;
                                                orderFoodList[i].IsPmChanged = true;
                                                Tools.ConvertHelper.TryParseDecimal(grpDetail.spPrice.ToString(), out saleprice, 0);
                                                switch (grpDetail.grpID.ToUpper())
                                                {
                                                    case "P"://特价菜组合明细打折表grpID为P时
                                                        // Applies a percentage of the current price. For
                                                        // example, 80 on a price of 25 gives 20.
                                                        orderFoodList[i].UnitPrice = orderFoodList[i].SalePrice / 100 * saleprice;
                                                        orderFoodList[i].SalePrice = orderFoodList[i].UnitPrice;
                                                        orderFoodList[i].SaleAmt = orderFoodList[i].SalePrice * orderFoodList[i].SaleQty;
                                                        break;
                                                    case "A":
                                                        // A fixed amount is taken off only when it is
                                                        // positive and does not exceed the unit price, so
                                                        // the price never drops below zero.
                                                        if (saleprice > 0 && saleprice <= orderFoodList[i].UnitPrice)
                                                        {
                                                            orderFoodList[i].UnitPrice = orderFoodList[i].UnitPrice - saleprice;
                                                            orderFoodList[i].SalePrice = orderFoodList[i].UnitPrice;
                                                            orderFoodList[i].SaleAmt = orderFoodList[i].SalePrice * orderFoodList[i].SaleQty;
                                                        }
                                                        break;
                                                    default:
                                                        break;
                                                }
                                            }
                                        }
                                    }
                                    break;
                                case "A"://以金额为条件
                                    //金额不达到促销条件
                                    if (amount < detail.soldQty)
                                    {
                                        continue;
                                    }
                                    for (int i = orderFoodListIndex; i < orderFoodList.Count; i++)
                                    {
                                        for (int j = 0; j < grpFoodList3.Count; j++)
                                        {
                                            if (orderFoodList[i].FoodNo == grpFoodList3[j].pluno)
                                            {
                                                orderFoodList[i].SpDiscType = detail.SpType;
                                                orderFoodList[i].IsPmChanged = true;
                                                Tools.ConvertHelper.TryParseDecimal(grpDetail.spPrice.ToString(), out saleprice, 0);
                                                switch (grpDetail.grpID.ToUpper())
                                                {
                                                    case "P":
                                                        orderFoodList[i].UnitPrice = orderFoodList[i].UnitPrice / 100 * saleprice;
                                                        orderFoodList[i].SalePrice = orderFoodList[i].UnitPrice;
                                                        orderFoodList[i].SaleAmt = orderFoodList[i].SalePrice * orderFoodList[i].SaleQty;
                                                        break;
                                                    case "A":
                                                        if (saleprice > 0 && saleprice <= orderFoodList[i].UnitPrice)
                                                        {
                                                            orderFoodList[i].UnitPrice = orderFoodList[i].UnitPrice - saleprice;
                                                            orderFoodList[i].SalePrice = orderFoodList[i].UnitPrice;
                                                            orderFoodList[i].SaleAmt = orderFoodList[i].SalePrice * orderFoodList[i].SaleQty;
                                                        }
                                                        break;
                                                    default:
                                                        break;
                                                }
                                            }
                                        }
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                    case "H":
                        // 时段费用 H
                        List<TDFoodInfo> chooseFoodList = Tools.JsonHelper.deserialize<List<TDFoodInfo>>(Tools.JsonHelper.serializer(orderFoodList));
                        List<TDSpPrice> grpChangeDetaiList2 = changeDetaiList.Where(d => d.pmSheetNo == detail.pmSheetNo).ToList();//特价单详情
                        foreach (TDSpPrice grpDetail in grpChangeDetaiList2)
                        {
                            decimal count2 = 0;//点菜数量
                            List<TDSpplugrp> grpFoodList3 = grpFoodList.Where(d => d.codeno == grpDetail.productno).ToList();//特价单菜品
                            for (int i = orderFoodListIndex; i < chooseFoodList.Count; i++)
                            {
                                for (int j = 0; j < grpFoodList3.Count; j++)
                                {
                                    if (chooseFoodList[i].FoodNo == grpFoodList3[j].pluno) //判断点菜菜品是否在特价单中
                                    {
                                        chooseFoodList[i].SpDiscType = detail.SpType;
                                        chooseFoodList[i].IsPmChanged = true;
                                        count2 += chooseFoodList[i].SaleQty;
                                        switch (grpDetail.grpID.ToUpper())
                                        {
                                            case "P":
                                                chooseFoodList[i].UnitPrice = chooseFoodList[i].UnitPrice * grpDetail.spPrice.Value / 100;
                                                chooseFoodList[i].SalePrice = chooseFoodList[i].UnitPrice;
                                                break;
                                            case "A":
                                                chooseFoodList[i].UnitPrice = chooseFoodList[i].UnitPrice - grpDetail.spPrice.Value;
                                                chooseFoodList[i].SalePrice = chooseFoodList[i].UnitPrice;
                                                break;
                                            default:
                                                break;
                                        }
                                        chooseFoodList[i].SaleAmt = chooseFoodList[i].SalePrice * chooseFoodList[i].SaleQty;
                                    }
                                }
                            }
                            // Price changes are applied while counting, and the quantity check
                            // comes afterwards; a shortfall in any group drops the whole copy.
                            if (count2 < grpDetail.saleQty)//点菜数量不达到促销条件
                            {
                                return new Rslt<string>().BizSuccessRslt(null, null);//继续判断下一个菜品
                            }
                        }
                        // The caller's list reference is replaced with the copy here, which is why
                        // the list is passed by ref.
                        orderFoodList = chooseFoodList;
                        break;
                    default:
                        break;
                }
            }
            return new Rslt<string>().BizSuccessRslt(null, null);
        }

        /// <summary>
        /// 检查折扣有效日期
        /// </summary>
        /// <param name="detailList">菜品所有折扣信息</param>
        private void CheckDate(ref List<TDSpPrice> detailList)
        {
            // Converts DayOfWeek, where Sunday is 0, to an index with Monday at 0 and Sunday at 6,
            // matching the position in weekStr.
            int week = (int)DateTime.Now.DayOfWeek;
            switch (week)
            {
                case 1:
                    week = 0;
                    break;
                case 2:
                    week = 1;
                    break;
                case 3:
                    week = 2;
                    break;
                case 4:
                    week = 3;
                    break;
                case 5:
                    week = 4;
                    break;
                case 6:
                    week = 5;
                    break;
                default:
                    week = 6;
                    break;
            }
            DateTime nowTime = DateTime.Now;
            // A row is kept only if today falls within its start and end dates inclusive, its
            // weekStr character for today is '1', and the current time is between startTime and
            // endTime inclusive. A time window that crosses midnight therefore never matches.
            detailList = detailList.Where(d =>
                Convert.ToDateTime(d.startDate) <= Convert.ToDateTime(nowTime.ToString("yyyy-MM-dd"))
                && Convert.ToDateTime(d.endDate) >= Convert.ToDateTime(nowTime.ToString("yyyy-MM-dd"))
                && d.weekStr.ToCharArray()[week] == '1'
                && DateTime.Compare(Convert.ToDateTime(nowTime.ToString("HH:mm")), Convert.ToDateTime(d.startTime)) >= 0
                && DateTime.Compare(Convert.ToDateTime(nowTime.ToString("HH:mm")), Convert.ToDateTime(d.endTime)) <= 0
                ).ToList();
        }
    }
}
