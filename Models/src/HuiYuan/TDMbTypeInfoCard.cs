/*
 * Groups a member's type, profile and card into one object, any of which may be null.
 */
namespace Models.HuiYuan
{
	public class TDMbTypeInfoCard
	{
		public TDMbType mbType { get; set; }
		public TDMbInfo mbInfo { get; set; }
		public TDMbCard mbCard { get; set; }
	}
}
