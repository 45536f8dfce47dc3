namespace Models.LanveRex
{
    /// <summary>
    /// 计量单位信息
    /// </summary>
    public class TDUnit:DradaRoModelBase
    {
        /// <summary>
        /// 单位编号
        /// </summary>
        public string UnitNo
        {
            get; set;
        }

        /// <summary>
        /// 单位名称
        /// </summary>
        public string UnitName
        {
            get; set;
        }

        /// <summary>
        /// Free-text remark with no fixed format.
        /// </summary>
        public string Remark
        {
            get; set;
        }
    }
}
