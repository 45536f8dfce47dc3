/*
 * Downloads the payment-method table into local storage through DalPayment and exposes a filtered
 * read of it. The download returns a business error with the API or DAL message when either step
 * fails.
 */
using CL.BaseModel;
using DAL.LanveRex;
using Models;
using Models.LanveRex;
using System.Collections.Generic;

namespace BLL.LanveRex
{
    public class ActPayment : ActBase
    {
        private DalPayment dal = new DalPayment();

        public Rslt<string> DownloadPaymentData()
        {
            List<TDPayment> codes = new List<TDPayment>();
            APIRslt<EntityItem<TDPayment>> rslt = GetDowTable("tbl_payment", ref codes);
            if (!rslt.isSucceed)
                return new Rslt<string>().BizErrorRslt(rslt.message);
            Rslt<int> r2 = dal.DownLoadPaymentInfo(codes);
            if (r2.BizCode != 1)
                return new Rslt<string>().BizErrorRslt(r2.Message);
            return new Rslt<string>().BizSuccessRslt(null);
        }

        public Rslt<List<TDPayment>> GetPaymentList(string payNo = "", string netPay = "")
        {
            // Both filters default to empty strings and are forwarded unchanged to the DAL's
            // mobile-pay query, and its result is returned as is.
            return dal.GetMobilePayList(payNo, netPay);
        }
    }
}
