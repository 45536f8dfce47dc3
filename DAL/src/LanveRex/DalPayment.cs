/*
 * Keeps the local payment-method table tbl_payment. DownLoadPaymentInfo rewrites it from a
 * downloaded list, using the same clear, reset and per-row insert batch as the other download
 * classes. GetMobilePayList reads it back, optionally filtered by payment number and by the NetPay
 * value.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.SQLite;
using CL.BaseModel;
using Models.LanveRex;
using JalriTia.Extension;

namespace DAL.LanveRex
{
    /// <summary>
    /// Holds no fields. Both methods go through query and batch helpers inherited from SQLiteDB.
    /// </summary>
    public class DalPayment : SQLiteDB
    {

        /// <summary>
        /// 下载收款方式
        /// </summary>
        /// <param name="unitList"></param>
        /// <returns></returns>
        public Rslt<int> DownLoadPaymentInfo(List<TDPayment> unitList)
        {
            // sqlList and objList stay index-aligned: statement i is executed with object i.
            List<string> sqlList = new List<string>();
            List<object> objList = new List<object>();

            //清空表
            sqlList.Add("DELETE FROM tbl_payment");
            // The DELETE takes no parameters, hence the null entry in objList.
            objList.Add(null);

            //重置委自增字段
            sqlList.Add("UPDATE sqlite_sequence SET seq = 0 WHERE name = 'tbl_payment' COLLATE NOCASE");
            // Resets the AUTOINCREMENT counter so that the reloaded payment rows get ids from 1
            // again.
            objList.Add(null);


            //插入表数据
            for (int i = 0; i < unitList.Count; i++)
            {
                // Unlike the category and code inserts, this one writes no TCreateTime column.
                // FLQAmt, ScoreRate and PDiscRate are stored as given by the model.
                sqlList.Add(@"INSERT INTO tbl_payment
                                                ([TAccount]
                                                ,[ModifyMan]
                                                ,[ModifyDate]
                                                ,[CreateMan]
                                                ,[CreateDate]
                                                ,[payno]
                                                ,[payname]
                                                ,[payStatus]
                                                ,[FlagGroup]
                                                ,[NetPay]
                                                ,[fLQAmt]
                                                ,[ScoreRate]
                                                ,[PDiscRate]
                                                ,[Remark]
                                                                )
                                          VALUES
                                                (@TAccount
                                                ,@ModifyMan
                                                ,@ModifyDate
                                                ,@CreateMan
                                                ,@CreateDate
                                                ,@PayNo
                                                ,@PayName
                                                ,@PayStatus
                                                ,@FlagGroup
                                                ,@NetPay
                                                ,@FLQAmt
                                                ,@ScoreRate
                                                ,@PDiscRate
                                                ,@Remark
                                                                )");

                // Example: two payment methods give four statements. An empty list leaves the
                // table cleared.
                objList.Add(unitList[i]);
            }
            return ExecuteSqlTran(sqlList, objList);
        }



        /// <summary>
        /// 获取收款方式列表
        /// </summary>
        /// <param name="payNo"></param>
        /// <param name="netPay"></param>
        /// <returns></returns>
        public Rslt<List<TDPayment>> GetMobilePayList(string payNo = "", string netPay = "")
        {
            // Starting from "where 1=1" lets each optional filter be appended as " and ..."
            // without checking whether it is the first condition.
            string sql = @"select * from tbl_payment where 1=1 ";
            // A filter is added only when its argument is non-empty, so the default "" returns
            // every row.
            if (!payNo.IsNullOrEmpty())
                sql += " and payno = @PayNo ";
            if (!netPay.IsNullOrEmpty())
                sql += " and NetPay = @NetPay ";

            // Both values are always passed, even when a filter was not appended. Example: payNo
            // "01" and netPay "" produce only the payno condition, with @NetPay unused.
            return SqlList<TDPayment>(sql, new { PayNo = payNo, NetPay = netPay });
        }
    }
}
