/*
 * Declared fields are strings except ComeDate. ComeDate is a non-nullable DateTime, so it reads as
 * DateTime.MinValue when unset, unlike the nullable inherited audit dates.
 */
using System;

namespace Models.SaaSSystem
{
    /// <summary>
    /// Staff member; audit and tenant fields come from DradaRoModelBase.
    /// </summary>
    public class TDUsers  : DradaRoModelBase
    {

         public string UserID { get; set; }

         public string UserName { get; set; }

         public string WareHouseID { get; set; }

         /// <summary>
         /// ScGroupID and PosGroupID hold IDs only; their matching names are separate properties at
         /// the end of the class.
         /// </summary>
         public string ScGroupID { get; set; }

         public string PosGroupID { get; set; }

         public string UserPass { get; set; }

         public DateTime ComeDate { get; set; }

         public string UserStatus { get; set; }

         public string UserDuty { get; set; }

         public string UserSex { get; set; }

         public string UserTel { get; set; }

         public string UserMobile { get; set; }

         public string UserMail { get; set; }

         public string UserAddr { get; set; }

         public string IdCardNo { get; set; }

         public string IcCardFlag { get; set; }

         public string AuthCardNo { get; set; }

         /// <summary>
         /// WxOpenId and WxOpenIdBs are independent strings; nothing here relates one to the other.
         /// </summary>
         public string WxOpenId { get; set; }

         public string Remark { get; set; }

         public string WxOpenIdBs { get; set; }

         public string GroupType { get; set; }

        // add fromsql
         public string ScGroupName { get; set; }
         /// <summary>
         /// Like ScGroupName above, this is not filled by anything in this class and stays null
         /// until assigned.
         /// </summary>
         public string PosGroupName { get; set; }


    
    }
}
