/*
 * Business layer for member cards. It downloads the pos_mbCard table through the ActBase helper
 * and stores it with DalMbCard, looks up cards and card flows, applies member pricing to an order,
 * and uploads pending card flows and member logs. Each method returns a Rslt wrapper, and DAL or
 * API failures come back as error results that carry their message. After an upload, progress is
 * saved as the TId of the last rows sent, under ActBaseInfo keys.
 */
using CL.BaseModel;
using JalriTia.Extension;
using Models;
using Models.HuiYuan;
using Models.LanveRex;
using Tools;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;

namespace BLL.HuiYuan
{
    public class ActMbCard : ActBase
    {
        DAL.HuiYuan.DalMbCard dal = new DAL.HuiYuan.DalMbCard();

        /// <summary>
        /// 下载会员卡
        /// </summary>
        /// <returns></returns>
        public Rslt<string> DownloadData()
        {
            List<TDMbCard> datas = new List<TDMbCard>();
            // GetDowTable fills datas through ref. Only the success flag and message of the
            // returned API result are read here.
            APIRslt<EntityItem<TDMbCard>> rslt = base.GetDowTable<TDMbCard>("pos_mbCard", ref datas);
            if (!rslt.isSucceed)
            {
                return new Rslt<string>().BizErrorRslt(rslt.message);
            }

            // Rows reach the DAL only after a successful download, so a failed request never calls
            // DownLoadItem.
            var resultEntity = dal.DownLoadItem(datas);

            if (resultEntity.BizCode != (int)Models.SysEnums.OperationResult.Success)
            {
                return new Rslt<string>().BizErrorRslt(resultEntity.Message);
            }

            return new Rslt<string>().BizSuccessRslt();
        }

        /// <summary>
        /// 依据卡号.获取一条
        /// </summary>
        public Rslt<TDMbCard> GetOneByCardID(string cardID)
        {
            if (cardID.IsNullOrEmpty())
            {
                return new Rslt<TDMbCard>().BizErrorRslt("会员卡号不可为空");
            }

            var getDataRslt = dal.GetOneByCardID(cardID);

            if (!getDataRslt.IsDefaultBizSuccess)
            {
                return new Rslt<TDMbCard>().BizErrorRslt(getDataRslt.Message);
            }

            // An empty card number is rejected before any query. No matching row gives an error
            // that names the card, and with several matches only the first row is returned.
            if (getDataRslt.Data.Count < 1)
            {
                return new Rslt<TDMbCard>().BizErrorRslt("会员卡[" + cardID + "]不存在");
            }

            return new Rslt<TDMbCard>().BizSuccessRslt(data: getDataRslt.Data[0]);
        }

        /// <summary>
        /// 写卡
        /// </summary>
        /// <param name="flowList"></param>
        /// <param name="logList"></param>
        /// <param name="cardID"></param>
        /// <param name="ye"></param>
        public Rslt<int> WriteCard(List<TDMbCardFlow> flowList, List<TDMbLog> logList, string cardID, decimal ye, out SQLiteConnection conn, out SQLiteTransaction tx)
        {
            // The connection and transaction come straight from the DAL and are handed to the
            // caller. Nothing here commits, rolls back or disposes them, so the caller must finish
            // them.
            return dal.WriteCard(flowList, logList, cardID, ye, out conn, out tx);
        }

        /// <summary>
        /// 会员折扣
        /// </summary>
        /// <param name="mbType"></param>
        /// <param name="orderFoodList"></param>
        public Rslt<decimal> MbDisc(TDMbType mbType, ref List<TDFoodInfo> orderFoodList)
        {
            // Running total of money given back to the member over all repriced lines. It stays 0
            // for any SellWay other than D or M, and then the list is left unchanged.
            decimal refundAmt = 0.00m;
            try
            {
                // A null SellWay throws here, and the catch returns it as an error result.
                switch (mbType.SellWay.ToUpper())
                {
                    case "D":
                        decimal discRate = 100.00m;
                        // Discount is a percentage. discRate starts at 100, and at 100 prices stay
                        // the same and nothing is added to the refund.
                        ConvertHelper.TryParseDecimal(mbType.Discount.ToString(), out discRate, 100.00m);
                        foreach (TDFoodInfo item in orderFoodList)
                        {
                            // Only lines flagged Y whose SalePrice still equals SalePrice1 are
                            // repriced, so a second call skips lines already discounted. Example:
                            // price 20, rate 85 and qty 2 add 20*15/100*2 = 6 to the refund, set
                            // the price to 17 and the amount to 34.
                            if (!item.DiscFlag.IsNullOrEmpty() && item.DiscFlag.ToUpper() == "Y" && item.SalePrice == item.SalePrice1)
                            {
                                refundAmt += item.SalePrice * (100.00m - discRate) / 100.00m * item.SaleQty;//记退多少给会员
                                item.SalePrice = item.SalePrice * discRate / 100.00m;
                                item.SaleAmt = item.SaleQty * item.SalePrice;
                            }
                        }
                        break;
                    case "M":
                        foreach (TDFoodInfo item in orderFoodList)
                        {
                            // Member-price mode ignores DiscFlag, so any line still at SalePrice1
                            // gets MemberPrice. Example: price 20, member price 18 and qty 3 add 6
                            // to the refund and give an amount of 54.
                            if (item.SalePrice == item.SalePrice1)
                            {
                                refundAmt += (item.SalePrice - item.MemberPrice) * item.SaleQty;//记退多少给会员
                                item.SalePrice = item.MemberPrice;
                                item.SaleAmt = item.SaleQty * item.SalePrice;
                            }
                        }
                        break;
                }

                return new Rslt<decimal>().BizSuccessRslt(data: refundAmt);


            }
            catch (Exception ex)
            {
                return new Rslt<decimal>().BizErrorRslt(ex.Message);
            }
        }
        /// <summary>
        /// 依据原流水，获取本地会员卡流水
        /// </summary>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public Rslt<List<TDMbCardFlow>> GetCardFlowByFlowNo(string flowNo)
        {
            return dal.GetCardFlowByFlowNo(flowNo);
        }

        /// <summary>
        /// 依据原流水单号，卡号获取会员卡流水
        /// </summary>
        /// <param name="flowNo">原单号-使用时间</param>
        /// <param name="cardId"></param>
        /// <param name="payAmt"></param>
        /// <returns></returns>
        public Rslt<List<TDMbCardFlow>> GetCardFlowByFlowNoAndCardIdAndPayAmt(string flowNo, string cardId, decimal payAmt)
        {
            return dal.GetCardFlowByFlowNoAndCardIdAndPayAmt(flowNo, cardId, payAmt);
        }

        public Rslt<int> UploadCardFlowAndLog(string cardFlowTId, string mbInfoLogTId)
        {
            #region 获取数据
            var cardFlowRslt = dal.GetCardFlowForUpload(cardFlowTId.ConvertToInt());
            if (!cardFlowRslt.IsDefaultBizSuccess)
            {
                return new Rslt<int>().BizErrorRslt(cardFlowRslt.Message);
            }

            // With no card flows, nothing is uploaded, not even pending member logs, and success
            // is returned with default data.
            if (cardFlowRslt.Data.Count < 1)
            {
                return new Rslt<int>().BizSuccessRslt();
            }

            var mbInfoLogRslt = dal.GetMbLogForUpload(mbInfoLogTId.ConvertToInt());
            if (!mbInfoLogRslt.IsDefaultBizSuccess)
            {
                return new Rslt<int>().BizErrorRslt(mbInfoLogRslt.Message);
            }
            #endregion

            // Card flows and logs go up in one API call. If it fails, no progress marker is saved.
            APIRslt<string> apiRslt = UploadMbCardFlowAndLogList(cardFlowRslt.Data, mbInfoLogRslt.Data);
            if (!apiRslt.isSucceed)
            {
                return new Rslt<int>().BizErrorRslt(apiRslt.message);
            }



            // The TId of the last card-flow row is saved as the marker, so the row order from the
            // DAL decides which value is recorded.
            var rslt = new ActBaseInfo().UpdateOne("MaxMbCardFlowTId", cardFlowRslt.Data[cardFlowRslt.Data.Count - 1].TId.ToString());
            if (rslt.BizCode != (int)Models.SysEnums.OperationResult.Success)
            {
                // A failed marker save is only logged, and the method still reports success.
                _ErrorLog.Insert("上传会员：保存MaxMbCardFlowTId \r\n错误:" + rslt.Message);
            }

            // The log marker moves only when logs were actually uploaded.
            if (mbInfoLogRslt.Data.Count > 0)
            {
                rslt = new ActBaseInfo().UpdateOne("MaxMbLogTId", mbInfoLogRslt.Data[mbInfoLogRslt.Data.Count - 1].TId.ToString());

                if (rslt.BizCode != (int)Models.SysEnums.OperationResult.Success)
                {
                    _ErrorLog.Insert("上传会员：保存MaxMbLogTId \r\n错误:" + rslt.Message);
                }
            }

            // Data holds the total number of card-flow and log rows sent.
            return new Rslt<int>().BizSuccessRslt(data:  cardFlowRslt.Data.Count+ mbInfoLogRslt.Data.Count);
        }

        /// <summary>
        /// 获取指定班次的会员支付统计:去掉退款的数据
        /// </summary>
        /// <param name="shiftNo"></param>
        /// <returns></returns>
        public Rslt<List<TDMbCardFlow>> GetPayWayAmtForShift(string shiftNo)
        {
            return dal.GetPayWayAmtForShift(shiftNo);
        }

        /// <summary>
        /// 获取指定班次的会员卡充值流水
        /// </summary>
        /// <param name="shiftNo"></param>
        /// <returns></returns>
        public Rslt<List<TDMbCardFlow>> GetMbCardFlowForShift(string shiftNo)
        {
            return dal.GetMbCardFlowForShift(shiftNo);
        }
    }
}
