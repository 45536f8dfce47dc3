/*
 * Same name/value shape as TDScInfo but without WarehouseId; PValue stays a string.
 */
namespace Models.SaaSSystem
{
    public class TDSysInfo
    {

        public int TId { get; set; }
        public int TAccount { get; set; }
        public string PName { get; set; }
        public string PValue { get; set; }
        public string Remark { get; set; }

    }
}
