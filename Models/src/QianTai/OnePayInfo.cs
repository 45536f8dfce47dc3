/*
 * Bundles a TDPayment, a TDTranPay, two record lists and a TDMbTypeInfoCard; the lists aren't
 * created here, so they stay null until assigned.
 */
using System.Collections.Generic;
using Models.HuiYuan;
using Models.LanveRex;
using Models.SaaSSystem;

namespace Models.QianTai
{
    public class OnePayInfo
    {
        public TDPayment Payment { get; set; }
        public TDTranPay TranPayInfo { get; set; }
       
        public List<TDMbCardFlow> MbCardFlowList { get; set; }
        public List<TDMbLog> MbLogList { get; set; }
        public TDMbTypeInfoCard MbTypeInfoCard { get; set; }

    }
}
