/*
 * Keeps the user list in the local SQLite table tbl_users. DownLoadUsers replaces the table with a
 * downloaded list. It deletes every row and resets the id counter before inserting each user, all
 * in one ExecuteSqlTran call. GetUserList reads either every user or the users with one UserID.
 */
using System.Collections.Generic;
using System.Linq;
using CL.BaseModel;
using Models.SaaSSystem;


namespace DAL.SaaSSystem
{
    public class DalUsers : SQLiteDB
    {
        /// <summary>
        /// An empty userList leaves tbl_users empty. A null list throws at userList.Count before
        /// any SQL is sent.
        /// </summary>
        public Rslt<int> DownLoadUsers(List<TDUsers> userList)
        {
            // The two lists run in parallel. Entry i of paramsList belongs to statement i, so the
            // delete and the reset each get a null entry.
            List<string> sqlList = new List<string>();
            List<object> paramsList = new List<object>();
            #region 删除所有员工信息
            // Deleting every row first makes the download a full replacement rather than a merge.
            sqlList.Add("DELETE FROM tbl_users");
            paramsList.Add(null);

            // Setting the AUTOINCREMENT counter back to 0 makes new rows get ids from 1 again. If
            // the table has no counter row, nothing is updated.
            sqlList.Add("UPDATE sqlite_sequence SET seq = 0 WHERE name = 'tbl_users' COLLATE NOCASE");
            paramsList.Add(null);
            #endregion

            for (int i = 0; i < userList.Count; i++)
            {
                sqlList.Add(@"INSERT INTO tbl_users
                                                ([TCreateTime]
                                                ,[TAccount]
                                                ,[ModifyMan]
                                                ,[ModifyDate]
                                                ,[CreateMan]
                                                ,[CreateDate]
                                                ,[UserID]
                                                ,[UserName]
                                                ,[WareHouseID]
                                                ,[ScGroupID]
                                                ,[PosGroupID]
                                                ,[UserPass]
                                                ,[ComeDate]
                                                ,[UserStatus]
                                                ,[UserDuty]
                                                ,[UserSex]
                                                ,[userTel]
                                                ,[userMobile]
                                                ,[userMail]
                                                ,[userAddr]
                                                ,[IdCardNo]
                                                ,[icCardFlag]
                                                ,[AuthCardNo]
                                                ,[wxOpenId]
                                                ,[remark]
                                                ,[wxOpenIdBs]
                                                )
                                          VALUES
                                                (@TCreateTime
                                                ,@TAccount
                                                ,@ModifyMan
                                                ,@ModifyDate
                                                ,@CreateMan
                                                ,@CreateDate
                                                ,@UserID
                                                ,@UserName
                                                ,@WareHouseID
                                                ,@ScGroupID
                                                ,@PosGroupID
                                                ,@UserPass
                                                ,@ComeDate
                                                ,@UserStatus
                                                ,@UserDuty
                                                ,@UserSex
                                                ,@UserTel
                                                ,@UserMobile
                                                ,@UserMail
                                                ,@UserAddr
                                                ,@IdCardNo
                                                ,@IcCardFlag
                                                ,@AuthCardNo
                                                ,@WxOpenId
                                                ,@Remark
                                                ,@WxOpenIdBs
                                                )");
                // The user object at the same index as its INSERT supplies that statement's @
                // values. Values such as UserPass and the card numbers are written exactly as they
                // arrive, with nothing transformed here.
                paramsList.Add(userList[i]);
            }

            // The ExecuteSqlTran result is returned unchanged.
            return this.ExecuteSqlTran(sqlList, paramsList);
        }


        public Rslt<List<TDUsers>> GetUserList(string searchUserId = null)
        {
            // There is no order by, so row order is whatever SQLite returns.
            string sql = "select * from tbl_users ";
            // null, which is the default, or an empty string returns every user. Any other value
            // returns only rows with exactly that UserID.
            if (!string.IsNullOrEmpty(searchUserId))
            {
                sql += " where UserID = @UserID ";
            }

            // UserID is always in the parameter object, null when unused, and it is referenced
            // only when the where clause was appended.
            var rslt = SqlList<TDUsers>(sql, new { UserID = searchUserId });
            return rslt;

        }
    }
}
