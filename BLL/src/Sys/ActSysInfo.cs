/*
 * Downloads the ts_sysinfo table into local storage and lists stored system info, optionally
 * filtered by name.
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
    /// 系统信息
    /// </summary>
    public class ActSysInfo : ActBase
    {
        DalSysInfo dal = new DalSysInfo();

        /// <summary>
        /// 下载数据
        /// </summary>
        /// <returns></returns>
        public Rslt<string> DownloadData()
        {
            List<TDSysInfo> tdItemList = new List<TDSysInfo>();

            // GetDowTable fills tdItemList through ref. On failure its message is returned and
            // nothing is saved.
            var r1 = GetDowTable<TDSysInfo>("ts_sysinfo", ref tdItemList);

            if (!r1.isSucceed)
            {
                return new Rslt<string>().BizErrorRslt(r1.message);
            }

            // Only BizCode 1 counts as success.
            var r2 = dal.DownLoadItem(tdItemList);
            if (r2.BizCode != 1)
            {
                return new Rslt<string>().BizErrorRslt(r2.Message);
            }
            return new Rslt<string>().BizSuccessRslt();
        }


        /// <summary>
        /// 获取系统信息列表
        /// </summary>
        /// <param name="pName"></param>
        /// <returns></returns>
        public Rslt<List<TDSysInfo>> GetList(string pName = "")
        {
            // pName defaults to an empty string and goes to the data layer as given.
            return dal.GetList(pName);
        }

    }
}
