/*
 * Groups six strings with no logic or defaults, so each stays null until a caller or deserializer
 * assigns it.
 */
namespace Models
{
   public  class BindPosDefRslt
    {
       public string token { get; set; }
       public string flowNo { get; set; }
       public string shiftFlowNo { get; set; }
       public string accDate { get; set; }

       public string SecurityId { get; set; }
       public string ProductName { get; set; }
    }
}
