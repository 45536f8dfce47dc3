/*
 * Pulls the big-category and small-category tables through the inherited GetDowTable and hands
 * each list to DalCatInfo for local storage. Both methods follow the same two steps. A failed
 * download stops before anything is written. Any DAL BizCode other than 1 becomes a business error
 * carrying the DAL message, and otherwise the result is an empty success.
 */
using CL.BaseModel;
using DAL.LanveRex;
using Models;
using Models.LanveRex;
using System.Collections.Generic;

namespace BLL.LanveRex
{
    public class ActCatInfo : ActBase
    {
        private DalCatInfo dal = new DalCatInfo();

        public Rslt<string> DownloadBCatData()
        {
            List<TDFoodBCat> bCats = new List<TDFoodBCat>();
            // The list is passed by ref, so GetDowTable can fill or replace it before the DAL
            // write uses it.
            APIRslt<EntityItem<TDFoodBCat>> rslt = GetDowTable("tbl_foodbcat", ref bCats);
            if (!rslt.isSucceed)
                return new Rslt<string>().BizErrorRslt(rslt.message);
            Rslt<int> r2 = dal.DownLoadBCatInfo(bCats);
            if (r2.BizCode != 1)
                return new Rslt<string>().BizErrorRslt(r2.Message);
            return new Rslt<string>().BizSuccessRslt(null);
        }

        public Rslt<string> DownloadSCatData()
        {
            List<TDFoodSCat> sCats = new List<TDFoodSCat>();
            APIRslt<EntityItem<TDFoodSCat>> rslt = GetDowTable("tbl_foodscat", ref sCats);
            if (!rslt.isSucceed)
                return new Rslt<string>().BizErrorRslt(rslt.message);
            Rslt<int> r2 = dal.DownLoadSCatInfo(sCats);
            if (r2.BizCode != 1)
                return new Rslt<string>().BizErrorRslt(r2.Message);
            return new Rslt<string>().BizSuccessRslt(null);
        }
    }
}
