/*
 * Downloads the tbl_posBill table into local storage and looks up stored POS payment entries by
 * name. The download only writes after fetching the table succeeds, and a failure at either step
 * returns that step's message.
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
    /// 渠道
    /// </summary>
    public class ActPosBill:ActBase
    {
        DalPosBill dal = new DalPosBill();

        /// <summary>
        /// 下载数据
        /// </summary>
        /// <returns></returns>
        public Rslt<string> DownloadPosBillData()
        {
            List<MyTDPosBill> tdItemList = new List<MyTDPosBill>(); 

            var r1 = GetDowTable<MyTDPosBill>("tbl_posBill", ref tdItemList);

            if (!r1.isSucceed)
            {
                return new Rslt<string>().BizErrorRslt(r1.message);
            }
         
            // The whole fetched list goes to DownLoadPosBillInfo in one call, and any BizCode
            // other than 1 is treated as failure.
            var r2 = dal.DownLoadPosBillInfo(tdItemList);
            if (r2.BizCode != 1)
            {
                return new Rslt<string>().BizErrorRslt(r2.Message);
            }
            
            return new Rslt<string>().BizSuccessRslt();
        } 

        /// <summary>
        /// 获取pos支付
        /// </summary>
        /// <param name="billName"></param>
        /// <returns></returns>
        public Rslt<List<MyTDPosBill>> GetPosBillByName(string billName)
        {
            // The data layer result, success or failure, is returned unchanged.
            return dal.GetPosBillByName(billName);
        }

    }

}
