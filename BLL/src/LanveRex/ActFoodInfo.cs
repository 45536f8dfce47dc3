/*
 * Syncs the food, food-suit and suit-extension tables from the remote table download into local
 * storage through DalFoodInfo, and serves read queries over that data. Each download method stops
 * at the first failure and turns either the API message or a DAL BizCode other than 1 into a
 * business error. GetFoodInfo is the only reader that reshapes data: it fills missing display
 * indexes and sorts the list before returning it. The suit readers return the DAL result as it is.
 */
using CL.BaseModel;
using DAL.LanveRex;
using Models;
using Models.LanveRex;
using System.Collections.Generic;
using System.Linq;

namespace BLL.LanveRex
{
    public class ActFoodInfo : ActBase
    {
        private DalFoodInfo dal = new DalFoodInfo();

        public Rslt<string> DownloadFoodData()
        {
            List<TDFoodInfo> codes = new List<TDFoodInfo>();
            APIRslt<EntityItem<TDFoodInfo>> rslt = GetDowTable("tbl_foodinfo", ref codes);
            if (!rslt.isSucceed)
                return new Rslt<string>().BizErrorRslt(rslt.message);
            Rslt<int> r2 = dal.DownLoadFoodInfo(codes);
            if (r2.BizCode != 1)
                return new Rslt<string>().BizErrorRslt(r2.Message);
            return new Rslt<string>().BizSuccessRslt(null);
        }

        public Rslt<string> DownloadFoodSuit()
        {
            List<TDFoodSuit> codes = new List<TDFoodSuit>();
            APIRslt<EntityItem<TDFoodSuit>> rslt = GetDowTable("tbl_foodsuit", ref codes);
            if (!rslt.isSucceed)
                return new Rslt<string>().BizErrorRslt(rslt.message);
            Rslt<int> r2 = dal.DownLoadFoodSuitInfo(codes);
            if (r2.BizCode != 1)
                return new Rslt<string>().BizErrorRslt(r2.Message);
            return new Rslt<string>().BizSuccessRslt(null);
        }

        public Rslt<string> DownloadFoodSuitExt()
        {
            List<TDFoodSuitExt> codes = new List<TDFoodSuitExt>();
            APIRslt<EntityItem<TDFoodSuitExt>> rslt = GetDowTable("tbl_foodsuitExt", ref codes);
            if (!rslt.isSucceed)
                return new Rslt<string>().BizErrorRslt(rslt.message);
            Rslt<int> r2 = dal.DownLoadFoodSuitExtInfo(codes);
            if (r2.BizCode != 1)
                return new Rslt<string>().BizErrorRslt(r2.Message);
            return new Rslt<string>().BizSuccessRslt(null);
        }

        public Rslt<List<TDFoodInfo>> GetFoodInfo(string searchVal = "",string searchColumn="",string searchType="")
        {
           Rslt<List<TDFoodInfo>> rslt = dal.GetFoodInfo(searchVal,searchColumn,searchType);
            // A failed DAL result is returned untouched, so its Data is never walked or sorted.
            if (!rslt.IsDefaultBizSuccess)
                return rslt;
            foreach(var item in rslt.Data)
            {
                // Items without an FIndex get 9999, so they sort after every indexed item below
                // that value. The change is made on the returned objects themselves, so callers
                // see 9999 rather than null.
                if (item.FIndex==null)
                    item.FIndex = 9999;
            }
           // Orders by FIndex, then by FoodNo. For example, indexes 3, null and 1 come out as 1,
           // 3, 9999, and items sharing an FIndex are ordered by FoodNo.
           rslt.Data= rslt.Data.OrderBy(f => f.FIndex).ThenBy(f => f.FoodNo).ToList();
            return rslt;
        }

        public Rslt<List<TDFoodSuit>> GetAllFoodSuit()
        {
            Rslt<List<TDFoodSuit>> rslt = dal.GetAllFoodSuit();
            if (!rslt.IsDefaultBizSuccess)
                return rslt;
            return rslt;
        }

        public Rslt<List<TDFoodSuitExt>> GetAllFoodSuitExt()
        {
            Rslt<List<TDFoodSuitExt>> rslt = dal.GetAllFoodSuitExt();
            if (!rslt.IsDefaultBizSuccess)
                return rslt;
            return rslt;
        }
    }
}
