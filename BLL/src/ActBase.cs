/*
 * Calls the remote service at TDConfig.SaaSUrl over HTTP, either downloading table data and
 * member, card and store records or uploading member edits, transactions, shifts and card flows.
 * Each method builds its URL, attaches TDConfig.LoginToken as the Authorization header, sends a
 * synchronous GET or a POST of JSON, and deserializes the reply into an APIRslt envelope. Failures
 * come back as unsuccessful APIRslt values rather than exceptions: transport errors, empty bodies,
 * unparsable JSON, a failed envelope and a missing entity are checked in that order. Only
 * GetDowTable retries and pages, by calling itself recursively with a cursor and a shared list.
 */
using CL.BaseModel;
using JalriTia;
using JalriTia.Extension;
using JalriTia.Http;
using DAL;
using Models;
using Models.HuiYuan;
using Models.QianTai;
using Models.SaaSSystem;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using Tools;

namespace BLL
{
    /// <summary>
    /// Has no fields, so calls share no state. The base URL and token are read from TDConfig on
    /// every call, so a new login token applies from the next request on.
    /// </summary>
    public class ActBase
    {
        /// <summary>
        /// 完整的下载数据:带一页一页的迭代下载
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="tableName"></param>
        /// <param name="allList"></param>
        /// <param name="lastId"></param>
        /// <param name="contentType"></param>
        /// <returns></returns>
        public APIRslt<EntityItem<T>> GetDowTable<T>(string tableName, ref List<T> allList, int lastId = 0, string contentType = "application/json", int errroTimes = 0)
        {
            // The page size is read from configuration again on each recursive call, so every page
            // of one download uses the value current at that moment.
            int pageSize = TDConfig.DownLoadPageSize;
            int recordCount = 0;

            // lastId is the paging cursor. A caller starts at 0, and each later page passes the
            // lastId that the previous response returned.
            string tableParameter = "?tableName=" + tableName + "&pageSize=" + pageSize + "&lastId=" + lastId;
            string url = TDConfig.SaaSUrl + "/api/Crud/GetDowTable" + tableParameter;
            string error = string.Empty;

            Dictionary<string, string> head = new Dictionary<string, string>();
            head.Add("Authorization", TDConfig.LoginToken);

            // The reply string alone does not tell a transport failure apart, so the callback
            // copies the failure message into the captured error variable, and the check below
            // depends on it. This callback also logs the message together with the failing URL.
            string returnStr = SimpleHttpHelper.SyncGetRequest(url, null, false, 20000, true, null, contentType, head, null, httpError =>
            {
                error = httpError.ErrorMessage;
                _ErrorLog.Insert(error + "\r\n error url:" + httpError.Url);
            });
            if (!error.IsNullOrTrimEmpty())
            {
                // errroTimes counts failed attempts for the current page: the first failure makes
                // it 1 and retries, the second makes it 2 and retries, and the third makes it 3
                // and falls through. That gives three requests at most per page.
                errroTimes = errroTimes + 1;
                if (errroTimes < 3)
                {
                    // The retry passes the same lastId and the same list, so the same page is
                    // requested again and nothing is skipped.
                    return GetDowTable(tableName, ref allList, lastId, contentType, errroTimes);
                }

                // Once no retry is left, this failure result is returned. Rows an earlier retry
                // added to allList stay in the list.
                return new APIRslt<EntityItem<T>> { isSucceed = false, message = error };
            }
            if (returnStr.IsNullOrTrimEmpty())
                return new APIRslt<EntityItem<T>> { isSucceed = false, message = "返回消息为空" };
            APIRslt<EntityItem<T>> rslt = null;
            try
            {
                // The reply is one JSON envelope whose entity holds the page rows, the total count
                // and the next cursor. A body that cannot be parsed returns the parser's message
                // without logging it.
                rslt = JsonConvert.DeserializeObject<APIRslt<EntityItem<T>>>(returnStr);
            }
            catch (Exception ex)
            {
                return new APIRslt<EntityItem<T>> { isSucceed = false, message = ex.Message };
            }
            if (rslt == null)
            {
                // A body holding the JSON literal null deserializes to null without throwing. It
                // is logged with the raw reply so the server output can be inspected.
                _ErrorLog.Insert("解析返回消息错误：\r\n返回消息:" + returnStr);
                return new APIRslt<EntityItem<T>> { isSucceed = false, message = "解析返回消息错误" };
            }
            if (!rslt.isSucceed)
            {
                return new APIRslt<EntityItem<T>>
                {
                    isSucceed = false,
                    message = rslt.message.IsNullOrTrimEmpty() ? "下载数据出错" : "下载数据出错\r\n" + rslt.message
                };
            }
            // A successful envelope with no entity counts as a failure. The generic "no data" text
            // appears only when the server gave no message.
            if (rslt.entity == null)
            {
                return new APIRslt<EntityItem<T>>
                {
                    isSucceed = false,
                    message = rslt.message.IsNullOrTrimEmpty() ? "没有数据可供下载" : "下载数据出错\r\n" + rslt.message
                };
            }
            // The rows go into the caller's list before the count check. Because the list is
            // passed by ref through every recursive call, it builds up the rows of all pages.
            allList.AddRange(rslt.entity.data);
            // The cursor comes from the response rather than being computed locally. The next page
            // request sends this parsed value.
            ConvertHelper.TryParseInt(rslt.entity.lastId.ToString(), out lastId);

            recordCount = rslt.entity.count;
            // Paging stops once the collected rows reach the server's total. Example: with count
            // 250 and pages of 100 rows, the list holds 100, then 200, then 250, so three requests
            // are made. The comparison uses the whole list, so rows the caller had in it
            // beforehand also count toward the total.
            if (allList.Count < recordCount)
            {
                // errroTimes is not passed here, so it starts again at 0 and each page gets its
                // own three attempts. contentType is not passed either, so the next page uses the
                // default.
                APIRslt<EntityItem<T>> nextRslt = GetDowTable(tableName, ref allList, lastId);
                // The first failing later page ends the download with its own failure result. Rows
                // from the pages before it stay in allList.
                if (!nextRslt.isSucceed)
                    return nextRslt;
            }

            // When every page succeeds, the result of the first page is returned. The rows from
            // all pages are in allList.
            return rslt;
        }

        /// <summary>
        /// 根据会卡号返回对象
        /// </summary>
        /// <param name="cardID"></param>
        /// <param name="mbMobilePhoneRight4"></param>
        /// <param name="contentType"></param>
        /// <returns></returns>
        public APIRslt<TDMbTypeInfoCard> GetOneMbInfo(string cardID, string mbMobilePhoneRight4="", string contentType = "application/json")
        {
            // mbMobilePhoneRight4 defaults to an empty string, so the query still carries the
            // phone key with an empty value when no digits are given.
            string mbTypeInfoParameter = "?CradNo=" + cardID + "&phone=" + mbMobilePhoneRight4;
            string url = TDConfig.SaaSUrl + "/api/MbInfo/GetMBByNo" + mbTypeInfoParameter;
            string error = string.Empty;

            Dictionary<string, string> head = new Dictionary<string, string>();
            head.Add("Authorization", TDConfig.LoginToken);

            // Only the URL is logged here, not the error message. The message reaches the caller
            // through error.
            string returnStr = SimpleHttpHelper.SyncGetRequest(url, null, false, 20000, true, null, contentType, head, null, httpError =>
            {
                error = httpError.ErrorMessage;
                _ErrorLog.Insert("error url:" + httpError.Url);
            });
            // The checks run from the outermost failure inward: transport error, empty body,
            // unparsable envelope, null envelope, server-reported failure, missing entity, then
            // unparsable entity. The first one that matches decides the message.
            if (!error.IsNullOrTrimEmpty())
                return new APIRslt<TDMbTypeInfoCard>().BizErrorRslt(error, null);
            if (returnStr.IsNullOrTrimEmpty())
                return new APIRslt<TDMbTypeInfoCard>().BizErrorRslt("返回消息为空", null);
            APIRslt<string> rslt = null;
            TDMbTypeInfoCard mbTypeInfoCard;
            try
            {
                // The envelope's entity is read as a plain string that itself holds JSON, so the
                // member object needs a second deserialization below.
                rslt = JsonConvert.DeserializeObject<APIRslt<string>>(returnStr);
            }
            catch (Exception ex)
            {
                return new APIRslt<TDMbTypeInfoCard>().BizErrorRslt(ex.Message, null);
            }
            // Reached when the body is the JSON literal null. The raw reply is logged before the
            // failure is returned.
            if (rslt == null)
            {
                _ErrorLog.Insert("解析返回消息错误：\r\n返回消息:" + returnStr);
                return new APIRslt<TDMbTypeInfoCard>().BizErrorRslt("解析返回消息错误", null);
            }
            if (!rslt.isSucceed)
            {
                // The server's message is shown after a fixed prefix when present. Otherwise a
                // generic retrieval error is used.
                return new APIRslt<TDMbTypeInfoCard>().BizErrorRslt(
                    rslt.message.IsNullOrTrimEmpty() ? "获取会员信息出错" : "获取会员信息\r\n" + rslt.message, null);
            }
            if (rslt.entity == null)
            {
                // Without a server message, the failure text names the requested card number as
                // not existing.
                return new APIRslt<TDMbTypeInfoCard>().BizErrorRslt(
                    rslt.message.IsNullOrTrimEmpty() ? ("会员卡[" + cardID + "]不存在") : "获取会员信息\r\n" + rslt.message, null);
            }
            try
            {
                // This is the second parse, turning the entity string into the member card object.
                // Malformed inner JSON returns the parser's message as the failure.
                mbTypeInfoCard = JsonConvert.DeserializeObject<TDMbTypeInfoCard>(rslt.entity);
            }
            catch(Exception ex)
            {
                return new APIRslt<TDMbTypeInfoCard>().BizErrorRslt(ex.Message, null);
            }
            // Success carries no message, only the parsed member card.
            return new APIRslt<TDMbTypeInfoCard>().BizSuccessRslt(null, mbTypeInfoCard);
        }


        /// <summary>
        /// 根据会员编号返回对象
        /// </summary>
        /// <param name="mbNo"></param>
        /// <param name="contentType"></param>
        /// <returns></returns>
        public APIRslt<TDMbTypeInfoCard> GetOneMbInfoByMbNo(string mbNo, string contentType = "application/json")
        {
            // Works like the card-number lookup but queries by member number on a different
            // endpoint. All the failure checks and the two-stage parse are the same.
            string mbTypeInfoParameter = "?MbNo=" + mbNo;
            string url = TDConfig.SaaSUrl + "/api/MbInfo/GetMBByMbNo" + mbTypeInfoParameter;
            string error = string.Empty;

            Dictionary<string, string> head = new Dictionary<string, string>();
            head.Add("Authorization", TDConfig.LoginToken);

            string returnStr = SimpleHttpHelper.SyncGetRequest(url, null, false, 20000, true, null, contentType, head, null, httpError =>
            {
                error = httpError.ErrorMessage;
                _ErrorLog.Insert("error url:" + httpError.Url);
            });
            if (!error.IsNullOrTrimEmpty())
                return new APIRslt<TDMbTypeInfoCard>().BizErrorRslt(error, null);
            if (returnStr.IsNullOrTrimEmpty())
                return new APIRslt<TDMbTypeInfoCard>().BizErrorRslt("返回消息为空", null);
            APIRslt<string> rslt = null;
            TDMbTypeInfoCard mbTypeInfoCard;
            try
            {
                rslt = JsonConvert.DeserializeObject<APIRslt<string>>(returnStr);
            }
            catch (Exception ex)
            {
                return new APIRslt<TDMbTypeInfoCard>().BizErrorRslt(ex.Message, null);
            }
            if (rslt == null)
            {
                _ErrorLog.Insert("解析返回消息错误：\r\n返回消息:" + returnStr);
                return new APIRslt<TDMbTypeInfoCard>().BizErrorRslt("解析返回消息错误", null);
            }
            if (!rslt.isSucceed)
            {
                return new APIRslt<TDMbTypeInfoCard>().BizErrorRslt(
                    rslt.message.IsNullOrTrimEmpty() ? "获取会员信息出错" : "获取会员信息\r\n" + rslt.message, null);
            }
            if (rslt.entity == null)
            {
                return new APIRslt<TDMbTypeInfoCard>().BizErrorRslt(
                    rslt.message.IsNullOrTrimEmpty() ? ("会员卡[" + mbNo + "]不存在") : "获取会员信息\r\n" + rslt.message, null);
            }
            try
            {
                // The entity string is parsed into a single member card, as in the card-number
                // lookup.
                mbTypeInfoCard = JsonConvert.DeserializeObject<TDMbTypeInfoCard>(rslt.entity);
            }
            catch (Exception ex)
            {
                return new APIRslt<TDMbTypeInfoCard>().BizErrorRslt(ex.Message, null);
            }
            return new APIRslt<TDMbTypeInfoCard>().BizSuccessRslt(null, mbTypeInfoCard);
        }

        /// <summary>
        ///  根据会手机号返回对象
        /// </summary>
        /// <param name="phone"></param>
        /// <param name="isYorN"></param>
        /// <param name="contentType"></param>
        /// <returns></returns>
        public APIRslt<List<TDMbTypeInfoCard>> GetMbByPhone(string phone, string isYorN = "", string contentType = "application/json")
        {
            // Both values go into the query as given. isYorN defaults to an empty string and is
            // passed through without any check.
            string mbTypeInfoParameter = "?phone=" + phone + "&IsYorN=" + isYorN;
            string url = TDConfig.SaaSUrl + "/api/MbInfo/GetMbByPhone" + mbTypeInfoParameter;
            string error = string.Empty;
            Dictionary<string, string> head = new Dictionary<string, string>();
            head.Add("Authorization", TDConfig.LoginToken);
            string returnStr = SimpleHttpHelper.SyncGetRequest(url, null, false, 20000, true, null, contentType, head, null, httpError =>
            {
                error = httpError.ErrorMessage;
                _ErrorLog.Insert("error url:" + httpError.Url);
            });
            if (!error.IsNullOrTrimEmpty())
                return new APIRslt<List<TDMbTypeInfoCard>>().BizErrorRslt(error, null);
            if (returnStr.IsNullOrTrimEmpty())
                return new APIRslt<List<TDMbTypeInfoCard>>().BizErrorRslt("返回消息为空", null);
            APIRslt<string> rslt = null;
            List<TDMbTypeInfoCard> mbLists;
            try
            {
                rslt = JsonConvert.DeserializeObject<APIRslt<string>>(returnStr);
            }
            catch (Exception ex)
            {
                return new APIRslt<List<TDMbTypeInfoCard>>().BizErrorRslt(ex.Message, null);
            }
            if (rslt == null)
            {
                _ErrorLog.Insert("解析返回消息错误：\r\n返回消息:" + returnStr);
                return new APIRslt<List<TDMbTypeInfoCard>>().BizErrorRslt("解析返回消息错误", null);
            }
            if (!rslt.isSucceed)
            {
                return new APIRslt<List<TDMbTypeInfoCard>>().BizErrorRslt(
                    rslt.message.IsNullOrTrimEmpty() ? "获取会员信息出错" : "获取会员信息\r\n" + rslt.message, null);
            }
            if (rslt.entity == null)
            {
                // A phone search can match several members, so the not-found text names no
                // identifier.
                return new APIRslt<List<TDMbTypeInfoCard>>().BizErrorRslt(
                    rslt.message.IsNullOrTrimEmpty() ? ("会员卡不存在") : "获取会员信息\r\n" + rslt.message, null);
            }
            try
            {
                // The entity string is parsed as a JSON array. If the server sends an empty array,
                // the result is a success holding an empty list, not a failure.
                mbLists = JsonConvert.DeserializeObject<List<TDMbTypeInfoCard>>(rslt.entity);
            }
            catch (Exception ex)
            {
                return new APIRslt<List<TDMbTypeInfoCard>>().BizErrorRslt(ex.Message, null);
            }
            return new APIRslt<List<TDMbTypeInfoCard>>().BizSuccessRslt(null, mbLists);
        }

        /// <summary>
        /// 根据会员Id返回对象
        /// </summary>
        /// <param name="tId"></param>
        /// <param name="contentType"></param>
        /// <returns></returns>
        public APIRslt<TDMbTypeInfoCard> GetOneMbInfoByMbInfoTId(string tId, string contentType = "application/json")
        {
            // The member id is sent as a string. It is not parsed or checked before the request.
            string sParameter = "?Tid=" + tId;
            string url = TDConfig.SaaSUrl + "/api/MbInfo/GetMbInfoById" + sParameter;
            string error = string.Empty;

            Dictionary<string, string> head = new Dictionary<string, string>();
            head.Add("Authorization", TDConfig.LoginToken);

            string returnStr = SimpleHttpHelper.SyncGetRequest(url, null, false, 20000, true, null, contentType, head, null, httpError =>
            {
                error = httpError.ErrorMessage;
                _ErrorLog.Insert("error url:" + httpError.Url);
            });
            if (!error.IsNullOrTrimEmpty())
                return new APIRslt<TDMbTypeInfoCard>().BizErrorRslt(error, null);
            if (returnStr.IsNullOrTrimEmpty())
                return new APIRslt<TDMbTypeInfoCard>().BizErrorRslt("返回消息为空", null);
            APIRslt<string> rslt = null;
            TDMbTypeInfoCard mb;
            try
            {
                rslt = JsonConvert.DeserializeObject<APIRslt<string>>(returnStr);
            }
            catch (Exception ex)
            {
                return new APIRslt<TDMbTypeInfoCard>().BizErrorRslt(ex.Message, null);
            }
            if (rslt == null)
            {
                _ErrorLog.Insert("解析返回消息错误：\r\n返回消息:" + returnStr);
                return new APIRslt<TDMbTypeInfoCard>().BizErrorRslt("解析返回消息错误", null);
            }
            if (!rslt.isSucceed)
            {
                return new APIRslt<TDMbTypeInfoCard>().BizErrorRslt(
                    rslt.message.IsNullOrTrimEmpty() ? "获取会员信息出错" : "获取会员信息\r\n" + rslt.message, null);
            }
            if (rslt.entity == null)
            {
                return new APIRslt<TDMbTypeInfoCard>().BizErrorRslt(
                    rslt.message.IsNullOrTrimEmpty() ? ("会员卡[" + tId + "]不存在") : "获取会员信息\r\n" + rslt.message, null);
            }
            try
            {
                // The entity string is parsed into one member card, following the same two-stage
                // pattern as the other lookups.
                mb = JsonConvert.DeserializeObject<TDMbTypeInfoCard>(rslt.entity);
            }
            catch (Exception ex)
            {
                return new APIRslt<TDMbTypeInfoCard>().BizErrorRslt(ex.Message, null);
            }
            return new APIRslt<TDMbTypeInfoCard>().BizSuccessRslt(null, mb);
        }

        /// <summary>
        /// 获取会员列表
        /// </summary>
        /// <param name="searchStr"></param>
        /// <param name="contentType"></param>
        /// <returns></returns>
        public APIRslt<List<TDMbInfo>> GetMbInfoList(string searchStr, string contentType = "application/json")
        {
            // The request is fixed to the first page of 50 records with LcMbView set to 0, so no
            // more than 50 members are considered. searchStr must not be null, because Trim is
            // called on it.
            string parameter = string.Format("?page={0}&perPage={1}&phone={2}&LcMbView={3}", 1, 50, searchStr.Trim(), 0);
            string url = TDConfig.SaaSUrl + "/api/MbInfo/GetMbInfoList" + parameter;
            string error = string.Empty;

            Dictionary<string, string> head = new Dictionary<string, string>();
            head.Add("Authorization", TDConfig.LoginToken);

            string returnStr = SimpleHttpHelper.SyncGetRequest(url, null, false, 20000, true, null, contentType, head, null, httpError =>
            {
                error = httpError.ErrorMessage;
                _ErrorLog.Insert("error url:" + httpError.Url);
            });
            if (!error.IsNullOrTrimEmpty())
                return new APIRslt<List<TDMbInfo>>().BizErrorRslt(error, null);
            if (returnStr.IsNullOrTrimEmpty())
                return new APIRslt<List<TDMbInfo>>().BizErrorRslt("返回消息为空", null);
            APIRslt<EntityItem<TDMbInfo>> rslt = null;

            try
            {
                // Unlike the single-member lookups, the envelope is parsed in one step into a
                // paged entity, so no second parse is needed.
                rslt = JsonConvert.DeserializeObject<APIRslt<EntityItem<TDMbInfo>>>(returnStr);
            }
            catch (Exception ex)
            {
                return new APIRslt<List<TDMbInfo>>().BizErrorRslt(ex.Message, null);
            }
            if (rslt == null)
            {
                _ErrorLog.Insert("解析返回消息错误：\r\n返回消息:" + returnStr);
                return new APIRslt<List<TDMbInfo>>().BizErrorRslt("解析返回消息错误", null);
            }
            if (!rslt.isSucceed)
            {
                return new APIRslt<List<TDMbInfo>>().BizErrorRslt(
                    rslt.message.IsNullOrTrimEmpty() ? "获取会员信息出错" : "获取会员信息\r\n" + rslt.message, null);
            }
            if (rslt.entity == null)
            {
                return new APIRslt<List<TDMbInfo>>().BizErrorRslt(
                    rslt.message.IsNullOrTrimEmpty() ? ("会员卡[" + searchStr + "]不存在") : "获取会员信息\r\n" + rslt.message, null);
            }
            // Only members with a non-empty card number are returned. Example: if 50 members come
            // back and 12 have no card number, the list holds 38.
            var mbInfos = rslt.entity.data.Where(p => !p.MbCardNo.IsNullOrEmpty()).ToList();
            return new APIRslt<List<TDMbInfo>>().BizSuccessRslt(null, mbInfos);
        }

        /// <summary>
        /// 申请发卡
        /// </summary>
        /// <param name="mbNo"></param>
        /// <param name="mbCardNo"></param>
        /// <param name="contentType"></param>
        /// <returns></returns>
        public APIRslt<string> AddmbCardFK(string mbNo, string mbCardNo, string contentType = "application/json")
        {
            // Card issuing is requested with a GET carrying both numbers in the query string.
            string parameter = string.Format("?mbNo={0}&mbCardNo={1}", mbNo, mbCardNo);
            string url = TDConfig.SaaSUrl + "/api/MbInfo/AddmbCardFK" + parameter;
            string error = string.Empty;

            Dictionary<string, string> head = new Dictionary<string, string>();
            head.Add("Authorization", TDConfig.LoginToken);

            string returnStr = SimpleHttpHelper.SyncGetRequest(url, null, false, 20000, true, null, contentType, head, null, httpError =>
            {
                error = httpError.ErrorMessage;
                _ErrorLog.Insert("error url:" + httpError.Url);
            });
            if (!error.IsNullOrTrimEmpty())
                return new APIRslt<string>().BizErrorRslt(error, null);
            if (returnStr.IsNullOrTrimEmpty())
                return new APIRslt<string>().BizErrorRslt("返回消息为空", null);
            APIRslt<EntityItem<TDMbInfo>> rslt = null;

            try
            {
                // The reply is parsed as a paged member envelope, but only its success flag is
                // used afterwards.
                rslt = JsonConvert.DeserializeObject<APIRslt<EntityItem<TDMbInfo>>>(returnStr);
            }
            catch (Exception ex)
            {
                return new APIRslt<string>().BizErrorRslt(ex.Message, null);
            }
            if (rslt == null)
            {
                _ErrorLog.Insert("解析返回消息错误：\r\n返回消息:" + returnStr);
                return new APIRslt<string>().BizErrorRslt("解析返回消息错误", null);
            }
            if (!rslt.isSucceed)
            {
                // The server's message is passed on unchanged here, with no prefix. The fixed text
                // is used only when the server's message is empty.
                return new APIRslt<string>().BizErrorRslt(
                    rslt.message.IsNullOrTrimEmpty() ? "发卡出错" : rslt.message, null);
            }
            // On success no entity is returned, so callers learn only that issuing succeeded.
            return new APIRslt<string>().BizSuccessRslt(null, null);
        }

        /// <summary>
        /// 上传会员信息
        /// </summary>
        /// <param name="mbInfo"></param>
        /// <returns></returns>
        public APIRslt<string> UpdateMbInfo(TDMbInfo mbInfo)
        {
            // The upload uses a POST with a JSON body instead of query parameters. The timeout
            // argument differs from the GET methods above.
            string url = TDConfig.SaaSUrl + "/api/MbInfo/AddMbInfo";

            // The whole member object is serialized with Json.NET's default settings, so every
            // public property is sent.
            string mbInfoJson = JsonConvert.SerializeObject(mbInfo);
            string error = string.Empty;
            Dictionary<string, string> head = new Dictionary<string, string>();
            head.Add("Authorization", TDConfig.LoginToken);
            string returnStr = SimpleHttpHelper.SyncPostStringRequest(url, mbInfoJson, "application/json",
                head, null, false, 6000, false, null, null, null, httpError =>
                {
                    error = httpError.ErrorMessage;
                    _ErrorLog.Insert("error url:" + httpError.Url);
                });
            if (!error.IsNullOrTrimEmpty())
                return new APIRslt<string>().BizErrorRslt(error, null);
            if (returnStr.IsNullOrTrimEmpty())
                return new APIRslt<string>().BizErrorRslt("返回消息为空", null);
            APIRslt<string> rslt = null;

            try
            {
                rslt = JsonConvert.DeserializeObject<APIRslt<string>>(returnStr);
            }
            catch (Exception ex)
            {
                return new APIRslt<string>().BizErrorRslt(ex.Message, null);
            }
            if (rslt == null)
            {
                _ErrorLog.Insert("解析返回消息错误：\r\n返回消息:" + returnStr);
                return new APIRslt<string>().BizErrorRslt("解析返回消息错误", null);
            }
            if (!rslt.isSucceed)
            {
                // The rejected JSON body is logged next to the server's message so the failing
                // upload can be traced.
                _ErrorLog.Insert("修改会员信息出错：\r\n" + rslt.message + "\r\n上传Json:" + mbInfoJson);
                return new APIRslt<string>().BizErrorRslt(rslt.message, null);
            }
            // On success the server's own envelope is returned unchanged, including any message or
            // entity it carried.
            return rslt;
        }

        /// <summary>
        /// 上传交易流水--新交易模式上传
        /// </summary>
        /// <param name="upLoadData"></param>
        /// <returns></returns>
        public APIRslt<string> UploadSaaSTranPay(object upLoadData)
        {
            // upLoadData is typed as object, so any shape is serialized as-is. The server decides
            // whether the body is valid.
            string jsonData = JsonConvert.SerializeObject(upLoadData);
            string url = TDConfig.SaaSUrl + "/api/UpPayRecord/UpPayRecord";
            string error = string.Empty;
            Dictionary<string, string> head = new Dictionary<string, string>();
            head.Add("Authorization", TDConfig.LoginToken);
            string returnStr = SimpleHttpHelper.SyncPostStringRequest(url, jsonData, "application/json",
                head, null, false, 6000, false, null, null, null, httpError =>
                {
                    error = httpError.ErrorMessage;
                    _ErrorLog.Insert("error url:" + httpError.Url);
                });
            if (!error.IsNullOrTrimEmpty())
                return new APIRslt<string>().BizErrorRslt(error, null);
            if (returnStr.IsNullOrTrimEmpty())
                return new APIRslt<string>().BizErrorRslt("返回消息为空", null);
            APIRslt<string> rslt = null;

            try
            {
                rslt = JsonConvert.DeserializeObject<APIRslt<string>>(returnStr);
            }
            catch (Exception ex)
            {
                return new APIRslt<string>().BizErrorRslt(ex.Message, null);
            }
            if (rslt == null)
            {
                _ErrorLog.Insert("解析返回消息错误：\r\n返回消息:" + returnStr);
                return new APIRslt<string>().BizErrorRslt("解析返回消息错误", null);
            }
            if (!rslt.isSucceed)
            {
                _ErrorLog.Insert("上传交易信息出错：\r\n" + rslt.message + "\r\n上传Json:" + jsonData);
                // The caller gets a fixed upload-error prefix followed by the server's message.
                // The log entry also holds the JSON that was sent.
                return new APIRslt<string>().BizErrorRslt("上传交易信息出错\r\n" + rslt.message, null);
            }
            return rslt;
        }

        /// <summary>
        /// 上传班次信息
        /// </summary>
        /// <param name="shift"></param>
        /// <returns></returns>
        public APIRslt<string> UploadSaaSShift(TDPosShift shift)
        {
            // The shift object is serialized whole and posted as the request body.
            string jsonData = JsonConvert.SerializeObject(shift);
            string url = TDConfig.SaaSUrl + "/api/Shift/upShift";
            string error = string.Empty;
            Dictionary<string, string> head = new Dictionary<string, string>();
            head.Add("Authorization", TDConfig.LoginToken);
            string returnStr = SimpleHttpHelper.SyncPostStringRequest(url, jsonData, "application/json",
                head, null, false, 6000, false, null, null, null, httpError =>
                {
                    error = httpError.ErrorMessage;
                    _ErrorLog.Insert("error url:" + httpError.Url);
                });
            if (!error.IsNullOrTrimEmpty())
                return new APIRslt<string>().BizErrorRslt(error, null);
            if (returnStr.IsNullOrTrimEmpty())
                return new APIRslt<string>().BizErrorRslt("返回消息为空", null);
            APIRslt<string> rslt = null;

            try
            {
                rslt = JsonConvert.DeserializeObject<APIRslt<string>>(returnStr);
            }
            catch (Exception ex)
            {
                return new APIRslt<string>().BizErrorRslt(ex.Message, null);
            }
            if (rslt == null)
            {
                _ErrorLog.Insert("解析返回消息错误：\r\n返回消息:" + returnStr);
                return new APIRslt<string>().BizErrorRslt("解析返回消息错误", null);
            }
            if (!rslt.isSucceed)
            {
                // A failed upload is logged with the shift JSON before the prefixed failure is
                // returned.
                _ErrorLog.Insert("上传班别信息出错：\r\n" + rslt.message + "\r\n上传Json:" + jsonData);
                return new APIRslt<string>().BizErrorRslt("上传班别信息出错\r\n" + rslt.message, null);
            }
            // On success the server's own envelope is returned unchanged.
            return rslt;
        }

        /// <summary>
        /// 上传会员卡流水及日志
        /// </summary>
        /// <param name="cardFlowList"></param>
        /// <param name="logList"></param>
        /// <returns></returns>
        public APIRslt<string> UploadMbCardFlowAndLogList(List<TDMbCardFlow> cardFlowList, List<TDMbLog> logList)
        {
            // The anonymous object's property names become the JSON keys, so renaming them changes
            // the request body. Both lists go in one request.
            string jsonData = JsonConvert.SerializeObject(new { MbCardFlowList = cardFlowList, MbLogList = logList });
            string url = TDConfig.SaaSUrl + "/api/v2/MbInfo/MbTranFlow";
            string error = string.Empty;
            Dictionary<string, string> head = new Dictionary<string, string>();
            head.Add("Authorization", TDConfig.LoginToken);
            // Both lists travel in this one POST, so there is no partial upload from the client
            // side.
            string returnStr = SimpleHttpHelper.SyncPostStringRequest(url, jsonData, "application/json",
             head, null, false, 6000, false, null, null, null, httpError =>
             {
                 error = httpError.ErrorMessage;
                 _ErrorLog.Insert("error url:" + httpError.Url);
             });
            if (!error.IsNullOrTrimEmpty())
                return new APIRslt<string>().BizErrorRslt(error, null);
            if (returnStr.IsNullOrTrimEmpty())
                return new APIRslt<string>().BizErrorRslt("返回消息为空", null);
            APIRslt<string> rslt = null;

            try
            {
                rslt = JsonConvert.DeserializeObject<APIRslt<string>>(returnStr);
            }
            catch (Exception ex)
            {
                return new APIRslt<string>().BizErrorRslt(ex.Message, null);
            }
            if (rslt == null)
            {
                _ErrorLog.Insert("解析返回消息错误：\r\n返回消息:" + returnStr);
                return new APIRslt<string>().BizErrorRslt("解析返回消息错误", null);
            }
            if (!rslt.isSucceed)
            {
                // On failure, the combined JSON of both lists is logged along with the server's
                // message.
                _ErrorLog.Insert("上传会员交易出错：\r\n" + rslt.message + "\r\n上传Json:" + jsonData);
                return new APIRslt<string>().BizErrorRslt("上传会员交易出错\r\n" + rslt.message, null);
            }
            return rslt;
        }

        /// <summary>
        /// 获取门店信息
        /// </summary>
        /// <param name="contentType"></param>
        /// <returns></returns>
        public APIRslt<TDWarehouseInfo> GetWarehouseInfo(string contentType = "application/json")
        {
            // The store lookup takes no query parameters. The server picks the store from the
            // Authorization token or the endpoint alone.
            string url = TDConfig.SaaSUrl + "/api/WareHouse/GetWareHouse";
            string error = string.Empty;

            Dictionary<string, string> head = new Dictionary<string, string>();
            head.Add("Authorization", TDConfig.LoginToken);

            string returnStr = SimpleHttpHelper.SyncGetRequest(url, null, false, 20000, true, null, contentType, head, null, httpError =>
            {
                error = httpError.ErrorMessage;
                _ErrorLog.Insert("error url:" + httpError.Url);
            });
            if (!error.IsNullOrTrimEmpty())
                return new APIRslt<TDWarehouseInfo>().BizErrorRslt(error, null);
            if (returnStr.IsNullOrTrimEmpty())
                return new APIRslt<TDWarehouseInfo>().BizErrorRslt("返回消息为空", null);
            APIRslt<TDWarehouseInfo> rslt = null;


            try
            {
                // The store object is deserialized directly inside the envelope, so there is one
                // parse and no string entity.
                rslt = JsonConvert.DeserializeObject<APIRslt<TDWarehouseInfo>>(returnStr);
            }
            catch (Exception ex)
            {
                return new APIRslt<TDWarehouseInfo>().BizErrorRslt(ex.Message, null);
            }
            if (rslt == null)
            {
                // The log entry carries a store-lookup prefix, unlike the other null-result logs,
                // so these cases can be told apart.
                _ErrorLog.Insert("获取门店信息--解析返回消息错误：\r\n返回消息:" + returnStr);
                return new APIRslt<TDWarehouseInfo>().BizErrorRslt("解析返回消息错误", null);
            }
            if (!rslt.isSucceed)
            {
                return new APIRslt<TDWarehouseInfo>().BizErrorRslt(
                    rslt.message.IsNullOrTrimEmpty() ? "获取门店信息出错" : "获取门店信息\r\n" + rslt.message, null);
            }
            if (rslt.entity == null)
            {
                return new APIRslt<TDWarehouseInfo>().BizErrorRslt(
                    rslt.message.IsNullOrTrimEmpty() ? ("门店信息不存在") : "获取门店信息\r\n" + rslt.message, null);
            }
            // On success the parsed envelope is returned unchanged, with the store in its entity.
            return rslt;
        }
    }
}
