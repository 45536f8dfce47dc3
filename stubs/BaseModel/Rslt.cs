// STAND-IN for Rslt<T> of the library CL.BaseModel, which is not in the repository: the result
// every business and data call returns.
namespace CL.BaseModel
{
    /// <summary>
    /// Result of a business call: BizCode 1 (OperationResult.Success) is success, anything else an
    /// error with its Message. The setters stay public so the result reads back from JSON.
    /// </summary>
    public class Rslt<T>
    {
        public int BizCode { get; set; }

        public string Message { get; set; }

        public T Data { get; set; }

        public bool IsDefaultBizSuccess
        {
            get { return BizCode == (int)Models.SysEnums.OperationResult.Success; }
        }

        /// <summary>
        /// Mutates and returns this instance so a call can be chained.
        /// </summary>
        public Rslt<T> BizSuccessRslt(string message = null, T data = default(T))
        {
            this.BizCode = (int)Models.SysEnums.OperationResult.Success;
            this.Message = message;
            this.Data = data;
            return this;
        }

        public Rslt<T> BizErrorRslt(string message = null, T data = default(T))
        {
            this.BizCode = (int)Models.SysEnums.OperationResult.Failed;
            this.Message = message;
            this.Data = data;
            return this;
        }
    }
}
