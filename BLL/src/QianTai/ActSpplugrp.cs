/*
 * Downloads the pm_spplugrp product group table into local storage and reads it back whole, by
 * product number or by group number. DownloadData only saves after the fetch succeeds. The three
 * readers hand the data layer result back unchanged.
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
    /// 商品群组
    /// </summary>
    public class ActSpplugrp : ActBase
    {
        DalSpplugrp dal = new DalSpplugrp();

        /// <summary>
        /// 下载数据
        /// </summary>
        /// <returns></returns>
        public Rslt<string> DownloadData()
        {
            List<TDSpplugrp> tdItemList = new List<TDSpplugrp>();

            // GetDowTable fills tdItemList through ref. A failed result returns its message and
            // nothing is saved.
            var r1 = GetDowTable<TDSpplugrp>("pm_spplugrp", ref tdItemList);

            if (!r1.isSucceed)
            {
                return new Rslt<string>().BizErrorRslt(r1.message);
            }

            // Any BizCode other than 1 is reported as a failure.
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
        public Rslt<List<TDSpplugrp>> GetAll()
        {
            return dal.GetAll();
        }

        /// <summary>
        /// 获取基础信息(本地中间表)
        /// </summary>
        /// <param name="pluno"></param>
        /// <returns></returns>
        public Rslt<List<TDSpplugrp>> GetListByPluNo(string pluno)
        {
            // pluno is passed as given, with no check here for null or empty.
            return dal.GetListByPluNo(pluno);
        }

        /// <summary>
        /// 获取基础信息(本地中间表)
        /// </summary>
        /// <param name="grpno"></param>
        /// <returns></returns>
        public Rslt<List<TDSpplugrp>> GetListByGrpNo(string grpno)
        {
            return dal.GetListByGrpNo(grpno);
        }
        #endregion
    }
}
