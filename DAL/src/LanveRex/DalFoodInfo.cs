/*
 * Keeps the local dish, set meal and set meal detail tables in line with downloaded lists, and
 * reads dishes and set meals back. Each download pairs a list of SQL strings with a list of
 * parameter objects: a delete, a reset of the table's sqlite_sequence row, then one insert per
 * item. Both lists go to ExecuteSqlTran from SQLiteDB. GetFoodInfo joins dishes to the category
 * and unit tables that DalCatInfo and DalUnit fill, so names come back as '' until matching rows
 * exist. Its optional filter pastes a column and an operator into the SQL only after
 * IsSafeCondition checks them against the static AllowedSearchTypes array, and the value is always
 * bound as @searchVal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.SQLite;
using CL.BaseModel;
using Models.LanveRex;
using JalriTia.Extension;

namespace DAL.LanveRex
{
    /// <summary>
    /// Data access for dishes and set meals: full-table downloads plus dish search and set meal
    /// reads.
    /// </summary>
    public class DalFoodInfo : SQLiteDB
    {
        /// <summary>
        /// The only comparison operators GetFoodInfo will paste into SQL, checked
        /// case-insensitively by IsSafeCondition.
        /// </summary>
        private static readonly string[] AllowedSearchTypes = { "like", "=", "<>", "!=", ">", "<", ">=", "<=" };

        /// <summary>
        /// 下载菜品信息
        /// </summary>
        /// <param name="foodInfoList"></param>
        /// <returns></returns>
        public Rslt<int> DownLoadFoodInfo(List<TDFoodInfo> foodInfoList)
        {
            // Paired lists: objList[i] supplies the parameters for sqlList[i]. Every Add must stay
            // matched.
            List<string> sqlList = new List<string>();
            // Typed as object so one list can hold null for the two statements without parameters
            // and a TDFoodInfo for each insert.
            List<object> objList = new List<object>();

            //清空表
            sqlList.Add("DELETE FROM tbl_FoodInfo");
            // This null belongs to the DELETE at index 0, so the reset sits at index 1 and the
            // first dish insert at index 2 in both lists.
            objList.Add(null);

            //重置委自增字段
            sqlList.Add("UPDATE sqlite_sequence SET seq = 0 WHERE name = 'tbl_foodinfo' COLLATE NOCASE");
            // Without this null, the reset would be paired with the first dish, each insert would
            // take the next dish's object, and the last insert would have none. COLLATE NOCASE
            // lets 'tbl_foodinfo' match the sequence row even though the table is written
            // tbl_FoodInfo above.
            objList.Add(null);


            //插入表数据
            for (int i = 0; i < foodInfoList.Count; i++)
            {
                // Each row takes its values from the object at the same index. Column order and @
                // names must stay in step when a field is added.
                sqlList.Add(@"INSERT INTO tbl_FoodInfo
                                                ([TCreateTime]
                                                ,[TAccount]
                                                ,[ModifyMan]
                                                ,[ModifyDate]
                                                ,[CreateMan]
                                                ,[CreateDate]
                                                ,[YSWarehouseNo]
                                                ,[foodno]
                                                ,[itemno]
                                                ,[foodname]
                                                ,[foodsubName]
                                                ,[spellName]
                                                ,[catno]
                                                ,[unitno]
                                                ,[brandno]
                                                ,[OrderUnit]
                                                ,[OrdPack]
                                                ,[supno]
                                                ,[costPrice]
                                                ,[salePrice1]
                                                ,[salePrice2]
                                                ,[salePrice3]
                                                ,[MemberPrice]
                                                ,[purchaseTax]
                                                ,[DeliveryTax]
                                                ,[DisableFlag]
                                                ,[PrintFlag]
                                                ,[discFlag]
                                                ,[tcFlag]
                                                ,[tcRate]
                                                ,[currpriceFlag]
                                                ,[foodType]
                                                ,[NewfoodFlag]
                                                ,[printerName]
                                                ,[printerNameExt1]
                                                ,[printerNameExt2]
                                                ,[changepxFlag]
                                                ,[CanScoreFlag]
                                                ,[CanOrderFlag]
                                                ,[CanStockFlag]
                                                ,[itemsize]
                                                ,[productArea]
                                                ,[fColor]
                                                ,[Remark]
                                                ,[FlagGroup]
                                                ,[CanSellDay]
                                                ,[PrintKitAndKC]
                                                ,[TXFlag]
                                                ,[TXAmt]
                                                ,[DCFlag]
                                                ,[DCAmt]
                                                ,[WarehouseID]
                                                ,[StockSolution]
                                                ,[KitSolution]
                                                ,[buyCycle]
                                                ,[arriveCycle]
                                                ,[batchPrice]
                                                ,[ScoreRate]
                                                ,[BatStyle]
                                                ,[BatAmt]
                                                ,[OrdPoint]
                                                ,[OrdFull]
                                                ,[BalPluNo]
                                                ,[Grade]
                                                ,[ProductProp]
                                                ,[LyRate]
                                                ,[fIndex]
                                                ,[AiIndex])
                                          VALUES
                                                (@TCreateTime
                                                ,@TAccount
                                                ,@ModifyMan
                                                ,@ModifyDate
                                                ,@CreateMan
                                                ,@CreateDate
                                                ,@YSWareHouseNo
                                                ,@FoodNo
                                                ,@ItemNo
                                                ,@FoodName
                                                ,@FoodSubName
                                                ,@SpellName
                                                ,@CatNo
                                                ,@UnitNo
                                                ,@BrandNo
                                                ,@OrderUnit
                                                ,@OrdPack
                                                ,@SupNo
                                                ,@CostPrice
                                                ,@SalePrice1
                                                ,@SalePrice2
                                                ,@SalePrice3
                                                ,@MemberPrice
                                                ,@PurchaseTax
                                                ,@DeliveryTax
                                                ,@DisableFlag      
                                                ,@PrintFlag
                                                ,@DiscFlag
                                                ,@TcFlag
                                                ,@TcRate
                                                ,@CurrpriceFlag
                                                ,@FoodType
                                                ,@NewFoodFlag
                                                ,@PrinterName
                                                ,@PrinterNameExt1
                                                ,@PrinterNameExt2
                                                ,@ChangepxFlag
                                                ,@CanScoreFlag
                                                ,@CanOrderFlag
                                                ,@CanStockFlag
                                                ,@ItemSize
                                                ,@ProductArea
                                                ,@FColor
                                                ,@Remark
                                                ,@FlagGroup
                                                ,@CanSellDay
                                                ,@PrintKitAndKC
                                                ,@TXFlag
                                                ,@TXAmt
                                                ,@DCFlag
                                                ,@DCAmt
                                                ,@WareHouseID
                                                ,@StockSolution
                                                ,@KitSolution
                                                ,@BuyCycle
                                                ,@ArriveCycle
                                                ,@BatchPrice
                                                ,@ScoreRate
                                                ,@BatStyle
                                                ,@BatAmt
                                                ,@OrdPoint
                                                ,@OrdFull
                                                ,@BalPluNo
                                                ,@Grade
                                                ,@ProductProp
                                                ,@LyRate
                                                ,@FIndex
                                                ,@AiIndex)");

                // With three dishes, sqlList ends with five entries (delete, reset, three inserts)
                // and objList holds null, null and the three dish objects in the same order.
                objList.Add(foodInfoList[i]);
            }

            // Delete, reset and inserts are passed together. An empty list leaves no dishes, and a
            // null list throws at Count.
            return ExecuteSqlTran(sqlList, objList);
        }


        /// <summary>
        /// 下载套餐信息
        /// </summary>
        /// <param name="foodSuitInfoList"></param>
        /// <returns></returns>
        public Rslt<int> DownLoadFoodSuitInfo(List<TDFoodSuit> foodSuitInfoList)
        {
            // Set meals use the same batch shape as DownLoadFoodInfo: delete, sequence reset, then
            // one insert per TDFoodSuit.
            List<string> sqlList = new List<string>();
            // Holds null for the delete and the reset, then one TDFoodSuit for each insert, in
            // list order.
            List<object> objList = new List<object>();

            //清空表
            sqlList.Add("DELETE FROM tbl_foodsuit");
            // Pairs with the DELETE so the reset and the inserts keep their matching indexes.
            objList.Add(null);

            //重置委自增字段
            sqlList.Add("UPDATE sqlite_sequence SET seq = 0 WHERE name = 'tbl_foodsuit' COLLATE NOCASE");
            // Setting seq to 0 makes the next autoincrement id 1. If tbl_foodsuit has no
            // AUTOINCREMENT column, it has no sequence row and this update changes nothing.
            objList.Add(null);


            //插入表数据
            for (int i = 0; i < foodSuitInfoList.Count; i++)
            {
                // Unlike the other tables, this insert has no TCreateTime column.
                sqlList.Add(@"INSERT INTO tbl_foodsuit
                                                ([TAccount]
                                                ,[ModifyMan]
                                                ,[ModifyDate]
                                                ,[CreateMan]
                                                ,[CreateDate]
                                                ,[YSWarehouseNo]
                                                ,[suitno]
                                                ,[foodno]
                                                ,[itemsize]
                                                ,[foodQty]
                                                ,[forceChange]
                                                ,[fIndex]
                                                ,[groupFlag]
                                                ,[dtlDupFlag])
                                          VALUES
                                                (@TAccount
                                                ,@ModifyMan
                                                ,@ModifyDate
                                                ,@CreateMan
                                                ,@CreateDate
                                                ,@YSWarehouseNo
                                                ,@SuitNo
                                                ,@FoodNo
                                                ,@ItemSize
                                                ,@FoodQty
                                                ,@ForceChange
                                                ,@FIndex
                                                ,@GroupFlag
                                                ,@DtlDupFlag)");

                // Each TDFoodSuit supplies the fourteen values named in the INSERT. Nothing here
                // checks suitno or foodno against tbl_FoodInfo, so the two downloads can run in
                // either order.
                objList.Add(foodSuitInfoList[i]);
            }
            // An empty list leaves tbl_foodsuit empty.
            return ExecuteSqlTran(sqlList, objList);
        }


        /// <summary>
        /// 下载套餐明细信息
        /// </summary>
        /// <param name="foodSuitInfoExtList"></param>
        /// <returns></returns>
        public Rslt<int> DownLoadFoodSuitExtInfo(List<TDFoodSuitExt> foodSuitInfoExtList)
        {
            // The detail table is rebuilt the same way. Its insert carries no TCreateTime and none
            // of the ModifyMan, ModifyDate, CreateMan or CreateDate columns.
            List<string> sqlList = new List<string>();
            List<object> objList = new List<object>();

            //清空表
            sqlList.Add("DELETE FROM tbl_foodsuitExt");
            // Keeps index 0 of both lists for the DELETE, so detail rows start at index 2.
            objList.Add(null);

            //重置委自增字段
            sqlList.Add("UPDATE sqlite_sequence SET seq = 0 WHERE name = 'tbl_foodsuitExt' COLLATE NOCASE");
            // Restarts autoincrement ids at 1. The name compare ignores case.
            objList.Add(null);


            //插入表数据
            for (int i = 0; i < foodSuitInfoExtList.Count; i++)
            {
                // Ten columns and ten @ names. A column added here needs its @ name at the same
                // position in VALUES and a matching value on TDFoodSuitExt.
                sqlList.Add(@"INSERT INTO tbl_foodsuitExt
                                                ([TAccount]
                                                ,[YSWarehouseNo]
                                                ,[suitno]
                                                ,[foodno]
                                                ,[changeFoodNo]
                                                ,[ChangeAmt]
                                                ,[foodDtlQty]
                                                ,[itemsizeNo]
                                                ,[requiredFlag]
                                                ,[defaultFlag])
                                          VALUES
                                                (@TAccount
                                                ,@YSWarehouseNo
                                                ,@SuitNo
                                                ,@FoodNo
                                                ,@ChangeFoodNo
                                                ,@ChangeAmt
                                                ,@FoodDtlQty
                                                ,@ItemsizeNo
                                                ,@RequiredFlag
                                                ,@DefaultFlag)");

                // These rows are what GetAllFoodSuitExt later returns without any filter.
                objList.Add(foodSuitInfoExtList[i]);
            }
            // Passed as one batch with the delete and the reset. An empty list empties the table.
            return ExecuteSqlTran(sqlList, objList);
        }


        /// <summary>
        /// 菜品搜索
        /// </summary>
        /// <param name="searchVal"></param>
        /// <param name="searchColumn"></param>
        /// <param name="searchType"></param>
        /// <returns></returns>
        public Rslt<List<TDFoodInfo>> GetFoodInfo(string searchVal = "", string searchColumn = "", string searchType = "")
        {
            // Category and unit rows are matched within the same TAccount as the dish. The large
            // category comes through the small category's bcatno.
            string sql = @"select ifnull(B.bcatno,'') as bcatno,ifnull(C.bcatName,'') as bcatName,ifnull(D.unitname,'')as unitName,ifnull(B.scatName,'') as scatName,A.* 
from tbl_foodinfo A 
left join tbl_foodscat B on A.TAccount = B.TAccount and A.catno = B.scatno 
left join tbl_foodbcat C on B.TAccount = C.TAccount and B.bcatno = C.bcatno
left join tbl_unit D on A.TAccount = D.TAccount and A.unitno = D.unitno
 where A.foodNo <> 999999998 and A.foodNo <> 999999999  ";

            // An empty or null searchVal adds no filter at all.
            if (!string.IsNullOrEmpty(searchVal))
            {
                //按条件进行查询
                if (!string.IsNullOrEmpty(searchColumn) && !string.IsNullOrEmpty(searchType) && IsSafeCondition(searchColumn, searchType))
                {
                    // This compare is exact and case-sensitive, while IsSafeCondition trims and
                    // ignores case. So "LIKE" or " like" passes the check but skips the %
                    // wrapping, and the column must then match the value as a whole pattern
                    // instead of merely containing it.
                    if (searchType == "like")
                    {
                        // A like search matches anywhere in the column, so "ab" becomes "%ab%".
                        searchVal = "%" + searchVal + "%";
                    }
                    // searchType is appended as passed. The check trims it, but the appended text
                    // keeps any surrounding spaces.
                    sql += " and A." + searchColumn + " " + searchType + " @searchVal ";
                }
                else //默认是查菜品编号或者菜品名称
                {
                    // Any missing or rejected column or operator falls back to a substring search
                    // over number, name, spelling and sub-name, e.g. "12" becomes "%12%".
                    searchVal = "%" + searchVal + "%";
                    // The same @searchVal is bound four times, so a dish is returned when any one
                    // of the four columns contains the text. The two excluded foodNo values still
                    // apply on this path.
                    sql += " and (A.foodno like @searchVal or A.foodname like @searchVal or A.spellName like @searchVal or A.foodsubName like @searchVal) ";
                }
            }

            // searchVal is always passed as a parameter, whether or not the SQL uses it.
            return SqlList<TDFoodInfo>(sql, new { searchVal = searchVal });
        }


        /// <summary>
        /// 检查查询列名和比较方式是否合法
        /// </summary>
        private static bool IsSafeCondition(string searchColumn, string searchType)
        {
            // All is true for an empty string, so an empty column would pass here. The caller
            // rejects empty values before calling.
            bool columnOk = searchColumn.All(c => char.IsLetterOrDigit(c) || c == '_');
            // searchType is trimmed before the compare, so " >= " is accepted. It must equal one
            // whole entry of the array, so "like or" and "in" both fail.
            bool typeOk = AllowedSearchTypes.Any(t => string.Equals(t, searchType.Trim(), StringComparison.OrdinalIgnoreCase));
            // Both checks must pass. For example, "foodname" with "like" returns true, but
            // "foodname;" fails on the semicolon and "A.foodname" fails on the dot.
            // char.IsLetterOrDigit also accepts non-ASCII letters, so a Chinese column name
            // passes.
            return columnOk && typeOk;
        }

        
        /// <summary>
        /// 获取所有套餐信息
        /// </summary>
        /// <returns></returns>
        public Rslt<List<TDFoodSuit>> GetAllFoodSuit()
        {
            // Returns every set meal row, unfiltered and in table order.
            string sql = @"select * from tbl_foodsuit ";

            // null is passed because this query has no @ names to fill.
            return SqlList<TDFoodSuit>(sql, null);
        }


        /// <summary>
        /// 获取所有套餐明细信息
        /// </summary>
        /// <returns></returns>
        public Rslt<List<TDFoodSuitExt>> GetAllFoodSuitExt()
        {
            // Returns every set meal detail row, unfiltered.
            string sql = @"select * from tbl_foodsuitExt ";

            // Like GetAllFoodSuit but for the detail table, so again no parameters are needed.
            return SqlList<TDFoodSuitExt>(sql, null);
        }
    }
}
