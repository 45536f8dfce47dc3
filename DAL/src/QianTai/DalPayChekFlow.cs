/*
 * Records payment flow rows in td_PayCheckFlow, keyed for replacement by ClientTradeNo, and lets
 * them be corrected, deleted and listed. AddOne first removes any row with the same ClientTradeNo
 * and only then inserts, so repeating a trade number replaces its row instead of adding another.
 * CheckOne writes a check result onto one row found by TId. Get24HoursList reads rows whose
 * CreateTime, which the insert stamps itself, falls within the last day.
 */
using System.Collections.Generic;
using System.Linq;
using CL.BaseModel;
using Models.QianTai;

namespace DAL.QianTai
{
    /// <summary>
    /// 支付宝微信流水 Dal(Data Access Layer) 数据访问层
    /// </summary>
    public class DalPayChekFlow : SQLiteDB
    {
        /// <summary>
        /// 增加一条记录
        /// </summary>
        private const string sqlStr_addOne = @"
                            INSERT INTO td_PayCheckFlow
                                       (PayNo
                                       ,ClientTradeNo
                                       ,OutTradeNo
                                       ,AliWxTradeNo
                                       ,ThirdTradeNo
                                       ,PayBarcode
                                       ,TotalFee
                                       ,ErrMsg
                                       ,PaywayChannel
                                       ,CreateTime
                                       ,CreateMan)
                                 VALUES
                                       (@PayNo
                                       ,@ClientTradeNo
                                       ,@OutTradeNo
                                       ,@AliWxTradeNo
                                       ,@ThirdTradeNo
                                       ,@PayBarcode
                                       ,@TotalFee
                                       ,@ErrMsg
                                       ,@PaywayChannel
                                       ,strftime('%Y-%m-%d %H:%M:%S', 'now', 'localtime')
                                       ,@CreateMan)
                            ";

        /// <summary>
        /// 根据流水号 删除一条记录
        /// </summary>
        private const string sqlStr_DelOneByClientTradeNo = "delete from td_PayCheckFlow where ClientTradeNo = @ClientTradeNo";
        /// <summary>
        /// 根据tid 删除一条记录
        /// </summary>
        private const string sqlStr_DelOneByTId = "delete from td_PayCheckFlow where TId = @TId";
        /// <summary>
        /// 差错调整流水
        /// </summary>
        private const string sqlStr_CheckOne = @"update td_PayCheckFlow set ErrMsg = @ErrMsg,CheckFlowNo=@CheckFlowNo,CheckTime=strftime('%Y-%m-%d %H:%M:%S', 'now', 'localtime'),CheckMan=@CheckMan{0}{1} where TId = @TId";

        /// <summary>
        /// 查询24小时内的数据
        /// </summary>
        /// <returns></returns>
        private const string sql_Get24HoursList = @"select * from td_PayCheckFlow where CreateTime >= datetime('now', 'localtime', '-1 day')  order by TId desc";
        /// <summary>
        /// 增加一条记录
        /// </summary>
        public Rslt<int> AddOne(string payNo, string clientTradeNo, string outTradeNo, string aliWxTradeNo, string thirdTradeNo, string payBarcode, string totalFee, int paywayChannel, string createMan, string errMsg)
        {
            // Deleting by clientTradeNo before inserting keeps one row per client trade number
            // through this method. Calling AddOne twice with the same number leaves only the
            // second call's data.
            var delRslt = DelOneByClientTradeNo(clientTradeNo);
            // If the delete does not report success, its result is returned and no insert is
            // attempted.
            if (!delRslt.IsDefaultBizSuccess) return delRslt;
            // CreateTime is not passed in. The insert stamps it with SQLite's local time as
            // 'YYYY-MM-DD HH:MM:SS', the same shape datetime() produces. Get24HoursList depends on
            // that when it compares the two as text.
            var rslt = this.ExecuteNonQuery(sqlStr_addOne, new { payNo, clientTradeNo, outTradeNo, aliWxTradeNo, thirdTradeNo, payBarcode, totalFee, errMsg, paywayChannel, createMan });
            return rslt;
        }

        /// <summary>
        /// 按照流水号删除一条记录
        /// </summary>
        /// <returns></returns>
        public Rslt<int> DelOneByClientTradeNo(string clientTradeNo)
        {
            var rtnRslt = this.ExecuteNonQuery(sqlStr_DelOneByClientTradeNo, new { clientTradeNo });
            return rtnRslt;
        }

        /// <summary>
        /// 按照Tid删除一条记录
        /// </summary>
        /// <returns></returns>
        public Rslt<int> DelOneByTId(int tid)
        {
            var rtnRslt = this.ExecuteNonQuery(sqlStr_DelOneByTId, new { tid });
            return rtnRslt;
        }
        /// <summary>
        /// 差错调整流水
        /// </summary>
        /// <returns></returns>
        public Rslt<int> CheckOne(int tid, string errMsg, string checkFlowNo, string checkMan, string aliWxTradeNo = "", string thirdTradeNo = "")
        {
            // The two format slots in sqlStr_CheckOne receive optional SET clauses, so an empty
            // aliWxTradeNo or thirdTradeNo keeps the stored value instead of blanking it. Example:
            // aliWxTradeNo "W1" with thirdTradeNo "" gives ...CheckMan=@CheckMan,AliWxTradeNo =
            // @AliWxTradeNo where TId = @TId.
            var sql = string.Format(sqlStr_CheckOne
                    , string.IsNullOrEmpty(aliWxTradeNo) ? "" : ",AliWxTradeNo = @AliWxTradeNo"
                    , string.IsNullOrEmpty(thirdTradeNo) ? "" : ",ThirdTradeNo=@ThirdTradeNo");
            // Both trade numbers are always in the parameter object, and an unused one is simply
            // not referenced. CheckTime is stamped by SQLite in local time.
            var rslt = this.ExecuteNonQuery(sql, new { tid, errMsg, checkFlowNo, checkMan, aliWxTradeNo, thirdTradeNo });
            return rslt;
        }

        /// <summary>
        /// 查询24小时内的数据
        /// </summary>
        /// <returns></returns>
        public Rslt<List<TdPayCheckFlow>> Get24HoursList()
        {
            // The cutoff is exactly one day before the current local time. Example: a row created
            // at 10:00 yesterday is still listed at 09:59 today but not at 10:01. Rows come back
            // newest TId first.
            var rslt = this.SqlList<TdPayCheckFlow>(sql_Get24HoursList, null);
            return rslt;
        }
    }
}
