/*
 * Holds TAccount, a user ID, a warehouse ID and a token string, with no logic or validation.
 */
namespace Models
{
   public  class TDLogInUser
    {
        public int TAccount { get; set; }

        public string UserId { get; set; }

        public string WareHouseID { get; set; }

        public string Token { get; set; }
    }
}
