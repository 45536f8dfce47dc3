/*
 * Completes checkout for the weighing form. It turns the current order into payment rows
 * (TDTranPay) and item rows (TDTranFlow) under one flow number and stores them through
 * ActTranPay.AddNewOrder. On success it prints the bill, runs sound, cash-drawer and upload work
 * on a background Task, and resets the form for the next order. PayEnd handles one payment and
 * reports through the form's labels and orderPayType, while PayEndForPayTogether handles the
 * payments collected in payedList, also writes their member-card flows and logs, and reports
 * through a returned Rslt. MbAddAmt records a member-card top-up inside a database transaction it
 * receives open from ActTranPay, and commits only after any IC card write succeeds.
 */
using Models;
using Models.LanveRex;
using Models.QianTai;
using System;
using System.Collections.Generic;
using Tools;
using System.Threading.Tasks;
using System.Windows.Forms;
using CL;
using CL.BaseModel;
using JalriTia;
using JalriTia.Extension;
using BLL.LanveRex;
using BLL.QianTai;
using BLL.HuiYuan;
using System.IO.Ports;
using MELMEMEX.Common.Client;
using Tools.http;
using Newtonsoft.Json.Linq;
using Models.HuiYuan;

namespace CalriVo
{
    public partial class FormWeight : FormBase
    {
        #region 付款
        

        /// <summary>
        /// 付款结束
        /// 写交易
        /// </summary>
        public void PayEnd(string payWay="A", string outTradeNo = "", string newFlowNo="", 
            string cardNo="",string vipNo="",
            int payCheckFlowTId=0,
            string payCheckFlowMsg="",
            string aliWxTradeNo="",
            string thirdTradeNo="")
        {
            // Any exception from the steps below is caught at the end, logged and shown on
            // lbAIRslt, and puts orderPayType back to WaitPay, the same state every failure path
            // in this method leaves.
            try
            {
               


                // A failed shift check ends the payment before anything is written. orderPayType
                // returns to WaitPay and no message is set here.
                if(!CheckShift().IsDefaultBizSuccess)
                {

                    orderPayType = OrderPayType.WaitPay;
                    
                    return;
                }
                // Called before the totals and orderDataForPay are read below, so the rows are
                // built from what it loads.
                GetOrderDetails();

                //计算折扣金额
                decimal orderDiscAmt = this.orderAmtWithNotDisc - this.orderAmt;

                // One timestamp is taken and reused as OperDate and OpenDeskDate on every row, so
                // all rows of this sale carry the same time string.
                DateTime now = DateTime.Now;

                string nowStr = now.ToString("yyyy-MM-dd HH:mm:ss");

                //1.写付款记录
                //1.1.获取流水号 
                if (newFlowNo.IsNullOrEmpty())
                {
                    // A caller may pass an existing flow number. Only when it is empty is a new
                    // one fetched, using a key of the POS number followed by the account date as
                    // eight digits (yyyyMMdd).
                    string indexString = myBaseInfo.PosNo + Convert.ToDateTime(myBaseInfo.AccDate).ToString("yyyyMMdd");
                    // The returned Data becomes the FlowNo shared by every TDTranPay and
                    // TDTranFlow row written below.
                    newFlowNo = new ActTranPay().GetMaxFlowNo(indexString).Data;
                }
               
                //1.2.tranPay
                List<TDTranPay> tranPays = new List<TDTranPay>();
                // seq numbers the payment rows: the main payment is 1 and the deposit row, when
                // there is one, is 2.
                int seq = 1;

                // Main payment row. DiscAmt leaves out gifts: with GrosalAmt 100, orderAmt 80 and
                // orderGiveAmt 5 it is 100 - 80 - 5 = 15, while SaleAmt is 80 and PayAmt comes
                // from payAmt.
                TDTranPay tranPay = new TDTranPay
                {
                    TAccount=Convert.ToInt32(myBaseInfo.TAccount),
                    WarehouseId = myBaseInfo.WarehouseId,
                    FlowNo = newFlowNo,
                    AccDate = myBaseInfo.AccDate,
                    ItemSeq = seq,
                    GrosalAmt = GrosalAmt,
                    DiscAmt = GrosalAmt-orderAmt-orderGiveAmt,
                    SaleAmt = orderAmt,
                    RoomNo = "",
                    DeskNo = "",
                    IsInRoom = "N",
                    PayWay = payWay,
                    SellWay = "A",//销售交易
                    CardNo = cardNo,
                    VipNo = vipNo,
                    CoinNo = "RMB",
                    CoinRate = 1.00m,
                    PayAmt = payAmt,
                    OperDate = nowStr,
                    OpenDeskDate = nowStr,
                    OperId = TDConfig.LoginUserID,
                    SaleMan = TDConfig.LoginUserID,
                    Remark = "",
                    VoucherNo = "",
                    ShiftFlowNo = myBaseInfo.ShiftNo,
                    UploadFlag = "N",
                    SaleQty = orderCnt,
                    GiveAmt = orderGiveAmt,
                    GiveQty = orderGiveQty,
                    OutTradeNo = outTradeNo,
                    
                };

                tranPays.Add(tranPay);

                // A non-zero sellDAmt adds a second payment row for the deposit. It is written as
                // cash (PayWay A) with SellWay D and a zero quantity.
                if (sellDAmt != decimal.Zero)
                {
                    seq++;
                    // 1.2.2.订金支付
                    tranPay = new TDTranPay
                    {
                        TAccount = Convert.ToInt32(myBaseInfo.TAccount),
                        WarehouseId = myBaseInfo.WarehouseId,
                        AccDate = myBaseInfo.AccDate,
                        FlowNo = newFlowNo,
                        ItemSeq = seq,
                        RoomNo = "",
                        DeskNo = "",
                        IsInRoom = "N",
                        PayWay = "A",//现金支付
                        SellWay = "D",//订金
                        CardNo = "",
                        VipNo = "",
                        CoinNo = "RMB",
                        CoinRate = 1.00M,
                        PayAmt = sellDAmt,
                        OperDate = nowStr,
                        OpenDeskDate = nowStr,
                        OperId = TDConfig.LoginUserID,
                        SaleMan = TDConfig.LoginUserID,
                        Remark = "",
                        VoucherNo = "",
                        ShiftFlowNo = myBaseInfo.ShiftNo,
                        UploadFlag = "N",
                        SaleQty = 0.00M//not NULL
                    };
                    tranPays.Add(tranPay);

                }


                //1.3.tranflow
                List<TDTranFlow> tranFlows = new List<TDTranFlow>();

                for (int i = 0; i < orderDataForPay.Count; i++)
                {
                    // Lines without a FoodNo or FoodName, or whose name is the literal 未识别, are
                    // left out of the sale.
                    if (
                        orderDataForPay[i].FoodNo.IsNullOrEmpty() ||
                        orderDataForPay[i].FoodName.IsNullOrEmpty() ||
                        orderDataForPay[i].FoodName=="未识别"
                        )
                    {
                        continue;
                    }

                    // The catalog record supplies SalePrice1, which is used as the unit price and
                    // original price of gift lines.
                    TDFoodInfo foodModel = GetOneFoodByFoodNo(orderDataForPay[i].FoodNo);

                    // One unknown FoodNo stops the whole write before AddNewOrder, so none of the
                    // sale's rows are stored. The product number is shown on lbAIRslt.
                    if (foodModel == null)
                    {
                        lbAIRslt.Text = "写交易失败:未找到商品[" + orderDataForPay[i].FoodNo + "]";
                        orderPayType = OrderPayType.WaitPay;
                        return ;
                    }
                    // A gift line (IsGive) gets SellWay C, DiscAmt 0 and DiscStrCn 赠送, priced at
                    // catalog SalePrice1. Otherwise DiscAmt is UnitPrice × SaleQty − SaleAmt, e.g.
                    // 10 × 2 − 18 = 2, and DiscStrCn is 特价折扣 when that difference is non-zero and
                    // empty when it is zero.
                    TDTranFlow tranFlow = new TDTranFlow
                    {
                        TAccount = Convert.ToInt32(myBaseInfo.TAccount),
                        WarehouseId = myBaseInfo.WarehouseId,
                        FoodWareId = myBaseInfo.WarehouseId,
                        AccDate = myBaseInfo.AccDate,
                        //流水号
                        FlowNo = newFlowNo,
                        //流水行号
                        ItemSeq = i + 1,
                        //班次号
                        ShiftFlowNo = myBaseInfo.ShiftNo,
                       

                        /*---------------begin----------------------*/
                        //商品编号
                        PluNo = orderDataForPay[i].FoodNo,
                        //单价
                        UnitPrice = orderDataForPay[i].IsGive?foodModel.SalePrice1:orderDataForPay[i].UnitPrice,
                        //售价（折后价）
                        SalePrice = orderDataForPay[i].SalePrice,
                        //销售数量
                        SaleQty = orderDataForPay[i].SaleQty,
                        //折扣金额
                        DiscAmt = orderDataForPay[i].IsGive?0.00M:orderDataForPay[i].UnitPrice * orderDataForPay[i].SaleQty - orderDataForPay[i].SaleAmt,
                        DiscStrCn = orderDataForPay[i].IsGive?"赠送":orderDataForPay[i].UnitPrice * orderDataForPay[i].SaleQty - orderDataForPay[i].SaleAmt==decimal.Zero?"":"特价折扣",

                        IsDirectDisc = "N",
                        //销售金额
                        SaleAmt = orderDataForPay[i].SaleAmt,
                        //套餐编号
                        SuitNo = orderDataForPay[i].SuitNo,
                        FoodType = orderDataForPay[i].FoodType,

                        //销售方式
                        SellWay = orderDataForPay[i].IsGive?"C":"A",
                        //计价方式
                        SpDiscType = orderDataForPay[i].SpDiscType,
                        /*---------------end----------------------*/


                        /*---------------begin----------------------*/
                        OperId = TDConfig.LoginUserID,
                        SaleMan = TDConfig.LoginUserID,
                        DCMan = TDConfig.LoginUserID,
                        OperDate = nowStr,
                        OpenDeskDate = nowStr,
                        UploadFlag = "N",
                        BCatNo = orderDataForPay[i].BCatNo,
                        SCatNo = orderDataForPay[i].CatNo,
                        OrgUnitPrice = orderDataForPay[i].IsGive?foodModel.SalePrice1 :orderDataForPay[i].SalePrice1,
                        TCStr = "|0|0.00|0|0.00|0|0.00|NN|0.00|0.00|0.00|0.00|",
                        TimeBand = "01",
                        StockRate=100,
                    };

                    tranFlows.Add(tranFlow);
                }


                // Payment rows and item rows are stored in one call. The two null arguments take
                // the place of the member card flows and logs, which this single-payment path does
                // not pass.
                CL.BaseModel.Rslt<string> rslt = new ActTranPay().AddNewOrder(tranPays, tranFlows,null,null);
                // Only BizCode 1 counts as success. Any other code shows the store's message,
                // returns to WaitPay and skips printing, sound and reset.
                if (rslt.BizCode != 1)
                {
                    lbAIRslt.Text = "写交易失败:\r\n" + rslt.Message;
                    orderPayType = OrderPayType.WaitPay;
                    return;
                    
                }
                else
                {
                    // When a payment-check record id was passed, that record is marked with the
                    // message, new flow number, operator and trade numbers. This happens only
                    // after the sale was stored.
                    if(payCheckFlowTId>0)
                    {
                        new ActPayCheckFlow().CheckOne(payCheckFlowTId, payCheckFlowMsg, newFlowNo, TDConfig.LoginUserID, aliWxTradeNo, thirdTradeNo);
                    }

                    lbAIRslt.Text = "支付成功!";
                    lbErroMessage.Text = "";
                    
                    OrderEditing = false;

                    #region 打印
                    // A bill is printed only when printing is enabled and both a printer name and
                    // a POS bill template are set. A print failure does not undo the stored sale;
                    // it only changes the message.
                    if (TDConfig.PrintType && !TDConfig.PrinterName.IsNullOrEmpty()
                        && !TDConfig.PosBill.IsNullOrEmpty())
                    {
                        CL.BaseModel.Rslt<string> printRslt = OrderPrint(newFlowNo, TDConfig.PrinterName, TDConfig.PosBill);

                        if (!printRslt.IsDefaultBizSuccess)
                        {
                            printRslt.Message = "打印出错:\r\n" + printRslt.Message;

                            // The print error text is set through Invoke, so the label is updated
                            // on the form's UI thread.
                            this.Invoke(new MethodInvoker(() =>
                            {
                                lbAIRslt.Text = printRslt.Message;
                            }));
                        }
                    }

                    #endregion

                    #region 支付完成语音
                    // Sound, cash drawer and upload run on a background Task. orderDiscAmt is a
                    // local computed before the reset below, so the discount announcement still
                    // uses this sale's value.
                    Task task = new Task(() =>
                    {
                        
                        if (TDConfig.PlayPayPlease)
                        {
                            // Under PlayPayPlease, the discount amount is spoken only when it is
                            // positive and PlayOrderDiscAmt is on. Otherwise the plain success
                            // sound plays.
                            if (orderDiscAmt > 0.00M && TDConfig.PlayOrderDiscAmt)
                            {
                                SoundHelper.PlayDiscAmt(orderDiscAmt);
                            }
                            else
                            {
                                SoundHelper.PlaySound(TDConfig.Sound_PaySuccess);
                            }
                        }

                        // Only payment way A opens the cash drawer.
                        if (payWay== "A")
                        {
                            DriverCashHelper.OpenDriverCash(TDConfig.PrinterName, TDConfig.CashBox);

                        }

                        //上传会员充值、消费纪录
                        new ActMbCard().UploadCardFlowAndLog(myBaseInfo.MaxMbCardFlowTId, myBaseInfo.MaxMbLogTId);
                    });
                    // The Task is started and not awaited, so exceptions inside it are not caught
                    // by the catch block of this method.
                    task.Start();

                    #endregion

                    // The customer display shows the success text once the sale is stored.
                    Tools.GuestDisplaysHelper.WriteOrderRemark(this.custDisplayerPort, "支付成功");

                    // Clears pay-together mode and the start index, then ReStart and GetHeJi reset
                    // the form. sellDAmt is zeroed last so the next order starts with no deposit.
                    IsPayTogether = false;
                    thisTimeOrderDataMinIndex = 0;
                    ReStart(OrderPayType.PayEnd);
                    GetHeJi();
                    sellDAmt = 0.00M;
                }
                
            }
            catch (Exception ex)
            {
                
                _ErrorLog.Insert("写交易失败\r\n" + ex.Message);
                lbAIRslt.Text = "写交易失败:\r\n" + ex.Message;
                orderPayType = OrderPayType.WaitPay;
                
            }
        }

        /// <summary>
        /// Writes one sale for several collected payments in payedList and returns a Rslt instead
        /// of setting orderPayType. On any failure payedList is not cleared and lbAIRslt is not
        /// changed.
        /// </summary>
        public CL.BaseModel.Rslt<string> PayEndForPayTogether()
        {
            // Exceptions are logged with their message and turned into a BizErrorRslt.
            try
            {

                //1.写付款记录
                //1.1.获取流水号 

                string indexString = myBaseInfo.PosNo + Convert.ToDateTime(myBaseInfo.AccDate).ToString("yyyyMMdd");
                // Unlike PayEnd, a new flow number is always fetched here, from the POS number
                // plus the account date as yyyyMMdd.
                string newFlowNo = new ActTranPay().GetMaxFlowNo(indexString).Data;

                GetOrderDetails();

                //计算折扣金额
                decimal orderDiscAmt = this.orderAmtWithNotDisc - this.orderAmt;

                DateTime now = DateTime.Now;

                string nowStr = now.ToString("yyyy-MM-dd HH:mm:ss");

                //1.2.tranPay
                List<TDTranPay> tranPays = new List<TDTranPay>();
                // Member card flows and logs from every payment are gathered here so they are
                // stored in the same AddNewOrder call as the sale.
                List<TDMbCardFlow> mbCardFlows = new List<TDMbCardFlow>();
                List<TDMbLog> mbLogs = new List<TDMbLog>();
                

                // itemSeq ends equal to the number of payments, so the deposit row after the loop
                // takes the next number. With an empty payedList it stays 1 and the deposit row
                // becomes 2.
                int itemSeq = 1;
                // GetRange(0, Count) makes a new list that holds the same payment objects, for the
                // background Task to read.
                var payedListCopy = payedList.GetRange(0, payedList.Count);
                for (int i = 0; i < payedList.Count; i++)
                {
                    itemSeq = i + 1;

                    // Only the first payment row carries the order totals, e.g. GrosalAmt 100,
                    // orderAmt 80 and orderGiveAmt 5 give DiscAmt 15. The other rows keep the
                    // amounts they were collected with.
                    if (itemSeq == 1)
                    {
                        payedList[i].TranPayInfo.GrosalAmt = GrosalAmt;
                        payedList[i].TranPayInfo.SaleAmt = orderAmt;
                        payedList[i].TranPayInfo.DiscAmt = GrosalAmt - orderAmt - orderGiveAmt;
                        payedList[i].TranPayInfo.GiveAmt = orderGiveAmt;
                        payedList[i].TranPayInfo.GiveQty = orderGiveQty;
                    }


                    // Each payment's own TranPayInfo object is stamped with the flow number and
                    // sequence and added as is, so the payedList entries change in place.
                    payedList[i].TranPayInfo.FlowNo = newFlowNo;
                    payedList[i].TranPayInfo.ItemSeq = itemSeq;
                    tranPays.Add(payedList[i].TranPayInfo);

                    // Card flows are linked to the sale by setting TranFlowNo to the new flow
                    // number before they are collected. Logs are added unchanged.
                    if(payedList[i].MbCardFlowList.Count>0)
                    {
                        foreach(TDMbCardFlow mbCardFlowInfo in payedList[i].MbCardFlowList)
                        {
                            mbCardFlowInfo.TranFlowNo = newFlowNo;
                        }

                        mbCardFlows.AddRange(payedList[i].MbCardFlowList);
                    }

                    if(payedList[i].MbLogList.Count>0)
                    {
                        mbLogs.AddRange(payedList[i].MbLogList);
                    }
                    

                }

                //1.2.2.订金支付
                if (sellDAmt != decimal.Zero)
                {
                    // The deposit row, when sellDAmt is non-zero, follows the collected payments
                    // as cash (PayWay A) with SellWay D.
                    itemSeq++;
                    TDTranPay tranPay = new TDTranPay
                    {
                        TAccount = Convert.ToInt32(myBaseInfo.TAccount),
                        WarehouseId = myBaseInfo.WarehouseId,
                        AccDate = myBaseInfo.AccDate,
                        FlowNo = newFlowNo,
                        ItemSeq = itemSeq,
                        RoomNo = "",
                        DeskNo = "",
                        IsInRoom = "N",
                        PayWay = "A",//现金支付
                        SellWay = "D",//订金
                        CardNo = "",
                        VipNo = "",
                        CoinNo = "RMB",
                        CoinRate = 1.00M,
                        PayAmt = sellDAmt,
                        OperDate = nowStr,
                        OpenDeskDate = nowStr,
                        OperId = TDConfig.LoginUserID,
                        SaleMan = TDConfig.LoginUserID,
                        Remark = "",
                        VoucherNo = "",
                        ShiftFlowNo = myBaseInfo.ShiftNo,
                        UploadFlag = "N",
                        SaleQty = 0.00M//not NULL
                    };
                    tranPays.Add(tranPay);

                }


                //1.3.tranflow
                List<TDTranFlow> tranFlows = new List<TDTranFlow>();

                // The same line rules as PayEnd apply. Unnamed or 未识别 lines are skipped, ItemSeq
                // follows the list position, and gifts use catalog SalePrice1 with SellWay C.
                for (int i = 0; i < orderDataForPay.Count; i++)
                {
                    if (
                        orderDataForPay[i].FoodNo.IsNullOrEmpty() ||
                        orderDataForPay[i].FoodName.IsNullOrEmpty() ||
                        orderDataForPay[i].FoodName == "未识别"
                        )
                    {
                        continue;
                    }

                    TDFoodInfo foodModel = GetOneFoodByFoodNo(orderDataForPay[i].FoodNo);

                    if (foodModel == null)
                    {
                        // An unknown product returns an error before anything is stored.
                        return new CL.BaseModel.Rslt<string>().BizErrorRslt("写交易失败:未找到商品[" + orderDataForPay[i].FoodNo + "]", null);
                    }
                    TDTranFlow tranFlow = new TDTranFlow
                    {
                        TAccount = Convert.ToInt32(myBaseInfo.TAccount),
                        WarehouseId = myBaseInfo.WarehouseId,
                        FoodWareId = myBaseInfo.WarehouseId,
                        AccDate = myBaseInfo.AccDate,
                        //流水号
                        FlowNo = newFlowNo,
                        //流水行号
                        ItemSeq = i + 1,
                        //班次号
                        ShiftFlowNo = myBaseInfo.ShiftNo,


                        /*---------------begin----------------------*/
                        //商品编号
                        PluNo = orderDataForPay[i].FoodNo,
                        //单价
                        UnitPrice = orderDataForPay[i].IsGive ? foodModel.SalePrice1 : orderDataForPay[i].UnitPrice,
                        //售价（折后价）
                        SalePrice = orderDataForPay[i].SalePrice,
                        //销售数量
                        SaleQty = orderDataForPay[i].SaleQty,
                        //折扣金额
                        DiscAmt = orderDataForPay[i].IsGive ? 0.00M : orderDataForPay[i].UnitPrice * orderDataForPay[i].SaleQty - orderDataForPay[i].SaleAmt,
                        DiscStrCn = orderDataForPay[i].IsGive ? "赠送" : orderDataForPay[i].UnitPrice * orderDataForPay[i].SaleQty - orderDataForPay[i].SaleAmt == decimal.Zero ? "" : "特价折扣",

                        IsDirectDisc = "N",
                        //销售金额
                        SaleAmt = orderDataForPay[i].SaleAmt,
                        //套餐编号
                        SuitNo = orderDataForPay[i].SuitNo,
                        FoodType = orderDataForPay[i].FoodType,

                        //销售方式
                        SellWay = orderDataForPay[i].IsGive ? "C" : "A",
                        //计价方式
                        SpDiscType = orderDataForPay[i].SpDiscType,
                        /*---------------end----------------------*/


                        /*---------------begin----------------------*/
                        OperId = TDConfig.LoginUserID,
                        SaleMan = TDConfig.LoginUserID,
                        DCMan = TDConfig.LoginUserID,
                        OperDate = nowStr,
                        OpenDeskDate = nowStr,
                        UploadFlag = "N",
                        BCatNo = orderDataForPay[i].BCatNo,
                        SCatNo = orderDataForPay[i].CatNo,
                        OrgUnitPrice = orderDataForPay[i].IsGive ? foodModel.SalePrice1 : orderDataForPay[i].SalePrice1,
                        TCStr = "|0|0.00|0|0.00|0|0.00|NN|0.00|0.00|0.00|0.00|",
                        TimeBand = "01",
                        StockRate = 100,
                    };

                    tranFlows.Add(tranFlow);
                }


                // Payments, item rows and the gathered member card flows and logs go through one
                // AddNewOrder call.
                CL.BaseModel.Rslt<string> rslt = new ActTranPay().AddNewOrder(tranPays, tranFlows, mbCardFlows, mbLogs);
                // Any BizCode other than 1 is returned as an error with the store's message
                // appended.
                if (rslt.BizCode != 1)
                {
                    return new CL.BaseModel.Rslt<string>().BizErrorRslt("写交易失败:\r\n" + rslt.Message, null);

                }
                else
                {
                   
                    lbAIRslt.Text = "支付成功!";
                    lbErroMessage.Text = "";

                    OrderEditing = false;

                    #region 打印
                    if (TDConfig.PrintType && !TDConfig.PrinterName.IsNullOrEmpty()
                        && !TDConfig.PosBill.IsNullOrEmpty())
                    {
                        CL.BaseModel.Rslt<string> printRslt = OrderPrint(newFlowNo, TDConfig.PrinterName, TDConfig.PosBill);

                        if (!printRslt.IsDefaultBizSuccess)
                        {
                            printRslt.Message = "打印出错:\r\n" + printRslt.Message;

                            this.Invoke(new MethodInvoker(() =>
                            {
                                lbAIRslt.Text = printRslt.Message;
                            }));
                        }
                    }

                    #endregion

                    #region 支付完成语音
                    // The background Task reads only payedListCopy and captured locals such as
                    // orderDiscAmt.
                    Task task = new Task(() =>
                    {

                        if (TDConfig.PlayPayPlease)
                        {
                            if (orderDiscAmt > 0.00M && TDConfig.PlayOrderDiscAmt)
                            {
                                SoundHelper.PlayDiscAmt(orderDiscAmt);
                            }
                            else
                            {
                                SoundHelper.PlaySound(TDConfig.Sound_PaySuccess);
                            }
                        }

                        //打开钱箱
                        for(int i=0;i< payedListCopy.Count;i++)
                        {
                            // The drawer opens at most once, for the first payment whose
                            // Payment.FlagGroup has Y at index 10. FlagGroup needs at least 11
                            // characters, or the indexing throws inside the Task.
                            if (payedListCopy[i].Payment.FlagGroup[10] == 'Y')
                            {
                                DriverCashHelper.OpenDriverCash(TDConfig.PrinterName, TDConfig.CashBox);

                                break;
                            }
                        }

                        //发送消费提醒
                        for (int i = 0; i < payedListCopy.Count; i++)
                        {
                            // A consumption notice goes out for each payment that has card flows
                            // and member card info. The amount is the negated AddAmt of its first
                            // card flow, so an AddAmt of -30 is sent as 30. The card's current
                            // balance and score are read with .Value, so both must be set.
                            if (payedListCopy[i].MbCardFlowList.Count>0 && payedListCopy[i].MbTypeInfoCard != null )
                            {
                               
                                
                                SendMbSms(MbSmsType.MbSaleAmtSms, payedListCopy[i].MbTypeInfoCard.mbInfo.MbName,
                                    payedListCopy[i].MbTypeInfoCard.mbInfo.MbMobile,
                                    -payedListCopy[i].MbCardFlowList[0].AddAmt.Value,
                                    payedListCopy[i].MbTypeInfoCard.mbCard.CardCurrAmt.Value,
                                    payedListCopy[i].MbTypeInfoCard.mbCard.CardCurrScore.Value);

                            }
                        }



                        // Card flows and logs are uploaded only when WebConnectHelper reports
                        // online. PayEnd uploads without this check.
                        if (WebConnectHelper.IsOnLine())
                        {
                            //上传会员充值、消费纪录
                            new ActMbCard().UploadCardFlowAndLog(myBaseInfo.MaxMbCardFlowTId, myBaseInfo.MaxMbLogTId);
                        }
                       
                    });
                    // Started without waiting; exceptions raised inside it do not reach this
                    // method's catch.
                    task.Start();

                    #endregion

                    // The list is cleared here, after the background task has taken its own copy.
                    payedList.Clear();

                    // The reset order matches PayEnd: the mode and index are cleared, the form
                    // restarts, totals are recalculated and the deposit is zeroed before success
                    // is returned.
                    IsPayTogether = false;
                    thisTimeOrderDataMinIndex = 0;
                    ReStart(OrderPayType.PayEnd);
                    GetHeJi();
                    sellDAmt = 0.00M;

                    return new CL.BaseModel.Rslt<string>().BizSuccessRslt();
                }

            }
            catch (Exception ex)
            {

                _ErrorLog.Insert("写交易失败\r\n" + ex.Message);
                
                return new CL.BaseModel.Rslt<string>().BizErrorRslt("写交易失败:\r\n" + ex.Message, null);
               
               
            }
        }
        #endregion


        /// <summary>
        /// Tops up a member card. It writes the payment row, card flow and member log, updates the
        /// IC card when one is used, then prints, opens the drawer, uploads the card flow and sends a notice.
        /// </summary>
        public CL.BaseModel.Rslt<string> MbAddAmt(TDMbType mbType,TDMbInfo mbInfo, string payWay,decimal addAmt, decimal realAmt,decimal cardYE, decimal mbCardScore, string outTradeNo="")
        {
           
            //3.会员充值
            //写会员充值
            DateTime now = DateTime.Now;
            // One timestamp serves as the string dates on the payment row and as the DateTime
            // OperDate on the card flow and the log.
            string nowStr = now.ToString("yyyy-MM-dd HH:mm:ss");

            //1.写付款记录
            //1.1.获取流水号 
            
            string indexString = myBaseInfo.PosNo + Convert.ToDateTime(myBaseInfo.AccDate).ToString("yyyyMMdd");
            // New flow number keyed by the POS number plus account date (yyyyMMdd). It is shared
            // by the payment row and the card flow's TranFlowNo.
            string newFlowNo= new ActTranPay().GetMaxFlowNo(indexString).Data;

            //1.3.PayMent
            //1.3.0.获取付款方式设置
            CL.BaseModel.Rslt<List<TDPayment>> payments = new ActPayment().GetPaymentList(payWay, "");
            // The payment setting for payWay is looked up first. A failed lookup or an empty list
            // returns an error before anything is written. payList[0].PayName is later printed on
            // the receipt.
            if (!payments.IsDefaultBizSuccess)
            {
               return new CL.BaseModel.Rslt<string>().BizErrorRslt(payments.Message,null);
            }

            List<TDPayment> payList = payments.Data;
            if (payList.Count == 0)
            {
                return new CL.BaseModel.Rslt<string>().BizErrorRslt("付款方式[" + payWay + "]不存在!", null);
            }


            //写交易
            List<TDTranPay> tranPays = new List<TDTranPay>();

            // The top-up is a single payment row with SellWay M and IsInRoom Y. OverAmt is realAmt
            // − addAmt: paying 100 for a 110 top-up gives −10, and paying 100 for 100 gives 0.
            TDTranPay  tranPay = new TDTranPay
            {
                TAccount = int.Parse(myBaseInfo.TAccount),
                WarehouseId=myBaseInfo.WarehouseId,
                FlowNo = newFlowNo,
                ItemSeq = 1,
                RoomNo = "",
                DeskNo = "",
                IsInRoom = "Y",
                PayWay = payWay,
                SellWay = "M",//会员储值充值
                CardNo = mbInfo.MbCardNo,
                VipNo = "",
                CoinNo = "RMB",
                CoinRate = 1,
                PayAmt = addAmt,
                OverAmt = realAmt - addAmt,
                //液码充值实付金额比充值金额多
                OperDate = nowStr,
                OpenDeskDate = nowStr,
                OperId = TDConfig.LoginUserID,
                SaleMan = "",
                Remark = "",
                VoucherNo = "",
                UploadFlag = "N",
                ShiftFlowNo = myBaseInfo.ShiftNo,
                AccDate = myBaseInfo.AccDate,
                IsDirectDisc = "",
                DiscStr = "",
                DiscStrCn = "",
                DeskProperty = "",
                TimeBand = "01",
                FlowNoExt = "",
                PrePayFlag = "",
                DeskRemark = "",
                CounterNo = "",
                PaidID = "",
                CustType = "",
                PaiHao = "",
                PayRemark = "",
                OutTradeNo= outTradeNo,
                ADiscAuthId=TDConfig.LoginUserID,
                AuthId=TDConfig.LoginUserID,
                InvoiceFlag= "N"
            };
            tranPays.Add(tranPay);


            List<TDMbCardFlow> mbCardFlows = new List<TDMbCardFlow>();
            List<TDMbLog> mbLogs = new List<TDMbLog>();

            //3.4会员卡流水
            Rslt<List<TDMbCardFlow>> addCardFlowResult = new Rslt<List<TDMbCardFlow>>();



            // The card flow records the new balance as LastCardAmt = cardYE + addAmt, e.g. 50 +
            // 100 = 150. UniqueFlowNo is the POS number, then A, then the time to the millisecond,
            // then 001.
            TDMbCardFlow mbCardFlow = new TDMbCardFlow
            {
                TAccount = int.Parse(myBaseInfo.TAccount),
                WarehouseID = myBaseInfo.WarehouseId,
                CardID = mbInfo.MbCardNo,
                MbNo = mbInfo.MbNo,
                PhysiNo = "",
                OperDate = now,
                AddType = "A",
                AddAmt = addAmt,
                RealAmt = realAmt,
                RemainAmt = 0.00m,
                LastCardAmt = cardYE+ addAmt,
                OperId = TDConfig.LoginUserID,
                Remark = "前台充值",
                PosNo = myBaseInfo.PosNo,
                UploadStatus = "N",
                Accdate = myBaseInfo.AccDate,
                TranFlowNo = newFlowNo,
                PaidFlag = "N",
                DiscountAmt = 0.00M,
                PayWay = payWay,
                MbExt = mbInfo.MbExt,
                SalesMan = TDConfig.LoginUserID,
                AddTcAmt = 0.00M,
                UniqueFlowNo = myBaseInfo.PosNo + "A"+now.ToString("yyyyMMddHHmmssfff")+"001",
            };

            

            // A single member log follows. Its MbRemark formats addAmt with #.##, so 100 gives
            // 100, 12.5 gives 12.5 and 0 gives an empty string before the suffix.
            mbCardFlows.Add(mbCardFlow);


            //4.会员变更日志
            mbLogs.Add(new TDMbLog
            {
                TAccount = int.Parse(myBaseInfo.TAccount),
                WarehouseID = myBaseInfo.WarehouseId,
                MbNo = mbInfo.MbNo,
                MbState = "充值",
                MbRemark = addAmt.ToString("#.##")+"前台充值",
                OperID = TDConfig.LoginUserID,
                OperDate = now,
                MbExt = mbInfo.MbExt,
            });

            // conn and trans come back open from ActTranPay.MbAddAmt. This method owns them and
            // must commit or roll back, then dispose the transaction and close and dispose the
            // connection on every path.
            System.Data.SQLite.SQLiteConnection conn;
            System.Data.SQLite.SQLiteTransaction trans ;

            //5.保存到数据库中
            CL.BaseModel.Rslt<int> rslt = new ActTranPay().MbAddAmt(tranPays, mbCardFlows, mbLogs, out conn, out trans);
            // On a failed save, whichever of trans and conn was returned is disposed and closed
            // before the error is returned, and no IC card write is attempted.
            if (!rslt.IsDefaultBizSuccess)
            {
                if (trans != null)
                {
                    trans.Dispose();
                }

                if (conn != null)
                {
                    conn.Close();
                    conn.Dispose();
                }

                return new CL.BaseModel.Rslt<string>().BizErrorRslt(rslt.Message, null);

            }

            //更新感应卡
            if (myBaseInfo.IcCard_Using == "2" && !myBaseInfo.SPC_IcCardAsMagcard && mbInfo.MbExt.ToUpper() != "WX")
            {
                // The IC card is written only when IcCard_Using is 2, the card is not handled as a
                // magnetic card and MbExt is not WX in any letter case. The card write runs while
                // the database rows are still uncommitted.
                CL.BaseModel.Rslt<decimal> icRslt = IcCardHelper.AddCardAmt(myBaseInfo.IcCardPrivateKey, mbInfo.MbCardNo, addAmt, cardYE);
                if (!icRslt.IsDefaultBizSuccess)
                {
                    
                    // A failed card write rolls back the pending payment, card flow and log rows,
                    // so the database does not record a top-up the card did not receive.
                    trans.Rollback();
                   
                    trans.Dispose();
                    conn.Close();
                    conn.Dispose();

                    return new CL.BaseModel.Rslt<string>().BizErrorRslt(icRslt.Message, null);
                }

            }

            // The commit comes after the card write, or right after the save when no card write
            // applies.
            trans.Commit();

            trans.Dispose();
            conn.Close();
            conn.Dispose();
          

            #region 打印
            // The receipt prints when PrintType is on and a printer is named; no POS bill template
            // is needed here. A print error is shown in a modal MessageBox after the top-up is
            // already committed.
            if (TDConfig.PrintType && !TDConfig.PrinterName.IsNullOrEmpty())
            {
                CL.BaseModel.Rslt<string> printRslt = IcCardHelper.PrintForAddCardAmt(mbType,mbInfo, payList[0].PayName, realAmt, addAmt, cardYE, newFlowNo, TDConfig.LoginUserName, myBaseInfo.PosNo, myBaseInfo.IcCardPrintHideChar);

                if (!printRslt.IsDefaultBizSuccess)
                {
                    printRslt.Message = "打印出错:\r\n" + printRslt.Message;
                    MessageBox.Show(printRslt.Message, myBaseInfo.AppName);


                }
            }

            #endregion

            // tranPays[0].PayWay is the payWay argument, so the drawer opens only for way A.
            if (tranPays[0].PayWay== "A")
            {
                DriverCashHelper.OpenDriverCash(TDConfig.PrinterName, TDConfig.CashBox);

            }

            //上传会员充值纪录 (before returning: the member centre reloads the balance from the server)
            new ActMbCard().UploadCardFlowAndLog(myBaseInfo.MaxMbCardFlowTId, myBaseInfo.MaxMbLogTId);

            // Only the SMS notice runs on a background Task. It is sent with addAmt, cardYE and
            // mbCardScore as they were passed in.
            Task task = new Task(() =>
            {
                //消息提醒
                SendMbSms(MbSmsType.MbAddAmtSms,mbInfo.MbName,mbInfo.MbMobile, addAmt, cardYE, mbCardScore);
               
                
            });
            task.Start();

            return new CL.BaseModel.Rslt<string>().BizSuccessRslt();
            
        }


        


       


    }
}
