/*
 * Pairs TDTranPay and TDTranFlow lists; neither list is created here, so both start null.
 */
using System.Collections.Generic;
using Models.QianTai;

namespace Models
{
    public class TDUploadTranPay
    {
       public List<TDTranPay> tranpay { get; set; }
        public List<TDTranFlow> tranflow { get; set; }
    }
}
