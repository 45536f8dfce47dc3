/*
 * Replaces the contents of the local SQLite table tbl_posDef with a downloaded list, one row per
 * item. The single method deletes every row, resets the table's AUTOINCREMENT counter and queues
 * one INSERT per item, then hands the whole batch to ExecuteSqlTran. No read method is defined
 * here.
 */
using System.Collections.Generic;
using CL.BaseModel;
using Models.QianTai;
using System.Data.SQLite;
using JalriTia.Extension;

namespace DAL.QianTai
{
    /// <summary>
    /// 医疗机构编码与收银机编码对照表 Dal(Data Access Layer) 数据访问层
    /// </summary>
    public class DalPosDef : SQLiteDB
    {
        /// <summary>
        /// An empty list leaves the table empty. A null list throws at itemList.Count before any
        /// SQL is sent.
        /// </summary>
        public Rslt<int> DownLoadData(List<TDPosDef> itemList)
        {
            // The two lists run in parallel. Entry i of paramsList belongs to statement i, so
            // statements without parameters get a null entry.
            List<string> sqlList = new List<string>();
            List<object> paramsList = new List<object>();
            #region 删除下载 
            sqlList.Add("DELETE FROM tbl_posDef");
            paramsList.Add(null);

            // Resetting the counter makes the new rows get ids from 1 again. If the table has no
            // counter row yet, nothing is updated.
            sqlList.Add("UPDATE sqlite_sequence SET seq = 0 WHERE name = 'tbl_posDef' COLLATE NOCASE");
            paramsList.Add(null);
            #endregion
            for (int i = 0; i < itemList.Count; i++)
            {
                sqlList.Add(@"INSERT INTO tbl_posDef
                                                ([TAccount]
                                                ,[warehouseID]
                                                ,[posno]
                                                ,[posName]
                                                ,[posStatus]
                                                ,[bindPcName]
                                                ,[TokenStr]
                                                ,[ModifyMan]
                                                ,[ModifyDate]
                                                ,[CreateMan]
                                                ,[CreateDate]
                                                ,[LastOperDate]
                                                ,[remark]
                                                ,[HkSvrFlag]
                                                ,[BindDate]
                                                ,[upFileName]
                                                )
                                          VALUES
                                                (@TAccount
                                                ,@WarehouseID
                                                ,@PosNo
                                                ,@PosName
                                                ,@PosStatus
                                                ,@BindPcName
                                                ,@TokenStr
                                                ,@ModifyMan
                                                ,@ModifyDate
                                                ,@CreateMan
                                                ,@CreateDate
                                                ,@LastOperDate
                                                ,@Remark
                                                ,@HkSvrFlag
                                                ,@BindDate
                                                ,@UpFileName
                                                )");
                // The item at the same index as its INSERT supplies that statement's @ values,
                // including TokenStr and BindDate, unchanged.
                paramsList.Add(itemList[i]);
            }

            // The ExecuteSqlTran result is returned unchanged.
            return this.ExecuteSqlTran(sqlList, paramsList);
        }
    }

}
