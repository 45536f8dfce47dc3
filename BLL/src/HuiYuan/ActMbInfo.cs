/*
 * Business layer for member records. It downloads the pos_mbInfo table through the ActBase helper
 * into DalMbInfo, fetches one member by number or the whole list, and keeps a member's name
 * locally with an update-or-insert. Failures from the API or the DAL come back as error results
 * carrying their message.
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
    public class ActMbInfo : ActBase
    {
        DAL.HuiYuan.DalMbInfo dal = new DAL.HuiYuan.DalMbInfo();

        /// <summary>
        /// 下载会员信息
        /// </summary>
        /// <returns></returns>
        public Rslt<string> DownloadData()
        {
            List<TDMbInfo> datas = new List<TDMbInfo>();
            APIRslt<EntityItem<TDMbInfo>> rslt = base.GetDowTable<TDMbInfo>("pos_mbInfo", ref datas);
            if (!rslt.isSucceed)
            {
                return new Rslt<string>().BizErrorRslt(rslt.message);
            }

            // The DAL is reached only after a successful download, and its failure message is
            // passed on unchanged.
            var resultEntity = dal.DownLoadItem(datas);

            if (resultEntity.BizCode != (int)Models.SysEnums.OperationResult.Success)
            {
                return new Rslt<string>().BizErrorRslt(resultEntity.Message);
            }

            return new Rslt<string>().BizSuccessRslt();
        }

        /// <summary>
        /// 依据会员编号.获取一条
        /// </summary>
        public Rslt<TDMbInfo> GetOneByMbNo(string mbNo)
        {
            // An empty member number is rejected before querying. With several matches, only the
            // first row is returned.
            if (mbNo.IsNullOrEmpty())
            {
                return new Rslt<TDMbInfo>().BizErrorRslt("会员编号不可为空");
            }

            var getDataRslt = dal.GetOneByMbNo(mbNo);

            if (!getDataRslt.IsDefaultBizSuccess)
            {
                return new Rslt<TDMbInfo>().BizErrorRslt(getDataRslt.Message);
            }

            if (getDataRslt.Data.Count < 1)
            {
                return new Rslt<TDMbInfo>().BizErrorRslt("会员编号[" + mbNo + "]不存在");
            }

            return new Rslt<TDMbInfo>().BizSuccessRslt(data: getDataRslt.Data[0]);
        }

        /// <summary>
        /// 获取所有会员
        /// </summary>
        /// <returns></returns>
        public Rslt<List<TDMbInfo>> GetAllMbList()
        {
            // The DAL result is returned unchanged, including its error state.
            return dal.GetAllMbList();
        }

        /// <summary>
        /// 更新会员名称.更新出错则返回错误；未更新到记录(本地不存在)，则新增
        /// </summary>
        /// <param name="mbinfo"></param>
        /// <returns></returns>
        public Rslt<int> UpdateLocalMbName(TDMbInfo mbinfo)
        {
            // The update runs first. A DAL error is returned as is, without trying an insert.
            var updataRslt = dal.UpdateMbName(mbinfo);
            if (!updataRslt.IsDefaultBizSuccess)
            {
                return updataRslt;
            }
            // Zero rows updated means the member is not stored locally, so it is added, and the
            // insert's result becomes the return value.
            if (updataRslt.Data < 1)
            {
                updataRslt = dal.AddMbInfo(mbinfo);
            }

            return updataRslt;
        }
    }
}
