namespace Models.LanveRex
{
    /// <summary>
    /// Dish sub-category record. The Y/N flags are strings, so callers compare text values.
    /// </summary>
    public class TDFoodSCat : DradaRoModelBase
    {

        /// <summary>
        /// 菜品细类编号
        /// </summary>
        public string SCatNo
        {
            get; set;
        }

        /// <summary>
        /// 菜品细类名称
        /// </summary>
        public string SCatName
        {
            get; set;
        }

        /// <summary>
        /// 菜品大类编号
        /// </summary>
        public string BCatNo
        {
            get; set;
        }

        /// <summary>
        /// 菜品是否可以参与折扣（N-不可参与；Y-可参与）
        /// </summary>
        public string DiscFlag
        {
            get; set;
        }

        /// <summary>
        /// 是否可以查看（Y/N）
        /// </summary>
        public string CanViewFlag
        {
            get; set;
        }

        /// <summary>
        /// 是否在点菜界面显示（Y/N）
        /// </summary>
        public string CpViewFlag
        {
            get; set;
        }

        /// <summary>
        /// 是否禁用（Y/N）
        /// </summary>
        public string DisableFlag
        {
            get; set;
        }

        /// <summary>
        /// 点菜界面每行显示的菜品的数量
        /// </summary>
        public int? CpViewRow
        {
            // This is nullable. Callers must handle a missing per-row count before laying out the
            // grid.
            get; set;
        }

        /// <summary>
        /// 点菜界面每列显示的菜品的数量
        /// </summary>
        public int? CpViewCol
        {
            // This is nullable, like CpViewRow. Callers need a fallback when no column count is
            // stored.
            get; set;
        }

		/// <summary>
		/// 备注信息
		/// </summary>
        public string Remark
        {
            get; set;
        }

        /// <summary>
        /// 菜品细类显示排序索引
        /// </summary>
        public int? fIndex {
            // This property is lower-camel, unlike FIndex on the dish record. Serializers and
            // mappers that match by exact name see them as different members.
            get;
            set;
        }
    }
}
