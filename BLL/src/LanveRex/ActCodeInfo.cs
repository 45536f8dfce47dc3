/*
 * Downloads the code table through the inherited GetDowTable and stores it with DalCodeInfo. It
 * returns a business error with the download or DAL message at whichever step fails, and an empty
 * success otherwise.
 */
using CL.BaseModel;
using DAL.LanveRex;
using Models;
using Models.LanveRex;
using System.Collections.Generic;

namespace BLL.LanveRex
{
    public class ActCodeInfo : ActBase
    {
        private DalCodeInfo dal = new DalCodeInfo();

        public Rslt<string> DownloadData()
        {
            List<TDCodeInfo> codes = new List<TDCodeInfo>();
            APIRslt<EntityItem<TDCodeInfo>> rslt = GetDowTable("tbl_codeInfo", ref codes);
            if (!rslt.isSucceed)
                return new Rslt<string>().BizErrorRslt(rslt.message);
            Rslt<int> r2 = dal.DownLoadCodeInfo(codes);
            if (r2.BizCode != 1)
                return new Rslt<string>().BizErrorRslt(r2.Message);
            return new Rslt<string>().BizSuccessRslt(null);
        }
    }
}
