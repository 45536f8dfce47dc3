/*
 * Reads and writes name/value pairs in the ts_baseInfo table through query helpers inherited from
 * SQLiteDB. Each method pairs a fixed SQL string with an anonymous object whose property names
 * match the @ placeholders.
 */
using System.Collections.Generic;
using System.Linq;
using Models.SaaSSystem;
using CL.BaseModel;

namespace DAL
{
    public class DalBaseInfo:SQLiteDB
    {
        /// <summary>
        /// ifnull turns a stored NULL pvalue into an empty string, so a matching row never yields
        /// null.
        /// </summary>
        private string sqlReadOne = @"select ifnull(pvalue,'') from ts_baseInfo where pname = @PName ";

        private string sqlReadAll = @"select * from ts_baseInfo ";

        private string sqlAdd = @"insert into ts_baseInfo (pname,pvalue) values (@PName,@PValue) ";

        private string sqlEdit = @"update ts_baseInfo set pvalue = @PValue where pname = @PName ";


        public Rslt<string> ReadOne(string pName)
        {
            return BaseString(sqlReadOne, new
            {
                PName = pName,
            });
        }

        public Rslt<List<TDBaseInfo>> ReadAll()
        {
            return SqlList<TDBaseInfo>(sqlReadAll, null);
        }

        public Rslt<int> AddOne(string pName,string pValue)
        {
            return ExecuteNonQuery(sqlAdd, new
            {
                PName = pName,
                PValue = pValue,
            });
        }
        public Rslt<int> AddOne(string pName,int pValue)
        {
            return ExecuteNonQuery(sqlAdd, new
            {
                PName = pName,
                PValue = pValue,
            });
        }

        /// <summary>
        /// This only changes an existing row: for a name not yet in the table the update matches
        /// nothing, so AddOne must run first.
        /// </summary>
        public Rslt<int> EditOne(string pName,string pValue)
        {
            return ExecuteNonQuery(sqlEdit, new
            {
                PName = pName,
                PValue = pValue,
            });
        }
    }
}
