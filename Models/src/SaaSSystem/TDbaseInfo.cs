/*
 * Bare name/value row like TDSysInfo, but with no TId or TAccount.
 */
namespace Models.SaaSSystem
{
   public class TDBaseInfo
    {
      public  string PName { get; set; }
      public string PValue { get; set; }
      public string Remark { get; set; }

    }
}
