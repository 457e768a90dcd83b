using System;
using System.Xml;
using System.Globalization;

namespace QuareTix.GeoTSol;

public static class XmlHelper
{
    public static string ReadString(XmlNode xmlNode) => xmlNode.InnerText;

    public static string ReadString(XmlNode parentNode, string nodeName) => ReadString(parentNode.SelectSingleNode(nodeName));

    /// <summary>
    /// Parses with the invariant culture, matching WriteDouble, so a round trip keeps decimals
    /// under any culture.
    /// </summary>
    public static double ReadDouble(XmlNode xmlNode) => Convert.ToDouble(xmlNode.InnerText, CultureInfo.InvariantCulture);

    public static double ReadDouble(XmlNode parentNode, string nodeName) => ReadDouble(parentNode.SelectSingleNode(nodeName));

    /// <summary>
    /// Throws if the attribute does not exist.
    /// </summary>
    public static int ReadIntegerAttribute(XmlNode xmlNode, string attrName) => Convert.ToInt32(xmlNode.Attributes[attrName].InnerText);

    public static void WriteDouble(XmlNode xmlNode, double value) => xmlNode.InnerText = value.ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// Adds a value to a node.
    /// </summary>
    public static void AddValue(XmlNode parentNode, string nodeName, double value)
    {
        var node = parentNode.SelectSingleNode(nodeName);
        var v = ReadDouble(node);
        WriteDouble(node, v + value);
    }
}
