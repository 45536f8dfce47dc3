/*
 * Binds this register to a store and POS number on the SaaS service, then caches what comes back.
 * The password is hashed and the form is posted, and the reply is checked step by step. On success
 * the settings go into the base info table and the token and user ID into TDConfig. Store name,
 * phone and address are then looked up and saved if that lookup succeeds.
 */
using CL.BaseModel;
using JalriTia.Algorithms;
using JalriTia.Extension;
using JalriTia.Http;
using DAL.QianTai;
using DAL.SaaSSystem;
using Models;
using Models.QianTai;
using Models.SaaSSystem;
using System;
using Tools;

namespace BLL.QianTai
{
    /// <summary>
    /// 收银机设置
    /// </summary>
    public class ActPosDef : ActBase
    {
        /// <summary>
        /// 绑定PosDef
        /// </summary> 
        /// <returns></returns>
        public Rslt<string> BindPosDef(string tAccount,string warehouseId, string posNo,string bindPcName,string userID,string userPwd)
        {
            // The hash input is the account, user ID and password joined in that order. For
            // example, account A1, user 01 and password 123 give the string A101123 before MD5.
            userPwd = tAccount + userID + userPwd;
            userPwd = MD5Helper.ComputeMD5Hash(userPwd);

            string postUrl = TDConfig.SaaSUrl + "/api/PosDef/BindPosDef";
            string httpError = string.Empty;
            string resultString = SimpleHttpHelper.SyncPostSimpleFormRequest(postUrl,
                SimpleHttpHelper
                    .NewFormData()
                    .AddData("account", tAccount)
                    .AddData("warehouseID", warehouseId)
                    .AddData("posNo", posNo)
                    .AddData("bindPcName", bindPcName)
                    .AddData("userID", userID)
                    .AddData("userPass", userPwd),
                    whenError: (httpErr) =>
                    {
                        // Set only inside the error callback. A non-empty value after the call
                        // means the request failed, and the method ends there.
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

            APIRslt<BindPosDefRslt> apt = null;
            try
            {
                apt = JsonHelper.deserialize<APIRslt<BindPosDefRslt>>(resultString);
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

            var actBase = new ActBaseInfo();
            // Each key is upserted through ActBaseInfo.UpdateOne. The shift and flow numbers,
            // security id and app name come from the server reply.
            actBase.UpdateOne("TAccount", tAccount);
            actBase.UpdateOne("WarehouseId", warehouseId);
            actBase.UpdateOne("PosNo", posNo);
            actBase.UpdateOne("YunMaxShiftNo", apt.entity.shiftFlowNo);
            actBase.UpdateOne("YunMaxFlowNo", apt.entity.flowNo);
            actBase.UpdateOne("SecurityId", apt.entity.SecurityId);
            actBase.UpdateOne("AppName", apt.entity.ProductName);

            // Set before GetWarehouseInfo runs, so anything that call reads from TDConfig already
            // has the new login.
            TDConfig.LoginToken = apt.entity.token;
            TDConfig.LoginUserID = userID;

            var warehouse = GetWarehouseInfo();
            // A failed or empty warehouse lookup leaves those three keys as they were, and the
            // bind still returns success.
            if (warehouse.isSucceed && warehouse.entity != null)
            {
                actBase.UpdateOne("WarehouseName", warehouse.entity.WareHouseName);
                actBase.UpdateOne("WareHouseTel", warehouse.entity.WareHouseTel);
                actBase.UpdateOne("WareHouseAddr", warehouse.entity.WareHouseAddr);
            }

            return new Rslt<string>().BizSuccessRslt();
        }

 
    }
}
