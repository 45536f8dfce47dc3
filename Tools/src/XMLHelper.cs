/*
 * Moves XML between files, strings and objects using XmlDocument and XmlSerializer. Every method
 * catches its own exceptions, records the message through _ErrorLog.Insert and, where there is a
 * result, returns null or a default instead of throwing, so callers must check what they get. The
 * two XmlDocument methods clear XmlResolver, so no external resources such as DTDs are fetched
 * while parsing.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Tools
{
    public class XMLHelper
    {
        /// <summary>  
        /// 读取xml文件到String  
        /// </summary>  
        public static string XmlToString(string xmlFileName)
        {
            // A missing file returns null without logging. A failed load returns the same value,
            // so the two cases look alike to callers.
            if (!File.Exists(xmlFileName))
                return null;
            string str = "";
            try
            {
                XmlDocument xdoc = new XmlDocument();
                xdoc.XmlResolver = null;
                xdoc.Load(xmlFileName);
                str = xdoc.InnerXml;
            }
            catch (Exception exp)
            {
                _ErrorLog.Insert("读取xml文件到String失败:" + exp.Message);
                return null;
            }
            return str;
        }

        /// <summary>  
        /// 保存xml字符串到文件  
        /// </summary>  
        public static void StringToXmlFile(string str, string xmlFileName)
        {
            try
            {
                XmlDocument xdoc = new XmlDocument();
                xdoc.XmlResolver = null;
                // The string is parsed before Save, so malformed XML never reaches the file and
                // leaves any existing file as it was.
                xdoc.LoadXml(str);
                xdoc.Save(xmlFileName);
            }
            catch (Exception exp)
            {
                _ErrorLog.Insert("保存xml字符串到文件失败:" + exp.Message);
            }
        }

        /// <summary>
        /// 创建一个新对象序列化后的 xml
        /// </summary> 
        /// <param name="obj">object对象</param>
        public static string serializer<T>(T obj)
        {
            // A null object gives an empty string. A serialization failure leaves requestXml null,
            // so the two outcomes can be told apart.
            if (obj == null) return string.Empty;
            string requestXml = null;
            try
            {
                XmlSerializer xsz = new XmlSerializer(typeof(T));
                using (var ms = new MemoryStream())
                {
                    xsz.Serialize(ms, obj);
                    requestXml = Encoding.UTF8.GetString(ms.ToArray());
                }
            }
            catch (Exception exp)
            {
                _ErrorLog.Insert("xml序列化失败:" + exp.Message);
            }
            return requestXml;
        }

        /// <summary>
        /// xml文档 反序列化对象
        /// </summary>
        /// <param name="xmlStr">xml文档</param>
        public static T deserialize<T>(string xmlStr)
        {
            // Only null is turned away early. An empty or malformed string throws inside the try
            // and also returns default(T), so a failed parse and a null input look the same.
            if (xmlStr == null) return default(T);
            try
            {
                XmlSerializer xsz = new XmlSerializer(typeof(T));
                using (System.IO.Stream stream = new System.IO.MemoryStream(Encoding.GetEncoding("utf-8").GetBytes(xmlStr)))
                using (XmlReader reader = XmlReader.Create(stream))
                {
                    return (T)xsz.Deserialize(reader);
                }
            }
            catch (Exception exp)
            {
                _ErrorLog.Insert("xml反序列化失败:" + exp.Message);
                return default(T);
            }
        }
    }
}
