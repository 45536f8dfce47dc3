/*
 * Downloads the ts_scInfo table into local storage and reads stored server settings back, either
 * one value by name or all rows.
 */
using CL.BaseModel;
using DAL.SaaSSystem;
using Models;
using Models.SaaSSystem;
using System.Collections.Generic;
using Tools;

namespace BLL.Sys
{
    /// <summary>
    /// 服务器信息
    /// </summary>
    public class ActScInfo : ActBase
    {
        DalScInfo dal = new DalScInfo();

        /// <summary>
        /// 下载数据
        /// </summary>
        /// <returns></returns>
        public Rslt<string> DownloadData()
        {
            List<TDScInfo> tdItemList = new List<TDScInfo>();

            var r1 = GetDowTable<TDScInfo>("ts_scInfo", ref tdItemList);

            if (!r1.isSucceed)
            {
                return new Rslt<string>().BizErrorRslt(r1.message);
            }

            // Rows are saved through DownLoadScInfo, and any BizCode other than 1 returns its
            // message.
            var r2 = dal.DownLoadScInfo(tdItemList);
            if (r2.BizCode != 1)
            {
                return new Rslt<string>().BizErrorRslt(r2.Message);
            }
            return new Rslt<string>().BizSuccessRslt();
        }

        #region 扩展方法
        /// <summary>
        /// 获取基础信息(本地中间表)
        /// </summary>
        /// <param name="pName"></param>
        /// <returns></returns>
        public string GetOneValue(string pName)
        {
            var r = dal.GetOneValue(pName);
            // A failed read becomes an empty string, so callers cannot tell a failure from an
            // empty stored value. On success Data is returned as is.
            if (r.BizCode != 1)
            {
                return "";
            } 
            return r.Data;
        }

        /// <summary>
        /// 获取小票服务配置
        /// </summary>
        /// <returns></returns>
        public Rslt<List<TDScInfo>> GetAll()
        {
            // Returns the data layer result unchanged.
            return dal.GetAll();
        }
        #endregion
    }
}
