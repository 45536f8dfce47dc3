/*
 * Stores and reads the detail lines of price-change sheets in the local SQLite table
 * pm_changedetail. DownLoadItem replaces the whole table with a downloaded list. The three readers
 * join each line to its pm_changemaster row by sheetno, so master fields such as BuyAmt, AddAmt,
 * SpStyle and the master TId come back with the line. GetAll returns every line, while GetList and
 * GetListByGrpNo keep only lines whose date and time window covers the current local time. All
 * reads sort by master TId, highest first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CL.BaseModel;
using JalriTia.Extension;
using Models.QianTai;

namespace DAL.QianTai
{
    public class DalChangeDetail : SQLiteDB
    {
        #region 常量
        /// <summary>
        /// 查询出所有的数据的sql语句  
        /// 对大表（效率低）慎用！
        /// </summary>
        private const string sql_GetAll = @"
select A.*,B.other1 as MasterOther1,B.other2 as MasterOther2,B.other3 as MasterOther3,B.BuyAmt,B.AddAmt,B.SpStyle,B.TId as ChangeMasterTId 
from pm_changedetail A
left join pm_changemaster B on A.sheetno = B.sheetno
order by B.TId desc 
";


        #endregion


        /// <summary>
        /// 批量插入 数据传送过来的栏位
        /// </summary>
        /// <param name="itemList"></param>
        /// <returns></returns>
        public Rslt<int> DownLoadItem(List<TDChangeDetail> itemList)
        {
            // sqlList and paramsList run in parallel. Entry i of paramsList holds the parameters
            // for statement i, so each statement gets exactly one entry, which is null when it
            // takes no parameters.
            List<string> sqlList = new List<string>();
            List<object> paramsList = new List<object>();
            #region 删除下载 
            // Every row is deleted before inserting, so a download is a full replacement and an
            // empty itemList leaves the table empty. A null itemList throws at itemList.Count
            // before any SQL is sent.
            sqlList.Add("DELETE FROM pm_changedetail");
            paramsList.Add(null);

            // Setting the sqlite_sequence counter back to 0 makes AUTOINCREMENT ids start again at
            // 1 after the delete. COLLATE NOCASE matches the table name in any letter case. If the
            // table has no counter row yet, nothing is updated.
            sqlList.Add("UPDATE sqlite_sequence SET seq = 0 WHERE name = 'pm_changedetail' COLLATE NOCASE");
            paramsList.Add(null);
            #endregion
            for (int i = 0; i < itemList.Count; i++)
            {
                sqlList.Add(@"INSERT INTO pm_changedetail
                                            (
                                             [TAccount]
                                            ,[WarehouseID]
                                            ,[sheetno]
                                            ,[productno]
                                            ,[ItemSeq]
                                            ,[priceType]
                                            ,[oldPrice]
                                            ,[newPrice]
                                            ,[discount]
                                            ,[buyQty]
                                            ,[startDate]
                                            ,[endDate]
                                            ,[startTime]
                                            ,[endTime]
                                            ,[other3]
                                                                )
                                          VALUES
                                                (
                                             @TAccount
                                            ,@WarehouseID
                                            ,@sheetno
                                            ,@productno
                                            ,@ItemSeq
                                            ,@priceType
                                            ,@oldPrice
                                            ,@newPrice
                                            ,@discount
                                            ,@buyQty
                                            ,@startDate
                                            ,@endDate
                                            ,@startTime
                                            ,@endTime
                                            ,@other3
                                                                )");
                // The item at the same index as its INSERT is the source for that statement's @
                // values.
                paramsList.Add(itemList[i]);
            }

            // The delete, the counter reset and every insert go out in one ExecuteSqlTran call, in
            // list order, and its result is returned unchanged.
            return this.ExecuteSqlTran(sqlList, paramsList);
        }


        /// <summary>
        /// 获取全部 商品变价 单据明细 
        /// 对大表（效率低）慎用
        /// </summary>
        /// <returns></returns>
        public Rslt<List<TDChangeDetail>> GetAll()
        {
            // The left join keeps detail lines that have no matching master, and their master
            // columns come back null. SQLite sorts NULL lowest, so under order by B.TId desc those
            // lines end up last.
            var rtnRslt = SqlList<TDChangeDetail>(sql_GetAll, null);
            return rtnRslt;
        }

        /// <summary>
        /// 获取指定条件的数据(大表慎用，都加了索引,目前只用了变价单号)
        /// </summary>
        /// <param name="productno">商品编码</param>
        /// <param name="priceType">变价类型</param>
        /// <param name="sheetNo">变价单号</param>
        /// <returns></returns>
        public Rslt<List<TDChangeDetail>> GetList(string productno = "", string priceType = "", string sheetNo = "")
        {
            // where 1=1 lets each optional filter below be appended as " and ..." without checking
            // whether it is the first condition.
            var sql = @"select A.*,B.other1,B.BuyAmt,B.AddAmt,B.SpStyle,B.TId as ChangeMasterTId   
from pm_changedetail A
left join pm_changemaster B on A.sheetno = B.sheetno
 where 1=1 ";
            if (!sheetNo.IsNullOrEmpty())
            {
                sql += " and A.sheetNo = @sheetNo ";
            }

            if (!productno.IsNullOrEmpty())
            {
                sql += " and A.productno = @productno ";
            }

            if (!priceType.IsNullOrEmpty())
            {
                sql += " and A.priceType = @priceType ";
            }

            // Keeps only lines active right now. Dates and times are compared as text, so they
            // must be stored as 'YYYY-MM-DD' and 'HH:MM:SS'. For example, '09:30:00' falls between
            // '08:00:00' and '18:00:00'. The time window applies within each day. A window that
            // crosses midnight, such as 22:00 to 02:00, matches no time at all. DATE() and time()
            // with the 'localtime' modifier give the local date and time.
            sql += @" and DATE('now','localtime') >= A.startDate and DATE('now','localtime') <= A.endDate
                         and Strftime('%H:%M:%S',time('now','localtime')) >= A.startTime and Strftime('%H:%M:%S',time('now','localtime')) <= A.endTime ";

            sql+=" order by B.TId desc";

            // The parameter object always carries all three values, and those whose filter was not
            // appended are simply not referenced. Example: GetList(sheetNo: "S01") gives where 1=1
            // and A.sheetNo = @sheetNo, followed by the active-time condition and order by B.TId
            // desc.
            var rtnRslt = SqlList<TDChangeDetail>(sql, new { sheetNo, priceType, productno });
            return rtnRslt;
        }

        /// <summary>
        /// 获取POP的数据
        /// </summary>
        /// <param name="grpNo">商品编码</param>
        /// <returns></returns>
        public Rslt<List<TDChangeDetail>> GetListByGrpNo(string[] grpNo)
        {
            // Only lines whose priceType is C or H are considered here.
            var sql = @"select A.*,B.other1,B.BuyAmt,B.AddAmt,B.SpStyle,B.TId as ChangeMasterTId   
from pm_changedetail A
left join pm_changemaster B on A.sheetno = B.sheetno
        where A.priceType in ('C','H') ";
            // The product codes are written into the SQL text as a quoted list rather than bound
            // as parameters, which is why SqlList receives null below.
            string grpStr = "";
            if (grpNo.Length > 0)
            {
                foreach (string s in grpNo)
                {
                    // Each code becomes ,'code'. A null code becomes an empty string, and every
                    // single quote is doubled as SQL string literals require. Example: {"A1",
                    // "B'2"} builds ,'A1','B''2'.
                    grpStr += ",'" + (s ?? "").Replace("'", "''") + "'";
                }
                // Removes the leading comma and wraps the list, so the example becomes
                // ('A1','B''2'). A null grpNo throws at grpNo.Length.
                grpStr = grpStr.Substring(1);
                grpStr = " (" + grpStr + ")";
            }
            // An empty array leaves grpStr empty. No product filter is then added, and every C or
            // H line active now is returned.
            if (!grpStr.IsNullOrEmpty())
            {
                sql += " and A.productno in " + grpStr;
            }

            sql += @" and DATE('now','localtime') >= A.startDate and DATE('now','localtime') <= A.endDate
                         and Strftime('%H:%M:%S',time('now','localtime')) >= A.startTime and Strftime('%H:%M:%S',time('now','localtime')) <= A.endTime ";
            sql += " order by B.TId desc";
            var rtnRslt = SqlList<TDChangeDetail>(sql, null);
            return rtnRslt;
        }

    }
}
