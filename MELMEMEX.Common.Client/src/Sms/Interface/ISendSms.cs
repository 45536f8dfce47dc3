/*
 * Contract for sending one SMS described by SmsInfo, returning a string.
 */
namespace MELMEMEX.Common.Client.Sms.Interface
{
    public interface ISendSms
    {
        string SendSmsMessage(SmsInfo sms);
    }
}
