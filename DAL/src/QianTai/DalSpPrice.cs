/*
 * Keeps special-price entries in the local SQLite table pm_spPrice. DownLoadItem swaps in a
 * downloaded list by deleting every row, resetting the id counter and inserting each item, all in
 * one ExecuteSqlTran call. GetAll reads every row back, highest TId first.
 */
using System.Collections.Generic;
using System.Linq;
using CL.BaseModel;
using Models.QianTai;

namespace DAL.QianTai
{
    /// <summary>
    /// 商品特价上报单 Dal(Data Access Layer) 数据访问层
    /// </summary>
    public class DalSpPrice : SQLiteDB
    {
        /// <summary>
        /// The counter is reset on each download, so TId follows the order of the downloaded list.
        /// Descending TId therefore lists the items in reverse of that order.
        /// </summary>
        private const string sql_GetAll = @"select * from pm_spPrice order by TId desc 
";


        /// <summary>
        /// An empty list leaves pm_spPrice empty. A null list throws at itemList.Count before any
        /// SQL is sent.
        /// </summary>
        public Rslt<int> DownLoadItem(List<TDSpPrice> itemList)
        {
            // The two lists run in parallel. Entry i of paramsList belongs to statement i, so the
            // delete and the reset get null entries.
            List<string> sqlList = new List<string>();
            List<object> paramsList = new List<object>();
            #region 删除下载 
            sqlList.Add("DELETE FROM pm_spPrice");
            paramsList.Add(null);

            // Setting the AUTOINCREMENT counter back to 0 makes ids restart at 1. COLLATE NOCASE
            // matches the table name in any letter case.
            sqlList.Add("UPDATE sqlite_sequence SET seq = 0 WHERE name = 'pm_spPrice' COLLATE NOCASE");
            paramsList.Add(null);
            #endregion
            for (int i = 0; i < itemList.Count; i++)
            {
                sqlList.Add(@"INSERT INTO pm_spPrice
                                            (
	                                         [TAccount]
                                            ,[WarehouseID]
                                            ,[productno]
                                            ,[pmSheetNo]
                                            ,[spType]
                                            ,[oldPrice]
                                            ,[spPrice]
                                            ,[discount]
                                            ,[saleQty]
                                            ,[soldQty]
                                            ,[startDate]
                                            ,[endDate]
                                            ,[startTime]
                                            ,[endTime]
                                            ,[weekStr]
                                            ,[SpStyle]
                                            ,[dtlPluNo]
                                            ,[grpID]
                                                                )
                                          VALUES
                                                (
                                             @TAccount
                                            ,@WarehouseID
                                            ,@productno
                                            ,@pmSheetNo
                                            ,@spType
                                            ,@oldPrice
                                            ,@spPrice
                                            ,@discount
                                            ,@saleQty
                                            ,@soldQty
                                            ,@startDate
                                            ,@endDate
                                            ,@startTime
                                            ,@endTime
                                            ,@weekStr
                                            ,@SpStyle
                                            ,@dtlPluNo
                                            ,@grpID

                                                                )");
                // The item at the same index as its INSERT supplies the 18 @ values of that
                // statement.
                paramsList.Add(itemList[i]);
            }

            return this.ExecuteSqlTran(sqlList, paramsList);
        }


        /// <summary>
        /// 查询出所有的数据  
        /// 对大表（效率低）慎用！
        /// </summary>
        /// <returns></returns>
        public Rslt<List<TDSpPrice>> GetAll()
        {
            // sql_GetAll takes no parameters, so null is passed.
            var rslt = this.SqlList<TDSpPrice>(sql_GetAll, null);
            return rslt;
        }
    }
}
