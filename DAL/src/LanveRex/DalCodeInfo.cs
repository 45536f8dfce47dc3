/*
 * Overwrites tbl_codeInfo with a downloaded list of TDCodeInfo rows. It queues a DELETE and an
 * AUTOINCREMENT reset, each paired with a null parameter object, then one INSERT per model paired
 * with that model. Both lists, index-aligned, are handed to the inherited ExecuteSqlTran, whose
 * result is returned.
 */
using System.Collections.Generic;
using System.Web;
using System.Data.SQLite;
using CL.BaseModel;
using Models.LanveRex;

namespace DAL.LanveRex
{
    /// <summary>
    /// Declares no state of its own. The single method relies only on ExecuteSqlTran from SQLiteDB.
    /// </summary>
    public class DalCodeInfo : SQLiteDB
    {

        /// <summary>
        /// 下载代码信息
        /// </summary>
        /// <param name="unitList"></param>
        /// <returns></returns>
        public Rslt<int> DownLoadCodeInfo(List<TDCodeInfo> unitList)
        {
            List<string> sqlList = new List<string>();
            List<object> objList = new List<object>();

            //清空表
            sqlList.Add("DELETE FROM tbl_codeInfo");
            // Null keeps objList aligned with sqlList, because the DELETE has no parameters.
            objList.Add(null);

            //重置委自增字段
            sqlList.Add("UPDATE sqlite_sequence SET seq = 0 WHERE name = 'tbl_codeInfo' COLLATE NOCASE");
            // Restarts the AUTOINCREMENT counter, matched case-insensitively on the table name, so
            // that reloaded rows get ids from 1 onward.
            objList.Add(null);


            //插入表数据
            for (int i = 0; i < unitList.Count; i++)
            {
                // The @ names in VALUES are the values expected from the paired TDCodeInfo. The
                // columns include the codeType, Other1, Other2 and RsBcatName fields.
                sqlList.Add(@"INSERT INTO tbl_codeInfo
                                                ([TCreateTime]
                                                ,[TAccount]
                                                ,[ModifyMan]
                                                ,[ModifyDate]
                                                ,[CreateMan]
                                                ,[CreateDate]
                                                ,[codeno]
                                                ,[codeType]
                                                ,[codeName]
                                                ,[Other1]
                                                ,[Other2]
                                                ,[orgName]
                                                ,[fIndex]
                                                ,[RsBcatName]
                                                ,[Remark]
                                                                )
                                          VALUES
                                                (@TCreateTime
                                                ,@TAccount
                                                ,@ModifyMan
                                                ,@ModifyDate
                                                ,@CreateMan
                                                ,@CreateDate
                                                ,@CodeNo
                                                ,@CodeType
                                                ,@CodeName
                                                ,@Other1
                                                ,@Other2
                                                ,@OrgName
                                                ,@fIndex
                                                ,@RsBcatName
                                                ,@Remark
                                                                )");

                // Example: four codes give six statements and six objects. An empty list still
                // clears the table, and a null list throws at Count.
                objList.Add(unitList[i]);
            }
            // The combined result of the whole batch is passed straight back to the caller.
            return ExecuteSqlTran(sqlList, objList);
        }
    }
}
