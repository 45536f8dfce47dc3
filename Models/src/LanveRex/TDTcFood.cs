using System.Collections.Generic;

namespace Models.LanveRex
{
    /// <summary>
    /// 套菜信息
    /// </summary>
    public class TDTcFood
    {
        /// <summary>
        /// 套菜基本信息
        /// </summary>
        public TDFoodInfo TCFoodInfo { get; set; }

        /// <summary>
        /// 套菜明细信息（一个套菜细类中可能包含有多个细菜菜品）
        /// </summary>
        public List<List<TDFoodInfo>> SuitList { get; set; }
    }
}
