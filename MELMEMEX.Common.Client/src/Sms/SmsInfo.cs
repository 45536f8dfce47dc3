/*
 * Holds the credentials, recipient, text and send time passed to an SMS client.
 */
namespace MELMEMEX.Common.Client.Sms
{
    public class SmsInfo
    {
        public string UserName { get; set; }

        public string Password { get; set; }

        public string Mobile { get; set; }

        public string Content { get; set; }

        public string DsTime { get; set; }
    }
}
