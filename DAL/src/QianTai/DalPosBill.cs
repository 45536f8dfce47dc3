/*
 * Holds bill items in the local SQLite table tbl_posBill. Each row has an itemno, a ParentNo, an
 * itemIndex and columns for width, font, colour and alignment. DownLoadPosBillInfo replaces the
 * whole table with a downloaded list in one ExecuteSqlTran call. GetPosBillByName reads back one
 * named row together with the rows that name it as their parent.
 */
using System.Collections.Generic;
using System.Linq;
using CL.BaseModel;
using Models.QianTai;

namespace DAL.QianTai
{
    /// <summary>
    /// 处方单内容  Dal(Data Access Layer) 数据访问层
    /// </summary>
    public class DalPosBill : SQLiteDB
    {
        private const string sql_GetPosBillByName = @"select * from tbl_posBill 
            where  itemno = @itemno or ParentNo = @itemno
            order by itemIndex";

        /// <summary>
        /// 批量插入
        /// </summary>
        /// <param name="posBillList"></param>
        /// <returns></returns>
        public Rslt<int> DownLoadPosBillInfo(List<MyTDPosBill> posBillList)
        {
            // The two lists run in parallel. Entry i of paramsList belongs to statement i, so the
            // delete and the counter reset each get a null entry.
            List<string> sqlList = new List<string>();
            List<object> paramsList = new List<object>();
            #region 删除下载 
            // Deleting first makes the download a full replacement. An empty list leaves no bill
            // rows, and a null list throws at posBillList.Count before any SQL is sent.
            sqlList.Add("DELETE FROM tbl_posBill");
            paramsList.Add(null);

            // Setting the AUTOINCREMENT counter back to 0 makes new rows get ids from 1 again.
            // COLLATE NOCASE matches the table name in any letter case.
            sqlList.Add("UPDATE sqlite_sequence SET seq = 0 WHERE name = 'tbl_posBill' COLLATE NOCASE");
            paramsList.Add(null);
            #endregion
            for (int i = 0; i < posBillList.Count; i++)
            {
                sqlList.Add(@"INSERT INTO tbl_posBill
                                                ([TAccount]
                                                ,[warehouseId]
                                                ,[itemno]
                                                ,[itemName]
                                                ,[ParentNo]
                                                ,[itemIndex]
                                                ,[AreaNo]
                                                ,[AreaName]
                                                ,[itemAlias]
                                                ,[itemWidth]
                                                ,[itemVisible]
                                                ,[LineLF]
                                                ,[LFCount]
                                                ,[LineHeight]
                                                ,[ItemAndValue]
                                                ,[disFormat]
                                                ,[disColor]
                                                ,[drvFontSize]
                                                ,[drvFontName]
                                                ,[drvFontStyle]
                                                ,[codeFontStyle]
                                                ,[codeDeepFlag]
                                                ,[alignment]
                                                ,[overRange]
                                                ,[FlagGroup]
                                                ,[spLineStyle]
                                                ,[lineMarkStr]
                                                ,[SysFlag]
                                                ,[StepFlag]
                                                ,[ValueStyle]
                                                ,[ItemRemark]
                                                )
                                          VALUES
                                                (@TAccount
                                                ,@WarehouseId
                                                ,@ItemNo
                                                ,@ItemName
                                                ,@ParentNo
                                                ,@ItemIndex
                                                ,@AreaNo
                                                ,@AreaName
                                                ,@ItemAlias
                                                ,@ItemWidth
                                                ,@ItemVisible
                                                ,@LineLF
                                                ,@LFCount
                                                ,@LineHeight
                                                ,@ItemAndValue
                                                ,@DisFormat
                                                ,@DisColor
                                                ,@DrvFontSize
                                                ,@DrvFontName
                                                ,@DrvFontStyle
                                                ,@CodeFontStyle
                                                ,@CodeDeepFlag
                                                ,@Alignment
                                                ,@OverRange
                                                ,@FlagGroup
                                                ,@SpLineStyle
                                                ,@LineMarkStr
                                                ,@SysFlag
                                                ,@StepFlag
                                                ,@ValueStyle
                                                ,@ItemRemark
                                                )");
                // The item at the same index as its INSERT supplies that statement's @ values.
                paramsList.Add(posBillList[i]);
            }

            // Statements are handed over in list order, so the delete and reset come before every
            // insert. The ExecuteSqlTran result is returned unchanged.
            return this.ExecuteSqlTran(sqlList, paramsList);
        }

        /// <summary>
        /// 通过名称查询处方单
        /// </summary>
        /// <param name="billName"></param>
        /// <returns></returns>
        public Rslt<List<MyTDPosBill>> GetPosBillByName(string billName)
        {
            // billName is bound as itemno, the single parameter used by both conditions. Example:
            // "B1" returns the row with itemno B1 and each row whose ParentNo is B1, ordered by
            // itemIndex. An unknown name matches no rows.
            var rslt = this.SqlList<MyTDPosBill>(sql_GetPosBillByName, new { itemno = billName });
            return rslt;
        }
    }
}
