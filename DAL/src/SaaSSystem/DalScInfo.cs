/*
 * Keeps a local copy of the ts_scInfo name/value table. DownLoadScInfo replaces the whole table
 * with a given list in one ExecuteSqlTran call, and GetOneValue and GetAll read it back. The bulk
 * replace builds two parallel lists, SQL text and parameter object, whose positions must stay
 * aligned.
 */
using CL.BaseModel;
using Models.SaaSSystem;
using System.Collections.Generic;
namespace DAL.SaaSSystem
{
    public class DalScInfo : SQLiteDB
    {
        #region sql 
        private const string sqlReadOne = "select ifnull(PValue,'') from ts_scInfo where PName = @PName";
        private const string sqlReadAll = "select * from ts_scInfo ";

        #endregion
        #region 
        public Rslt<int> DownLoadScInfo(List<TDScInfo> itemList)
        {
            List<string> sqlList = new List<string>();
            List<object> pmList = new List<object>();

            sqlList.Add("DELETE FROM ts_scInfo");
            // The delete takes no parameters, so null holds its slot to keep pmList index-aligned
            // with sqlList.
            pmList.Add(null);
            //更新SQLite自增列
            sqlList.Add("UPDATE sqlite_sequence SET seq = 0 WHERE name = 'ts_scInfo' COLLATE NOCASE");
            pmList.Add(null);
            // With an empty itemList, only the delete and the sequence reset are queued.
            for (int i = 0; i < itemList.Count; i++)
            {
                sqlList.Add(@"INSERT INTO ts_scInfo
                                                ([TAccount]
                                                ,[warehouseId]
                                                ,[PName]
                                                ,[PValue]
                                                ,[Remark]
                                                                )
                                          VALUES
                                                (@TAccount
                                                ,@WarehouseId
                                                ,@PName
                                                ,@PValue
                                                ,@Remark
                                                                )");
                // The TDScInfo item itself is the parameter object, so its properties must supply
                // TAccount, WarehouseId, PName, PValue and Remark.
                pmList.Add(itemList[i]);
            }
            return ExecuteSqlTran(sqlList, pmList);
        }
        public Rslt<string> GetOneValue(string pName)
        {
            // An empty string comes back for a row whose PValue is NULL, because of the ifnull in
            // sqlReadOne.
            return BaseString(sqlReadOne, new
            {
                PName = pName
            });
        }

        public Rslt<List<TDScInfo>> GetAll()
        {
            return SqlList<TDScInfo>(sqlReadAll, null);
        }

        #endregion

    }
}
