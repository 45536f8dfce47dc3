/*
 * Downloads the unit and discount tables into local storage through DalUnit and offers discount
 * lists filtered by type. Both download methods share one pattern: a failed table download, or a
 * DAL BizCode other than 1, becomes a business error with that message. The three parameterless
 * discount getters are fixed shortcuts for types "1", "2" and "3" of the general GetDiscList.
 */
using CL.BaseModel;
using DAL.LanveRex;
using Models;
using Models.LanveRex;
using Models.QianTai;
using System.Collections.Generic;

namespace BLL.LanveRex
{
    public class ActUnit : ActBase
    {
        private DalUnit dal = new DalUnit();

        public Rslt<string> DownloadUnitData()
        {
            List<TDUnit> codes = new List<TDUnit>();
            APIRslt<EntityItem<TDUnit>> rslt = GetDowTable("tbl_unit", ref codes);
            if (!rslt.isSucceed)
                return new Rslt<string>().BizErrorRslt(rslt.message);
            Rslt<int> r2 = dal.DownLoadUnitInfo(codes);
            if (r2.BizCode != 1)
                return new Rslt<string>().BizErrorRslt(r2.Message);
            return new Rslt<string>().BizSuccessRslt(null);
        }
        //-----------------------------------------
        public Rslt<string> DownloadDiscount()
        {
            List<TDDisc> codes = new List<TDDisc>();
            // Uses the same DalUnit instance as the unit download, so both tables are written
            // through one DAL class.
            APIRslt<EntityItem<TDDisc>> rslt = GetDowTable("tbl_discount", ref codes);
            if (!rslt.isSucceed)
                return new Rslt<string>().BizErrorRslt(rslt.message);
            // The row count in r2 is used only to check for success; the caller gets an empty
            // success string.
            Rslt<int> r2 = dal.DownLoadDiscount(codes);
            if (r2.BizCode != 1)
                return new Rslt<string>().BizErrorRslt(r2.Message);
            return new Rslt<string>().BizSuccessRslt(null);
        }
        /// <summary>
        /// 折扣比例
        /// </summary>
        /// <returns></returns>
        public Rslt<List<TDDisc>> GetDiscListZkbl()
        {
            return dal.GetDiscList("1");
        }
        /// <summary>
        /// 折扣单
        /// </summary>
        /// <returns></returns>
        public Rslt<List<TDDisc>> GetDiscListZkd()
        {
            return dal.GetDiscList("2");
        }
        /// <summary>
        /// 300块以上折扣单
        /// </summary>
        /// <returns></returns>
        public Rslt<List<TDDisc>> GetDiscListZkd3()
        {
            return dal.GetDiscList("3");
        }
        /// <summary>
        /// Passes any type string straight to the DAL, without checking it against the three types
        /// used above.
        /// </summary>
        public Rslt<List<TDDisc>> GetDiscList(string discType)
        {
            return dal.GetDiscList(discType);
        }
    }
}
