/*
 * Downloads the tbl_users table into local storage and logs a cashier in, either against the SaaS
 * service or against those stored users. Both login paths hash the password the same way: MD5 of
 * the account, user ID and password joined. A locally stored UserPass therefore only matches if it
 * was saved in that hashed form. The remote path returns the token from the reply as Data, and the
 * local path returns an empty string.
 */
using CL.BaseModel;
using JalriTia.Algorithms;
using JalriTia.Extension;
using JalriTia.Http;
using DAL.SaaSSystem;
using Models;
using Models.SaaSSystem;
using System;
using System.Collections.Generic;
using Tools;

namespace BLL.Sys
{
    public class ActUsers : ActBase
    {
        DalUsers dal = new DalUsers();

        /// <summary>
        /// 下载数据
        /// </summary>
        /// <returns></returns>
        public Rslt<string> DownloadUsers()
        {
            List<TDUsers> tdItemList = new List<TDUsers>();

            var r1 = GetDowTable<TDUsers>("tbl_users", ref tdItemList);

            if (!r1.isSucceed)
            {
                return new Rslt<string>().BizErrorRslt(r1.message);
            }

            // The whole fetched list is saved in one call, and any BizCode other than 1 returns
            // its message.
            var r2 = dal.DownLoadUsers(tdItemList);
            if (r2.BizCode != 1)
            {
                return new Rslt<string>().BizErrorRslt(r2.Message);
            }
            return new Rslt<string>().BizSuccessRslt();
        }

        /// <summary>
        /// 收银员登录
        /// </summary>
        /// <returns></returns>
        public Rslt<string> CheckUsers(string tAccount, string warehouseID, string posNo, string userId, string userPwd, bool checkInLocal = false)
        {
            userPwd = tAccount + userId + userPwd;
            userPwd = MD5Helper.ComputeMD5Hash(userPwd);

            // checkInLocal defaults to false, so the remote check is used unless a caller asks
            // otherwise.
            if (!checkInLocal)
            {
                string postUrl = TDConfig.SaaSUrl + "/api/Authorization/Verify";
                string httpError = string.Empty;
                string resultString = SimpleHttpHelper.SyncPostSimpleFormRequest(postUrl,
                    SimpleHttpHelper
                        .NewFormData()
                        .AddData("IsSys","5")
                        .AddData("Account", tAccount)
                        .AddData("WareHouseID", warehouseID)
                        .AddData("PosNo", posNo)
                        .AddData("UserID", userId)
                        .AddData("UserPass", userPwd),
                        whenError: (httpErr) =>
                        {
                            // Set only by the error callback, and checked right after the call so
                            // the method stops before parsing.
                            httpError = httpErr.ErrorMessage;
                            _ErrorLog.Insert("error url:" + httpErr.Url);
                        });
                if (!httpError.IsNullOrTrimEmpty())
                {
                    return new Rslt<string>().BizErrorRslt(httpError);
                }

                if (resultString.IsNullOrTrimEmpty())
                {
                    return new Rslt<string>().BizErrorRslt("返回消息为空");
                }

                APIRslt<string> apt = null;
                try
                {
                    apt = JsonHelper.deserialize<APIRslt<string>>(resultString);
                }
                catch (Exception ex)
                {
                    return new Rslt<string>().BizErrorRslt(ex.Message);
                }

                if (apt == null)
                {
                    return new Rslt<string>().BizErrorRslt("解析返回消息错误");
                }

                if (!apt.isSucceed)
                {
                    return new Rslt<string>().BizErrorRslt(apt.message);
                }

                // A successful reply is still rejected when the token in entity is empty by
                // IsNullOrTrimEmpty.
                if (apt.entity.IsNullOrTrimEmpty())
                {
                    return new Rslt<string>().BizErrorRslt("获取Token为空");
                }

                

                return new Rslt<string>().BizSuccessRslt(data: apt.entity);
            }
            else
            {
                //获取本地用户
                var r1 = new ActUsers().GetUserList(userId);
                // The local lookup is filtered by userId, and a failed lookup returns its message.
                if (r1.BizCode != 1)
                {
                    return new Rslt<string>().BizErrorRslt(r1.Message);
                }

                // An empty list means the user is not known locally.
                if (r1.Data.Count < 1)
                {
                    return new Rslt<string>().BizErrorRslt("用户["+ userId + "]不存在!");
                }

                // Only the first returned row is checked. Both hashes are lowercased, so hex
                // digests that differ only in case still match, for example AB12 and ab12.
                if (r1.Data[0].UserPass.ToLower() != userPwd.ToLower())
                {
                    return new Rslt<string>().BizErrorRslt("用户[" + userId + "]密码错误!");
                }

                return new Rslt<string>().BizSuccessRslt(data: "");
            }
               
        }

        /// <summary>
        /// 获取主管
        /// </summary>
        /// <param name="searchUserID"></param>
        public Rslt<List<TDUsers>> GetUserList(string searchUserID = null)
        {
            // A null searchUserID, the default, is passed to the data layer as is.
            return dal.GetUserList(searchUserID);
        }
    }
}
