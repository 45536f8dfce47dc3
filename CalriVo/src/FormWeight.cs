/*
 * Works out the order totals, the order discount and its split across lines, and turns scanned
 * codes into either a payment or an item lookup. A keyboard barcode hook feeds HandleBarCode,
 * which checks the shift and stores the cleaned code in scanBarCode. DoScanBarCodeEvent then takes
 * that code. In WaitPay state it classifies the code with GetPayWayByBarcode and opens the mobile
 * payment dialog for orderAmt; otherwise it passes the code to DoScanPluNo. GetOrderDetails must
 * run before payment so that orderAmt, orderCanDiscAmt and orderDataForPay reflect the current
 * lines. SendMbSms builds member balance messages and sends them through one of two SMS routes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Tools;
using System.Threading;
using BLL;
using Models;
using Models.LanveRex;
using MELMEMEX.Common.Client.Pay;
using System.IO.Ports;
using Models.QianTai;
using BLL.QianTai;
using JalriTia;
using JalriTia.Extension;
using Tools.http;
using CL.BaseModel;
using System.Reflection;
using Newtonsoft.Json;
using MELMEMEX.Common.Client.Sms.Client;
using MELMEMEX.Common.Client.Sms;
using System.Text.RegularExpressions;
using MELMEMEX.Common.Client;

namespace CalriVo
{
    public partial class FormWeight : FormBase
    {
        /// <summary>
        /// Order-level discount: orderDiscQty is the target amount due for DiscAmt or the
        /// percentage paid for DiscPercent, and orderDiscAmt is the discount GetOrderDetails
        /// settles on after rounding.
        /// </summary>
        public SgDiscType orderDiscType;

        public decimal orderDiscQty;

        public decimal orderDiscAmt;

        public SgDiscType foodDiscType;

        public decimal foodDiscQty;

        public decimal foodDiscAmt;

        public IniFile iniFile;

        /// <summary>
        /// Set from PayClientUtils.GenOutTradeNo just before the mobile payment dialog opens for a
        /// scanned payment code.
        /// </summary>
        public string clientTradeNo;

        /// <summary>
        /// Offline flag; DoScanBarCodeEvent clears it when WebConnectHelper reports the machine
        /// online, and refuses mobile payment while it stays set.
        /// </summary>
        public bool IsLocalMode;

        public string newShiftJieLing;

        public bool isSelectOldIndex;

        public List<TDFoodInfo> thisTimeOrderData;

        public int thisTimeOrderDataMinIndex;

        public List<TDFoodInfo> allFoodList;

        public List<TDFoodInfo> foodList;

        public List<TDTcFood> allTcFoodList;

        private List<TDFoodInfo> AutoAddFoodInfoList;

        public List<TDDisc> discZkblList;

        public List<TDDisc> discZkdList;

        /// <summary>
        /// Total quantity of lines marked IsGive, recomputed from zero by GetOrderDetails.
        /// </summary>
        private decimal orderGiveQty;

        /// <summary>
        /// Value of given lines at the SalePrice1 of the item GetOneFoodByFoodNo returns, not at
        /// the line's own price.
        /// </summary>
        public decimal orderGiveAmt;

        /// <summary>
        /// Sum of SaleQty × SalePrice1 over recognised lines, that is, the amount before any line
        /// price change.
        /// </summary>
        public decimal orderAmtWithNotDisc;

        /// <summary>
        /// Sum of SaleQty × UnitPrice over recognised lines.
        /// </summary>
        public decimal GrosalAmt;

        /// <summary>
        /// Only lines with DiscFlag "Y" whose SalePrice still equals SalePrice1 count here; the
        /// order discount is limited to and spread over these lines.
        /// </summary>
        public decimal orderCanDiscAmt;

        public decimal orderUnDiscAmt;

        public decimal sellDAmt;

        /// <summary>
        /// leftAmt is the balance before the operation: with leftAmt 100 and addAmt 20, a top-up
        /// message shows 120 and a sale message shows 80. The placeholders are filled once, and the
        /// same values go into the JSON extra data for the second route.
        /// </summary>
        public Rslt<string> SendMbSms(MbSmsType mbSmsType, string mbName, string mbPhone, decimal addAmt, decimal leftAmt, decimal leftScore)
        {
            string body = myBaseInfo.IcCardSmsTmpAddAmt;
            if (mbSmsType == MbSmsType.MbAddAmtSms)
            {
                leftAmt += addAmt;
            }
            else
            {
                body = myBaseInfo.IcCardSmsTmpSaleAmt;
                leftAmt -= addAmt;
            }
            body = body.Replace("{MbName}", mbName).Replace("{AddAmt}", addAmt.ToString("0.00")).Replace("{LeftAmt}", leftAmt.ToString("0.00")).Replace("{LeftScore}", leftScore.ToString("0.00")).Replace("{StoreTel}", myBaseInfo.WareHouseTel).Replace("{StoreName}", myBaseInfo.WarehouseName).Replace("{StoreAddr}", myBaseInfo.WareHouseAddr);
            // When either flag is off, nothing is sent and the method still returns success, so
            // callers cannot tell a skipped message from a sent one.
            if (TDConfig.SendMbSms && myBaseInfo.IcCardSendSmsAddAmt)
            {
                if (!NumHelper.IsMobilePhone(mbPhone))
                {
                    return new Rslt<string>().BizErrorRslt("会员手机号不合法", null);
                }
                // Mode "0" sends directly with the merchant's own SMS account, and both
                // credentials must be present; any other mode goes through YcSmsHelper.
                if (myBaseInfo.WebSmsAuthMode == "0")
                {
                    SmsClientBase smsClientJiXinTong = new SmsClientJiXinTong();
                    if (myBaseInfo.WebSmsUser.IsNullOrTrimEmpty())
                    {
                        return new Rslt<string>().BizErrorRslt("商家尚未开通短信功能", null);
                    }
                    if (myBaseInfo.WebSmsUserPass.IsNullOrTrimEmpty())
                    {
                        return new Rslt<string>().BizErrorRslt("商家尚未开通短信功能", null);
                    }
                    SmsInfo smsInfo = new SmsInfo();
                    smsInfo.UserName = myBaseInfo.WebSmsUser;
                    smsInfo.Password = myBaseInfo.WebSmsUserPass;
                    smsInfo.Mobile = mbPhone;
                    smsInfo.Content = body;
                    smsClientJiXinTong.SendSmsMessage(smsInfo);
                    if (smsClientJiXinTong.BizCode == SmsResp.Failed)
                    {
                        return new Rslt<string>().BizErrorRslt("发送短信失败(" + smsClientJiXinTong.ErrorMessage.NotNullOrEmpty(smsClientJiXinTong.BizMessage) + ")", null);
                    }
                }
                else
                {
                    // When the SMS account is shared at head office, store number "00" is sent in
                    // place of this store's warehouse id.
                    string storeNo = (myBaseInfo.IcCardSmsAccHqShare == "Y") ? "00" : myBaseInfo.WarehouseId;
                    // tmpType tells the provider which template to use, and it matches the choice
                    // of body template made above.
                    string extraDataJson = JsonConvert.SerializeObject(new
                    {
                        tmpType =
                    (mbSmsType == MbSmsType.MbAddAmtSms) ? "MbAdd" : "MbSale",
                        mbName = mbName,
                        addAmt = addAmt.ToString("0.00"),
                        leftAmt = leftAmt.ToString("0.00"),
                        leftScore = leftScore.ToString("0.00"),
                        storeName = myBaseInfo.WarehouseName,
                        storeTel = myBaseInfo.WareHouseTel,
                        storeAddr = myBaseInfo.WareHouseAddr
                    });
                    Rslt<string> rslt = YcSmsHelper.SendSmsByYC(myBaseInfo.SecurityId, storeNo, mbPhone, body, extraDataJson);
                    // The provider's failure result is handed back unchanged, so its message
                    // reaches the caller.
                    if (!rslt.IsDefaultBizSuccess)
                    {
                        return rslt;
                    }
                }
            }
            return new Rslt<string>().BizSuccessRslt(null, null);
        }

        /// <summary>
        /// Rebuilds every total from orderData, then applies the order discount and the rounding
        /// rule, and writes discounted copies of the discountable lines into orderDataForPay.
        /// orderData itself is left at its own prices.
        /// </summary>
        public void GetOrderDetails()
        {
            // A JSON round trip makes a deep copy, so changing line prices in orderDataForPay does
            // not alter the displayed orderData.
            orderDataForPay = JsonConvert.DeserializeObject<List<TDFoodInfo>>(JsonConvert.SerializeObject(orderData));
            // Keyed by the line's index in orderData, so each discounted copy can replace the same
            // position in orderDataForPay.
            Dictionary<int, TDFoodInfo> discFoods = new Dictionary<int, TDFoodInfo>();
            GrosalAmt = 0m;
            orderAmtWithNotDisc = 0m;
            orderCanDiscAmt = 0m;
            orderUnDiscAmt = 0m;
            orderAmt = 0m;
            orderCnt = 0m;
            orderGiveQty = 0m;
            orderGiveAmt = 0m;
            for (int index = 0; index < orderData.Count; index++)
            {
                // Lines without a FoodNo, or named as unrecognised, add nothing to any total.
                if (!orderData[index].FoodNo.IsNullOrEmpty() && !(orderData[index].FoodName == "未识别"))
                {
                    GrosalAmt += orderData[index].SaleQty * orderData[index].UnitPrice;
                    orderAmtWithNotDisc += orderData[index].SaleQty * orderData[index].SalePrice1;
                    if (orderData[index].DiscFlag.ToUpper() == "Y" && orderData[index].SalePrice == orderData[index].SalePrice1)
                    {
                        orderCanDiscAmt += orderData[index].SaleQty * orderData[index].SalePrice;
                        discFoods.Add(index, JsonConvert.DeserializeObject<TDFoodInfo>(JsonConvert.SerializeObject(orderData[index])));
                    }
                    else
                    {
                        orderUnDiscAmt += orderData[index].SaleQty * orderData[index].SalePrice;
                    }
                    // orderAmt sums each line's SaleAmt, while the split totals above use quantity
                    // × price.
                    orderAmt += orderData[index].SaleAmt;
                    orderCnt += orderData[index].SaleQty;
                    if (orderData[index].IsGive)
                    {
                        orderGiveQty += orderData[index].SaleQty;
                        orderGiveAmt += orderData[index].SaleQty * GetOneFoodByFoodNo(orderData[index].FoodNo).SalePrice1;
                    }
                }
            }
            // An empty grid cancels any order discount left from an earlier order.
            if (gridOrderList.Rows.Count == 0)
            {
                orderDiscType = SgDiscType.DiscNo;
            }
            switch (orderDiscType)
            {
                case SgDiscType.DiscNo:
                    orderDiscAmt = default(decimal);
                    break;
                case SgDiscType.DiscAmt:
                    // orderDiscQty here is the target amount due, so the discount is orderAmt
                    // minus it. If that discount is more than the discountable amount, it is
                    // refused and dropped: the order is priced without it. A target above the
                    // amount (lines removed since) gives no discount, never a surcharge.
                    if (orderCanDiscAmt < orderAmt - orderDiscQty)
                    {
                        MessageBox.Show("折扣金额大于订单可折扣金额(" + orderCanDiscAmt + ")");
                        // Resetting the type means later recalculations do not try the refused
                        // discount again. Example: orderAmt 100, target 60, orderCanDiscAmt 30, so
                        // the needed discount of 40 exceeds 30 and is refused.
                        orderDiscType = SgDiscType.DiscNo;
                        orderDiscAmt = 0m;
                        break;
                    }
                    orderDiscAmt = Math.Max(orderAmt - orderDiscQty, 0m);
                    break;
                case SgDiscType.DiscPercent:
                    // The percentage applies only to the discountable amount: orderCanDiscAmt 50
                    // with orderDiscQty 90 gives orderDiscAmt 50 × 10 / 100 = 5.
                    orderDiscAmt = orderCanDiscAmt * (100m - orderDiscQty) / 100m;
                    break;
            }
            // Rounding is applied to the net amount, and the discount is then recomputed as the
            // full difference. With orderAmt 23.47, no discount and OrderAmtType 4, orderAmt
            // becomes 23 and orderDiscAmt becomes 0.47, so rounding alone can create a discount to
            // spread.
            decimal amtBeforeMath = orderAmt;
            orderAmt -= orderDiscAmt;
            GetMathAmt(ref orderAmt);
            orderDiscAmt = amtBeforeMath - orderAmt;
            if (orderDiscAmt != 0m)
            {
                decimal sharedDiscAmt = 0m;
                int discIndex = 0;
                foreach (KeyValuePair<int, TDFoodInfo> item in discFoods)
                {
                    decimal itemDiscAmt;
                    // The last line takes the remainder, so the shares add up to exactly
                    // orderDiscAmt despite the inexact division in the proportional branch.
                    if (discIndex == discFoods.Count - 1)
                    {
                        itemDiscAmt = orderDiscAmt - sharedDiscAmt;
                        item.Value.SaleAmt -= itemDiscAmt;
                    }
                    else
                    {
                        // Each other line's share is proportional to its amount. With a discount
                        // of 10 over lines of 30 and 20 (orderCanDiscAmt 50), the first line gets
                        // 6 and drops to 24, and the last gets 10 − 6 = 4 and drops to 16.
                        itemDiscAmt = item.Value.SaleAmt / orderCanDiscAmt * orderDiscAmt;
                        item.Value.SaleAmt -= itemDiscAmt;
                    }
                    // The unit price is derived back from the reduced amount, so SalePrice ×
                    // SaleQty matches SaleAmt on the payment copy.
                    item.Value.SalePrice = item.Value.SaleAmt / item.Value.SaleQty;
                    sharedDiscAmt += itemDiscAmt;
                    discIndex++;
                    orderDataForPay[item.Key] = item.Value;
                }
            }
        }

        /// <summary>
        /// Applies the configured rounding to the amount in place. Take 12.35: type 1 gives 12.4,
        /// type 2 gives 12.3, and types 3 and 4 both give 12; 12.55 under type 3 gives 13. Any
        /// other setting leaves the amount as it is.
        /// </summary>
        private void GetMathAmt(ref decimal mathAmt)
        {
            switch (TDConfig.OrderAmtType)
            {
                case 1:
                    mathAmt = Math.Round(mathAmt, 1, MidpointRounding.AwayFromZero);
                    break;
                case 2:
                    // Multiplying by 10, flooring and dividing drops everything below 0.1 toward
                    // negative infinity, so −1.25 becomes −1.3.
                    mathAmt = Math.Floor(mathAmt * 10m) / 10m;
                    break;
                case 3:
                    mathAmt = Math.Round(mathAmt, MidpointRounding.AwayFromZero);
                    break;
                case 4:
                    mathAmt = Math.Floor(mathAmt);
                    break;
            }
        }

        /// <summary>
        /// Checks run in order and the first match wins. An 18-character code starting 10–15 is
        /// WeChat. A 17–24 character code starting 25–30 is Alipay. A 19-character code starting 62
        /// is UnionPay. Any other code of five or more characters counts as a member code when a
        /// member card mode or WeChat membership is enabled.
        /// </summary>
        public BarcodeType GetPayWayByBarcode(string code)
        {
            // Codes for which ConvertToLong returns a negative value, including the −1 fallback
            // passed here, are never treated as payment codes.
            if (code.ConvertToLong(-1L) < 0)
            {
                return BarcodeType.OtherBarcode;
            }
            List<string> list = wxCodes.Split(',').ToList();
            List<string> list2 = aliCodes.Split(',').ToList();
            // An 18-character code starting 28 fails this test and is then caught by the Alipay
            // range below.
            if (code.Length == 18 && list.Contains(code.Substring(0, 2)))
            {
                return BarcodeType.WxBarcode;
            }
            if (code.Length > 16 && code.Length <= 24 && list2.Contains(code.Substring(0, 2)))
            {
                return BarcodeType.AliBarcode;
            }
            if (code.Length == 19 && code.Substring(0, 2) == "62")
            {
                return BarcodeType.YsfBarcode;
            }
            // Card mode "0" never enables member codes by itself, and mode "2" does so only when
            // SPC_IcCardAsMagcard is set. WeChat membership enables them regardless.
            if (code.Length >= 5 && ((myBaseInfo.IcCard_Using != "0" && (myBaseInfo.IcCard_Using != "2" || myBaseInfo.SPC_IcCardAsMagcard)) || myBaseInfo.WxMb_Enabled))
            {
                return BarcodeType.MbBarcode;
            }
            return BarcodeType.OtherBarcode;
        }

        /// <summary>
        /// Two-digit prefixes, split on commas each time GetPayWayByBarcode runs.
        /// </summary>
        private const string wxCodes = "10,11,12,13,14,15";

        private const string aliCodes = "25,26,27,28,29,30";

        public BarCodeHook MyBarCodeHook;

        /// <summary>
        /// Any existing hook is stopped and dropped first, so only one hook exists and
        /// BarCode_BarCodeEvent is subscribed once per hook.
        /// </summary>
        public void OpenKeyCodeHook()
        {
            if (MyBarCodeHook != null)
            {
                MyBarCodeHook.Stop();
                MyBarCodeHook = null;
            }
            MyBarCodeHook = new BarCodeHook();
            MyBarCodeHook.Start();
            MyBarCodeHook.BarCodeEvent += BarCode_BarCodeEvent;
        }

        /// <summary>
        /// 处理扫码
        /// </summary>
        private void HandleBarCode(BarCodeHook.BarCodes barCode)
        {
            // Cleared first, so an invalid scan or one rejected by the shift check leaves nothing
            // for DoScanBarCodeEvent to process.
            scanBarCode = "";
            if (barCode.IsValid)
            {
                //判断该机器码是否未下班(因登陆了就已用API配置班次,故此处不用判断网络是否在线)
                var tmp_resultCheckShift = CheckShift();
                if (!tmp_resultCheckShift.IsDefaultBizSuccess)
                {
                    _ErrorLog.Insert("扫码，班别信息不正确,返回");
                    // Invoke runs the label update on the form's UI thread.
                    this.Invoke((MethodInvoker)delegate
                    {
                        lbErroMessage.Text = "班别信息不正确";
                    });
                    return;
                }

                _ErrorLog.Insert("扫码结果=>" + barCode.BarCode);
                scanBarCode = Regex.Replace(barCode.BarCode, @"\s", "");
                // 数据传输或硬件问题可能会出现空白字符，去掉
                _ErrorLog.Insert("扫码结果-去掉里面的空格，制表符等无效字符=>" + scanBarCode);
            }
        }

        /// <summary>
        /// //扫描条码Enter事件
        /// </summary>
        private void DoScanBarCodeEvent()
        {
            // The code is taken and the shared field cleared before any checks, so one scan is
            // handled at most once.
            string codeStr = "";
            //记录扫描码
            codeStr = scanBarCode;
            scanBarCode = "";
            _ErrorLog.Insert("变量码=>" + codeStr + "扫码结果(已清空)=>" + scanBarCode);
            if (codeStr.IsNullOrEmpty())
            {
                _ErrorLog.Insert("窗体Enter,扫描条码为空");
                return;
            }
            // In WaitPay state a scan is a payment code, although 13-character scale or product
            // codes are still routed to item lookup below.
            if (orderPayType == OrderPayType.WaitPay)
            {
                var tmp_resultCheckShift = CheckShift();
                if (!tmp_resultCheckShift.IsDefaultBizSuccess)
                {
                    MessageBox.Show(tmp_resultCheckShift.Message, myBaseInfo.AppName);
                    return;
                }

                _ErrorLog.Insert("开始结算");
                // Paying blocks another scan from starting a second payment, because the else-if
                // below ignores scans in this state. Each early exit inside the delegate sets
                // WaitPay again.
                orderPayType = OrderPayType.Paying;
                this.Invoke((MethodInvoker)delegate
                {
                    if (gridOrderList.Rows.Count < 1 || orderCnt == 0)
                    {
                        lbAIRslt.Text = "没有可结算的商品!";
                        _ErrorLog.Insert("扫码--没有可结算的商品");
                        orderPayType = OrderPayType.WaitPay;
                        return;
                    }
                    if (orderAmt == 0)
                    {
                        lbAIRslt.Text = "订单金额为零,不可结算!";
                        _ErrorLog.Insert("订单金额为零,不可结算!");
                        orderPayType = OrderPayType.WaitPay;
                    }
                    else
                    {
                        // Going online switches the form out of local mode before the offline
                        // check.
                        if (WebConnectHelper.IsOnLine() && IsLocalMode)
                        {
                            //切换到在线模式
                            IsLocalMode = !IsLocalMode;
                        }
                        if (IsLocalMode)
                        {
                            lbAIRslt.Text = "您的电脑处于断网状态,无法使用移动支付方式!";
                            _ErrorLog.Insert("您的电脑处于断网状态,无法使用移动支付方式!");
                            orderPayType = OrderPayType.WaitPay;
                        }
                        else
                        {
                            BarcodeType payWayByBarcode = GetPayWayByBarcode(codeStr);
                            bool isPosScanPay = true;
                            switch (payWayByBarcode)
                            {
                                case BarcodeType.WxBarcode:
                                    isPosScanPay = true;
                                    break;
                                case BarcodeType.YsfBarcode:
                                case BarcodeType.AliBarcode:
                                    isPosScanPay = false;
                                    break;
                                case BarcodeType.MbBarcode:
                                    // A code classed as a member code but 13 characters long with
                                    // the scale prefix or "69" is treated as an item, not a card.
                                    if (codeStr.Length == 13 && (codeStr.Substring(0, 2) == myBaseInfo.POSBalanceFlag || codeStr.Substring(0, 2) == "69"))
                                    {
                                        DoScanPluNo(codeStr);
                                        orderPayType = OrderPayType.WaitPay;
                                        return;
                                    }
                                    //检验是否存在组合支付
                                    if (payedList.Count > 0)
                                    {
                                        MessageBox.Show("存在组合支付", myBaseInfo.AppName);
                                        orderPayType = OrderPayType.WaitPay;
                                        return;
                                    }
                                    // orderPayType is left as Paying here and not reset in this
                                    // method.
                                    DoBarCodeMbPay(codeStr, true);
                                    return;
                                // OtherBarcode, including non-numeric codes, ends the payment
                                // attempt with a message.
                                default:
                                    lbAIRslt.Text = "支付条码不合法!【" + codeStr + "】";
                                    orderPayType = OrderPayType.WaitPay;
                                    return;
                            }
                            //检验是否存在组合支付
                            if (payedList.Count > 0)
                            {
                                MessageBox.Show("存在组合支付", myBaseInfo.AppName);
                                orderPayType = OrderPayType.WaitPay;
                                return;
                            }

                            Rslt<List<TDPayment>> paymentList_Rslt;
                            string payPayName = "";
                            if (payWayByBarcode == BarcodeType.WxBarcode)
                            {
                                // The payment is looked up by its barcode type key, and the first
                                // configured entry's PayNo is used.
                                paymentList_Rslt = new BLL.LanveRex.ActPayment().GetPaymentList("", "WxBarcode");
                                payPayName = "微信";
                            }
                            else if (payWayByBarcode == BarcodeType.AliBarcode)
                            {
                                paymentList_Rslt = new BLL.LanveRex.ActPayment().GetPaymentList("", "AliBarcode");
                                payPayName = "支付宝";
                            }
                            else
                            {
                                paymentList_Rslt = new BLL.LanveRex.ActPayment().GetPaymentList("", "YsfBarcode");
                                payPayName = "云闪付";
                            }
                            if (!paymentList_Rslt.IsDefaultBizSuccess)
                            {
                                lbAIRslt.Text = "获取支付方式出错!\r\n" + paymentList_Rslt.Message;
                                orderPayType = OrderPayType.WaitPay;
                                return;
                            }
                            if (paymentList_Rslt.Data.Count == 0)
                            {
                                lbAIRslt.Text = "没有设置该付款方式[" + payPayName + "]";
                                orderPayType = OrderPayType.WaitPay;
                                return;
                            }
                            string payPayNo = paymentList_Rslt.Data[0].PayNo;
                            clientTradeNo = PayClientUtils.GenOutTradeNo();
                            // orderAmt is the discounted, rounded total from GetOrderDetails, so
                            // payment charges that figure.
                            payAmt = orderAmt;
                            GuestDisplaysHelper.WritePayMent(custDisplayerPort, payPayName + "付款");
                            FormMobilePay formMobilePay = new FormMobilePay(this, FormMobilePayType.OrderPay, payPayNo, codeStr, isPosScanPay, payAmt.ToString("0.00"));
                            // ShowDialog blocks until the payment dialog closes, and the dialog is
                            // disposed right after. orderPayType is not reset in this method
                            // afterwards.
                            formMobilePay.ShowDialog(this);
                            formMobilePay.Dispose();
                        }
                    }
                });
            }
            else if (orderPayType != OrderPayType.Paying)
            {
                // Goods are sold only in an open shift, as on the hook's path (HandleBarCode).
                var shiftRslt = CheckShift();
                if (!shiftRslt.IsDefaultBizSuccess)
                {
                    lbAIRslt.Text = shiftRslt.Message;
                    return;
                }
                DoScanPluNo(codeStr);
            }
        }

        /// <summary>
        /// Hook callback; all scan handling goes through HandleBarCode.
        /// </summary>
        private void BarCode_BarCodeEvent(BarCodeHook.BarCodes barCode)
        {
            HandleBarCode(barCode);
        }

        private FormDownLoad formDownLoad;

        public bool upLoading;

        public decimal RealRmbAmt;

        public bool IsPayTogether;

        public string chooseMbCardID;

        /// <summary>
        /// components and the controls below make up the form's layout. gridOrderList's row count
        /// decides whether an order discount is kept and whether payment can start.
        /// </summary>
        private IContainer components;

        private Panel panelTop;

        private Panel panelAppState;

        /// <summary>
        /// Shows the shift error raised on the hook path in HandleBarCode.
        /// </summary>
        private Label lbErroMessage;

        private Label lbTime;

        private Label lbUserName;

        private Label lbPosNo;

        private Panel panelAppName;

        private System.Windows.Forms.Timer timerTime;

        private Button btnOut;

        public Panel panelCenter;

        private Panel panelCenterLeft;

        private Panel panelOrder;

        public DataGridView gridOrderList;

        private Panel panelCameraButtons;

        private Button btnChooseMb;

        private Button btnPay;

        private Button btnXianJin;

        private Label lbAmt;

        private Panel panelHeJi1;

        private Label lbCount;

        private Panel panelTileRight;

        private System.Windows.Forms.Timer timerUpLoad;

        private Button btnRePicture;

        private Button btnMinimized;

        private Label lbAppName;

        private Button btnPayTogether;

        private Button btnMbAddAmt;

        private Label lbDisc;

        private Panel panelOrderGrid;

        private Panel panelOrderRight;

        private Button btnOrderDel;

        private Button btnOrderJia;

        private Button btnSaleQty;

        private Button btnOrderJian;

        private Button btnOrderClear;

        private Button btnAddFood;

        private Panel panelAIMoreButtons;

        private Button btnPayWayTogether;

        private Button btnNoDisc;

        private Button btnOrderDisc;

        private Button btnAIMore;

        private Label label11;

        private Label lbBeforeDiscAmt;

        private Label lbDiscAmt;

        private Button btnGive;

        private Button btnOneDisc;

        private Panel panelImgs;

        /// <summary>
        /// Shows the outcome of each scan-to-pay attempt, such as an empty order, a zero amount,
        /// offline mode or a missing payment method.
        /// </summary>
        private Label lbAIRslt;

        private Panel panelBottom;

        private Button btnPrintType;

        private Button btnSysSet;

        private Button btnKaiBan;

        private Panel panelCenterTop;

        private Panel panelOrderDiv;

        private Panel panel1;

        private Panel panel3;

        private Panel panel2;

        private Panel panelHeJi;

        private Panel panelHejiRight;

        private Label label1;

        private Panel panelHejiLeft;

        private Label lbCountText;

        private Button btnOrderHold;

        private DataGridViewTextBoxColumn FoodName;

        private DataGridViewTextBoxColumn SalePrice;

        private DataGridViewTextBoxColumn SaleQty;

        private DataGridViewTextBoxColumn SaleAmt;

        private Button btnCheckPayList;

        private Button btnDownload;

        private Label lbWeight;

        private PictureBox pictureBoxWaitPay;
    }
}
