/*
 * Replaces and reads the local copy of score strategies, stored in two tables. tbl_soluMaster
 * holds one header row per strategy and tbl_soluDetail holds its item rows, and both are keyed by
 * the pair SoluType and SoluNo. Each table has its own download method, and each sends a delete, a
 * sequence reset and one INSERT per item to the inherited ExecuteSqlTran as a separate call, so
 * one table can be refreshed without the other. Reading a strategy means fetching its master row
 * with GetOneSoluMasterByNo and then its details with GetSoluDetailListByNo, using the same type
 * and number.
 */
using Models.HuiYuan;
using System.Collections.Generic;
using CL.BaseModel;

namespace DAL.HuiYuan
{
    public class DalSoluInfo : SQLiteDB
    {
        /// <summary>
        /// 下载积分策略主表
        /// </summary>
        /// <param name="itemList"></param>
        /// <returns></returns>
        public Rslt<int> DownLoadSoluMaster(List<TDSoluMaster> itemList)
        {
            // Statements and parameter objects are collected in parallel lists, with null for the
            // statements that take no parameters.
            var sqlList_add = new List<string>();
            var objList_add = new List<object>();


            // Master rows are cleared outright; detail rows stay as they are until
            // DownLoadSoluDetail runs.
            sqlList_add.Add("DELETE FROM tbl_soluMaster");
            objList_add.Add(null);

            //重置自增ID
            sqlList_add.Add("UPDATE sqlite_sequence SET seq = 0 WHERE name = 'tbl_soluMaster' COLLATE NOCASE");
            // Pairs with the sequence reset, which restarts AUTOINCREMENT numbering only because
            // the table was emptied first.
            objList_add.Add(null);

            for (int k = 0; k < itemList.Count; k++)
            {
                // Each master row is bound from its own TDSoluMaster; an empty itemList leaves the
                // table empty.
                sqlList_add.Add(@"INSERT INTO tbl_soluMaster
                                                ([TAccount]
                                                ,WarehouseID
                                                ,SoluType
                                                ,SoluNo
                                                ,SoluName
                                                ,SoluProp1
                                                ,SoluProp2
                                                ,SoluProp3
                                                ,SoluProp4
                                                ,Remark
                                                ,ValidDay
                                                ,StartDate
                                                ,EndDate
                                                ,ValidDayStr
                                                )
                                          VALUES
                                               ( @TAccount
                                                ,@WarehouseID
                                                ,@SoluType
                                                ,@SoluNo
                                                ,@SoluName
                                                ,@SoluProp1
                                                ,@SoluProp2
                                                ,@SoluProp3
                                                ,@SoluProp4
                                                ,@Remark
                                                ,@ValidDay
                                                ,@StartDate
                                                ,@EndDate
                                                ,@ValidDayStr
                                                )");

                objList_add.Add(itemList[k]);

            }

            return base.ExecuteSqlTran(sqlList_add, objList_add);

        }

        /// <summary>
        /// 下载积分策略明细表
        /// </summary>
        /// <param name="itemList"></param>
        /// <returns></returns>
        public Rslt<int> DownLoadSoluDetail(List<TDSoluDetail> itemList)
        {
            // Same pattern as the master download, applied to tbl_soluDetail: delete everything,
            // reset the counter, then insert every item.
            var sqlList_add = new List<string>();
            var objList_add = new List<object>();


            sqlList_add.Add("DELETE FROM tbl_soluDetail");
            objList_add.Add(null);

            //重置自增ID
            sqlList_add.Add("UPDATE sqlite_sequence SET seq = 0 WHERE name = 'tbl_soluDetail' COLLATE NOCASE");
            objList_add.Add(null);

            for (int k = 0; k < itemList.Count; k++)
            {
                // Detail rows carry the same SoluType and SoluNo as their master, and that pair is
                // how GetSoluDetailListByNo finds them.
                sqlList_add.Add(@"INSERT INTO tbl_soluDetail
                                                ([TAccount]
                                                 ,WarehouseID
                                                 ,SoluType
                                                 ,SoluNo
                                                 ,soluItem
                                                 ,KeyNo
                                                 ,BTime
                                                 ,ETime
                                                 ,SoluAmt
                                                 ,KitPrt1
                                                 ,KitPrt2
                                                 ,KitPrt3
                                                 ,KitPrtKc
                                                 ,StartAmt
                                                 ,EndAmt
                                                 ,GiftType
                                                 ,Remark
                                                )
                                          VALUES
                                               ( @TAccount
                                                ,@WarehouseID
                                                ,@SoluType
                                                ,@SoluNo
                                                ,@soluItem
                                                ,@KeyNo
                                                ,@BTime
                                                ,@ETime
                                                ,@SoluAmt
                                                ,@KitPrt1
                                                ,@KitPrt2
                                                ,@KitPrt3
                                                ,@KitPrtKc
                                                ,@StartAmt
                                                ,@EndAmt
                                                ,@GiftType
                                                ,@Remark
                                                )");

                objList_add.Add(itemList[k]);

            }

            // Runs as its own call, independent of the master download's result.
            return base.ExecuteSqlTran(sqlList_add, objList_add);

        }

        /// <summary>
        /// Both SoluType and SoluNo must match; the same number under another type is a different
        /// strategy.
        /// </summary>
        private string sql_GetOneSoluMasterByNo = "select * from tbl_soluMaster where SoluType = @SoluType and SoluNo = @SoluNo ";

        /// <summary>
        /// 根据类型、编号获取一条积分策略
        /// </summary>
        /// <param name="soluType"></param>
        /// <param name="soluNo"></param>
        /// <returns></returns>
        public Rslt<List<TDSoluMaster>> GetOneSoluMasterByNo(string soluType, string soluNo)
        {
            var pm = new
            {
                SoluType = soluType,
                SoluNo = soluNo
            };

            // Returns a list, which is empty when no master row has that type and number.
            return base.SqlList<TDSoluMaster>(sql_GetOneSoluMasterByNo, pm);
        }

        /// <summary>
        /// Sorted by soluItem, so the details come back in item order; for example, items 1, 2 and
        /// 3 of type A, number 10, return in that order.
        /// </summary>
        private string sql_GetSoluDetailByNo = "select * from tbl_soluDetail where SoluType = @SoluType and SoluNo = @SoluNo order by soluItem";

        /// <summary>
        /// 根据类型、编号获取对应的明细表
        /// </summary>
        /// <param name="soluType"></param>
        /// <param name="soluNo"></param>
        /// <returns></returns>
        public Rslt<List<TDSoluDetail>> GetSoluDetailListByNo(string soluType, string soluNo)
        {
            var pm = new
            {
                SoluType = soluType,
                SoluNo = soluNo
            };

            // An unknown pair, or a master with no details, gives an empty list.
            return base.SqlList<TDSoluDetail>(sql_GetSoluDetailByNo, pm);
        }
    }
}
