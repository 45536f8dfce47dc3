/*
 * Downloads the pm_spPrice table into local storage and reads all stored product prices back.
 * Saving happens only after the fetch succeeds, and each failure returns its step's message.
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
    /// 商品价格
    /// </summary>
    public class ActSpPrice : ActBase
    {
        DalSpPrice dal = new DalSpPrice();

        /// <summary>
        /// 下载数据
        /// </summary>
        /// <returns></returns>
        public Rslt<string> DownloadData()
        {
            List<TDSpPrice> tdItemList = new List<TDSpPrice>();

            var r1 = GetDowTable<TDSpPrice>("pm_spPrice", ref tdItemList);

            if (!r1.isSucceed)
            {
                return new Rslt<string>().BizErrorRslt(r1.message);
            }

            // The whole list is passed in one call, and only BizCode 1 counts as success.
            var r2 = dal.DownLoadItem(tdItemList);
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
        /// <returns></returns>
        public Rslt<List<TDSpPrice>> GetAll()
        {
            // Returns the data layer result unchanged, failures included.
            return dal.GetAll();
        }
        #endregion
    }
}
