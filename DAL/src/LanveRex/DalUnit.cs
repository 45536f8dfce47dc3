/*
 * Replaces the local unit and discount tables from downloaded lists and reads enabled discounts of
 * one type. Both downloads build paired lists: a delete, a sequence reset, then one insert per
 * item, with a parameter object at the same index as each statement. The lists are passed to
 * ExecuteSqlTran from SQLiteDB. GetDiscList binds its type as a parameter and reads through
 * SqlList. The tbl_unit rows filled here are what GetFoodInfo in DalFoodInfo joins to get unit
 * names.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.SQLite;
using CL.BaseModel;
using Models.LanveRex;
using Models.QianTai;

namespace DAL.LanveRex
{
    /// <summary>
    /// Data access for units and discounts. Each download wipes the table and refills it from the
    /// given list.
    /// </summary>
    public class DalUnit : SQLiteDB
    {

        /// <summary>
        /// 下载单位信息
        /// </summary>
        /// <param name="unitList"></param>
        /// <returns></returns>
        public Rslt<int> DownLoadUnitInfo(List<TDUnit> unitList)
        {
            // Paired lists: objList[i] supplies the parameters for sqlList[i].
            List<string> sqlList = new List<string>();
            // Typed as object so null and TDUnit instances can share one list.
            List<object> objList = new List<object>();

            //清空表
            sqlList.Add("DELETE FROM tbl_unit");
            // null keeps the lists aligned for a statement with no parameters.
            objList.Add(null);

            //重置委自增字段
            sqlList.Add("UPDATE sqlite_sequence SET seq = 0 WHERE name = 'tbl_unit' COLLATE NOCASE");
            // Pairs with the reset at index 1, so the first unit insert sits at index 2 in both
            // lists.
            objList.Add(null);


            //插入表数据
            for (int i = 0; i < unitList.Count; i++)
            {
                // unitno is the key that GetFoodInfo matches against a dish's unitno within the
                // same TAccount.
                sqlList.Add(@"INSERT INTO tbl_unit
                                                ([TCreateTime]
                                                ,[TAccount]
                                                ,[ModifyMan]
                                                ,[ModifyDate]
                                                ,[CreateMan]
                                                ,[CreateDate]
                                                ,[unitno]
                                                ,[unitname]
                                                ,[Remark]
                                                                )
                                          VALUES
                                                (@TCreateTime
                                                ,@TAccount
                                                ,@ModifyMan
                                                ,@ModifyDate
                                                ,@CreateMan
                                                ,@CreateDate
                                                ,@UnitNo
                                                ,@UnitName
                                                ,@Remark
                                                                )");

                // Two units give four statements and four objects: delete/null, reset/null, then
                // two insert/unit pairs.
                objList.Add(unitList[i]);
            }
            // Delete, reset and inserts are passed together. An empty list leaves no units, so
            // unit names then come back as '' in GetFoodInfo.
            return ExecuteSqlTran(sqlList, objList);
        }




        /// <summary>
        /// 下载优惠方式
        /// </summary>
        /// <param name="discList"></param>
        /// <returns></returns>
        public Rslt<int> DownLoadDiscount(List<TDDisc> discList)
        {
            // Discounts use the same delete, reset and insert batch as units.
            List<string> sqlList = new List<string>();
            List<object> objList = new List<object>();

            //清空表
            sqlList.Add("DELETE FROM tbl_discount");
            // Keeps the DELETE and its null together at index 0.
            objList.Add(null);

            //重置委自增字段
            sqlList.Add("UPDATE sqlite_sequence SET seq = 0 WHERE name = 'tbl_discount' COLLATE NOCASE");
            // Setting seq to 0 makes the next autoincrement id for tbl_discount start at 1.
            objList.Add(null);


            //插入表数据
            for (int i = 0; i < discList.Count; i++)
            {
                // Twelve columns, each matched by position to the @ name in VALUES. This table has
                // no TCreateTime column.
                sqlList.Add(@"INSERT INTO tbl_discount
                                                ( TAccount
	                                             ,DiscNo
	                                             ,DiscName
	                                             ,DiscType
	                                             ,DiscUse
	                                             ,DiscStatus
	                                             ,DiscAmt
	                                             ,CreateMan
	                                             ,CreateDate
	                                             ,ModifyMan
	                                             ,ModifyDate
	                                             ,Remark
                                                                )
                                          VALUES
                                                ( @TAccount
	                                             ,@DiscNo
	                                             ,@DiscName
	                                             ,@DiscType
	                                             ,@DiscUse
	                                             ,@DiscStatus
	                                             ,@DiscAmt
	                                             ,@CreateMan
	                                             ,@CreateDate
	                                             ,@ModifyMan
	                                             ,@ModifyDate
	                                             ,@Remark
                                                                )");

                // A list of n discounts ends as n + 2 statements in each list.
                objList.Add(discList[i]);
            }

            // An empty list leaves no discounts, and a null list throws at Count.
            return ExecuteSqlTran(sqlList, objList);
        }



        /// <summary>
        /// 获取启用的优惠方式
        /// </summary>
        /// <param name="discType"></param>
        /// <returns></returns>
        public Rslt<List<TDDisc>> GetDiscList(string discType)
        {
            // Only rows with DiscStatus 'Y' are returned. A type with no enabled rows gives an
            // empty list.
            string sql = @"select * from tbl_discount where DiscType = @DiscType and DiscStatus = 'Y'";

            // The anonymous object's DiscType property fills @DiscType.
            return SqlList<TDDisc>(sql, new { DiscType = discType });
        }
    }
}
