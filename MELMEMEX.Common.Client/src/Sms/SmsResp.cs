/*
 * Result codes for an SMS send: zero means success, one means failure.
 */
namespace MELMEMEX.Common.Client.Sms
{
    public enum SmsResp
    {
        Success = 0,
        Failed = 1,
    }
}
