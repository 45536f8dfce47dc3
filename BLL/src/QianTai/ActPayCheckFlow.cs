/*
 * Records payment deduction flows locally and reads, deletes or updates them, each through one
 * data layer call. AddOne is the only method that reshapes the result, turning the data layer's
 * numeric result into a string result.
 */
using CL.BaseModel;
using JalriTia.Algorithms;
using DAL.QianTai;
using Models.QianTai;
using System.Collections.Generic;


namespace BLL.QianTai
{
    public class ActPayCheckFlow : ActBase
    {
        DalPayChekFlow dal = new DalPayChekFlow();

        /// <summary>
        /// 获取所有扣款数据(一天内)
        /// </summary>
        /// <returns></returns>
        public Rslt<List<TdPayCheckFlow>> Get24HoursList()
        {
            return dal.Get24HoursList();
        }



        /// <summary>
        /// 扣款初始化
        /// </summary>
        /// <returns></returns>
        public Rslt<string> AddOne(
            string payNo,
            string clientTradeNo,
            string outTradeNo,
            string aliWxTradeNo,
            string thirdTradeNo,
            string payBarcode,
            string totalFee,
            int paywayChannel,
            string createMan,
            string errMsg)
        {
            var r = dal.AddOne(payNo, clientTradeNo, outTradeNo, aliWxTradeNo, thirdTradeNo, payBarcode, totalFee, paywayChannel, createMan, errMsg);
            // A result that is not the default success is reported with its own message.
            if (!r.IsDefaultBizSuccess)
            {
                return new Rslt<string>().BizErrorRslt(r.Message);
            }
            // Even a successful call counts as failed when Data is below 1, for example 0 rows
            // added, and then reports 新增失败.
            if(r.Data<1)
            {
                return new Rslt<string>().BizErrorRslt("新增失败");
            }

            return new Rslt<string>().BizSuccessRslt();
        }


        /// <summary>
        /// 根据Tid删除
        /// </summary>
        /// <returns></returns>
        public Rslt<int> DelOneByTId(int tid)
        {
            return dal.DelOneByTId(tid);
        }

        /// <summary>
        /// 扣款状态更新
        /// </summary>
        /// <returns></returns>
        public Rslt<int> CheckOne(int tid, string errMsg, string checkFlowNo, string checkMan, string aliWxTradeNo = "", string thirdTradeNo ="")
        {
            // aliWxTradeNo and thirdTradeNo default to empty strings and are passed to the data
            // layer as given. The result is returned unchanged.
            return dal.CheckOne(tid, errMsg, checkFlowNo, checkMan, aliWxTradeNo, thirdTradeNo);
        }
    }
}
