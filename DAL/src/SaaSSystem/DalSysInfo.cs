/*
 * Maintains the ts_sysinfo table. DownLoadItem swaps its contents for a supplied list in one
 * ExecuteSqlTran call, and GetList reads either all rows or those with one PName. Each queued
 * statement is paired with a parameter object at the same index.
 */
using Models.SaaSSystem;
using System.Collections.Generic;
using JalriTia.Extension;
using CL.BaseModel;

namespace DAL.SaaSSystem
{
    public class DalSysInfo : SQLiteDB
    {
        #region 
        public Rslt<int> DownLoadItem(List<TDSysInfo> itemList)
        {
            List<string> sqlList = new List<string>();
            List<object> pmList = new List<object>();

            sqlList.Add("DELETE FROM ts_sysinfo");
            pmList.Add(null);
            //更新SQLite自增列
            sqlList.Add("UPDATE sqlite_sequence SET seq = 0 WHERE name = 'ts_sysinfo' COLLATE NOCASE");
            pmList.Add(null);
            for (int i = 0; i < itemList.Count; i++)
            {
                sqlList.Add(@"INSERT INTO ts_sysinfo
                                            (
                                             [TAccount]
                                            ,[PName]
                                            ,[PValue]
                                            ,[Remark]
                                                        )
                                          VALUES
                                                (
                                             @TAccount
                                            ,@PName
                                            ,@PValue
                                            ,@Remark
                                                                )");
                // Each TDSysInfo supplies TAccount, PName, PValue and Remark by property name.
                pmList.Add(itemList[i]);
            }
            return ExecuteSqlTran(sqlList, pmList);
        }
        #endregion

        #region 
        public Rslt<List<TDSysInfo>> GetList(string pName = "")
        {
            // The SQL is built on each call so that the where clause can be appended. For example,
            // GetList("A") returns rows with PName 'A', while GetList() keeps the empty default
            // and returns every row.
            string sqlReadAll = @"select * from ts_sysinfo ";
            if (!pName.IsNullOrEmpty())
            {
                sqlReadAll += " where PName = @PName ";
            }
            // PName is passed even when the where clause is absent, and in that case no
            // placeholder uses it.
            return SqlList<TDSysInfo>(sqlReadAll, new
            {
                PName = pName
            });
        }
        #endregion

    }


}
