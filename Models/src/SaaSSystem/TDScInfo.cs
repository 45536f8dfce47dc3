/*
 * Name/value row with TAccount and WarehouseId; PValue is a string, so callers parse typed values
 * themselves.
 */
namespace Models.SaaSSystem
{
    public class TDScInfo
    {

        public int TId { get; set; }
        public int TAccount { get; set; }
        public string WarehouseId { get; set; }
        public string PName { get; set; }
        public string PValue { get; set; }
        public string Remark { get; set; }

    }
}
