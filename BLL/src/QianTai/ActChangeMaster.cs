/*
 * Downloads the pm_changemaster table and saves it locally. GetDowTable fills a list by ref, and
 * the data layer stores it only after that succeeds. A failure at either step returns its message
 * as a BizError result.
 */
using CL.BaseModel;
using DAL.QianTai;
using Models;
using Models.QianTai;
using System.Collections.Generic;
using Tools;
 
namespace BLL.QianTai
{
    /// <summary>
    /// 价格变动
    /// </summary>
    public class ActChangeMaster : ActBase
    {
        DalChangeMaster dal = new DalChangeMaster();

        /// <summary>
        /// 下载数据
        /// </summary>
        /// <returns></returns>
        public Rslt<string> DownloadData()
        { 
            List<TDChangeMaster> tdItemList = new List<TDChangeMaster>();

            var r1 = GetDowTable<TDChangeMaster>("pm_changemaster", ref tdItemList);

            if (!r1.isSucceed)
            {
                return new Rslt<string>().BizErrorRslt(r1.message);
            }

            // BizCode 1 is the only value treated as success here.
            var r2 = dal.DownLoadItem(tdItemList);
            if (r2.BizCode != 1)
            {
                return new Rslt<string>().BizErrorRslt(r2.Message);
            }
            return new Rslt<string>().BizSuccessRslt();
        }

    }
}
