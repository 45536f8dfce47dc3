/*
 * Offers one static Print call that takes a JSON string and answers with a business-error
 * Rslt<string>.
 */
using CL.BaseModel;
using System.IO.Ports;
using JalriTia.Extension;

namespace Tools
{
    /// <summary>
    /// AI小票打印辅助类
    /// </summary>
    public class AIPrinter
    {
        public static Rslt<string> Print(string jsonStrFormTDAIPrintModel)
        {
            return new Rslt<string>().BizErrorRslt();
        }
    }
}
