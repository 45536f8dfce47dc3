namespace Models
{
    public class SysEnums
    {
        /// <summary>
        /// Business outcome carried in Rslt.BizCode.
        /// </summary>
        public enum OperationResult
        {
            Failed = 0,
            Success = 1
        }
    }
}
