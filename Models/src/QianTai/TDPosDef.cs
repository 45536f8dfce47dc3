/*
 * Inherits DradaRoModelBase. LastOperDate and BindDate are non-nullable DateTime, so an unset
 * value is DateTime.MinValue rather than null, unlike the base class's nullable audit dates.
 */
using System;

namespace Models.QianTai
{
    public class TDPosDef  : DradaRoModelBase
    {

        public string WarehouseID { get; set; }

        public string PosNo { get; set; }

        public string PosName { get; set; }

        public string PosStatus { get; set; }

        public string BindPcName { get; set; }

        public string TokenStr { get; set; }

        public DateTime LastOperDate { get; set; }

    

        public string Remark { get; set; }

        public string HkSvrFlag { get; set; }

        public DateTime BindDate { get; set; }

        public string UpFileName { get; set; }
    }
}
