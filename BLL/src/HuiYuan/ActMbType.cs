/*
 * Business layer for member types, whose SellWay and Discount drive pricing in ActMbCard.MbDisc.
 * It downloads pos_mbtype into DalMbType and reads types back one at a time or all together,
 * turning DAL failures into error results.
 */
using CL.BaseModel;
using JalriTia.Extension;
using Models;
using Models.HuiYuan;
using System;
using System.Collections.Generic;
using System.Linq;


namespace BLL.HuiYuan
{
    public class ActMbType:ActBase
    {
        DAL.HuiYuan.DalMbType dal = new DAL.HuiYuan.DalMbType();

        /// <summary>
        /// 下载会员类型
        /// </summary>
        /// <returns></returns>
        public Rslt<string> DownloadData()
        {
            List<TDMbType> datas = new List<TDMbType>();
            APIRslt<EntityItem<TDMbType>> rslt = base.GetDowTable<TDMbType>("pos_mbtype", ref datas);
            if (!rslt.isSucceed)
            {
                return new Rslt<string>().BizErrorRslt(rslt.message);
            }

            // Only a successful download reaches the DAL, and the DAL's failure message is passed
            // on unchanged.
            var resultEntity = dal.DownLoadItem(datas);

            if (resultEntity.BizCode != (int)Models.SysEnums.OperationResult.Success)
            {
                return new Rslt<string>().BizErrorRslt(resultEntity.Message);
            }

            return new Rslt<string>().BizSuccessRslt();
        }

        /// <summary>
        /// 依据类型编号.获取一条
        /// </summary>
        public Rslt<TDMbType> GetOneByTypeID(string typeID)
        {
            // An empty type number fails early. A missing type gives an error that names it, and
            // with duplicates only the first row is returned.
            if (typeID.IsNullOrEmpty())
            {
                return new Rslt<TDMbType>().BizErrorRslt("类型编号不可为空");
            }

            var getDataRslt = dal.GetOneByTypeID(typeID);

            if (!getDataRslt.IsDefaultBizSuccess)
            {
                return new Rslt<TDMbType>().BizErrorRslt(getDataRslt.Message);
            }

            if (getDataRslt.Data.Count < 1)
            {
                return new Rslt<TDMbType>().BizErrorRslt("类型编号[" + typeID + "]不存在");
            }

            return new Rslt<TDMbType>().BizSuccessRslt(data: getDataRslt.Data[0]);
        }

        /// <summary>
        /// 获取所有会员类型
        /// </summary>
        /// <returns></returns>
        public Rslt<List<TDMbType>> GetAll()
        {
            var rslt = dal.GetAll();

            // The DAL result is rewrapped, so callers get only its message on error and only its
            // data on success.
            if (!rslt.IsDefaultBizSuccess)
            {
                return new Rslt<List<TDMbType>>().BizErrorRslt(rslt.Message);
            }

            return new  Rslt<List<TDMbType>>().BizSuccessRslt(data:rslt.Data);
        }
    }
}
