/*
 * Base for SMS channel clients. Derived classes set Channel and implement SendSmsMessage, which
 * reports its outcome through ErrorMessage, BizMessage and BizCode.
 */
using MELMEMEX.Common.Client.Sms.Interface;

namespace MELMEMEX.Common.Client.Sms
{
    public abstract class SmsClientBase:ISendSms
    {
        protected SmsClientBase()
        {
            
        }
   
        /// <summary>
        /// Request timeout that derived clients pass to their HTTP calls.
        /// </summary>
        protected const int TimeOut = 10000;

        protected string urlGateway;

        public SmsChannel Channel { get; protected set; }
        public string ErrorMessage { get; protected set; }

        public string BizMessage { get; protected set; }

        public SmsResp BizCode { get; protected set; }

        public abstract string SendSmsMessage(SmsInfo sms);
    }
}
