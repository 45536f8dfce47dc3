/*
 * Replaces the local food category tables with a downloaded set: one method rewrites the
 * big-category table tbl_foodbcat, the other the small-category table tbl_foodscat. Each method
 * builds two parallel lists, SQL statements and parameter objects, where entry i of one belongs to
 * entry i of the other. The first two statements clear the table and reset its SQLite
 * AUTOINCREMENT counter, then one INSERT follows per model. The whole batch goes to the inherited
 * ExecuteSqlTran in that order.
 */
using System.Collections.Generic;
using System.Web;
using System.Data.SQLite;
using CL.BaseModel;
using Models.LanveRex;

namespace DAL.LanveRex
{
    /// <summary>
    /// Adds no fields of its own, so the two download methods share nothing but what they inherit
    /// from SQLiteDB, including ExecuteSqlTran.
    /// </summary>
    public class DalCatInfo : SQLiteDB
    {

        /// <summary>
        /// 下载菜品大类信息
        /// </summary>
        /// <param name="bcatList"></param>
        /// <returns></returns>
        public Rslt<int> DownLoadBCatInfo(List<TDFoodBCat> bcatList)
        {
            // Statements and their parameter objects live in separate lists that must stay the
            // same length and in the same order.
            List<string> sqlList = new List<string>();
            List<object> objList = new List<object>();

            //清空表
            sqlList.Add("DELETE FROM tbl_foodbcat");
            // The DELETE takes no parameters, so a null placeholder keeps it aligned with its slot
            // in objList.
            objList.Add(null);

            //重置委自增字段
            sqlList.Add("UPDATE sqlite_sequence SET seq = 0 WHERE name = 'tbl_foodbcat' COLLATE NOCASE");
            // Setting seq to 0 makes the next AUTOINCREMENT id start at 1 again. COLLATE NOCASE
            // lets the table name match in any letter case. If the table has no sqlite_sequence
            // row yet, the UPDATE changes nothing.
            objList.Add(null);


            //插入表数据
            for (int i = 0; i < bcatList.Count; i++)
            {
                // The same INSERT text is queued once per category. The @ names in VALUES are the
                // values the paired TDFoodBCat object is expected to supply, and they differ in
                // case from the column names, for example bcatno and @BCatNo.
                sqlList.Add(@"INSERT INTO tbl_foodbcat
                                                ([TCreateTime]
                                                ,[TAccount]
                                                ,[ModifyMan]
                                                ,[ModifyDate]
                                                ,[CreateMan]
                                                ,[CreateDate]
                                                ,[bcatno]
                                                ,[bcatName]
                                                ,[disableFlag]
                                                ,[CanViewFlag]
                                                ,[CpViewFlag]
                                                ,[remark]
                                                ,[fIndex]
                                                                )
                                          VALUES
                                                (@TCreateTime
                                                ,@TAccount
                                                ,@ModifyMan
                                                ,@ModifyDate
                                                ,@CreateMan
                                                ,@CreateDate
                                                ,@BCatNo
                                                ,@BCatName
                                                ,@DisableFlag
                                                ,@CanViewFlag
                                                ,@CpViewFlag
                                                ,@Remark
                                                ,@fIndex
                                                                )");

                // Example: three categories give five statements and five objects, the DELETE and
                // UPDATE each with null, then three INSERTs each with its own model. An empty list
                // leaves only the clear and reset, so the table ends up empty. A null list throws
                // at Count before anything is sent.
                objList.Add(bcatList[i]);
            }
            // Whatever ExecuteSqlTran reports for the batch is returned unchanged to the caller.
            return ExecuteSqlTran(sqlList, objList);
        }


        /// <summary>
        /// 下载菜品小类信息
        /// </summary>
        /// <param name="bcatList"></param>
        /// <returns></returns>
        public Rslt<int> DownLoadSCatInfo(List<TDFoodSCat> bcatList)
        {
            // Same pattern as the big-category download but targets tbl_foodscat. The parameter is
            // named bcatList yet holds TDFoodSCat small-category models.
            List<string> sqlList = new List<string>();
            List<object> objList = new List<object>();

            //清空表
            sqlList.Add("DELETE FROM tbl_foodscat");
            // A null placeholder pairs with the parameterless DELETE so that index alignment
            // holds.
            objList.Add(null);

            //重置委自增字段
            sqlList.Add("UPDATE sqlite_sequence SET seq = 0 WHERE name = 'tbl_foodscat' COLLATE NOCASE");
            // Resets the tbl_foodscat counter so that ids assigned by the new inserts restart from
            // 1.
            objList.Add(null);


            //插入表数据
            for (int i = 0; i < bcatList.Count; i++)
            {
                // Besides its own number and name, each small category stores bcatno from @BCatNo,
                // which links it to a big category, plus the CpViewRow and CpViewCol values.
                sqlList.Add(@"INSERT INTO tbl_foodscat
                                                ([TCreateTime]
                                                ,[TAccount]
                                                ,[ModifyMan]
                                                ,[ModifyDate]
                                                ,[CreateMan]
                                                ,[CreateDate]
                                                ,[scatno]
                                                ,[scatName]
                                                ,[bcatno]
                                                ,[discFlag]
                                                ,[CanViewFlag]
                                                ,[CpViewFlag]
                                                ,[DisableFlag]
                                                ,[CpViewRow]
                                                ,[CpViewCol]
                                                ,[Remark]
                                                ,[fIndex]
                                                                )
                                          VALUES
                                                (@TCreateTime
                                                ,@TAccount
                                                ,@ModifyMan
                                                ,@ModifyDate
                                                ,@CreateMan
                                                ,@CreateDate
                                                ,@SCatNo
                                                ,@SCatName
                                                ,@BCatNo
                                                ,@DiscFlag
                                                ,@CanViewFlag
                                                ,@CpViewFlag
                                                ,@DisableFlag
                                                ,@CpViewRow
                                                ,@CpViewCol
                                                ,@Remark
                                                ,@fIndex
                                                                )");

                // Each INSERT is paired with its own model. Two models give four statements in
                // total, and an empty list leaves the table cleared.
                objList.Add(bcatList[i]);
            }
            return ExecuteSqlTran(sqlList, objList);
        }
    }
}
