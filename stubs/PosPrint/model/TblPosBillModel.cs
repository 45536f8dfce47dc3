// STAND-IN for PosPrint.model.TblPosBillModel of the receipt printing library PosPrint, which is
// not in the repository: the JSON that PrintSetting.Print reads.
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
