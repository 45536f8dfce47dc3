/*
 * Handles two scanner-driven actions on the weighing form: paying the current order from a
 * stored-value member card, and turning a scanned product code into an order line. Card payment
 * first requires pending member flows and logs to be uploaded. It then loads the member online,
 * checks store, card type, stored-value flag, state and expiry, and applies promotion and member
 * discount to orderData. After checking the balance against the floor amount, it writes flow
 * records, log records and the new balance in one SQLite transaction that this method commits or
 * rolls back. Scanned codes, including 13-digit scale labels, are matched against foodList,
 * copied, and passed to DoChangeItem.
 */
using BLL;
using BLL.HuiYuan;
using BLL.QianTai;
using CL.BaseModel;
using JalriTia.Extension;
using Models;
using Models.HuiYuan;
using Models.LanveRex;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Tools;
using Tools.http;

namespace CalriVo
{
    /// <summary>
    /// 称重
    /// </summary>
    public partial class FormWeight : FormBase
    {
        /// <summary>
        /// 会员卡余额支付
        /// </summary>
        /// <param name="cardID"></param>
        /// <param name="showMsgModel"></param>
        private void DoBarCodeMbPay(string cardID, bool showMsgModel = false)
        {
            // msg doubles as the outcome: the finally block ignores an empty msg, treats "支付成功" as
            // success, and treats any other text as a failure that resets orderPayType to WaitPay.
            string msg = "";
            decimal mbDiscAmt = 0M;

            TDMbType mbType = null;
            TDMbInfo mbInfo = null;
            TDMbCard mbCard = null;

            // The prefix is the POS number plus the accounting date as yyyyMMdd. The flow number
            // is fetched before the try so that PayEnd in the finally block can use it.
            string preFlowNo = this.myBaseInfo.PosNo + Convert.ToDateTime(this.myBaseInfo.AccDate).ToString("yyyyMMdd");
            var rsltFlowNo = new BLL.QianTai.ActTranPay().GetMaxFlowNo(preFlowNo);
            string newFlowNo = rsltFlowNo.Data;

            decimal ye = 0M, ye_beforePay = 0M;
            try
            {

                GuestDisplaysHelper.WritePayMent(custDisplayerPort, "会员支付");

                //必须要把会员流水和记录日志上传成功了才能操作
                var rsltup = new BLL.HuiYuan.ActMbCard().UploadCardFlowAndLog(myBaseInfo.MaxMbCardFlowTId, myBaseInfo.MaxMbLogTId);
                // Any member record still waiting to upload blocks the payment, so local card data
                // cannot run ahead of the server.
                if (!rsltup.IsDefaultBizSuccess)
                {
                    msg = "尚有会员交易未上传,不可继续会员交易。\r\n上传出错：" + rsltup.Message;
                    return;
                }

                mbType = null;
                mbInfo = null;
                mbCard = null;

                // Member data comes only from the online lookup; offline, the payment stops with a
                // message.
                if (WebConnectHelper.IsOnLine())
                {
                    var rslt = new BLL.HuiYuan.ActMbInfo().GetOneMbInfo(cardID, "");
                    if (rslt.isSucceed)
                    {
                        mbType = rslt.entity.mbType;
                        mbInfo = rslt.entity.mbInfo;
                        mbCard = rslt.entity.mbCard;
                    }
                    else
                    {
                        msg = rslt.message;
                        return;
                    }
                }
                else
                {
                    msg = "网络已断开";
                    return;
                }
                // When LcMbFlag is 1, the card can only be used in the warehouse that issued it.
                if (mbType.LcMbFlag == 1 && mbInfo.WarehouseID != this.myBaseInfo.WarehouseId)
                {
                    msg = "该会员不是本店会员,不可消费";
                    return;
                }
                // The card property is compared case-insensitively; only LC and WX pass.
                if (mbType.MbCardProp.ToUpper() != "LC" && mbType.MbCardProp.ToUpper() != "WX")
                {
                    msg = "该会员不是持卡类型会员,不可消费";
                    return;
                }
                if (mbType.AmtFlag.ToUpper() != "Y")
                {
                    msg = "该会员不是储值会员,不可消费";
                    return;
                }
                if (mbInfo.CardState != "正常")
                {
                    msg = "该会员状态为[" + mbInfo.CardState + "],不可消费";
                    return;
                }
                //有效期核验
                if (myBaseInfo.IcCardDateLimit)
                {
                    // A missing expiry becomes today, which passes the check below because the
                    // comparison is strictly greater than zero. Only the dates are compared, so a
                    // card is still usable on its last day and rejected from the next day on.
                    mbInfo.MbDateLimit = !mbInfo.MbDateLimit.HasValue ? DateTime.Now : mbInfo.MbDateLimit;
                    if (DateTime.Compare(Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd")), Convert.ToDateTime(Convert.ToDateTime(mbInfo.MbDateLimit).ToString("yyyy-MM-dd"))) > 0)
                    {
                        msg = "该会员已超过有效期,不可消费";
                        return;
                    }
                }


                //先处理本品促销
                var rsltChange = new BLL.QianTai.DiscSaleChange().Pm_ChangeDetail(ref orderData, true, mbType.SpPriceFlag.NotNullOrEmpty("N").ToUpper() == "Y");
                // A promotion failure is only logged and the payment continues. SpPriceFlag "Y"
                // (any case, null counted as "N") is passed as the last argument.
                if (!rsltChange.IsDefaultBizSuccess)
                    _ErrorLog.Insert("会员促销出错：\r\n" + rsltChange.Message);

                //处理会员折扣
                mbDiscAmt = 0M;
                // MbDisc changes orderData in place and returns the discount amount in Data. A
                // failure is only logged, and mbDiscAmt still takes Data; a nonzero value adds the
                // extra discount flow and log below.
                var rsltDisc = new BLL.HuiYuan.ActMbCard().MbDisc(mbType, ref orderData);
                if (!rsltDisc.IsDefaultBizSuccess)
                    _ErrorLog.Insert("会员折扣出错：\r\n" + rsltDisc.Message);
                mbDiscAmt = rsltDisc.Data;

                // Runs after promotion and discount have changed orderData and before orderAmt is
                // read for the balance check.
                GetOrderDetails();

                // A null CardCurrAmt throws here, and the catch block turns that into the failure
                // message.
                ye = mbCard.CardCurrAmt.Value;
                ye_beforePay = ye;
                decimal cardCostAmt = 0M;//设置本卡卡内余额的最低限额(保底金额)   
                // An unparsable floor amount falls back to 0.
                ConvertHelper.TryParseDecimal(mbType.CardCostAmt.ToString(), out cardCostAmt, 0);
                {
                    // The usable balance is the balance minus the floor amount. Example: balance
                    // 100.00 and floor 20.00 allow 80.00, so an 85.00 order is rejected and an
                    // 80.00 order passes.
                    if (ye - cardCostAmt < this.orderAmt)
                    {
                        msg = "卡余额(" + ye.ToString("0.00") + ")不足,保底金额[" + cardCostAmt.ToString("0.00") + "]\r\n本次消费：" + this.orderAmt.ToString() + " 元";
                        return;
                    }
                }

                var dt = DateTime.Now;
                List<TDMbCardFlow> mbFlowList = new List<TDMbCardFlow>();
                //会员流水
                TDMbCardFlow flow = new TDMbCardFlow()
                {
                    TAccount = mbCard.TAccount,
                    WarehouseID = myBaseInfo.WarehouseId,
                    CardID = cardID,
                    MbNo = mbCard.MbNo,
                    PhysiNo = "",
                    OperDate = dt,
                    AddType = "S",
                    AddAmt = -this.orderAmt,
                    RealAmt = -this.orderAmt,
                    RemainAmt = 0M,
                    LastCardAmt = ye - orderAmt,
                    OperId = TDConfig.LoginUserID,
                    Remark = "前台消费",
                    PosNo = myBaseInfo.PosNo,
                    UploadStatus = "N",
                    Accdate = myBaseInfo.AccDate,
                    ShiftFlowNo = "",//没有用到
                    TranFlowNo = newFlowNo,
                    AddScore = 0,
                    TranFlowNoHD = "",
                    PaidFlag = "N",
                    DiscountAmt = 0M,
                    PayWay = "",//付款方式编码
                    MbExt = mbCard.MbExt,
                    SalesMan = "",//营业员工号
                    OutTradeNo = "",//第三方支付的支付码,这笔交易的唯一标识
                    OrgCardId = ""
                };
                // UniqueFlowNo is POS number + AddType + timestamp to the millisecond + a suffix.
                // The discount flow shares dt but uses "Y" and "002", so the two numbers differ.
                flow.UniqueFlowNo = myBaseInfo.PosNo + flow.AddType + dt.ToString("yyyyMMddHHmmssfff") + "001";
                mbFlowList.Add(flow);

                if (mbDiscAmt != 0)
                {
                    // The discount flow moves no money (AddAmt 0). It carries the discount in
                    // DiscountAmt and the amount charged in PaidAmt and TranSaleAmt.
                    flow = new TDMbCardFlow()
                    {
                        TAccount = mbCard.TAccount,
                        WarehouseID = myBaseInfo.WarehouseId,
                        CardID = cardID,
                        MbNo = mbCard.MbNo,
                        PhysiNo = mbCard.MbNo,
                        OperDate = dt,
                        AddType = "Y",
                        AddAmt = 0M,
                        RealAmt = 0,
                        RemainAmt = 0M,
                        LastCardAmt = 0M,
                        OperId = TDConfig.LoginUserID,
                        Remark = "会员折扣(正常销售)",
                        PosNo = myBaseInfo.PosNo,
                        UploadStatus = "N",
                        Accdate = myBaseInfo.AccDate,
                        ShiftFlowNo = "",//没有用到
                        TranFlowNo = newFlowNo,
                        AddScore = 0,
                        TranFlowNoHD = "",
                        PaidFlag = "N",
                        DiscountAmt = mbDiscAmt,
                        PaidAmt = this.orderAmt,
                        PayWay = "",//付款方式编码
                        MbExt = mbCard.MbExt,
                        SalesMan = "",//营业员工号
                        OutTradeNo = "",//第三方支付的支付码,这笔交易的唯一标识
                        OrgCardId = "",
                        TranSaleAmt = orderAmt
                    };
                    flow.UniqueFlowNo = myBaseInfo.PosNo + flow.AddType + dt.ToString("yyyyMMddHHmmssfff") + "002";
                    mbFlowList.Add(flow);
                }


                List<TDMbLog> mbLogList = new List<TDMbLog>();
                // One log is written per flow record, with the charged amount shown as a negative
                // two-decimal text.
                TDMbLog log = new TDMbLog()
                {
                    TAccount = mbCard.TAccount,
                    WarehouseID = myBaseInfo.WarehouseId,
                    MbNo = mbCard.MbNo,
                    MbState = "消费",
                    MbRemark = string.Format("-{0}前台消费", orderAmt.ToString("0.00")),
                    OperID = TDConfig.LoginUserID,
                    OperDate = dt,
                    MbExt = mbCard.MbExt
                };
                mbLogList.Add(log);

                if (mbDiscAmt != 0)
                {
                    log = new TDMbLog()
                    {
                        TAccount = mbCard.TAccount,
                        WarehouseID = myBaseInfo.WarehouseId,
                        MbNo = mbCard.MbNo,
                        MbState = "会员折扣(正常销售)",
                        MbRemark = mbDiscAmt.ToString("0.00"),
                        OperID = TDConfig.LoginUserID,
                        OperDate = dt,
                        MbExt = mbCard.MbExt
                    };
                    mbLogList.Add(log);
                }


                //消费,扣款
                SQLiteConnection conn = null;
                SQLiteTransaction trans = null;
                // WriteCard receives the records and the new balance (ye - orderAmt) and hands
                // back the open connection and transaction. This method must commit or roll back
                // and then dispose both.
                var rsltWrite = new BLL.HuiYuan.ActMbCard().WriteCard(mbFlowList, mbLogList, cardID, ye - orderAmt,
                    out conn, out trans);

                if (!rsltWrite.IsDefaultBizSuccess)
                {
                    // On failure, whatever WriteCard left open is rolled back and released before
                    // the error message is shown.
                    if (trans != null)
                    {
                        trans.Rollback();
                        trans.Dispose();
                    }
                    if (conn != null)
                    {
                        conn.Close();
                        conn.Dispose();
                    }

                    msg = rsltWrite.Message;
                    return;
                }
                // ye is lowered only after the write succeeds. The success dialog then shows the
                // before and after balances.
                ye -= orderAmt;
                trans.Commit();
                trans.Dispose();
                conn.Close();
                conn.Dispose();

                //通知会员本次消费及卡内余额
                new Task(() => { SendMbSms(MbSmsType.MbSaleAmtSms, mbInfo.MbName, mbInfo.MbMobile, orderAmt, ye_beforePay, mbCard.CardCurrScore.Value); }).Start();

                msg = "支付成功";

            }
            catch (Exception err)
            {
                // Any exception becomes the failure message shown to the cashier.
                _ErrorLog.Insert("扫码会员支付\r\n" + err.Message);
                msg = err.Message;
            }
            finally
            {
                if (!msg.IsNullOrEmpty())
                {
                    if (msg != "支付成功")
                    {
                        orderPayType = OrderPayType.WaitPay;

                        //显示提示框
                        {
                            // Label and dialog updates go through Invoke onto the form's thread.
                            // The modal dialog appears only when showMsgModel is true.
                            this.Invoke(new MethodInvoker(() =>
                            {
                                this.lbErroMessage.ForeColor = Color.Red;
                                this.lbErroMessage.Text = msg;
                                if (showMsgModel)
                                {
                                    var frmLoad = new FormLoading(this, msg, 0M, 0M, -99999, FormLoading.WorkMode.MbCardPay);
                                    frmLoad.ShowDialog(this);
                                    frmLoad.Dispose();
                                }

                            }));
                        }
                    }
                    else
                    {
                        // A card payment always covers the whole order, so payAmt equals orderAmt.
                        this.payAmt = this.orderAmt;

                        this.Invoke(new MethodInvoker(() =>
                        {
                            var frmLoad = new FormLoading(this, msg, ye_beforePay, this.orderAmt, ye, FormLoading.WorkMode.MbCardPay);
                            frmLoad.ShowDialog(this);
                            frmLoad.Dispose();

                            // The local member name is refreshed only after the success dialog has
                            // been closed.
                            new BLL.HuiYuan.ActMbInfo().UpdateLocalMbName(mbInfo);

                            //写流水表
                            PayEnd("D", "", newFlowNo, mbCard.CardID, (mbDiscAmt == 0 ? "" : mbCard.CardID), 0, "", "", "");
                        }));
                    }
                    // The customer display shows the final message on both success and failure.
                    GuestDisplaysHelper.WritePayMent(custDisplayerPort, msg);
                }
            }
        }

        /// <summary>
        /// 扫商品码
        /// </summary>
        /// <param name="scanNo"></param>
        private void DoScanPluNo(string scanNo)
        {
            try
            {
                TDFoodInfo food = null;
                string foodNo = scanNo;
                bool isScale = false;
                decimal qtyOrAmt = 0M;

                // A scale label is 13 characters starting with POSBalanceFlag. Example: flag "20",
                // PLU length 5, quantity mode with 3 decimals, code "2012345012349". Digits 3–7
                // give foodNo "12345". Dropping the last character and the flag-plus-PLU digits
                // leaves "01234". Splitting off 3 decimals gives "01" and "234", which yields
                // 1.234.
                if (scanNo.Length == 13 && scanNo.Substring(0, 2) == myBaseInfo.POSBalanceFlag)
                {
                    isScale = true;//按秤计重计价
                    foodNo = scanNo.Substring(2, myBaseInfo.POSBalancePluCodeLen);
                    string amtOrQty = scanNo.Substring(0, scanNo.Length - 1).Substring(2 + myBaseInfo.POSBalancePluCodeLen);
                    string tmpHead = amtOrQty.Substring(0, amtOrQty.Length - (myBaseInfo.POSBalanceCalcType13.ToUpper() == "A" ?
                        myBaseInfo.POSBalanceAmtRound : myBaseInfo.POSBalanceQtyRound));
                    string tmpTail = amtOrQty.Substring(tmpHead.Length);
                    qtyOrAmt = (tmpHead + "." + tmpTail).ConvertToDecimal(0M);
                }
                // Items of type T, K, Z or C are skipped. An empty type is treated as "D", so it
                // matches.
                var foods = foodList.Where(p => p.FoodNo == foodNo && "T,K,Z,C".IndexOf(p.FoodType.IsNullOrEmpty() ? "D" : p.FoodType) < 0).ToList();
                if (foods.Count < 1)
                {
                    lbAIRslt.Text = "商品[" + foodNo + "]不存在";
                    return;
                }

                // The JSON round-trip makes a separate copy of the first match, so setting SaleQty
                // or SaleAmt leaves the foodList entry unchanged.
                food = JsonConvert.DeserializeObject<TDFoodInfo>(JsonConvert.SerializeObject(foods[0]));
                if (isScale)
                {
                    //限定单价的卖场,按金额计价
                    if (myBaseInfo.POSBalanceCalcType13.ToUpper() == "A")
                    {
                        // In amount mode the label holds the price total, and quantity is derived
                        // from it. For example, 12.50 at 5.00 gives 2.5. A zero SalePrice1 throws
                        // and is reported by the catch block.
                        food.SaleAmt = qtyOrAmt;
                        food.SaleQty = food.SaleAmt / food.SalePrice1;
                    }
                    else
                    {
                        food.SaleQty = qtyOrAmt;
                    }
                }

                // orderFoodIndex points to the position the new line will take at the end of
                // orderData.
                orderFoodIndex = orderData.Count;
                DoChangeItem(food);
            }
            catch (Exception ex)
            {
                // A failed scan is logged and also shown in a message box titled with the
                // application name.
                _ErrorLog.Insert("扫商品码\r\n" + ex.Message);
                MessageBox.Show(ex.Message, myBaseInfo.AppName);
            }
        }
    }
}
