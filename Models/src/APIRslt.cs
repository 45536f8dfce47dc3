/*
 * Wraps an API outcome as a success flag, a message and a typed payload. The helpers fill these in
 * place and return the same instance, so calls can be chained.
 */
namespace Models
{
    public class APIRslt<T>
    {
        public bool isSucceed { get; set; }

        /// <summary>
        /// Neither helper sets this, so it keeps its prior value, which is 0 on a new instance.
        /// </summary>
        public int statusCode { get; set; }

        public string message { get; set; }

        public T entity { get; set; }
        public APIRslt<T> BizSuccessRslt(string message = null, T entity = default(T))
        {
            this.isSucceed = true;
            this.message = message;
            this.entity = entity;
            return this;
        }

        public APIRslt<T> BizErrorRslt(string message = null, T entity = default(T))
        {
            this.isSucceed = false;
            this.message = message;
            this.entity = entity;

            return this;
        }
    }
}
