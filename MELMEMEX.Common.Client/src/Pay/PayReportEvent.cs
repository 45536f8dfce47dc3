/*
 * Numbered payment events, from barcode start to refund and cancel.
 */
namespace MELMEMEX.Common.Client.Pay
{
    public enum PayReportEvent
    {
        BarcodeInit = 0,
        BarcodePaySuccess = 1,
        QueryPaySuccess = 2,
        RefundSuccess = 3,
        CancelSuccess = 4,
    }
}
