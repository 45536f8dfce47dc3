/*
 * Builds the till's local SQLite database on first start and brings an existing one up to version
 * 0 with numbered script files. InitDB first checks whether the database file exists. If it does
 * not, InitDB creates the file and then each table one at a time, and it writes a LocalSqlVersion
 * row into ts_baseInfo before creating the last two tables. If the file exists, InitDB reads that
 * row, adds it when it is missing, and runs one batch per version above the stored number up to 0,
 * each batch also updating the row. Each step reports through an Rslt, and the first failure is
 * returned at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CL.BaseModel;
using System.IO;
using JalriTia.Extension;
namespace DAL.App
{
  /// <summary>
  /// Data layer that builds or upgrades the till's local SQLite database. It inherits its file and
  /// SQL helpers from SQLiteDB.
  /// </summary>
  public   class DalApp :SQLiteDB
    {
      /// <summary>
      /// Value the schema is created at. The create path and the upgrade loop write the literal 0
      /// rather than reading this constant.
      /// </summary>
      const int localSqlVersion = 0;
      /// <summary>
      /// 查询本地库是否存在数据库文件，若不存在，则创建数据库文件，且创建数据表，并初始化基础数据
      /// </summary>
      /// <returns></returns>
      public Rslt<string> InitDB()
      {
          // Starts as success so a run with nothing to create or upgrade ends in success. Every
          // failing step returns its own error result instead of falling through.
          Rslt<string> rslt = new Rslt<string>().BizSuccessRslt(default(string));
          // result holds the int-typed outcomes of AddOne and ExecuteSqlTran and is kept apart
          // from rslt because the method returns Rslt<string>. When it reports failure, only its
          // Message is carried into a new string-typed error result, so any Data it held is
          // dropped.
          Rslt<int> result;
          // One buffer is reused for every CREATE TABLE text in the create branch. Each assignment
          // replaces the whole previous statement, so a table's SQL must be complete in the string
          // just before its CreateTable call. The upgrade branch never uses it.
          string strSql = "";
          // The file's presence alone decides the path. An existing file is only upgraded and
          // never has its tables re-created. A missing file gets the full schema built.
          if (new SQLiteDB().IsDbExists())
          {
              //更改数据库字段
            
              #region 更版本更新
              rslt = new DalBaseInfo().ReadOne("LocalSqlVersion");
              // A failed read is returned as it is, with the read's own message, and nothing is
              // added or upgraded. A successful read whose Data is null is not treated as an
              // error; it is handled just below by adding the row.
              if (!rslt.IsDefaultBizSuccess) 
              {
                  return rslt;
              }
              // A database without the version row gets it added with value 0, so the next start
              // finds a stored version.
              if (rslt.Data == null) 
              {
                  // Inserts the row with 0, the same value the create branch writes. This call
                  // does not reassign rslt, so the conversion below still works on the Data of the
                  // earlier read.
                  result = new DalBaseInfo().AddOne("LocalSqlVersion", 0);
                  // A failed add ends the method with AddOne's message before any script file is
                  // looked for.
                  if (!result.IsDefaultBizSuccess)
                  { return new Rslt<string>().BizErrorRslt(result.Message); }
              }
              // Upgrade scripts run only when the stored version is below 0.
              int localSqlVersionNum = rslt.Data.ConvertToInt(0);
              // The stored text becomes an int through ConvertToInt with 0 as its argument.
              // Because the top version is fixed at 0, a stored 0 or any higher number skips this
              // block and goes straight to the final success. A database created by the else
              // branch starts at 0, so on its next start it behaves the same way.
              if (localSqlVersionNum < 0)
              {
                  // Applies every script after the stored version, up to and including 0, in
                  // ascending order. For example, a stored -2 runs script -1 and then script 0. A
                  // stored 0 runs nothing.
                  for (int i = localSqlVersionNum + 1; i <= 0; i++)
                  {
                      // Builds the script path from the version number. Version 3 would give
                      // updateSql\LocalSqliteUpdate3.sql under the current directory.
                      string dbUpdateFileNameNow = string.Format(dbUpdateFileName,i.ToString());
                      // A missing script stops the upgrade at that version. Versions already
                      // applied keep their new stored number, so the next start resumes from the
                      // gap.
                      if (!File.Exists(dbUpdateFileNameNow))
                      {
                          // The message carries the version number i, which names the file that
                          // was not found. No statement of this version has run, because the
                          // existence check comes before the file is read.
                          return new Rslt<string>().BizErrorRslt("更新脚本文件未找到(" + i.ToString() + ")");
                      }
                      // Statements are cut at every ';'. A script must therefore not contain a
                      // semicolon anywhere except between statements, including inside string
                      // literals, or a statement would be split in two.
                      List<string> sqlList = File.ReadAllText(dbUpdateFileNameNow).Split(';').ToList();
                      // The version update goes into the same batch as the script's statements.
                      // The stored version then moves only together with the changes it stands
                      // for.
                      sqlList.Add(string.Format(sqlVersionEdit,i));
                      // The first failing script ends the loop. Later scripts are not attempted,
                      // so versions never get skipped.
                      result = ExecuteSqlTran(sqlList,null);
                      // The batch holds the script's pieces in file order, followed by the version
                      // update. A script "A;B;" splits into "A", "B" and an empty last piece, so
                      // together with the update the batch has four entries. ExecuteSqlTran
                      // receives this list with null as its second argument.
                      if (!result.IsDefaultBizSuccess)
                      {
                          // Each loop pass is its own ExecuteSqlTran call. A failure at version i
                          // therefore leaves the versions before i applied and stored, and this
                          // error carries the failing batch's message. The next start reads the
                          // stored number and tries version i again.
                          return new Rslt<string>().BizErrorRslt(result.Message);
                      }
                  }
              }
              #endregion
          }
          else
          {
              #region 1.创建数据库文件

              // The file must exist before any CREATE TABLE can run against it.
              rslt = CreateDBFile();
              // Reached only when IsDbExists reported no file. On failure CreateDBFile's own
              // result is returned, so no CREATE TABLE is tried against a file that could not be
              // made.
              if (!rslt.IsDefaultBizSuccess) 
              {
                  return rslt;
              }
              #endregion 
              #region 从原系统表中拉下来的

              #region 单位表
              // Every table uses "if not exists", so running a statement again against a table
              // that is already there does nothing instead of failing. COLLATE NOCASE makes text
              // comparisons on those columns ignore case.
              strSql = @"CREATE TABLE  if not exists tbl_unit(
   TId INTEGER  PRIMARY KEY AUTOINCREMENT NOT NULL,
	[TCreateTime] [datetime] COLLATE NOCASE NULL,
	[TAccount] [int] NOT NULL,
	[ModifyMan] [varchar](20) COLLATE NOCASE NULL,
	[ModifyDate] [datetime] COLLATE NOCASE NULL,
	[CreateMan] [varchar](20) COLLATE NOCASE NULL,
	[CreateDate] [datetime] NULL,
	[unitno] [varchar](5) unique COLLATE NOCASE NOT NULL,
	[unitname] [varchar](8) COLLATE NOCASE NOT NULL,
	[Remark] [varchar](50) COLLATE NOCASE NULL
) 
";
              // Each table is created on its own. On failure the method returns at once, and the
              // tables created before it stay in the file.
              rslt = CreateTable(strSql);
              // tbl_unit marks unitno as unique. SQLite builds that index with the column's NOCASE
              // collation, so "kg" and "KG" count as the same unitno and a second insert of either
              // fails. The varchar lengths are not enforced by SQLite, so longer text is stored as
              // given.
              if (!rslt.IsDefaultBizSuccess) { return rslt; }
              #endregion
             #region POS机定义表
              // tbl_posDef has no unique constraint, so several rows may share a posno, and a
              // lookup by posno can return more than one row. An insert must fill TAccount,
              // warehouseID and posno, which are NOT NULL with no default; every other column may
              // be left out.
              strSql = @"CREATE TABLE  if not exists tbl_posDef(
   TId INTEGER  PRIMARY KEY AUTOINCREMENT NOT NULL,
	[TAccount] [int] NOT NULL,
	[warehouseID] [varchar](10) COLLATE NOCASE NOT NULL,
	[posno] [varchar](20) COLLATE NOCASE NOT NULL,
	[posName] [varchar](20) COLLATE NOCASE NULL,
	[posStatus] [char](1) COLLATE NOCASE NULL,
	[bindPcName] [varchar](30) COLLATE NOCASE NULL,
	[TokenStr] [varchar](50) COLLATE NOCASE NULL,
	[ModifyMan] [varchar](20) COLLATE NOCASE NULL,
	[ModifyDate] [datetime] COLLATE NOCASE NULL,
	[CreateMan] [varchar](20) COLLATE NOCASE NULL,
	[CreateDate] [datetime] NULL,
	[LastOperDate] [datetime] NULL,
	[HkSvrFlag] [char](1) COLLATE NOCASE NULL,
	[BindDate] [datetime] NULL,
	[upFileName] [varchar](30) COLLATE NOCASE NULL,
	[Remark] [varchar](50) COLLATE NOCASE NULL
) 
";
              // ModifyDate here carries NOCASE while CreateDate, LastOperDate and BindDate do not.
              // The difference matters only when such values are stored and compared as text.
              rslt = CreateTable(strSql);
              if (!rslt.IsDefaultBizSuccess) { return rslt; }
              #endregion
              #region 付款方式表
              // tbl_payment requires payStatus and FlagGroup in every row, while payno may be null
              // and is not unique. The numeric(18, 6) columns get SQLite's NUMERIC affinity, so a
              // value such as "0.5" passed as text is stored as the number 0.5.
              strSql = @"CREATE TABLE  if not exists tbl_payment(
   TId INTEGER  PRIMARY KEY AUTOINCREMENT NOT NULL,
	[TAccount] [int] NOT NULL,
	[payno] [varchar](2) COLLATE NOCASE NULL,
	[payname] [varchar](20) COLLATE NOCASE NULL,
	[payStatus] [char](1) COLLATE NOCASE NOT NULL,
	[FlagGroup] [varchar](20) COLLATE NOCASE NOT NULL,
	[NetPay] [varchar](10) COLLATE NOCASE NULL,
	[fLQAmt] [numeric](18, 6) NULL,
	[ScoreRate] [numeric](18, 6) NULL,
	[PDiscRate] [numeric](18, 6) NULL,
	[CreateMan] [varchar](20) COLLATE NOCASE NULL,
	[CreateDate] [datetime] NULL,
	[ModifyMan] [varchar](20) COLLATE NOCASE NULL,
	[ModifyDate] [datetime] NULL,
	[Remark] [varchar](30) COLLATE NOCASE NULL
) 
";
              rslt = CreateTable(strSql);
              if (!rslt.IsDefaultBizSuccess) { return rslt; }
              #endregion
              #region 代码参数表
              // tbl_codeInfo needs codeno, codeType and codeName in every row, and none of them is
              // unique. The same codeno may therefore appear under several codeType values, or
              // twice under one. Remark's 500-character limit exists only in the declaration.
              strSql = @"CREATE TABLE  if not exists tbl_codeInfo(
   TId INTEGER  PRIMARY KEY AUTOINCREMENT NOT NULL,
	[TCreateTime] [datetime] NULL,
	[TAccount] [int] NOT NULL,
	[ModifyMan] [varchar](20) COLLATE NOCASE NULL,
	[ModifyDate] [datetime] NULL,
	[CreateMan] [varchar](20) COLLATE NOCASE NULL,
	[CreateDate] [datetime] NULL,
	[codeno] [varchar](30) COLLATE NOCASE NOT NULL,
	[codeType] [varchar](5) COLLATE NOCASE NOT NULL,
	[codeName] [varchar](50) COLLATE NOCASE NOT NULL,
	[Other1] [varchar](30) COLLATE NOCASE NULL,
	[Other2] [varchar](30) COLLATE NOCASE NULL,
	[orgName] [varchar](50) COLLATE NOCASE NULL,
	[fIndex] [int] NULL,
	[RsBcatName] [varchar](50) COLLATE NOCASE NULL,
	[Remark] [varchar](500) COLLATE NOCASE NULL
) 
";
              rslt = CreateTable(strSql);
              if (!rslt.IsDefaultBizSuccess) { return rslt; }
              #endregion
              #region 折扣参数表
              // Every column of tbl_discount except TId and TAccount is nullable, so a row may
              // lack DiscNo, DiscType and DiscAmt alike. Code that reads this table has to handle
              // null in any of them.
              strSql = @"CREATE TABLE  if not exists tbl_discount(
   TId INTEGER  PRIMARY KEY AUTOINCREMENT NOT NULL,
	[TAccount] [int] NOT NULL,
	[DiscNo] [varchar](10) COLLATE NOCASE NULL,
	[DiscName] [varchar](20) COLLATE NOCASE NULL,
	[DiscType] [varchar](1) COLLATE NOCASE NULL,
	[DiscUse] [varchar](1) COLLATE NOCASE NULL,
	[DiscStatus] [varchar](1) COLLATE NOCASE NULL,
	[DiscAmt] [numeric](18, 6) NULL,
	[CreateMan] [varchar](20) COLLATE NOCASE NULL,
	[CreateDate] [datetime] NULL,
	[ModifyMan] [varchar](20) COLLATE NOCASE NULL,
	[ModifyDate] [datetime] NULL,
	[Remark] [varchar](30) COLLATE NOCASE NULL
) 
";
              rslt = CreateTable(strSql);
              if (!rslt.IsDefaultBizSuccess) { return rslt; }
              #endregion
              #region pos单据打印表
              // Most columns of tbl_posBill are NOT NULL with no default, among them itemIndex,
              // itemWidth, LFCount, LineHeight, drvFontSize and the [char](1) columns, so an
              // insert that leaves any of them out fails. The [char](1) columns are declared one
              // character wide, but SQLite stores longer text unchanged.
              strSql = @"CREATE TABLE  if not exists tbl_posBill(
   TId INTEGER  PRIMARY KEY AUTOINCREMENT NOT NULL,
	[TAccount] [int] NOT NULL,
	[warehouseId] [varchar](10) COLLATE NOCASE NOT NULL,
	[itemno] [varchar](20) COLLATE NOCASE NOT NULL,
	[itemName] [varchar](30) COLLATE NOCASE NOT NULL,
	[ParentNo] [varchar](20) COLLATE NOCASE NOT NULL,
	[itemIndex] [int] NOT NULL,
	[AreaNo] [varchar](10) COLLATE NOCASE NOT NULL,
	[AreaName] [varchar](20) COLLATE NOCASE NOT NULL,
	[itemAlias] [varchar](200) COLLATE NOCASE NOT NULL,
	[itemWidth] [int] NOT NULL,
	[itemVisible] [char](1) COLLATE NOCASE NOT NULL,
	[LineLF] [char](1) COLLATE NOCASE NOT NULL,
	[LFCount] [int] NOT NULL,
	[LineHeight] [int] NOT NULL,
	[ItemAndValue] [char](1) COLLATE NOCASE NOT NULL,
	[disFormat] [varchar](30) COLLATE NOCASE NULL,
	[disColor] [int] NULL,
	[drvFontSize] [int] NOT NULL,
	[drvFontName] [varchar](20) COLLATE NOCASE NULL,
	[drvFontStyle] [varchar](30) COLLATE NOCASE NULL,
	[codeFontStyle] [varchar](10) COLLATE NOCASE NULL,
	[codeDeepFlag] [char](1) COLLATE NOCASE NULL,
	[alignment] [varchar](10) COLLATE NOCASE NOT NULL,
	[overRange] [char](1) COLLATE NOCASE NULL,
	[FlagGroup] [varchar](10) COLLATE NOCASE NULL,
	[spLineStyle] [char](1) COLLATE NOCASE NOT NULL,
	[lineMarkStr] [varchar](2) COLLATE NOCASE NOT NULL,
	[SysFlag] [char](1) COLLATE NOCASE NOT NULL,
	[StepFlag] [char](1) COLLATE NOCASE NOT NULL,
	[ValueStyle] [varchar](10) COLLATE NOCASE NULL,
	[ItemRemark] [varchar](100) COLLATE NOCASE NULL
) 
";
              rslt = CreateTable(strSql);
              if (!rslt.IsDefaultBizSuccess) { return rslt; }
              #endregion
              #region 用户表
              // tbl_users requires UserID, UserName, WareHouseID, ComeDate and UserStatus. UserID
              // is not declared unique, so the table itself accepts two rows with the same UserID.
              // remark is nvarchar, which gets the same text affinity as the varchar columns.
              strSql = @"CREATE TABLE  if not exists tbl_users(
   TId INTEGER  PRIMARY KEY AUTOINCREMENT NOT NULL,
	[TCreateTime] [datetime] NULL,
	[TAccount] [int] NOT NULL,
	[ModifyMan] [varchar](20) COLLATE NOCASE NULL,
	[ModifyDate] [datetime] NULL,
	[CreateMan] [varchar](20) COLLATE NOCASE NULL,
	[CreateDate] [datetime] NULL,
	[UserID] [varchar](10) COLLATE NOCASE NOT NULL,
	[UserName] [varchar](30) COLLATE NOCASE NOT NULL,
	[WareHouseID] [varchar](10) COLLATE NOCASE NOT NULL,
	[ScGroupID] [varchar](10) COLLATE NOCASE NULL,
	[PosGroupID] [varchar](10) COLLATE NOCASE NULL,
	[UserPass] [varchar](50) COLLATE NOCASE NULL,
	[ComeDate] [datetime] NOT NULL,
	[UserStatus] [char](1) COLLATE NOCASE NOT NULL,
	[UserDuty] [varchar](30) COLLATE NOCASE NULL,
	[UserSex] [varchar](5) COLLATE NOCASE NULL,
	[userTel] [varchar](30) COLLATE NOCASE NULL,
	[userMobile] [varchar](30) COLLATE NOCASE NULL,
	[userMail] [varchar](30) COLLATE NOCASE NULL,
	[userAddr] [varchar](100) COLLATE NOCASE NULL,
	[IdCardNo] [varchar](30) COLLATE NOCASE NULL,
	[icCardFlag] [char](1) COLLATE NOCASE NULL,
	[AuthCardNo] [varchar](50) COLLATE NOCASE NULL,
	[wxOpenId] [varchar](50) COLLATE NOCASE NULL,
	[remark] [nvarchar](50) COLLATE NOCASE NULL,
	[wxOpenIdBs] [varchar](50) COLLATE NOCASE NULL
) 
";
              rslt = CreateTable(strSql);
              if (!rslt.IsDefaultBizSuccess) { return rslt; }
              #endregion
              #region 大类表
              // bcatno is unique under NOCASE, so "a01" and "A01" conflict. TCreateTime,
              // ModifyDate and CreateDate also carry NOCASE, which only changes how they compare
              // when they hold text.
              strSql = @"CREATE TABLE  if not exists tbl_foodbcat(
   TId INTEGER  PRIMARY KEY AUTOINCREMENT NOT NULL,
   [TCreateTime] [datetime] COLLATE NOCASE NULL,
	[TAccount] [int] NOT NULL,
	[ModifyMan] [varchar](20) COLLATE NOCASE NULL,
	[ModifyDate] [datetime] COLLATE NOCASE NULL,
	[CreateMan] [varchar](20) COLLATE NOCASE NULL,
	[CreateDate] [datetime] COLLATE NOCASE NULL,
	[bcatno] [varchar](12) unique COLLATE NOCASE NOT NULL,
	[bcatName] [varchar](50) COLLATE NOCASE NOT NULL,
	[disableFlag] [char](1) COLLATE NOCASE NULL,
	[CanViewFlag] [char](1) COLLATE NOCASE NULL,
	[CpViewFlag] [char](1) COLLATE NOCASE NULL,
	[remark] [nvarchar](50) COLLATE NOCASE NULL,
	[fIndex] [int] NULL
) 
";
              rslt = CreateTable(strSql);
              if (!rslt.IsDefaultBizSuccess) { return rslt; }
              #endregion
              #region 小类表
              // scatno is unique, while bcatno here is only NOT NULL. No foreign key ties it to
              // tbl_foodbcat, so a tbl_foodscat row can name a bcatno that has no row there, and
              // deleting a tbl_foodbcat row leaves the matching tbl_foodscat rows in place.
              strSql = @"CREATE TABLE  if not exists tbl_foodscat(
   TId INTEGER  PRIMARY KEY AUTOINCREMENT NOT NULL,
	[TCreateTime] [datetime] COLLATE NOCASE NULL,
	[TAccount] [int] NOT NULL,
	[ModifyMan] [varchar](20) COLLATE NOCASE NULL,
	[ModifyDate] [datetime] COLLATE NOCASE NULL,
	[CreateMan] [varchar](20) COLLATE NOCASE NULL,
	[CreateDate] [datetime] COLLATE NOCASE NULL,
	[scatno] [varchar](12) unique COLLATE NOCASE NOT NULL,
	[scatName] [varchar](50) COLLATE NOCASE NOT NULL,
	[bcatno] [varchar](12) COLLATE NOCASE NOT NULL,
	[discFlag] [char](1) COLLATE NOCASE NULL,
	[CanViewFlag] [char](1) COLLATE NOCASE NULL,
	[CpViewFlag] [char](1) COLLATE NOCASE NULL,
	[DisableFlag] [char](1) COLLATE NOCASE NULL,
	[CpViewRow] [int] NULL,
	[CpViewCol] [int] NULL,
	[Remark] [varchar](50) COLLATE NOCASE NULL,
	[fIndex] [int] NULL
) 
";
              rslt = CreateTable(strSql);
              if (!rslt.IsDefaultBizSuccess) { return rslt; }
              #endregion
              #region 菜品基础资料表

              // tbl_foodinfo keys its rows by foodno, which is unique under NOCASE. foodname is
              // the only text column without a COLLATE clause, so it uses SQLite's default BINARY
              // collation: "Tea" and "tea" differ in a lookup by name, while spellName ignores
              // case. Apart from TId, only TAccount, foodno and foodname are required.
              strSql = @"CREATE TABLE  if not exists [tbl_foodinfo](
   TId INTEGER  PRIMARY KEY AUTOINCREMENT  NOT NULL,
   TAccount Int NOT NULL,
   TCreateTime  datetime   COLLATE NOCASE  NULL,
   ModifyDate  datetime  COLLATE NOCASE   NULL,
   CreateDate  datetime   COLLATE NOCASE  NULL,
   CreateMan    [nvarchar](20)  COLLATE NOCASE NULL,
   ModifyMan    [nvarchar](20)  COLLATE NOCASE NULL,
   YSWarehouseNo    [nvarchar](10)  COLLATE NOCASE NULL,
   foodno    [nvarchar](13) unique  COLLATE NOCASE NOT NULL,
	[itemno] [varchar](25) COLLATE NOCASE NULL,
	[foodname] [varchar](100) NOT NULL,
	[foodsubName] [varchar](80) COLLATE NOCASE NULL,
	[spellName] [varchar](100) COLLATE NOCASE NULL,
	[catno] [varchar](12) COLLATE NOCASE NULL,
	[unitno] [varchar](5) COLLATE NOCASE NULL,
	[brandno] [varchar](6) COLLATE NOCASE NULL,
	[OrderUnit] [varchar](5) COLLATE NOCASE NULL,
	[OrdPack] [numeric](18, 6) COLLATE NOCASE NULL,
	[supno] [varchar](12) COLLATE NOCASE NULL,
	[costPrice] [numeric](18, 6) NULL,
	[salePrice1] [numeric](18, 6) NULL,
	[salePrice2] [numeric](18, 6) NULL,
	[salePrice3] [numeric](18, 6) NULL,
	[MemberPrice] [numeric](18, 6) NULL,
	[purchaseTax] [numeric](18, 6) NULL,
	[DeliveryTax] [numeric](18, 6) NULL,
	[DisableFlag] [char](1) COLLATE NOCASE NULL,
	[PrintFlag] [char](1) COLLATE NOCASE NULL,
	[discFlag] [char](1) COLLATE NOCASE NULL,
	[tcFlag] [char](1) COLLATE NOCASE NULL,
	[tcRate] [numeric](18, 6) NULL,
	[currpriceFlag] [char](1) COLLATE NOCASE NULL,
	[foodType] [char](1) COLLATE NOCASE NULL,
	[NewfoodFlag] [char](1) COLLATE NOCASE NULL,
	[printerName] [varchar](50) COLLATE NOCASE NULL,
	[printerNameExt1] [varchar](50) COLLATE NOCASE NULL,
	[printerNameExt2] [varchar](50) COLLATE NOCASE NULL,
	[changepxFlag] [char](1) COLLATE NOCASE NULL,
	[CanScoreFlag] [char](1) COLLATE NOCASE NULL,
	[CanOrderFlag] [char](1) COLLATE NOCASE NULL,
	[CanStockFlag] [char](1) COLLATE NOCASE NULL,
	[itemsize] [varchar](20) COLLATE NOCASE NULL,
	[productArea] [varchar](20) COLLATE NOCASE NULL,
	[fColor] [int] NULL,
	[Remark] [varchar](100) COLLATE NOCASE NULL,
	[FlagGroup] [varchar](20) COLLATE NOCASE NULL,
	[CanSellDay] [numeric](18, 6) NULL,
	[PrintKitAndKC] [varchar](50) COLLATE NOCASE NULL,
	[TXFlag] [char](1) COLLATE NOCASE NULL,
	[TXAmt] [numeric](18, 6) NULL,
	[DCFlag] [char](1) COLLATE NOCASE NULL,
	[DCAmt] [numeric](18, 6) NULL,
	[WarehouseID] [varchar](10) COLLATE NOCASE NULL,
	[StockSolution] [varchar](5) COLLATE NOCASE NULL,
	[KitSolution] [varchar](5) COLLATE NOCASE NULL,
	[buyCycle] [numeric](18, 6) NULL,
	[arriveCycle] [numeric](18, 6) NULL,
	[batchPrice] [numeric](18, 6) NULL,
	[ScoreRate] [numeric](18, 6) NULL,
	[BatStyle] [char](1) COLLATE NOCASE NULL,
	[BatAmt] [numeric](18, 6) NULL,
	[OrdPoint] [numeric](18, 6) NULL,
	[OrdFull] [numeric](18, 6) NULL,
	[BalPluNo] [varchar](15) COLLATE NOCASE NULL,
	[Grade] [varchar](20) COLLATE NOCASE NULL,
	[ProductProp] [char](1) COLLATE NOCASE NULL,
	[LyRate] [numeric](18, 6) NULL,
	[fIndex] [int] NULL,
	[AiIndex] [int] COLLATE NOCASE NULL
) 
";
              // catno, unitno, brandno and supno are plain text with no foreign key, so a food row
              // can hold a unitno that tbl_unit lacks. The NOCASE on OrdPack and AiIndex has
              // effect only for values stored as text.
              rslt = CreateTable(strSql);
              if (!rslt.IsDefaultBizSuccess) { return rslt; }
              #endregion
              #region 套餐明细表
              // The text opens with a "--" line, which SQLite reads as a comment ending at the
              // newline, so the CREATE statement on the next line still runs. A column written as
              // suitno[varchar](13), without a space, parses the same as one with a space. Columns
              // with no NULL clause accept null.
              strSql = @"
				--创建套餐明细表
CREATE TABLE  if not exists  tbl_foodSuit(
   	TId INTEGER  PRIMARY KEY AUTOINCREMENT NOT NULL,
	TAccount[int] NOT NULL,
	ModifyMan[varchar](20) COLLATE NOCASE,
	ModifyDate[datetime],
	CreateMan[varchar](20) COLLATE NOCASE,
	CreateDate[datetime],
	suitno[varchar](13) COLLATE NOCASE NOT NULL,
	foodno[varchar](30) COLLATE NOCASE NOT NULL,
	itemsize[varchar](20) COLLATE NOCASE,
	foodQty[numeric](18, 6),
	forceChange[varchar](1) COLLATE NOCASE,
	fIndex [int],
	YSWarehouseNo[varchar](10) COLLATE NOCASE,
	groupFlag[varchar](1) COLLATE NOCASE,
	dtlDupFlag[varchar](1) COLLATE NOCASE
)";
              rslt = CreateTable(strSql);
              if (!rslt.IsDefaultBizSuccess) { return rslt; }
              #endregion
              #region 套餐明细更换表
              // TId has no NOT NULL here, but as an INTEGER PRIMARY KEY it is the rowid, so an
              // insert with null gets the next id. TAccount is nullable in this table. suitno,
              // foodno and changeFoodNo are required but not unique together, so the same three
              // values can be stored twice.
              strSql = @"
--创建套餐明细更换表
CREATE TABLE  if not exists  tbl_foodsuitExt(
    TId INTEGER PRIMARY KEY AUTOINCREMENT,
    TAccount [int],
    suitno [varchar](13) COLLATE NOCASE NOT NULL,
    foodno [varchar](30) COLLATE NOCASE NOT NULL,
    changeFoodNo [varchar](13) COLLATE NOCASE NOT NULL,
    ChangeAmt [numeric](18, 6),
    YSWarehouseNo [varchar](10) COLLATE NOCASE,
    foodDtlQty [numeric](18, 6),
    itemsizeNo [varchar](5) COLLATE NOCASE,
    requiredFlag [varchar](1) COLLATE NOCASE,
    defaultFlag [varchar](1) COLLATE NOCASE
)";
              rslt = CreateTable(strSql);
              if (!rslt.IsDefaultBizSuccess) { return rslt; }
              #endregion
              #region 会员类型表
              // pos_mbtype puts COLLATE NOCASE even on int and numeric columns such as Discount
              // and DbirthNum; values stored as numbers compare numerically regardless. startTime,
              // endTime, startDate and endDate are plain text, so they order correctly only in one
              // fixed-width form: "09:30" sorts before "17:00", but "9:30" sorts after "10:00".
              strSql = @"CREATE TABLE  if not exists pos_mbtype(
   TId INTEGER  PRIMARY KEY AUTOINCREMENT NOT NULL,
	[TAccount] [int] COLLATE NOCASE NOT NULL,
	[WarehouseID] [varchar](10) COLLATE NOCASE NOT NULL,
	[TypeID] [varchar](5) COLLATE NOCASE NOT NULL,
	[TypeName] [varchar](30) COLLATE NOCASE NOT NULL,
	[MbCardProp] [varchar](6) COLLATE NOCASE NOT NULL,
	[SellWay] [char](1) COLLATE NOCASE NULL,
	[Discount] [numeric](18, 6) COLLATE NOCASE NULL,
	[ScoreFlag] [char](1) COLLATE NOCASE NULL,
	[ScoreUnit] [numeric](18, 6) COLLATE NOCASE NULL,
	[AmtFlag] [char](1) COLLATE NOCASE NULL,
	[AutoUpCardFlag] [char](1) COLLATE NOCASE NULL,
	[UpCardMoney] [numeric](18, 6) COLLATE NOCASE NULL,
	[SpPriceFlag] [char](1) COLLATE NOCASE NULL,
	[MbExt] [char](2) COLLATE NOCASE NOT NULL,
	[DiscSolution] [varchar](5) COLLATE NOCASE NULL,
	[RoundScore] [char](1) COLLATE NOCASE NULL,
	[CardCostAmt] [numeric](18, 6) COLLATE NOCASE NULL,
	[SpPluFlag] [char](1) COLLATE NOCASE NULL,
	[DbirthFlag] [char](1) COLLATE NOCASE NULL,
	[DbirthNum] [int] COLLATE NOCASE NULL,
	[MbirthFlag] [char](1) COLLATE NOCASE NULL,
	[MbirthNum] [int] COLLATE NOCASE NULL,
	[WeekStr] [varchar](10) COLLATE NOCASE NULL,
	[WeekNum] [int] COLLATE NOCASE NULL,
	[TimeFlag] [char](1) COLLATE NOCASE NULL,
	[startTime] [varchar](5) COLLATE NOCASE NULL,
	[endTime] [varchar](5) COLLATE NOCASE NULL,
	[TimeNum] [int] COLLATE NOCASE NULL,
	[DateFlag] [char](1) COLLATE NOCASE NULL,
	[startDate] [varchar](10) COLLATE NOCASE NULL,
	[endDate] [varchar](10) COLLATE NOCASE NULL,
	[DateNum] [int] COLLATE NOCASE NULL,
	[ScoreSolu] [varchar](5) COLLATE NOCASE NULL,
	[AddSolu] [varchar](5) COLLATE NOCASE NULL,
	[RtnType] [char](1) COLLATE NOCASE NULL,
	[AddGiveRate] [numeric](18, 6) COLLATE NOCASE NULL,
	[LmtSpTime] [char](1) COLLATE NOCASE NULL,
	[LmtSTime] [varchar](5) COLLATE NOCASE NULL,
	[LmtETime] [varchar](5) COLLATE NOCASE NULL,
	[LmtSpNum] [int] COLLATE NOCASE NULL,
	[LmtSTime1] [varchar](5) COLLATE NOCASE NULL,
	[LmtETime1] [varchar](5) COLLATE NOCASE NULL,
	[LmtSpNum1] [int] COLLATE NOCASE NULL,
	[LmtSTime2] [varchar](5) COLLATE NOCASE NULL,
	[LmtETime2] [varchar](5) COLLATE NOCASE NULL,
	[LmtSpNum2] [int] COLLATE NOCASE NULL,
	[Remark] [varchar](40) COLLATE NOCASE NULL,
	[CreateMan] [varchar](10) COLLATE NOCASE NULL,
	[CreateDate] [datetime] COLLATE NOCASE NULL,
	[ModifyMan] [varchar](40) COLLATE NOCASE NULL,
	[ModifyDate] [datetime] COLLATE NOCASE NULL,
	[wxCardSetId] [varchar](50) COLLATE NOCASE NULL,
	[LcMbFlag] [int] COLLATE NOCASE NULL,
	[LcMbView] [int] COLLATE NOCASE NULL,
	[LmtDayTime] [int] COLLATE NOCASE NULL
) 
";
              rslt = CreateTable(strSql);
              if (!rslt.IsDefaultBizSuccess) { return rslt; }
              #endregion
              #region 会员基础信息表
              // pos_mbInfo requires TAccount, WarehouseID, mbNo and MbExt. mbNo is not unique, so
              // the same mbNo can appear more than once, also under different WarehouseID values.
              // mbBirthday and mbDateLimit get NUMERIC affinity, so a date given as text that is
              // not a number stays text and compares as text.
              strSql = @"CREATE TABLE  if not exists pos_mbInfo(
   TId INTEGER  PRIMARY KEY AUTOINCREMENT NOT NULL,
	[TAccount] [int] COLLATE NOCASE NOT NULL,
	[WarehouseID] [varchar](10) COLLATE NOCASE NOT NULL,
	[mbNo] [varchar](30) COLLATE NOCASE NOT NULL,
	[mbName] [varchar](100) COLLATE NOCASE NULL,
	[mbtype] [varchar](10) COLLATE NOCASE NULL,
	[idCardno] [varchar](20) COLLATE NOCASE NULL,
	[mbSex] [varchar](2) COLLATE NOCASE NULL,
	[mbAdd] [varchar](200) COLLATE NOCASE NULL,
	[mbZip] [varchar](10) COLLATE NOCASE NULL,
	[mbTel] [varchar](20) COLLATE NOCASE NULL,
	[mbMobile] [varchar](20) COLLATE NOCASE NULL,
	[mbMail] [varchar](50) COLLATE NOCASE NULL,
	[mbBirthday] [datetime] COLLATE NOCASE NULL,
	[mbDateLimit] [datetime] COLLATE NOCASE NULL,
	[mbNumLimit] [int] COLLATE NOCASE NULL,
	[mbCardNo] [varchar](50) COLLATE NOCASE NULL,
	[mbPassword] [varchar](10) COLLATE NOCASE NULL,
	[cardState] [varchar](6) COLLATE NOCASE NULL,
	[DeliveryCardFlag] [char](1) COLLATE NOCASE NULL,
	[DeliveryDate] [datetime] COLLATE NOCASE NULL,
	[Remark] [varchar](200) COLLATE NOCASE NULL,
	[CreateMan] [varchar](10) COLLATE NOCASE NULL,
	[CreateDate] [datetime] COLLATE NOCASE NULL,
	[ModifyMan] [varchar](10) COLLATE NOCASE NULL,
	[ModifyDate] [datetime] COLLATE NOCASE NULL,
	[CanHoldAmt] [numeric](18, 6) COLLATE NOCASE NULL,
	[HaveHoldAmt] [numeric](18, 6) COLLATE NOCASE NULL,
	[MbExt] [char](2) COLLATE NOCASE NOT NULL,
	[mbSpellName] [varchar](200) COLLATE NOCASE NULL,
	[RespectName] [varchar](20) COLLATE NOCASE NULL,
	[wxOpenId] [varchar](50) COLLATE NOCASE NULL,
	[wxCardSetId] [varchar](50) COLLATE NOCASE NULL,
	[mbPromotText] [varchar](500) COLLATE NOCASE NULL,
	[wxOpenIdSelf] [varchar](50) COLLATE NOCASE NULL,
	[wxCardSetMode] [int] COLLATE NOCASE NULL,
	[mbRankId] [int] COLLATE NOCASE NULL
) 
";
              rslt = CreateTable(strSql);
              if (!rslt.IsDefaultBizSuccess) { return rslt; }
              #endregion
              #region 会员状态变更表
              // Besides the key columns, every row needs mbState and mbRemark, so a log write has
              // to supply some text for the remark. operID and operdate may be left out.
              strSql = @"CREATE TABLE  if not exists pos_mbInfo_log(
   TId INTEGER  PRIMARY KEY AUTOINCREMENT NOT NULL,
	[TAccount] [int] COLLATE NOCASE NOT NULL,
	[WarehouseID] [varchar](10) COLLATE NOCASE NOT NULL,
	[mbno] [varchar](30) COLLATE NOCASE NOT NULL,
	[mbState] [varchar](20) COLLATE NOCASE NOT NULL,
	[mbRemark] [varchar](1000) COLLATE NOCASE NOT NULL,
	[operID] [varchar](60) COLLATE NOCASE NULL,
	[operdate] [datetime] COLLATE NOCASE NULL,
	[MbExt] [varchar](10) COLLATE NOCASE NULL
) 
";
              rslt = CreateTable(strSql);
              if (!rslt.IsDefaultBizSuccess) { return rslt; }
              #endregion
              #region 会员卡种表
              // pos_mbCard needs mbno, CardID and MbExt in each row, and neither mbno nor CardID
              // is unique, so one mbno can hold several cards and a CardID can repeat. The amount
              // and score columns are all nullable, and SQL SUM skips rows where a value was never
              // set.
              strSql = @"CREATE TABLE  if not exists pos_mbCard(
   TId INTEGER  PRIMARY KEY AUTOINCREMENT NOT NULL,
	[TAccount] [int] COLLATE NOCASE NOT NULL,
	[WarehouseID] [varchar](10) COLLATE NOCASE NOT NULL,
	[mbno] [varchar](30) COLLATE NOCASE NOT NULL,
	[CardID] [varchar](50) COLLATE NOCASE NOT NULL,
	[MbExt] [char](2) COLLATE NOCASE NOT NULL,
	[CardTypeID] [varchar](10) COLLATE NOCASE NULL,
	[MarkNo] [varchar](20) COLLATE NOCASE NULL,
	[PhysiNo] [varchar](20) COLLATE NOCASE NULL,
	[CardPwd] [varchar](15) COLLATE NOCASE NULL,
	[CardRePwd] [varchar](15) COLLATE NOCASE NULL,
	[CardIDFlow] [varchar](20) COLLATE NOCASE NULL,
	[CardDeliveryDate] [datetime] COLLATE NOCASE NULL,
	[CardStartDate] [datetime] COLLATE NOCASE NULL,
	[CardEndDate] [datetime] COLLATE NOCASE NULL,
	[CardUseTime] [int] COLLATE NOCASE NULL,
	[CardUseedTime] [int] COLLATE NOCASE NULL,
	[CardStatus] [varchar](4) COLLATE NOCASE NULL,
	[CardTAmt] [numeric](18, 6) COLLATE NOCASE NULL,
	[CardAddAmt] [numeric](18, 6) COLLATE NOCASE NULL,
	[CardSubAmt] [numeric](18, 6) COLLATE NOCASE NULL,
	[CardCurrAmt] [numeric](18, 6) COLLATE NOCASE NULL,
	[CardTScore] [numeric](18, 6) COLLATE NOCASE NULL,
	[CardSubScore] [numeric](18, 6) COLLATE NOCASE NULL,
	[CardCurrScore] [numeric](18, 6) COLLATE NOCASE NULL,
	[SellWay] [char](1) COLLATE NOCASE NULL,
	[Discount] [numeric](18, 6) COLLATE NOCASE NULL,
	[ScoreFlag] [char](1) COLLATE NOCASE NULL,
	[AmtFlag] [char](1) COLLATE NOCASE NULL,
	[WriteCardFlag] [char](1) COLLATE NOCASE NULL,
	[Remark] [varchar](50) COLLATE NOCASE NULL,
	[CreateMan] [varchar](10) COLLATE NOCASE NULL,
	[CreateDate] [datetime] COLLATE NOCASE NULL,
	[ModifyMan] [varchar](10) COLLATE NOCASE NULL,
	[ModifyDate] [datetime] COLLATE NOCASE NULL,
	[CardUpFlag] [char](1) COLLATE NOCASE NULL,
	[OrgCardId] [varchar](50) COLLATE NOCASE NULL,
	[CardAmt_up] [numeric](18, 6) COLLATE NOCASE NULL,
	[CardAmt_b] [numeric](18, 6) COLLATE NOCASE NULL,
	[CardAmt_g] [numeric](18, 6) COLLATE NOCASE NULL,
	[CardAmt_blst] [numeric](18, 6) COLLATE NOCASE NULL,
	[CardAmt_glst] [numeric](18, 6) COLLATE NOCASE NULL,
	[lstSaleDate] [datetime] COLLATE NOCASE NULL,
	[lstAddDate] [datetime] COLLATE NOCASE NULL,
	[CardGrowUp] [int] COLLATE NOCASE NULL
) 
";
              rslt = CreateTable(strSql);
              if (!rslt.IsDefaultBizSuccess) { return rslt; }
              #endregion
              #region 会员卡种流水账表
              // addAmt is the only required amount; realAmt, remainAmt and the rest may be null.
              // Accdate is varchar(10) text rather than datetime, so range filters on it compare
              // strings, which gives the right order only if every value uses one zero-padded
              // year-month-day form.
              strSql = @"CREATE TABLE  if not exists pos_mbCardFlow(
   TId INTEGER  PRIMARY KEY AUTOINCREMENT NOT NULL,
	[TAccount] [int] COLLATE NOCASE NOT NULL,
	[WarehouseID] [varchar](10) COLLATE NOCASE NOT NULL,
	[cardId] [varchar](50) COLLATE NOCASE NOT NULL,
	[MbNo] [varchar](30) COLLATE NOCASE NULL,
	[PhysiNo] [varchar](50) COLLATE NOCASE NULL,
	[operDate] [datetime] COLLATE NOCASE NULL,
	[AddType] [char](1) COLLATE NOCASE NULL,
	[addAmt] [numeric](18, 6) COLLATE NOCASE NOT NULL,
	[realAmt] [numeric](18, 6) COLLATE NOCASE NULL,
	[remainAmt] [numeric](18, 6) COLLATE NOCASE NULL,
	[LastCardAmt] [numeric](18, 6) COLLATE NOCASE NULL,
	[operId] [varchar](10) COLLATE NOCASE NULL,
	[remark] [varchar](100) COLLATE NOCASE NULL,
	[POSNO] [varchar](2) COLLATE NOCASE NULL,
	[UploadStatus] [char](1) COLLATE NOCASE NULL,
	[Accdate] [varchar](10) COLLATE NOCASE NULL,
	[ShiftFlowNo] [varchar](20) COLLATE NOCASE NULL,
	[tranFlowNo] [varchar](20) COLLATE NOCASE NULL,
	[AddScore] [numeric](18, 6) COLLATE NOCASE NULL,
	[tranFlowNoHD] [varchar](20) COLLATE NOCASE NULL,
	[PaidFlag] [char](1) COLLATE NOCASE NULL,
	[DiscountAmt] [numeric](18, 6) COLLATE NOCASE NULL,
	[PaidAmt] [numeric](18, 6) COLLATE NOCASE NULL,
	[PayWay] [varchar](3) COLLATE NOCASE NULL,
	[MbExt] [char](2) COLLATE NOCASE NULL,
	[SalesMan] [varchar](10) COLLATE NOCASE NULL,
	[AddTcAmt] [numeric](18, 6) COLLATE NOCASE NULL,
	[ShiftAmt] [numeric](18, 6) COLLATE NOCASE NULL,
	[CardCnt] [int] COLLATE NOCASE NULL,
	[OutTradeNo] [varchar](50) COLLATE NOCASE NULL,
	[orgCardId] [varchar](50) COLLATE NOCASE NULL,
	[CardAmt_b] [numeric](18, 6) COLLATE NOCASE NULL,
	[CardAmt_g] [numeric](18, 6) COLLATE NOCASE NULL,
	[CardAmtLeft_b] [numeric](18, 6) COLLATE NOCASE NULL,
	[CardAmtLeft_g] [numeric](18, 6) COLLATE NOCASE NULL,
	[CardAmt_up] [numeric](18, 6) COLLATE NOCASE NULL,
	[tranSaleAmt] [numeric](18, 6) COLLATE NOCASE NULL,
	[UniqueFlowNo] [varchar](25) COLLATE NOCASE NULL
) 
";
              rslt = CreateTable(strSql);
              if (!rslt.IsDefaultBizSuccess) { return rslt; }
              #endregion
              #region 弹性数据方案表
              // TAccount is nullable here, while soluType and soluName are required. soluNo may be
              // null even though tbl_soluDetail requires it, and a null soluNo never equals
              // anything in an = join, so such a master row matches no detail row by that column.
              strSql = @"CREATE TABLE  if not exists tbl_soluMaster(
   TId INTEGER  PRIMARY KEY AUTOINCREMENT NOT NULL,
	[TAccount] [int] COLLATE NOCASE NULL,
	[warehouseId] [varchar](10) COLLATE NOCASE NOT NULL,
	[soluType] [varchar](5) COLLATE NOCASE NOT NULL,
	[soluNo] [varchar](5) COLLATE NOCASE NULL,
	[soluName] [varchar](50) COLLATE NOCASE NOT NULL,
	[soluProp1] [char](1) COLLATE NOCASE NULL,
	[soluProp2] [char](1) COLLATE NOCASE NULL,
	[soluProp3] [varchar](10) COLLATE NOCASE NULL,
	[soluProp4] [varchar](10) COLLATE NOCASE NULL,
	[ModifyMan] [varchar](20) COLLATE NOCASE NULL,
	[ModifyDate] [datetime] COLLATE NOCASE NULL,
	[CreateMan] [varchar](20) COLLATE NOCASE NULL,
	[CreateDate] [datetime] COLLATE NOCASE NULL,
	[Remark] [varchar](50) COLLATE NOCASE NULL,
	[ValidDay] [char](1) COLLATE NOCASE NULL,
	[StartDate] [datetime] COLLATE NOCASE NULL,
	[EndDate] [datetime] COLLATE NOCASE NULL,
	[ValidDayStr] [varchar](50) COLLATE NOCASE NULL
) 
";
              rslt = CreateTable(strSql);
              if (!rslt.IsDefaultBizSuccess) { return rslt; }
              #endregion
              #region 弹性数据明细表
              // Each detail row must carry warehouseId, soluType, soluNo and soluItem, but
              // together they are not declared unique. bTime and eTime are five-character text by
              // declaration and compare as text, so "08:00" sorts before "18:00" only because both
              // are zero-padded.
              strSql = @"CREATE TABLE  if not exists tbl_soluDetail(
   TId INTEGER  PRIMARY KEY AUTOINCREMENT NOT NULL,
	[TAccount] [int] COLLATE NOCASE NOT NULL,
	[warehouseId] [varchar](10) COLLATE NOCASE NOT NULL,
	[soluType] [varchar](5) COLLATE NOCASE NOT NULL,
	[soluNo] [varchar](5) COLLATE NOCASE NOT NULL,
	[soluItem] [int] COLLATE NOCASE NOT NULL,
	[keyNo] [varchar](10) COLLATE NOCASE NULL,
	[bTime] [varchar](5) COLLATE NOCASE NULL,
	[eTime] [varchar](5) COLLATE NOCASE NULL,
	[soluAmt] [numeric](18, 6) COLLATE NOCASE NULL,
	[KitPrt1] [varchar](50) COLLATE NOCASE NULL,
	[KitPrt2] [varchar](50) COLLATE NOCASE NULL,
	[KitPrt3] [varchar](50) COLLATE NOCASE NULL,
	[KitPrtKc] [varchar](50) COLLATE NOCASE NULL,
	[startAmt] [numeric](18, 6) COLLATE NOCASE NULL,
	[endAmt] [numeric](18, 6) COLLATE NOCASE NULL,
	[giftType] [char](1) COLLATE NOCASE NULL,
	[Remark] [varchar](50) COLLATE NOCASE NULL
) 
";
              rslt = CreateTable(strSql);
              if (!rslt.IsDefaultBizSuccess) { return rslt; }
              #endregion
              #region 商品调价主表
              // sheetno, priceType and operId are required. sheetno is not unique, so a second
              // master row with the same sheetno is accepted. WareList's 255-character limit
              // exists only in the declaration.
              strSql = @"CREATE TABLE  if not exists [pm_changemaster](
   TId INTEGER  PRIMARY KEY AUTOINCREMENT  NOT NULL,
	[TAccount] [int] NOT NULL,
	[WarehouseID] [varchar](10) COLLATE NOCASE NOT NULL,
	[sheetno] [varchar](25) COLLATE NOCASE NOT NULL,
	[priceType] [char](1) COLLATE NOCASE NOT NULL,
	[operDate] [datetime] COLLATE NOCASE NULL,
	[operId] [varchar](10) COLLATE NOCASE NOT NULL,
	[CheckStatus] [char](1) COLLATE NOCASE NULL,
	[Remark] [varchar](50) COLLATE NOCASE NULL,
	[other1] [varchar](20) COLLATE NOCASE NULL,
	[other2] [datetime] COLLATE NOCASE NULL,
	[other3] [datetime] COLLATE NOCASE NULL,
	[Assessor] [varchar](10) COLLATE NOCASE NULL,
	[AssesTime] [datetime] COLLATE NOCASE NULL,
	[CreateMan] [varchar](10) COLLATE NOCASE NULL,
	[CreateDate] [datetime] COLLATE NOCASE NULL,
	[ModifyMan] [varchar](10) COLLATE NOCASE NULL,
	[ModifyDate] [datetime] COLLATE NOCASE NULL,
	[WareList] [varchar](255) COLLATE NOCASE NULL,
	[BuyAmt] [numeric](18, 6) NULL,
	[AddAmt] [numeric](18, 6) NULL,
	[mbTypeID] [varchar](2) COLLATE NOCASE NULL,
	[SpStyle] [varchar](5) COLLATE NOCASE NULL,
	[productno] [varchar](13) COLLATE NOCASE NULL
) 
";
              rslt = CreateTable(strSql);
              if (!rslt.IsDefaultBizSuccess) { return rslt; }
              #endregion
              #region 商品调价明细表
              // Detail rows are linked to pm_changemaster only by equal sheetno values, with no
              // foreign key. Deleting a master row therefore leaves its details, and ItemSeq is
              // required but not unique within a sheet.
              strSql = @"CREATE TABLE  if not exists [pm_changedetail](
   TId INTEGER  PRIMARY KEY AUTOINCREMENT  NOT NULL,
	[TAccount] [int] NOT NULL,
	[WarehouseID] [varchar](10) COLLATE NOCASE NOT NULL,
	[sheetno] [varchar](25) COLLATE NOCASE NOT NULL,
	[productno] [varchar](13) COLLATE NOCASE NOT NULL,
	[ItemSeq] [int] NOT NULL,
	[priceType] [char](1) COLLATE NOCASE NOT NULL,
	[oldPrice] [numeric](18, 6) NULL,
	[newPrice] [numeric](18, 6) NULL,
	[discount] [numeric](18, 6) NULL,
	[buyQty] [numeric](18, 6) NULL,
	[startDate] [datetime] COLLATE NOCASE NULL,
	[endDate] [datetime] COLLATE NOCASE NULL,
	[startTime] [varchar](5) COLLATE NOCASE NULL,
	[endTime] [varchar](5) COLLATE NOCASE NULL,
	[other3] [varchar](20) COLLATE NOCASE NULL
) 
";
              rslt = CreateTable(strSql);
              if (!rslt.IsDefaultBizSuccess) { return rslt; }
              #endregion
              #region 商品特价信息表
              // startDate and endDate are varchar(10) here, while pm_changedetail declares them
              // datetime. Values moved between the two tables keep whatever form they had, and
              // comparisons here are always made between text values.
              strSql = @"CREATE TABLE  if not exists [pm_spPrice](
   TId INTEGER  PRIMARY KEY AUTOINCREMENT  NOT NULL,
	[TId_local] [int] NULL,
	[TAccount] [int] NOT NULL,
	[WarehouseID] [varchar](10) COLLATE NOCASE NOT NULL,
	[productno] [varchar](13) COLLATE NOCASE NOT NULL,
	[pmSheetNo] [varchar](25) COLLATE NOCASE NOT NULL,
	[spType] [char](1) COLLATE NOCASE NOT NULL,
	[oldPrice] [numeric](18, 6) NULL,
	[spPrice] [numeric](18, 6) NULL,
	[discount] [numeric](18, 6) NULL,
	[saleQty] [numeric](18, 6) NULL,
	[soldQty] [numeric](18, 6) NULL,
	[startDate] [varchar](10) COLLATE NOCASE NULL,
	[endDate] [varchar](10) COLLATE NOCASE NULL,
	[startTime] [varchar](5) COLLATE NOCASE NULL,
	[endTime] [varchar](5) COLLATE NOCASE NULL,
	[weekStr] [char](7) COLLATE NOCASE NULL,
	[SpStyle] [varchar](5) COLLATE NOCASE NULL,
	[dtlPluNo] [varchar](13) COLLATE NOCASE NULL,
	[grpID] [varchar](20) COLLATE NOCASE NULL
) 
";
              rslt = CreateTable(strSql);
              if (!rslt.IsDefaultBizSuccess) { return rslt; }
              #endregion
              #region 特价商品组表
              // codeno, codeitem and pluno are all required, but no constraint stops the same
              // pluno from appearing twice under one codeno and codeitem.
              strSql = @"CREATE TABLE  if not exists [pm_spplugrp](
   TId INTEGER  PRIMARY KEY AUTOINCREMENT  NOT NULL,
	[TAccount] [int] NOT NULL,
	[warehouseId] [varchar](10) COLLATE NOCASE NOT NULL,
	[codeno] [varchar](5) COLLATE NOCASE NOT NULL,
	[codeitem] [int] NOT NULL,
	[pluno] [varchar](13) COLLATE NOCASE NOT NULL,
	[pluqty] [numeric](18, 6) NULL,
	[remark] [varchar](50) COLLATE NOCASE NULL
) 
";
              rslt = CreateTable(strSql);
              if (!rslt.IsDefaultBizSuccess) { return rslt; }
              #endregion 
              #endregion 从原系统表中拉下来的

              #region 参照原系统表自建的
              #region 交班表
              // pos_shift requires only TAccount, WarehouseID and flowno, so every total may be
              // null and code summing or showing a shift has to allow for that. uniqueID is
              // decimal(16, 0) with NUMERIC affinity, and any 16-digit whole number fits SQLite's
              // 8-byte integer without rounding.
              strSql = @"CREATE TABLE  if not exists pos_shift(
   TId INTEGER  PRIMARY KEY AUTOINCREMENT NOT NULL,
	[TAccount] [int] NOT NULL,
	[WarehouseID] [varchar](10) COLLATE NOCASE NOT NULL,
	[flowno] [varchar](25) COLLATE NOCASE NOT NULL,
	[CashierId] [varchar](10) COLLATE NOCASE NULL,
	[Accdate] [varchar](10) COLLATE NOCASE NULL,
	[GrosalAmt] [numeric](18, 6) NULL,
	[DiscAmt] [numeric](18, 6) NULL,
	[RtnAmt] [numeric](18, 6) NULL,
	[SaleAmt] [numeric](18, 6) NULL,
	[tranInCount] [int] NULL,
	[tranOutCount] [int] NULL,
	[CustNumber] [int] NULL,
	[CustManNumber] [int] NULL,
	[CustWoManNumber] [int] NULL,
	[CustChildNumber] [int] NULL,
	[payWay] [varchar](2) COLLATE NOCASE NULL,
	[payAmt] [numeric](18, 6) NULL,
	[OverAmt] [numeric](18, 6) NULL,
	[shiftAmt] [numeric](18, 6) NULL,
	[PaidInAmt] [numeric](18, 6) NULL,
	[PaidOutAmt] [numeric](18, 6) NULL,
	[CardAddAmt] [numeric](18, 6) NULL,
	[CardRealAmt] [numeric](18, 6) NULL,
	[CardAddCnt] [int] NULL,
	[CardRtnAmt] [numeric](18, 6) NULL,
	[CardRealRtnAmt] [numeric](18, 6) NULL,
	[CardRtnCnt] [numeric](18, 6) NULL,
	[payCnt] [int] NULL,
	[bTime] [datetime] NULL,
	[eTime] [datetime] NULL,
	[operDate] [datetime] NULL,
	[Remark] [varchar](50) COLLATE NOCASE NULL,
	[UploadFlag] [char](1) COLLATE NOCASE NULL,
	[AccDateID] [varchar](15) COLLATE NOCASE NULL,
	[uniqueID] [decimal](16, 0) NULL,
	[GiveAmt] [numeric](18, 6) NULL,
	[TimeBand] [varchar](10) COLLATE NOCASE NULL,
	[minFlowNo] [varchar](15) COLLATE NOCASE NULL,
	[maxFlowNo] [varchar](15) COLLATE NOCASE NULL,
	[RealRmbAmt] [numeric](18, 6) NULL,
	[LkCount] [int] NULL,
	[FkCount] [int] NULL,
	[TkCount] [int] NULL,
	[MeCnt] [numeric](18, 6) NULL,
	[agentAmt] [numeric](18, 6) NULL,
	[ShiftUpdateFlag] [char](1) COLLATE NOCASE NULL
) 
";
              rslt = CreateTable(strSql);
              if (!rslt.IsDefaultBizSuccess) { return rslt; }
              #endregion
              #region【】销售付款方式记录表
              // Required here besides TAccount and WarehouseID: flowno, itemseq, payWay, sellWay,
              // payAmt, coinName, CanModify and operId. itemseq is declared decimal(3, 0), which
              // SQLite does not enforce, so a value above 999 is still stored. cardNo and vipNo
              // are declared 150 wide, against 30 in pos_tranpay, but neither limit is checked.
              strSql = @"CREATE TABLE  if not exists pos_tranpayhd(
   TId INTEGER  PRIMARY KEY AUTOINCREMENT NOT NULL,
	[TAccount] [int] NOT NULL,
	[WarehouseID] [varchar](10) COLLATE NOCASE NOT NULL,
	[flowno] [varchar](25) COLLATE NOCASE NOT NULL,
	[itemseq] [decimal](3, 0) NOT NULL,
	[payWay] [varchar](5) COLLATE NOCASE NOT NULL,
	[sellWay] [char](1) COLLATE NOCASE NOT NULL,
	[cardNo] [varchar](150) COLLATE NOCASE NULL,
	[vipNo] [varchar](150) COLLATE NOCASE NULL,
	[coinNo] [varchar](100) COLLATE NOCASE NULL,
	[coinRate] [numeric](18, 6) NULL,
	[payAmt] [numeric](18, 6) NOT NULL,
	[Remark] [varchar](200) COLLATE NOCASE NULL,
	[coinName] [varchar](20) COLLATE NOCASE NOT NULL,
	[OverAmt] [numeric](18, 6) NULL,
	[voucherNo] [varchar](50) COLLATE NOCASE NULL,
	[CanModify] [char](1) COLLATE NOCASE NOT NULL,
	[operDate] [datetime] NULL,
	[operId] [varchar](10) COLLATE NOCASE NOT NULL,
	[AfterDiscAmt] [numeric](18, 6) NULL,
	[IsDirectDisc] [char](1) COLLATE NOCASE NULL,
	[DiscStr] [varchar](10) COLLATE NOCASE NULL,
	[DiscStrCn] [varchar](20) COLLATE NOCASE NULL,
	[HaveServiceAmt] [char](1) COLLATE NOCASE NULL,
	[ServiceAmt] [numeric](18, 6) NULL,
	[RemarkCn] [varchar](100) COLLATE NOCASE NULL,
	[DiscSolution] [varchar](50) COLLATE NOCASE NULL,
	[PrePayFlag] [char](1) COLLATE NOCASE NULL,
	[SpDiscAmt] [numeric](18, 6) NULL,
	[ServiceDiscStr] [varchar](30) COLLATE NOCASE NULL,
	[OutTradeNo] [varchar](50) COLLATE NOCASE NULL,
	[ADiscAuthId] [varchar](10) COLLATE NOCASE NULL,
	[FromDev] [char](1) COLLATE NOCASE NULL
) 
";
              rslt = CreateTable(strSql);
              if (!rslt.IsDefaultBizSuccess) { return rslt; }
              #endregion
              #region【】销售付款方式表
              // coinNo is required here although it may be null in pos_tranpayhd, so an insert
              // here without coinNo fails. The columns from fromDev to payDiscAmt have no COLLATE
              // clause, so fromDev, tranType and stepPayFlowNo compare case-sensitively, unlike
              // FromDev in pos_tranpayhd.
              strSql = @"CREATE TABLE  if not exists pos_tranpay(
   TId INTEGER  PRIMARY KEY AUTOINCREMENT NOT NULL,
	[TAccount] [int] NOT NULL,
	[WarehouseID] [varchar](10) COLLATE NOCASE NOT NULL,
	[flowno] [varchar](25) COLLATE NOCASE NOT NULL,
	[itemseq] [decimal](3, 0) NOT NULL,
	[GrosalAmt] [numeric](18, 6) NULL,
	[DiscAmt] [numeric](18, 6) NULL,
	[SaleAmt] [numeric](18, 6) NULL,
	[roomNo] [varchar](5) COLLATE NOCASE NULL,
	[deskNo] [varchar](20) COLLATE NOCASE NULL,
	[isInRoom] [char](1) COLLATE NOCASE NULL,
	[CustNumber] [int] NULL,
	[CustManNumber] [int] NULL,
	[CustWoManNumber] [int] NULL,
	[CustChildNumber] [int] NULL,
	[payWay] [varchar](2) COLLATE NOCASE NOT NULL,
	[sellWay] [char](1) COLLATE NOCASE NOT NULL,
	[cardNo] [varchar](30) COLLATE NOCASE NULL,
	[vipNo] [varchar](30) COLLATE NOCASE NULL,
	[coinNo] [varchar](50) COLLATE NOCASE NOT NULL,
	[coinRate] [numeric](18, 6) NULL,
	[payAmt] [numeric](18, 6) NOT NULL,
	[OverAmt] [numeric](18, 6) NULL,
	[operDate] [datetime] NULL,
	[operId] [varchar](10) COLLATE NOCASE NOT NULL,
	[saleMan] [varchar](10) COLLATE NOCASE NULL,
	[Remark] [varchar](300) COLLATE NOCASE NULL,
	[voucherNo] [varchar](50) COLLATE NOCASE NULL,
	[UploadFlag] [char](1) COLLATE NOCASE NULL,
	[ShiftFlowNo] [varchar](15) COLLATE NOCASE NULL,
	[AccDate] [varchar](10) COLLATE NOCASE NULL,
	[OpenDeskDate] [datetime] NULL,
	[AfterDiscAmt] [numeric](18, 6) NULL,
	[IsDirectDisc] [char](1) COLLATE NOCASE NULL,
	[DiscStr] [varchar](15) COLLATE NOCASE NULL,
	[DiscStrCn] [varchar](50) COLLATE NOCASE NULL,
	[RtnFlowNo] [varchar](15) COLLATE NOCASE NULL,
	[DeskProperty] [varchar](5) COLLATE NOCASE NULL,
	[GiveAmt] [numeric](18, 6) NULL,
	[TimeBand] [varchar](10) COLLATE NOCASE NULL,
	[flownoExt] [varchar](15) COLLATE NOCASE NULL,
	[PrePayFlag] [char](1) COLLATE NOCASE NULL,
	[DeskRemark] [varchar](100) COLLATE NOCASE NULL,
	[CounterNo] [varchar](5) COLLATE NOCASE NULL,
	[PaidID] [varchar](20) COLLATE NOCASE NULL,
	[SpDiscAmt] [numeric](18, 6) NULL,
	[CustType] [varchar](5) COLLATE NOCASE NULL,
	[PaiHao] [varchar](20) COLLATE NOCASE NULL,
	[PayRemark] [varchar](100) COLLATE NOCASE NULL,
	[OutTradeNo] [varchar](50) COLLATE NOCASE NULL,
	[ADiscAuthId] [varchar](10) COLLATE NOCASE NULL,
	[AuthId] [varchar](10) COLLATE NOCASE NULL,
	[InvoiceFlag] [char](1) COLLATE NOCASE NULL,
	[PayOperId] [varchar](10) COLLATE NOCASE NULL,
	[PayNoExt] [varchar](10) COLLATE NOCASE NULL,
	[saleQty] [numeric](18, 6) NULL,
	[giveQty] [numeric](18, 6) NULL,
	[wmIncomeAmt] [numeric](18, 6) NULL,
	[fromDev] [char](1) NULL,
	[tranType] [char](1) NULL,
	[rtnPayAmt] [numeric](18, 6) NULL,
	[stepPayFlowNo] [varchar](25) NULL,
	[payDiscAmt] [numeric](18, 6) NULL
) 
";
              rslt = CreateTable(strSql);
              if (!rslt.IsDefaultBizSuccess) { return rslt; }
              #endregion
              #region【】销售明细表头表
              // Besides TAccount and WarehouseID, foodWareID, flowno, unitPrice, salePrice,
              // saleAmt and operId are required, while itemseq may be null. siteno and orgSiteNo
              // are numeric(3, 0) with NUMERIC affinity, and their declared precision is not
              // enforced.
              strSql = @"CREATE TABLE  if not exists pos_tranflowhd(
   TId INTEGER  PRIMARY KEY AUTOINCREMENT NOT NULL,
	[TAccount] [int] NOT NULL,
	[WarehouseID] [varchar](10) COLLATE NOCASE NOT NULL,
	[foodWareID] [varchar](10) COLLATE NOCASE NOT NULL,
	[flowno] [varchar](25) COLLATE NOCASE NOT NULL,
	[itemseq] [int] NULL,
	[siteno] [numeric](3, 0) NULL,
	[pluno] [varchar](13) COLLATE NOCASE NULL,
	[pluName] [varchar](100) COLLATE NOCASE NULL,
	[unitPrice] [numeric](18, 6) NOT NULL,
	[salePrice] [numeric](18, 6) NOT NULL,
	[MemberPrice] [numeric](18, 6) NULL,
	[saleQty] [numeric](18, 6) NULL,
	[DiscAmt] [numeric](18, 6) NULL,
	[isDirectDisc] [char](1) COLLATE NOCASE NULL,
	[DiscStr] [varchar](20) COLLATE NOCASE NULL,
	[DiscStrExt] [varchar](100) COLLATE NOCASE NULL,
	[saleAmt] [numeric](18, 6) NOT NULL,
	[suitIndex] [varchar](5) COLLATE NOCASE NULL,
	[SuitNo] [varchar](15) COLLATE NOCASE NULL,
	[FoodType] [char](1) COLLATE NOCASE NULL,
	[orgSuitDetail] [varchar](15) COLLATE NOCASE NULL,
	[DiscFlag] [char](1) COLLATE NOCASE NULL,
	[PrintFlag] [char](1) COLLATE NOCASE NULL,
	[PrintName] [varchar](50) COLLATE NOCASE NULL,
	[orgPrice] [numeric](18, 6) NULL,
	[sellWay] [char](1) COLLATE NOCASE NULL,
	[operId] [varchar](10) COLLATE NOCASE NOT NULL,
	[saleMan] [varchar](10) COLLATE NOCASE NULL,
	[operDate] [datetime] NULL,
	[TasteList] [varchar](50) COLLATE NOCASE NULL,
	[plusubname] [varchar](80) COLLATE NOCASE NULL,
	[Uploadflag] [char](1) COLLATE NOCASE NULL,
	[changePxFlag] [char](1) COLLATE NOCASE NULL,
	[orgUnitPrice] [numeric](18, 6) NULL,
	[CanPrintBill] [char](1) COLLATE NOCASE NULL,
	[FlagGroup] [varchar](20) COLLATE NOCASE NULL,
	[bcatno] [varchar](12) COLLATE NOCASE NULL,
	[scatno] [varchar](12) COLLATE NOCASE NULL,
	[DetailDefaultQty] [numeric](18, 6) NULL,
	[CanSellDay] [numeric](18, 6) NULL,
	[PrintNameKC] [varchar](50) COLLATE NOCASE NULL,
	[PrintNameBK] [varchar](50) COLLATE NOCASE NULL,
	[PrintKCFlag] [char](1) COLLATE NOCASE NULL,
	[PrintKitAndKC] [varchar](50) COLLATE NOCASE NULL,
	[UnitName] [varchar](10) COLLATE NOCASE NULL,
	[ReturnQty] [numeric](18, 6) NULL,
	[TXMan] [varchar](10) COLLATE NOCASE NULL,
	[DCMan] [varchar](10) COLLATE NOCASE NULL,
	[TCStr] [varchar](100) COLLATE NOCASE NULL,
	[itemsize] [varchar](20) COLLATE NOCASE NULL,
	[getSpType] [char](1) COLLATE NOCASE NULL,
	[StockPrice] [numeric](18, 6) NULL,
	[spMemberPrice] [numeric](18, 6) NULL,
	[orgSiteNo] [numeric](3, 0) NULL,
	[QuickFlag] [char](1) COLLATE NOCASE NULL,
	[InUse] [char](1) COLLATE NOCASE NULL,
	[IsNewItem] [char](1) COLLATE NOCASE NULL,
	[StampStr] [varchar](50) COLLATE NOCASE NULL,
	[posno] [varchar](5) COLLATE NOCASE NULL,
	[givedqty] [numeric](18, 6) NULL,
	[CustPluFlag] [char](1) COLLATE NOCASE NULL,
	[ChangePriceFlag] [char](1) COLLATE NOCASE NULL,
	[AuthID] [varchar](10) COLLATE NOCASE NULL,
	[SpGroupID] [varchar](5) COLLATE NOCASE NULL,
	[SpGroupProp] [char](1) COLLATE NOCASE NULL,
	[mainGivePluNo] [varchar](30) COLLATE NOCASE NULL,
	[DiscState] [char](1) COLLATE NOCASE NULL,
	[TasteAmt] [numeric](18, 6) NULL,
	[SpPriceAmt] [numeric](18, 6) NULL,
	[StockRate] [numeric](18, 6) NULL,
	[CustFlagGroup] [varchar](20) COLLATE NOCASE NULL,
	[TxMan1] [varchar](10) COLLATE NOCASE NULL,
	[TxMan2] [varchar](10) COLLATE NOCASE NULL,
	[TxManDZ] [char](1) COLLATE NOCASE NULL,
	[ScoreRate] [numeric](18, 6) NULL,
	[FromDev] [char](1) COLLATE NOCASE NULL,
	[FromWxOpenId] [varchar](50) COLLATE NOCASE NULL,
	[FmText] [varchar](200) COLLATE NOCASE NULL
) 
";
              rslt = CreateTable(strSql);
              if (!rslt.IsDefaultBizSuccess) { return rslt; }
              #endregion
              #region【】销售流水账表
              // pos_tranflow requires shiftFlowno, a column pos_tranflowhd does not have, along
              // with the same price and operator columns. paidId has no COLLATE clause and
              // compares case-sensitively. pluRtnQty, the last column, has no NULL clause and so
              // accepts null like the others.
              strSql = @"CREATE TABLE  if not exists pos_tranflow(
   TId INTEGER  PRIMARY KEY AUTOINCREMENT NOT NULL,
	[TAccount] [int] NOT NULL,
	[WarehouseID] [varchar](10) COLLATE NOCASE NOT NULL,
	[foodWareID] [varchar](10) COLLATE NOCASE NOT NULL,
	[flowno] [varchar](25) COLLATE NOCASE NOT NULL,
	[itemseq] [int] NULL,
	[shiftFlowno] [varchar](25) COLLATE NOCASE NOT NULL,
	[pluno] [varchar](13) COLLATE NOCASE NULL,
	[unitPrice] [numeric](18, 6) NOT NULL,
	[salePrice] [numeric](18, 6) NOT NULL,
	[avPrice] [numeric](18, 6) NULL,
	[saleQty] [numeric](18, 6) NULL,
	[DiscAmt] [numeric](18, 6) NULL,
	[beforeDiscAmt] [numeric](18, 6) NULL,
	[afterDiscAmt] [numeric](18, 6) NULL,
	[isDirectDisc] [char](1) COLLATE NOCASE NULL,
	[DiscStr] [varchar](20) COLLATE NOCASE NULL,
	[saleAmt] [numeric](18, 6) NOT NULL,
	[SuitNo] [varchar](15) COLLATE NOCASE NULL,
	[FoodType] [char](1) COLLATE NOCASE NULL,
	[orgSuitDetail] [varchar](13) COLLATE NOCASE NULL,
	[sellWay] [char](1) COLLATE NOCASE NULL,
	[operId] [varchar](10) COLLATE NOCASE NOT NULL,
	[saleMan] [varchar](10) COLLATE NOCASE NULL,
	[operDate] [datetime] NULL,
	[Uploadflag] [char](1) COLLATE NOCASE NULL,
	[AccDate] [varchar](10) COLLATE NOCASE NULL,
	[OpenDeskDate] [datetime] NULL,
	[DeskProperty] [varchar](5) COLLATE NOCASE NULL,
	[bcatno] [varchar](12) COLLATE NOCASE NULL,
	[scatno] [varchar](12) COLLATE NOCASE NULL,
	[orgUnitPrice] [numeric](18, 6) NULL,
	[DiscStrCn] [varchar](100) COLLATE NOCASE NULL,
	[TXMan] [varchar](10) COLLATE NOCASE NULL,
	[TXAmt] [numeric](18, 6) NULL,
	[TXAmtCn] [varchar](20) COLLATE NOCASE NULL,
	[DCMan] [varchar](10) COLLATE NOCASE NULL,
	[DCAmt] [numeric](18, 6) NULL,
	[DCAmtCn] [varchar](20) COLLATE NOCASE NULL,
	[FWAmt] [numeric](18, 6) NULL,
	[FWAmtCn] [varchar](20) COLLATE NOCASE NULL,
	[TCStr] [varchar](100) COLLATE NOCASE NULL,
	[StockPrice] [numeric](18, 6) NULL,
	[spMemberPrice] [numeric](18, 6) NULL,
	[TimeBand] [varchar](10) COLLATE NOCASE NULL,
	[flownoExt] [varchar](15) COLLATE NOCASE NULL,
	[deskno] [varchar](20) COLLATE NOCASE NULL,
	[SpDiscAmt] [numeric](18, 6) NULL,
	[AuthID] [varchar](10) COLLATE NOCASE NULL,
	[SpDiscType] [char](1) COLLATE NOCASE NULL,
	[StockRate] [numeric](18, 6) NULL,
	[itemsize] [varchar](20) COLLATE NOCASE NULL,
	[JsMan] [varchar](10) COLLATE NOCASE NULL,
	[JsManDZ] [char](1) COLLATE NOCASE NULL,
	[ZlMan] [varchar](10) COLLATE NOCASE NULL,
	[JsTcCn] [varchar](20) COLLATE NOCASE NULL,
	[JsTcAmt] [numeric](18, 6) NULL,
	[JsDZAmt] [numeric](18, 6) NULL,
	[ZlTcAmt] [numeric](18, 6) NULL,
	[CutTcAmt] [numeric](18, 6) NULL,
	[tmpPluName] [varchar](100) COLLATE NOCASE NULL,
	[SpUnitQty] [numeric](18, 6) NULL,
	[LdRtnQty] [numeric](18, 6) NULL,
	[TasteAmt] [numeric](18, 6) NULL,
	[pluJcQty] [numeric](18, 6) NULL,
	[paidId] [varchar](25) NULL,
	[pluRtnQty] [numeric](18, 6) 
) 
";
              rslt = CreateTable(strSql);
              if (!rslt.IsDefaultBizSuccess) { return rslt; }
              #endregion
              #region 销售流水账表
              // Stores a whole order as JSON text next to its time and amount, unlike the
              // column-per-field sales tables above.
              strSql = @"CREATE TABLE  if not exists pos_MyTranflowHD(
   TId INTEGER  PRIMARY KEY AUTOINCREMENT NOT NULL,
	[CreateTime] [datetime] COLLATE NOCASE NOT NULL,
	[OrderAmt] [numeric](18, 6) COLLATE NOCASE NOT NULL,
	[DetailJson] [text] COLLATE NOCASE NOT NULL
) 
";
              // CreateTime, OrderAmt and DetailJson are all required, so an order cannot be stored
              // without its JSON text. SQLite keeps the JSON as one text value and does not check
              // that it is well formed.
              rslt = CreateTable(strSql);
              if (!rslt.IsDefaultBizSuccess) { return rslt; }
              #endregion
              #region 支付对账流水账表
              // td_PayCheckFlow declares no NOT NULL and no COLLATE on any column, so every field
              // is optional and text comparisons are case-sensitive. TotalFee is varchar with text
              // affinity, so amounts stored there compare as text: "10" sorts before "9".
              strSql = @"CREATE TABLE  if not exists  td_PayCheckFlow (
							TId INTEGER PRIMARY KEY  AUTOINCREMENT,
							PayNo  varchar(5),
							ClientTradeNo  varchar(50),
							OutTradeNo  varchar(50),
							AliWxTradeNo  varchar(50),
							ThirdTradeNo  varchar(50),
							PayBarcode  varchar(50),
							TotalFee  varchar(20),
							ErrMsg  varchar(200),
							PaywayChannel  int,
							CheckFlowNo  varchar(25),
							CheckTime  datetime,
							CheckMan  varchar(50),
							CreateTime  datetime,
							CreateMan  varchar(50)
							)
							";
              rslt = CreateTable(strSql);
              if (!rslt.IsDefaultBizSuccess) { return rslt; }
              #endregion
              #endregion 参照原系统表自建的
              #region 本地自用表
              #region 基础信息表
              // pname is the primary key, so each named setting, LocalSqlVersion included, can
              // exist only once.
              strSql = @"CREATE TABLE  if not exists ts_baseInfo (
pname varchar(30) collate nocase NOT NULL PRIMARY KEY,
pvalue varchar(300) collate nocase NOT NULL,
remark varchar(100) collate nocase NULL
)
";
              // pvalue has text affinity, so a number written into it, such as the unquoted value
              // in the version update, is stored as text: 3 becomes "3". The upgrade branch turns
              // it back into an int with ConvertToInt. Because pname is NOCASE, "localsqlversion"
              // clashes with "LocalSqlVersion".
              rslt = CreateTable(strSql);
              if (!rslt.IsDefaultBizSuccess) { return rslt; }
              #endregion
              // Must come after ts_baseInfo is created, since it writes into that table. A new
              // database therefore starts at version 0 and runs no upgrade scripts on its next
              // start.
              result = new DalBaseInfo().AddOne("LocalSqlVersion", 0);
              // This is the same AddOne call the upgrade branch makes for a missing row. A failure
              // here leaves a file holding the tables up to ts_baseInfo but no version row. On a
              // later start the file exists, so that start takes the upgrade branch and adds the
              // row there instead of creating tables.
              if (!result.IsDefaultBizSuccess)
              {
                  return new Rslt<string>().BizErrorRslt(result.Message);
              }
              // Treats a returned count below 1 as the version row not having been written.
              // Creation stops here rather than leaving a database without a version.
              if (result.Data < 1)
              {
                  return new Rslt<string>().BizErrorRslt("插入本地库版本出错");
              }
              #region 系统参数表
              // The remaining tables are created only after the version row is recorded.
              strSql = @"CREATE TABLE  if not exists ts_sysinfo (
   TId INTEGER  PRIMARY KEY AUTOINCREMENT NOT NULL,
TAccount int collate nocase NULL,
PName varchar(30) collate nocase not NULL,
PValue varchar(800) collate nocase not NULL,
Remark varchar(200) collate nocase not NULL
)
";
              // ts_sysinfo requires Remark, while ts_scInfo below leaves it nullable, so a row
              // inserted here without a Remark fails. TAccount is nullable here, and PName is not
              // unique, so the same PName may be stored more than once.
              rslt = CreateTable(strSql);
              if (!rslt.IsDefaultBizSuccess) { return rslt; }
              #endregion
              #region 门店参数表
              // Rows in ts_scInfo are scoped by TAccount and warehouseId, both required. PName is
              // not unique even within one warehouseId, so a reader that gets several rows for a
              // PName has to pick one itself.
              strSql = @"CREATE TABLE  if not exists ts_scInfo (
    TId INTEGER  PRIMARY KEY AUTOINCREMENT NOT NULL,
	[TAccount] [int] NOT NULL,
	[warehouseId] [varchar](10) COLLATE NOCASE NOT NULL,
	[PName] [varchar](30) COLLATE NOCASE NOT NULL,
	[PValue] [varchar](800) COLLATE NOCASE NOT NULL,
	[Remark] [varchar](200) COLLATE NOCASE NULL
)
";
              rslt = CreateTable(strSql);
              // Once ts_scInfo is created, the new database is complete. Control leaves the else
              // branch and reaches the same final success as the upgrade branch.
              if (!rslt.IsDefaultBizSuccess) { return rslt; }
              #endregion
              #endregion 本地自用表
          }
          // Reached only when every step above succeeded.
          return new  Rslt<string>().BizSuccessRslt(default(string));
       }
      //数据库更改的脚本文件名称
      string dbUpdateFileName = Environment.CurrentDirectory + "\\updateSql\\LocalSqliteUpdate{0}.sql";
      /// <summary>
      /// {0} is a raw number put into the SQL text, for example "set pvalue = 3". The row must
      /// already exist, because an UPDATE that matches no row changes nothing.
      /// </summary>
      string sqlVersionEdit = "update ts_baseInfo set pvalue = {0} where pname = 'LocalSqlVersion' ";
    }
}
