/*
 * Nested enums for barcode kind, SMS kind, amount rounding, payment state and discount kind, plus
 * two helpers that put a fixed error text into lbErroMessage.
 */
using System.Windows.Forms;
namespace CalriVo
{
	/// <summary>
	/// 客户端称重UI
	/// </summary>
	public partial class FormWeight : FormBase
	{
		private void SetDayBanNotOk()
		{
			// Sets the whole label text, so it replaces any message already shown there.
			this.lbErroMessage.Text = "班别信息不正确";
		}
		private void SetZhPayNotOk()
		{
			this.lbErroMessage.Text = "存在组合支付";
		}

		public enum BarcodeType
		{
			YsfBarcode = 0,
			AliBarcode = 1,
			WxBarcode = 2,
			MbBarcode = 3,
			OtherBarcode = 4
		}

		public enum MbSmsType
		{
			MbAddAmtSms = 0,
			MbSaleAmtSms = 1
		}

		public enum OrderAmtType
		{
			保持不变 = 0,
			分四舍五入 = 1,
			直接舍去分 = 2,
			角四舍五入 = 3,
			直接舍去角 = 4
		}

		public enum OrderPayType
		{
			CanNotPay = 0,
			WaitPay = 1,
			Paying = 2,
			PayEnd = 3
		}

		public enum SgDiscType
		{
			DiscNo = 0,
			DiscAmt = 1,
			DiscPercent = 2
		}

		private delegate void ShowInfoDelegate(BarCodeHook.BarCodes barCode);
	}
}
