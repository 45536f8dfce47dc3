/*
 * Row with its own keys; codeitem and pluqty are nullable, so a missing value is null rather than
 * 0.
 */
namespace Models.QianTai
{
    public class TDSpplugrp
    {

        public int TId { get; set; }
        public int TAccount { get; set; }
        public string warehouseId { get; set; }
        public int? codeitem { get; set; }
        public string codeno { get; set; }
        public string pluno { get; set; }
        public decimal? pluqty { get; set; }
        public string remark { get; set; }

    }
}
