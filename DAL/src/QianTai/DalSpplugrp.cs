/*
 * Keeps grouping rows in the local SQLite table pm_spplugrp, linking a codeno to its pluno members
 * and their pluqty. DownLoadItem replaces the table with a downloaded list in one ExecuteSqlTran
 * call. The readers return every row, the rows for one pluno or the rows for one codeno.
 */
using System.Collections.Generic;
using System.Linq;
using CL.BaseModel;
using Models.QianTai;

namespace DAL.QianTai
{
    /// <summary>
    /// 组合商品表 Dal(Data Access Layer) 数据访问层
    /// </summary>
    public class DalSpplugrp : SQLiteDB
    {

        /// <summary>
        /// 查询出所有的数据的sql语句  
        /// </summary>
        private const string sqlStr_GetAll = "select * from pm_spplugrp ";

        /// <summary>
        /// Returns each row listing the given pluno, whichever codeno it belongs to.
        /// </summary>
        private const string sqlStr_GetListByPluNo = "select * from pm_spplugrp where pluno = @pluno ";
        private const string sqlStr_GetListByGrpNo = "select * from pm_spplugrp where codeno = @codeno ";

        /// <summary>
        /// An empty list leaves the table empty. A null list throws at itemList.Count before any
        /// SQL is sent.
        /// </summary>
        public Rslt<int> DownLoadItem(List<TDSpplugrp> itemList)
        {
            // The two lists run in parallel. Entry i of paramsList belongs to statement i, so
            // statements without parameters get a null entry.
            List<string> sqlList = new List<string>();
            List<object> paramsList = new List<object>();
            #region 删除下载 
            sqlList.Add("DELETE FROM pm_spplugrp");
            paramsList.Add(null);

            // Resetting the AUTOINCREMENT counter after the delete makes new rows get ids from 1
            // again.
            sqlList.Add("UPDATE sqlite_sequence SET seq = 0 WHERE name = 'pm_spplugrp' COLLATE NOCASE");
            paramsList.Add(null);
            #endregion
            for (int i = 0; i < itemList.Count; i++)
            {
                sqlList.Add(@"INSERT INTO pm_spplugrp
                                            (
                                             [TAccount]
                                            ,[warehouseId]
                                            ,[codeno]
                                            ,[codeitem]
                                            ,[pluno]
                                            ,[pluqty]
                                            ,[remark]
                                                                )
                                          VALUES
                                                (
                                             @TAccount
                                            ,@warehouseId
                                            ,@codeno
                                            ,@codeitem
                                            ,@pluno
                                            ,@pluqty
                                            ,@remark
                                                                )");
                // The item at the same index as its INSERT supplies that statement's @ values.
                paramsList.Add(itemList[i]);
            }

            return this.ExecuteSqlTran(sqlList, paramsList);
        }


        /// <summary>
        /// 获取全部组合商品列表
        /// </summary>
        public Rslt<List<TDSpplugrp>> GetAll()
        {
            // There is no order by, so rows come back in whatever order SQLite returns them.
            var rslt = this.SqlList<TDSpplugrp>(sqlStr_GetAll, null);
            return rslt;
        }

        /// <summary>
        /// 根据商品编码pluno获取商品列表
        /// </summary>
        public Rslt<List<TDSpplugrp>> GetListByPluNo(string pluno)
        {
            var rslt = this.SqlList<TDSpplugrp>(sqlStr_GetListByPluNo, new { pluno = pluno });
            return rslt;
        }
        /// <summary>
        /// 根据组合商品codeno获取商品列表
        /// </summary>
        public Rslt<List<TDSpplugrp>> GetListByGrpNo(string grpNo)
        {
            var rslt = this.SqlList<TDSpplugrp>(sqlStr_GetListByGrpNo, new { codeno = grpNo });
            return rslt;
        }
    }
}
