/*
 * Pulls the pm_changedetail table into the local store and answers queries on the stored price
 * change details. DownloadData fills a list through GetDowTable, then hands the whole list to the
 * data layer. The read methods pass straight through and return the data layer result as it comes.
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
    /// 价格变动明细
    /// </summary>
    public class ActChangeDetail : ActBase
    {
        DalChangeDetail dal = new DalChangeDetail();

        /// <summary>
        /// 下载数据
        /// </summary>
        /// <returns></returns>
        public Rslt<string> DownloadData()
        {
            List<TDChangeDetail> tdItemList = new List<TDChangeDetail>();

            // GetDowTable fills tdItemList through ref, and the list is only handed on when the
            // returned result reports success.
            var r1 = GetDowTable<TDChangeDetail>("pm_changedetail", ref tdItemList);

            if (!r1.isSucceed)
            {
                return new Rslt<string>().BizErrorRslt(r1.message);
            }

            // Any BizCode other than 1 counts as a failure, and its message is passed up.
            var r2 = dal.DownLoadItem(tdItemList);
            if (r2.BizCode != 1)
            {
                return new Rslt<string>().BizErrorRslt(r2.Message);
            }
            return new Rslt<string>().BizSuccessRslt();
        }



        /// <summary>
        /// 获取价格变动表明细表
        /// </summary>
        /// <returns></returns>
        public Rslt<List<TDChangeDetail>> GetAll()
        {
            return dal.GetAll();
        }

        /// <summary>
        /// 获取价格变动表明细表
        /// </summary>
        /// <returns></returns>
        public Rslt<List<TDChangeDetail>> GetList(string productno = "", string priceType = "", string sheetNo = "")
        {
            // All three filters default to empty strings and are passed to the data layer
            // unchanged.
            return dal.GetList(productno,priceType, sheetNo);
        }

        /// <summary>
        /// 通过群组编码获取价格变动表明细表
        /// </summary>
        /// <returns></returns>
        public Rslt<List<TDChangeDetail>> GetListByGrpNo(string[] grpNo)
        {
            return dal.GetListByGrpNo(grpNo);
        }
    }
}
