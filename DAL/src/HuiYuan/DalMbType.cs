/*
 * Keeps the local pos_mbtype table of member card types in step with downloaded data and reads it
 * back. DownLoadItem replaces the whole table in one batch passed to the inherited ExecuteSqlTran.
 * GetOneByTypeID looks up a type by its TypeID and GetAll lists every type, both through the
 * inherited SqlList. No state is kept between calls, so the lookups see whatever the table holds
 * after the last download.
 */
using CL.BaseModel;
using Models.HuiYuan;
using System.Collections.Generic;

namespace DAL.HuiYuan
{
    /// <summary>
    /// Inherits database access from SQLiteDB; all of its SQL lives in this class as string fields
    /// or inline literals.
    /// </summary>
    public class DalMbType : SQLiteDB
    {
        /// <summary>
        /// 下载会员卡类型
        /// </summary>
        /// <param name="itemList"></param>
        /// <returns></returns>
        public Rslt<int> DownLoadItem(List<TDMbType> itemList)
        {
            // The two lists grow together, one statement and one parameter object per entry, so
            // they stay aligned by index when handed to the base class.
            var sqlList_add = new List<string>();
            var objList_add = new List<object>();

            // Deleting first turns the download into a full replacement: types missing from
            // itemList disappear, and an empty list leaves no types at all.
            sqlList_add.Add("DELETE FROM pos_mbtype");
            objList_add.Add(null);

            //重置自增ID
            sqlList_add.Add("UPDATE sqlite_sequence SET seq = 0 WHERE name = 'pos_mbtype' COLLATE NOCASE");
            // Null stands for the parameterless sequence reset. The reset follows the DELETE
            // because SQLite picks the next AUTOINCREMENT key from the larger of this counter and
            // the highest remaining rowid, so numbering restarts at 1 only once the rows are gone.
            objList_add.Add(null);

            for (int k = 0; k < itemList.Count; k++)
            {
                // The same INSERT is added once per type, and its placeholders are filled from the
                // TDMbType added right after it. The column list covers the discount, score,
                // birthday, weekday, time-of-day, date-range and purchase-limit settings, so any
                // column missing here keeps its table default after a download.
                sqlList_add.Add(
                                        @"INSERT INTO pos_mbtype
                                                ([TAccount]
                                                ,[WarehouseID]
                                                ,[TypeID]
                                                ,[TypeName]
                                                ,[MbCardProp]
                                                ,[SellWay]
                                                ,[Discount]
                                                ,[ScoreFlag]
                                                ,[ScoreUnit]
                                                ,[AmtFlag]
                                                ,[AutoUpCardFlag]
                                                ,[UpCardMoney]
                                                ,[SpPriceFlag]
                                                ,[MbExt]
                                                ,[DiscSolution]
                                                ,[RoundScore]
                                                ,[CardCostAmt]
                                                ,[SpPluFlag]
                                                ,[DbirthFlag]
                                                ,[DbirthNum]
                                                ,[MbirthFlag]
                                                ,[MbirthNum]
                                                ,[WeekStr]
                                                ,[WeekNum]
                                                ,[TimeFlag]
                                                ,[startTime]
                                                ,[endTime]
                                                ,[TimeNum]
                                                ,[DateFlag]
                                                ,[startDate]
                                                ,[endDate]
                                                ,[DateNum]
                                                ,[ScoreSolu]
                                                ,[AddSolu]
                                                ,[RtnType]
                                                ,[AddGiveRate]
                                                ,[LmtSpTime]
                                                ,[LmtSTime]
                                                ,[LmtETime]
                                                ,[LmtSpNum]
                                                ,[LmtSTime1]
                                                ,[LmtETime1]
                                                ,[LmtSpNum1]
                                                ,[LmtSTime2]
                                                ,[LmtETime2]
                                                ,[LmtSpNum2]
                                                ,[Remark]
                                                ,[CreateMan]
                                                ,[CreateDate]
                                                ,[ModifyMan]
                                                ,[ModifyDate]
                                                ,[wxCardSetId]
                                                ,[LcMbFlag]
                                                ,[LcMbView]
                                                ,[LmtDayTime]   
                                                )
                                          VALUES
                                               ( @TAccount
                                                ,@WarehouseID
                                                ,@TypeID
                                                ,@TypeName
                                                ,@MbCardProp
                                                ,@SellWay
                                                ,@Discount
                                                ,@ScoreFlag
                                                ,@ScoreUnit
                                                ,@AmtFlag
                                                ,@AutoUpCardFlag
                                                ,@UpCardMoney
                                                ,@SpPriceFlag
                                                ,@MbExt
                                                ,@DiscSolution
                                                ,@RoundScore
                                                ,@CardCostAmt
                                                ,@SpPluFlag
                                                ,@DbirthFlag
                                                ,@DbirthNum
                                                ,@MbirthFlag
                                                ,@MbirthNum
                                                ,@WeekStr
                                                ,@WeekNum
                                                ,@TimeFlag
                                                ,@StartTime
                                                ,@EndTime
                                                ,@TimeNum
                                                ,@DateFlag
                                                ,@StartDate
                                                ,@EndDate
                                                ,@DateNum
                                                ,@ScoreSolu
                                                ,@AddSolu
                                                ,@RtnType
                                                ,@AddGiveRate
                                                ,@LmtSpTime
                                                ,@LmtSTime
                                                ,@LmtETime
                                                ,@LmtSpNum
                                                ,@LmtSTime1
                                                ,@LmtETime1
                                                ,@LmtSpNum1
                                                ,@LmtSTime2
                                                ,@LmtETime2
                                                ,@LmtSpNum2
                                                ,@Remark
                                                ,@CreateMan
                                                ,@CreateDate
                                                ,@ModifyMan
                                                ,@ModifyDate
                                                ,@WxCardSetId
                                                ,@LcMbFlag
                                                ,@LcMbView
                                                ,@LmtDayTime
                                                )"
                                         );

                // One parameter object per INSERT keeps this item paired with the statement just
                // added.
                objList_add.Add(itemList[k]);

            }

            // Whatever ExecuteSqlTran reports for the whole batch is returned as is.
            return base.ExecuteSqlTran(sqlList_add, objList_add);

        }

        /// <summary>
        /// Matches on TypeID only. The result is a list that is empty for an unknown type and may
        /// hold several rows if a TypeID repeats.
        /// </summary>
        private string sql_GetOneByTypeID = "select * from pos_mbType where TypeID = @TypeID";

        /// <summary>
        /// 根据卡类型查找卡类型信息
        /// </summary>
        /// <param name="typeID"></param>
        /// <returns></returns>
        public Rslt<List<TDMbType>> GetOneByTypeID(string typeID)
        {
            var pm = new
            {
                TypeID = typeID
            };

            return base.SqlList<TDMbType>(sql_GetOneByTypeID, pm);
        }

        /// <summary>
        /// Ordering by tid fixes the order of the returned types, which SQLite does not guarantee
        /// without an ORDER BY.
        /// </summary>
        private string sql_GetAll = "select * from pos_mbType order by tid";

        /// <summary>
        /// 查出所有的卡类型
        /// </summary>
        /// <returns></returns>
        public Rslt<List<TDMbType>> GetAll()
        {
            // Null is passed because the query takes no parameters.
            return base.SqlList<TDMbType>(sql_GetAll, null);
        }
    }
}
