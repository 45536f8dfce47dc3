/*
 * Keeps the header rows of price-change sheets in the local SQLite table pm_changemaster, which
 * DalChangeDetail joins to by sheetno. DownLoadItem deletes every header, resets the table's id
 * counter and inserts the downloaded list, all in one ExecuteSqlTran call. GetItems reads either
 * every header or only the headers of one sheet.
 */
using System.Collections.Generic;
using System.Linq;
using CL.BaseModel;
using JalriTia.Extension;
using Models.QianTai;

namespace DAL.QianTai
{
    public class DalChangeMaster : SQLiteDB
    {
        /// <summary>
        /// 批量插入 数据传送过来的栏位
        /// </summary>
        /// <param name="itemList"></param>
        /// <returns></returns>
        public Rslt<int> DownLoadItem(List<TDChangeMaster> itemList)
        {
            // The two lists run in parallel. Entry i of paramsList belongs to statement i, so
            // statements without parameters get a null entry.
            List<string> sqlList = new List<string>();
            List<object> paramsList = new List<object>();
            #region 删除下载 
            // Deleting first makes the download a full replacement. With an empty list, no headers
            // remain, and detail lines read afterwards get null master fields through their left
            // join. A null list throws at itemList.Count before any SQL is sent.
            sqlList.Add("DELETE FROM pm_changemaster");
            paramsList.Add(null);

            // Setting the AUTOINCREMENT counter back to 0 makes new rows get ids from 1 again. If
            // the table has no counter row, nothing is updated.
            sqlList.Add("UPDATE sqlite_sequence SET seq = 0 WHERE name = 'pm_changemaster' COLLATE NOCASE");
            paramsList.Add(null);
            #endregion
            for (int i = 0; i < itemList.Count; i++)
            {
                sqlList.Add(@"INSERT INTO pm_changemaster
                                            (
                                             [TAccount]
                                            ,[WarehouseID]
                                            ,[sheetno]
                                            ,[priceType]
                                            ,[operDate]
                                            ,[operId]
                                            ,[CheckStatus]
                                            ,[Remark]
                                            ,[other1]
                                            ,[other2]
                                            ,[other3]
                                            ,[Assessor]
                                            ,[AssesTime]
                                            ,[CreateMan]
                                            ,[CreateDate]
                                            ,[ModifyMan]
                                            ,[ModifyDate]
                                            ,[WareList]
                                            ,[BuyAmt]
                                            ,[AddAmt]
                                            ,[mbTypeID]
                                            ,[SpStyle]
                                            ,[productno]
                                                                )
                                          VALUES
                                                (
                                             @TAccount
                                            ,@WarehouseID
                                            ,@sheetno
                                            ,@priceType
                                            ,@operDate
                                            ,@operId
                                            ,@CheckStatus
                                            ,@Remark
                                            ,@other1
                                            ,@other2
                                            ,@other3
                                            ,@Assessor
                                            ,@AssesTime
                                            ,@CreateMan
                                            ,@CreateDate
                                            ,@ModifyMan
                                            ,@ModifyDate
                                            ,@WareList
                                            ,@BuyAmt
                                            ,@AddAmt
                                            ,@mbTypeID
                                            ,@SpStyle
                                            ,@productno
                                                                )");
                // The header object at the same index as its INSERT is the source for all 23 @
                // values of that statement.
                paramsList.Add(itemList[i]);
            }

            // The whole batch goes to ExecuteSqlTran in list order, and its result is returned
            // unchanged.
            return this.ExecuteSqlTran(sqlList, paramsList);
        }

        /// <summary>
        /// 查询商品变价单信息
        /// </summary>
        /// <returns></returns>
        public Rslt<List<TDChangeMaster>> GetItems(string sheetno = "")
        {
            // There is no order by, so rows come back in whatever order SQLite returns them.
            string sql = @"select * from pm_changemaster ";
            // Without a sheetno, every header is returned. With one, only rows of that sheet are
            // returned, bound through @sheetno from the parameter object below.
            if (!sheetno.IsNullOrEmpty())
            {
                sql += " where sheetno = @sheetno ";
            }
            var rslt = this.SqlList<TDChangeMaster>(sql, new { sheetno });
            return rslt;
        }
    }

}
