/*
 * Numbered SMS channels, starting at 1, so zero matches no channel.
 */
namespace MELMEMEX.Common.Client.Sms
{
    public enum SmsChannel
    {
        ChengLiYe = 1,
        JiXinTong = 2,
    }
}
