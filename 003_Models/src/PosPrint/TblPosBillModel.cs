using System.Collections.Generic;

namespace PosPrint.model
{
    /// <summary>
    /// What PrintSetting.Print reads from its JSON: the template, the bill and its payments.
    /// </summary>
    public class TblPosBillModel
    {
        public List<TblPosBill> BillList { get; set; }
        public PosBillModel Model { get; set; }
        public List<PosBillPayInfo> tranPayList { get; set; }
    }
}
