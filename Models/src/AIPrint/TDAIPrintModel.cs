/*
 * Bundles a bill model, a list of bills and a list of payment rows into one object, and ToJsonStr
 * serializes the whole graph with Newtonsoft.Json.
 */
using System.Collections.Generic;

namespace Models.AIPrint
{
    public class TDAIPrintModel
    {
        /// <summary>
        /// Nothing is left null, so serializing a fresh instance writes a default model and two
        /// empty arrays.
        /// </summary>
        public TDAIPrintModel() 
        {
            this.BillList = new List<Models.QianTai.MyTDPosBill>();
            this.Model = new MyPosBillModel();
            this.tranPayList = new List<MyPosBillPayInfo>();
        }

        public MyPosBillModel Model
        {
            get;
            set;
        }

        public List<Models.QianTai.MyTDPosBill> BillList
        {
            get;
            set;
        }

        public List<MyPosBillPayInfo> tranPayList { get; set; }

        public string ToJsonStr() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    }
}
