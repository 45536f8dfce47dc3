/*
 * Coordinates point-of-sale transactions on the local SQLite store: issuing flow and shift
 * numbers, recording new orders, shift handover, refunds, member top-ups, held orders and
 * uploading to the cloud service. Most methods forward to DalTranPay and at most turn a BizCode
 * other than 1 into a business error. The number generators and UploadTranPay hold the real logic.
 * Number generation trusts the headquarters maximum only while no local pay record exists.
 * Uploading advances the MaxTranPayTId and MaxShiftTId settings in ActBaseInfo after each
 * successful push, so later runs resume where this one stopped. Refund and top-up methods expose
 * the DAL's SQLite connection and transaction to the caller through out parameters.
 */
using CL.BaseModel;
using JalriTia.Extension;
using DAL;
using DAL.QianTai;
using Models;
using Models.AIPrint;
using Models.HuiYuan;
using Models.LanveRex;
using Models.QianTai;
using System.Collections.Generic;
using System.Data.SQLite;
using Tools;

namespace BLL.QianTai
{
    public class ActTranPay : ActBase
    {
        private DalTranPay dal = new DalTranPay();

        /// <summary>
        /// 获取当前可用单支付流水号最大序号
        /// </summary>
        /// <param name="noLeftStr">流水号左侧的固定不变部分</param>
        /// <param name="yunMaxFlowNo">商户在总部生成的最大但支付流水号</param>
        /// <returns></returns>
        public Rslt<string> GetMaxFlowNo(string noLeftStr, string yunMaxFlowNo = null)
        {
            // Stays 0 when no usable previous number is found, so the first number issued ends in
            // 0001.
            int iMaxNo = 0;
            // The count of local pay records decides where the previous maximum comes from:
            // headquarters when it is zero, the local store otherwise.
            Rslt<int> rsltPayCnt = dal.GetTranPayCnt();
            if (rsltPayCnt.BizCode != 1)
                return new Rslt<string>().BizErrorRslt(rsltPayCnt.Message);

            if (rsltPayCnt.Data == 0)//使用总部的最大值
            {
                //如果总部返回的最大流水号不空，且与要求的格式一致，则转为数字使用
                if (!yunMaxFlowNo.IsNullOrTrimEmpty() && (yunMaxFlowNo.Substring(0, yunMaxFlowNo.Length - 4) == noLeftStr))
                    ConvertHelper.TryParseInt(yunMaxFlowNo.Substring(yunMaxFlowNo.Length - 4), out iMaxNo);
            }
            else
            {
                // With local records present, the headquarters value is ignored and the local
                // maximum for this prefix is read instead; a DAL error is returned as it is.
                Rslt<string> rslt = dal.GetMaxFlowNo(noLeftStr);
                if (rslt.BizCode != 1)
                    return rslt;
                string maxFlowNo = rslt.Data;
                if (!rslt.Data.IsNullOrTrimEmpty())
                {
                    // Only the last four characters are parsed, so the prefix part of the stored
                    // number does not affect the sequence.
                    ConvertHelper.TryParseInt(maxFlowNo.Substring(maxFlowNo.Length - 4, 4), out iMaxNo);
                }
            }
            // The four-digit sequence wraps, so after 9999 the next number is 0001, not 10000.
            if (iMaxNo == 9999)
                iMaxNo = 0;
            iMaxNo++;
            // Left-pads with zeros and keeps the last four characters. For example, iMaxNo 43
            // gives "000043", whose tail "0043" is appended to noLeftStr.
            string partStr = "0000" + iMaxNo.ToString();

            return new Rslt<string>().BizSuccessRslt(null, noLeftStr + partStr.Substring(partStr.Length - 4, 4));

        }

        /// <summary>
        /// The history and by-flow-number queries return the DAL result without change, including
        /// its error state.
        /// </summary>
        public Rslt<List<TDTranPay>> GetTranPayHistory(string accSDate, string accEDate)
        {
            return dal.GetTranPayHistory(accSDate, accEDate);
        }

        public Rslt<List<TDTranFlow>> GetTranFlowListByFlowNo(string flowNo)
        {
            return dal.GetTranFlowListByFlowNo(flowNo);
        }

        public Rslt<List<TDTranPay>> GetTranPayListByFlowNo(string flowNo)
        {
            return dal.GetTranPayListByFlowNo(flowNo);
        }

        //------------------------------------

        public Rslt<string> AddOne(TDTranPay tranPay)
        {
            // Writes a single pay record. The DAL row count is dropped, and only success or the
            // DAL message is returned.
            Rslt<int> rslt = dal.AddOne(tranPay);
            if (rslt.BizCode != 1)
                return new Rslt<string>().BizErrorRslt(rslt.Message);

            return new Rslt<string>().BizSuccessRslt(null);
        }
        /// <summary>
        /// 新开单
        /// </summary>
        /// <returns></returns>
        public Rslt<string> AddNewOrder(List<TDTranPay> payList, List<TDTranFlow> flowList, List<TDMbCardFlow> cardFlowList = null, List<TDMbLog> mbLogList = null)
        {
            // The optional card-flow and member-log lists go to the DAL in the same call as the
            // pays and flows, so one call records the whole order.
            Rslt<int> rslt = dal.AddNewOrder(payList, flowList, cardFlowList, mbLogList);
            if (rslt.BizCode != 1)
                return new Rslt<string>().BizErrorRslt(rslt.Message);

            return new Rslt<string>().BizSuccessRslt(null);
        }
        //------------------------------------
         /// <summary>
        /// 获取交班编号
        /// </summary>
        /// <param name="shiftNoLeftStr">编号左侧的固定不变部分</param>
        /// <param name="yunMaxShiftNo">商户在总部生成的最大的交班编号</param>
        /// <returns></returns>
        public Rslt<string> GetMaxShiftNo(string shiftNoLeftStr, string yunMaxShiftNo = null)
        {
            // Mirrors GetMaxFlowNo step for step, using the shift prefix and the shift maximum
            // from the DAL.
            int iMaxNo = 0;
            // The choice still rests on the count of pay records, so the headquarters shift
            // maximum is used only while no local pay record exists.
            Rslt<int> rsltPayCnt = dal.GetTranPayCnt();
            if (rsltPayCnt.BizCode != 1)
                return new Rslt<string>().BizErrorRslt(rsltPayCnt.Message);

            if (rsltPayCnt.Data == 0)//使用总部的最大值
            {
                //如果总部返回的最大交班编号不空，且与要求的格式一致，则转为数字使用
                if (!string.IsNullOrEmpty(yunMaxShiftNo) && (yunMaxShiftNo.Substring(0, yunMaxShiftNo.Length - 4) == shiftNoLeftStr))
                    ConvertHelper.TryParseInt(yunMaxShiftNo.Substring(yunMaxShiftNo.Length - 4), out iMaxNo);
            }
            else
            {
                // A DAL error is returned directly as the string result.
                Rslt<string> rslt = dal.GetMaxShiftNo(shiftNoLeftStr);
                if (rslt.BizCode != 1)
                    return rslt;
                string maxNo = rslt.Data;
                if (!rslt.Data.IsNullOrTrimEmpty())
                {
                    ConvertHelper.TryParseInt(maxNo.Substring(maxNo.Length - 4, 4), out iMaxNo);
                }
            }
            // Same wrap rule as flow numbers: 9999 is followed by 0001.
            if (iMaxNo == 9999)
                iMaxNo = 0;
            iMaxNo++;
            string partStr = "0000" + iMaxNo.ToString();

            // For example, a stored maximum ending in 0120 yields shiftNoLeftStr followed by
            // "0121".
            return new Rslt<string>().BizSuccessRslt(null, shiftNoLeftStr + partStr.Substring(partStr.Length - 4, 4));
        }
        /// <summary>
        /// 获取某班别下的pay记录数量
        /// </summary>
        /// <param name="shiftFlowNo">交班编号</param>
        /// <returns></returns>
        public Rslt<int> GetShiftPayCnt(string shiftFlowNo, string payWay)
        {
            // The payWay filter is forwarded to the DAL unchanged, together with the shift number.
            return dal.GetShiftPayCnt(shiftFlowNo, payWay);
        }
        /// <summary>
        /// 获取某班别下的单据  记录数量
        /// </summary>
        /// <param name="shiftFlowNo">交班编号</param>
        /// <returns></returns>
        public Rslt<int> GetShiftOrderCnt(string shiftFlowNo, string payWay)
        {
            return dal.GetShiftOrderCnt(shiftFlowNo, payWay);
        }

        /// <summary>
        /// 获取上班别的支付记录（因为有些没有支付方式，就算上次没有）
        /// </summary>
        /// <param name="shiftFlowNo"></param>
        /// <returns></returns>
        public Rslt<TDTranPay> GetShiftCloseTranPay(string shiftFlowNo)
        {
            // The DAL returns a list, and only its first element is used.
            Rslt<List<TDTranPay>> rslt = dal.GetShiftCloseTranPay(shiftFlowNo);

            if (rslt.BizCode != 1)
                return new Rslt<TDTranPay>().BizErrorRslt(rslt.Message);

            // An empty list is not an error: success comes back with a message and null Data, so
            // callers must check Data before using it.
            if (rslt.Data.Count < 1)
                return new Rslt<TDTranPay>().BizSuccessRslt("未能获取到班别(" + shiftFlowNo + ")的开班记录", null);

            return new Rslt<TDTranPay>().BizSuccessRslt(null, rslt.Data[0]); 
        }
        /// <summary>
        /// 交班
        /// </summary>
        /// <param name="tranPay">交班的支付记录（统计）</param>
        /// <param name="posShiftList">门店交班记录</param>
        /// <returns></returns>
        public Rslt<string> JiaoBan(TDTranPay tranPay, List<TDPosShift> posShiftList)
        {
            // The handover statistics record and the shift records go to the DAL in one call; only
            // success or the DAL message is returned.
            Rslt<int> rslt = dal.JiaoBan(tranPay, posShiftList);
            if (rslt.BizCode != 1)
                return new Rslt<string>().BizErrorRslt(rslt.Message);

            return new Rslt<string>().BizSuccessRslt(null);
        }
        /// <summary>
        /// 获取未开始的交班记录
        /// </summary>
        /// <param name="shiftFlowNo"></param>
        /// <returns></returns>
        public Rslt<List<TDPosShift>> GetNewShift(string shiftFlowNo)
        {
            return dal.GetNewShift(shiftFlowNo);
        }
        //------------------------------------
        /// <summary>
        /// 查询交班历史
        /// </summary>
        /// <returns></returns>
        public Rslt<List<TDPosShift>> GetPosShiftFlowNoList(string accSDate, string accEDate, string flowNo = "")
        {
            // flowNo defaults to empty and is forwarded with the date range unchanged.
            return dal.GetPosShiftFlowNoList(accSDate, accEDate, flowNo);
        }
        /// <summary>
        /// 查询交班历史
        /// </summary>
        /// <param name="flowNo">交班编号</param>
        /// <returns></returns>
        public Rslt<List<TDPosShift>> GetPosShiftList(string flowNo)
        {
            return dal.GetPosShiftList(flowNo);
        }
        //------------------------------------
        /// <summary>
        /// 上传最新的支付记录和交班记录
        /// </summary>
        /// <param name="maxTranPayTId">已上传的最大tranpay tid</param>
        /// <param name="maxShiftTId">已上传的最大交班 tid</param>
        /// <param name="maxMbCardFlowTId"></param>
        /// <param name="maxMbLogTId"></param>
        /// <param name="upLoadCnt"></param>
        /// <returns></returns>
        public Rslt<int> UploadTranPay(string maxTranPayTId, string maxShiftTId,
            string maxMbCardFlowTId = null, string maxMbLogTId = null, int upLoadCnt = 0)
        {
            // The two stored TId markers arrive as strings and are parsed here; the DAL queries
            // below use them to find what is still to upload.
            int iTranPayTId, iShiftTId;
            ConvertHelper.TryParseInt(maxTranPayTId, out iTranPayTId);
            ConvertHelper.TryParseInt(maxShiftTId, out iShiftTId);

            Rslt<List<string>> rslt = dal.GetTranPayUploadFlownos(iTranPayTId);
            if (rslt.BizCode != 1)
                return new Rslt<int>().BizErrorRslt(rslt.Message);

            List<string> flowNoList = rslt.Data;
            // Transactions are grouped by flow number: each flow number yields one upload entry
            // holding all its pay and flow records.
            if (flowNoList.Count > 0)
            {
                //---获取交易数据并上传
                List<TDUploadTranPay> uploadList = new List<TDUploadTranPay>();
                int newMaxUploadTranPayTId = 0;
                for (int i = 0; i < flowNoList.Count; i++)
                {
                    Rslt<List<TDTranPay>> payrslt = dal.GetTranPayListByFlowNo(flowNoList[i]);
                    if (payrslt.BizCode != 1)
                        return new Rslt<int>().BizErrorRslt(payrslt.Message);

                    Rslt<List<TDTranFlow>> flowrslt = dal.GetTranFlowListByFlowNo(flowNoList[i]);
                    if (flowrslt.BizCode != 1)
                        return new Rslt<int>().BizErrorRslt(flowrslt.Message);

                    List<TDTranPay> tranPayList = payrslt.Data;
                    // Overwritten on each pass, so after the loop it holds the TId of the last pay
                    // record of the last flow number; that value becomes the new marker.
                    newMaxUploadTranPayTId = tranPayList[tranPayList.Count - 1].TId;
                    List<TDTranFlow> tranFlowList = flowrslt.Data;
                    uploadList.Add(new TDUploadTranPay() { tranpay = tranPayList, tranflow = tranFlowList });
                }

                // All grouped transactions go up in one request. If it fails, nothing is recorded
                // and the marker stays where it was.
                APIRslt<string> apiRslt = UploadSaaSTranPay(uploadList);
                if (!apiRslt.isSucceed)
                    return new Rslt<int>().BizErrorRslt(apiRslt.message);

                // The marker advances only after the upload succeeds, so a failure before this
                // line means the same records are sent again next time.
                Rslt<string> updateRslt = new ActBaseInfo().UpdateOne("MaxTranPayTId", newMaxUploadTranPayTId.ToString());
                if (updateRslt.BizCode != 1)
                    return new Rslt<int>().BizErrorRslt(updateRslt.Message);
                // Counts upload entries, which are flow numbers, not individual pay rows.
                upLoadCnt += uploadList.Count;
            }
            //---------------------------------
            Rslt<List<TDPosShift>> shiftRslt = dal.GetUnUpShift(iShiftTId);
            if (shiftRslt.BizCode != 1)
                return new Rslt<int>().BizErrorRslt(shiftRslt.Message);

            List<TDPosShift> upList = shiftRslt.Data;
            if (upList.Count > 0)
            {
                // Shifts go up one request each.
                for (int i = 0; i < upList.Count; i++)
                {
                    APIRslt<string> apiRslt = UploadSaaSShift(upList[i]);
                    if (!apiRslt.isSucceed)
                        return new Rslt<int>().BizErrorRslt(apiRslt.message);

                    // Saving MaxShiftTId after every shift means a failure midway still keeps the
                    // shifts already sent from being uploaded again.
                    Rslt<string> updateRslt = new ActBaseInfo().UpdateOne("MaxShiftTId", upList[i].TId.ToString());
                    if (updateRslt.BizCode != 1)
                        return new Rslt<int>().BizErrorRslt(updateRslt.Message);
                    upLoadCnt++;
                }
            }
            //----------------------------
            if (maxMbCardFlowTId != null && maxMbLogTId != null)
            {
                Rslt<int> rsltCardFlow = new HuiYuan.ActMbCard().UploadCardFlowAndLog(maxMbCardFlowTId, maxMbLogTId);
                if (!rsltCardFlow.IsDefaultBizSuccess)
                    return rsltCardFlow;
                upLoadCnt += rsltCardFlow.Data;
            }
           //-----------------------------
            ConvertHelper.TryParseInt(new ActBaseInfo().ReadOne("MaxTranPayTId"), out iTranPayTId);
            ConvertHelper.TryParseInt(new ActBaseInfo().ReadOne("MaxShiftTId"), out iShiftTId);
            rslt = dal.GetTranPayUploadFlownos(iTranPayTId);
            if (rslt.BizCode != 1)
                return new Rslt<int>().BizErrorRslt(rslt.Message);
            flowNoList = rslt.Data;

            shiftRslt = dal.GetUnUpShift(iShiftTId);
            if (shiftRslt.BizCode != 1)
                return new Rslt<int>().BizErrorRslt(shiftRslt.Message);
            upList = shiftRslt.Data;

            // If records are still pending, for example ones written while this run was uploading,
            // the method recurses with the updated markers and the running count; otherwise that
            // count is the result. For example, 3 flow numbers and 2 shifts in the first pass plus
            // 1 flow number in the second give 6.
            if (flowNoList.Count > 0 || upList.Count > 0)
                return UploadTranPay(iTranPayTId.ToString(), iShiftTId.ToString(), null, null, upLoadCnt);
            else
                return new Rslt<int>().BizSuccessRslt(null, upLoadCnt);
        }
        //------------------------------------------
        /// <summary>
        /// 获取单据支付记录（小票打印用）
        /// </summary>
        /// <param name="flowno"></param>
        /// <returns></returns>
        public Rslt<List<MyPosBillPayInfo>> GetTranPayForPrint(string flowno)
        {
            // The print queries return receipt-shaped rows straight from the DAL.
            return dal.GetTranPayForPrint(flowno);
        }
        /// <summary>
        /// 获取单据流水记录（小票打印用）
        /// </summary>
        /// <param name="flowno"></param>
        /// <returns></returns>
        public Rslt<List<MyPosBillCenter>> GetTranFlowForPrint(string flowno)
        {
            return dal.GetTranFlowForPrint(flowno);
        }
        /// <summary>
        /// 退单流程前期工作
        /// </summary>
        /// <param name="newPays"></param>
        /// <param name="newFlows"></param>
        /// <param name="oldFlows"></param>
        /// <param name="conn"></param>
        /// <param name="tx"></param>
        /// <param name="cardFlowList"></param>
        /// <param name="mbLogList"></param>
        /// <returns></returns>
        public Rslt<int> BfRtnOrder(List<TDTranPay> newPays, List<TDTranFlow> newFlows, List<TDTranFlow> oldFlows,
            out SQLiteConnection conn, out SQLiteTransaction tx, List<TDMbCardFlow> cardFlowList = null, List<TDMbLog> mbLogList = null)
        {
            // The out connection and transaction are filled by the DAL and passed back to the
            // caller as they are; this method adds no commit or rollback of its own.
            return dal.BfRtnOrder(newPays, newFlows, oldFlows, out conn, out tx, cardFlowList, mbLogList);
        }
        /// <summary>
        /// 退单流程前期工作（单条支付方式）
        /// </summary>
        /// <param name="newTranPay"></param>
        /// <param name="conn"></param>
        /// <param name="tx"></param>
        /// <param name="cardFlow"></param>
        /// <param name="mbLog"></param>
        /// <returns></returns>
        public Rslt<int> BfRtnOrderOnePay(TDTranPay newTranPay,
           out SQLiteConnection conn, out SQLiteTransaction tx, TDMbCardFlow cardFlow = null, TDMbLog mbLog = null)
        {
            // Single-pay variant: it takes one pay record and at most one card flow and one log
            // instead of lists.
            return dal.BfRtnOrderOnePay(newTranPay, out conn, out tx , cardFlow, mbLog);
        }

        /// <summary>
        /// 单支付方式退款
        /// </summary>
        /// <param name="flowNo"></param>
        /// <param name="itemSeq"></param>
        /// <param name="conn"></param>
        /// <param name="tx"></param>
        /// <param name="cardFlow"></param>
        /// <param name="mbLog"></param>
        /// <returns></returns>
        public Rslt<int> RtnOrderOnePay(string flowNo,int itemSeq,
            out SQLiteConnection conn, out SQLiteTransaction tx, TDMbCardFlow cardFlow = null, TDMbLog mbLog = null)
        {
            // The refunded pay is identified by flow number and item sequence. The connection and
            // transaction come back to the caller the same way as in BfRtnOrder.
            return dal.RtnOrderOnePay(flowNo, itemSeq, out conn, out tx, cardFlow, mbLog);
        }

        /// <summary>
        /// 退单操作
        /// </summary>
        /// <param name="newFlowNo">红单的新交易流水号</param>
        /// <param name="oldFlowNo">蓝单的交易流水号</param>
        /// <param name="newPays">新支付</param>
        /// <param name="newFlows">新流水</param>
        /// <param name="conn"></param>
        /// <param name="tx"></param>
        /// <param name="cardFlowList"></param>
        /// <param name="mbLogList"></param>
        /// <returns></returns>
        public Rslt<int> RtnOrder(string newFlowNo, string oldFlowNo,
            List<TDTranPay> newPays, List<TDTranFlow> newFlows,
            out SQLiteConnection conn, out SQLiteTransaction tx, List<TDMbCardFlow> cardFlowList = null, List<TDMbLog> mbLogList = null)
        {
            // newFlowNo names the red order and oldFlowNo the blue one it reverses; both go to the
            // DAL with the new pays and flows.
            return dal.RtnOrder(newFlowNo, oldFlowNo, newPays, newFlows, out conn, out tx, cardFlowList, mbLogList);
        }
        //------------------
        /// <summary>
        /// （会员充值）
        /// </summary>
        /// <param name="newPays"></param>
        /// <param name="cardFlowList"></param>
        /// <param name="mbLogList"></param>
        /// <param name="conn"></param>
        /// <param name="tx"></param>
        /// <returns></returns>
        public Rslt<int> MbAddAmt(List<TDTranPay> newPays, 
            List<TDMbCardFlow> cardFlowList, List<TDMbLog> mbLogList, out SQLiteConnection conn, out SQLiteTransaction tx)
        {
            // Unlike in the refund methods, the card flow and log lists are required here, and
            // they come before the out parameters.
            return dal.MbAddAmt(newPays, cardFlowList, mbLogList, out conn, out tx);
        }
        //-------------------
        public Rslt<List<TDTranFlowHD>> GetTranFlowHDList()
        {
            // Held orders are read and deleted straight through the DAL.
            return dal.GetTranFlowHDList();
        }

        public Rslt<int> DelOneTranFlowHD(int tid)
        {
            return dal.DelOneTranFlowHD(tid);
        }

        public Rslt<int> AddOneTranFlowHD(decimal orderAmt,List<TDFoodInfo> orderData)
        {
            // An empty detail list is rejected with an error and Data 0 before anything is
            // serialized or written.
            if (orderData.Count==0)
                return new Rslt<int>().BizErrorRslt("挂单明细不能为空",0);

            // The food items are stored as one JSON string, so a held order's lines live in
            // DetailJson rather than in separate rows.
            string detailJson = JsonHelper.serializer(orderData);

            // CreateTime is taken from the local machine clock at the moment the order is held.
            TDTranFlowHD model = new TDTranFlowHD() { CreateTime = System.DateTime.Now, OrderAmt = orderAmt, DetailJson = detailJson };
            return dal.AddOneTranFlowHD(model);
        }

    }
}
