/*
 * Keeps name/value settings in the local base info table. It can read one setting, read all of
 * them, or write one as an upsert. UpdateOne reads the name first, so each write costs a lookup
 * and then an insert or an edit.
 */
using CL.BaseModel;
using DAL;
using Models.SaaSSystem;
using System.Collections.Generic;

namespace BLL
{
    /// <summary>
    /// 基础信息
    /// </summary>
    public class ActBaseInfo
    {
        DalBaseInfo dal = new DalBaseInfo();

        /// <summary>
        /// 获取基础信息(本地中间表)
        /// </summary>
        /// <param name="pName"></param>
        /// <returns></returns>
        public string ReadOne(string pName)
        {
            var r = dal.ReadOne(pName);
            // A failed read returns an empty string, so callers cannot tell a failed lookup from
            // an empty stored value. On success Data is passed through unchanged.
            if (r.BizCode != 1)
            {
                return "";
            }
            return r.Data;
        }

        /// <summary>
        /// 获取基础信息(本地中间表)
        /// </summary>
        /// <returns></returns>
        public Rslt<List<TDBaseInfo>> ReadAll()
        {
            return dal.ReadAll();
        }

        /// <summary>
        /// 更新或写入基础信息
        /// </summary>
        /// <param name="pName"></param>
        /// <param name="pValue"></param>
        /// <returns></returns>
        public Rslt<string> UpdateOne(string pName, string pValue)
        {
            var r1 = dal.ReadOne(pName);

            // If the read fails, nothing is written and the read's message is returned.
            if (r1.BizCode != 1)
            {
                return new Rslt<string>().BizErrorRslt(r1.Message);
            }
            Rslt<int> r2 = new Rslt<int>();

            // A null Data means the name is not stored yet, so it is inserted; otherwise the
            // existing row is edited.
            if (r1.Data == null)
            {
                r2 = dal.AddOne(pName, pValue);
            }
            else
            {
                r2 = dal.EditOne(pName, pValue);
            }

            if (r2.BizCode != 1)
            {
                return new Rslt<string>().BizErrorRslt(r2.Message);
            }

            return new Rslt<string>().BizSuccessRslt() ;
        }

    }
}
