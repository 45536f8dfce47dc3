/*
 * Gives parsers a helper that returns an XML node's named attribute value, or an empty string if
 * it is missing.
 */
using System.Xml;
using JalriTia.Extension;

namespace MELMEMEX.Common.Client.PosServer.Parser
{
    public class BaseParser
    {
        protected string GetXmlNodeAttributeValue(XmlNode xmlNode,string name)
        {
            if(xmlNode.Attributes[name]!=null)
                return xmlNode.Attributes[name].Value;
            return string.Empty;
        }
    }
}
