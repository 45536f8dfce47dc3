using System;

namespace Models.QianTai
{
    /// <summary>
    /// Held order: the detail is stored as serialized JSON in DetailJson.
    /// </summary>
    public class TDTranFlowHD
    {
        public int TId { get; set; }
        public DateTime CreateTime { get; set; }
        public decimal OrderAmt { get; set; }
        public string DetailJson { get; set; }
    }
}
