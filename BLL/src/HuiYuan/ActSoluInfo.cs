/*
 * Business layer for solutions, which are stored as master rows and detail rows. Masters and
 * details are downloaded separately, from tbl_soluMaster and tbl_soluDetail, so each download
 * succeeds or fails on its own and a caller needing both must run both. Both lookups pass the
 * fixed code SLMbA together with the solution number: one returns a single master, the other its
 * detail list.
 */
using CL.BaseModel;
using JalriTia.Extension;
using Models;
using Models.HuiYuan;
using System;
using System.Collections.Generic;
using System.Linq;
using MELMEMEX.Common.Client;

namespace BLL.HuiYuan
{
    public class ActSoluInfo : ActBase
    {
        DAL.HuiYuan.DalSoluInfo dal = new DAL.HuiYuan.DalSoluInfo();

        /// <summary>
        /// 下载方案主体
        /// </summary>
        /// <returns></returns>
        public Rslt<string> DownloadMaster()
        {
            List<TDSoluMaster> datas = new List<TDSoluMaster>();
            // The download helper fills datas through ref. Only its success flag and message are
            // read here.
            APIRslt<EntityItem<TDSoluMaster>> rslt = base.GetDowTable<TDSoluMaster>("tbl_soluMaster", ref datas);
            if (!rslt.isSucceed)
            {
                return new Rslt<string>().BizErrorRslt(rslt.message);
            }

            // A DAL failure becomes an error result carrying the DAL's message.
            var resultEntity = dal.DownLoadSoluMaster(datas);

            if (resultEntity.BizCode != (int)Models.SysEnums.OperationResult.Success)
            {
                return new Rslt<string>().BizErrorRslt(resultEntity.Message);
            }

            return new Rslt<string>().BizSuccessRslt();
        }

        /// <summary>
        ///下载方案明细
        /// </summary>
        /// <returns></returns>
        public Rslt<string> DownloadDetail()
        {
            List<TDSoluDetail> datas = new List<TDSoluDetail>();
            APIRslt<EntityItem<TDSoluDetail>> rslt = base.GetDowTable<TDSoluDetail>("tbl_soluDetail", ref datas);
            if (!rslt.isSucceed)
            {
                return new Rslt<string>().BizErrorRslt(rslt.message);
            }

            // Details are stored independently of masters, so a failure here does not undo an
            // earlier master download.
            var resultEntity = dal.DownLoadSoluDetail(datas);

            if (resultEntity.BizCode != (int)Models.SysEnums.OperationResult.Success)
            {
                return new Rslt<string>().BizErrorRslt(resultEntity.Message);
            }

            return new Rslt<string>().BizSuccessRslt();
        }

        /// <summary>
        /// 依据方案编号，
        /// </summary>
        /// <param name="soluNo"></param>
        /// <returns></returns>
        public Rslt<TDSoluMaster> GetOneMasterForMbAdd(string soluNo)
        {
            // An empty number is refused before querying. If several masters match, only the first
            // is returned.
            if (soluNo.IsNullOrEmpty())
            {
                return new Rslt<TDSoluMaster>().BizErrorRslt("编号不可为空");
            }

            // The fixed first argument SLMbA is the same one GetDetailListMbAdd passes, so the
            // master and its details are looked up under one code.
            var getDataRslt = dal.GetOneSoluMasterByNo("SLMbA", soluNo);

            if (!getDataRslt.IsDefaultBizSuccess)
            {
                return new Rslt<TDSoluMaster>().BizErrorRslt(getDataRslt.Message);
            }

            if (getDataRslt.Data.Count < 1)
            {
                return new Rslt<TDSoluMaster>().BizErrorRslt("方案[" + soluNo + "]不存在");
            }

            return new Rslt<TDSoluMaster>().BizSuccessRslt(data: getDataRslt.Data[0]);
        }

        /// <summary>
        /// 依据方案编号，
        /// </summary>
        /// <param name="soluNo"></param>
        /// <returns></returns>
        public Rslt<List<TDSoluDetail>> GetDetailListMbAdd(string soluNo)
        {
            if (soluNo.IsNullOrEmpty())
            {
                return new Rslt<List<TDSoluDetail>>().BizErrorRslt("编号不可为空");
            }

            var getDataRslt = dal.GetSoluDetailListByNo("SLMbA", soluNo);

            if (!getDataRslt.IsDefaultBizSuccess)
            {
                return new Rslt<List<TDSoluDetail>>().BizErrorRslt(getDataRslt.Message);
            }

            // An empty detail list is reported as a missing solution rather than as an empty
            // success.
            if (getDataRslt.Data.Count < 1)
            {
                return new Rslt<List<TDSoluDetail>>().BizErrorRslt("方案[" + soluNo + "]不存在");
            }

            // On success the DAL result is returned as is, with every matching detail row.
            return getDataRslt;
        }
    }
}
