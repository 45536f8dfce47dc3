/*
 * Converts objects to JSON and back through one shared JavaScriptSerializer, and no conversion
 * exception reaches the caller. Failures are written to _ErrorLog and replaced by an empty string
 * or the type's default value.
 */
using System;
using System.Web.Script.Serialization;

namespace Tools
{
    /// <summary>
    /// json工具类
    /// </summary>
    public class JsonHelper
    {
        //创建一个json格式处理类的实例  
        private static readonly JavaScriptSerializer dftJSSerializer = new JavaScriptSerializer();

        public static JavaScriptSerializer DefaultHelper()
        {
            return dftJSSerializer;
        }

        /// <summary>
        /// 对象序列化为JSON
        /// </summary>
        /// <param name="obj">要序列化的对象实例</param>
        /// <returns>返回json字符串</returns>
        public static string serializer(object obj)
        {
            // A null object yields an empty string without calling the serializer. A failed
            // serialization returns the same empty string, so callers cannot tell the two cases
            // apart from the result.
            string json = String.Empty;

            //检测
            if (obj == null)
            {
                return json;
            }

            try
            {
                json = dftJSSerializer.Serialize(obj);
            }
            catch (System.Exception ex)
            {
                _ErrorLog.Insert("序列化失败\r\n" + "type:" + obj.GetType().FullName + "\r\n" + ex.Message);
            }

            return json;

        }


        /// <summary>
        /// JSON格式数据反序列化为T类型的数据
        /// </summary>
        /// <typeparam name="T">反序列化后的对象类型</typeparam>
        /// <param name="json">json格式数据</param>
        /// <returns>返回T类型的数据</returns>
        public static T deserialize<T>(string json)
        {
            T obj;
            // A null string gives default(T), which is null for reference types and zero for
            // numbers. A parse failure also gives default(T), after the input text is logged.
            if (json == null)
            {
                obj = default(T);
                return obj;
            }

            try
            {
                obj = dftJSSerializer.Deserialize<T>(json);
            }
            catch (System.Exception ex)
            {
                _ErrorLog.Insert("解析失败\r\n"+"json:"+json+"\r\n"+ex.Message);
                obj = default(T);
            }
            return obj;
        }
    }
}
