using System;
using System.Globalization;
using System.Xml;

namespace QuareTix.Common
{
    /// <summary>
    /// Lesen und Schreiben von Knoten und Attributen; Zahlen immer in invarianter Kultur.
    /// </summary>
    public static class XmlHelper
    {
        /// <summary>
        /// The node may be the document itself, whose OwnerDocument is null, so elements and
        /// attributes can be added directly under a document too.
        /// </summary>
        private static XmlDocument DocumentOf(XmlNode node) => node as XmlDocument ?? node.OwnerDocument;

        /// <summary>
        /// Hängt ein neues Element an und gibt es zurück.
        /// </summary>
        public static XmlNode AddNode(XmlNode parent, string name)
        {
            return parent.AppendChild(DocumentOf(parent).CreateElement(name));
        }

        public static void AddString(XmlNode parent, string name, string value)
        {
            AddNode(parent, name).InnerText = value;
        }

        public static void AddDouble(XmlNode parent, string name, double value)
        {
            // "R" round-trips, so reading the text back gives the same double. Invariant culture
            // always writes a decimal point, whatever the user's culture.
            AddString(parent, name, value.ToString("R", CultureInfo.InvariantCulture));
        }

        public static void AddInteger(XmlNode parent, string name, int value)
        {
            AddString(parent, name, value.ToString(CultureInfo.InvariantCulture));
        }

        public static void AddStringAttribute(XmlNode node, string name, string value)
        {
            XmlAttribute attribute = DocumentOf(node).CreateAttribute(name);
            attribute.Value = value;
            node.Attributes.Append(attribute);
        }

        public static void AddDoubleAttribute(XmlNode node, string name, double value)
        {
            AddStringAttribute(node, name, value.ToString("R", CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Schreibt den Namen des Enum-Werts (lesbar mit Enum.Parse).
        /// </summary>
        public static void AddEnumAttribute(XmlNode node, string name, Enum value)
        {
            AddStringAttribute(node, name, value.ToString());
        }

        public static double ReadDoubleAttribute(XmlNode node, string name)
        {
            // A missing attribute throws instead of giving a default.
            return double.Parse(node.Attributes[name].Value, CultureInfo.InvariantCulture);
        }

        public static string ReadString(XmlNode node) => node.InnerText;

        public static double ReadDouble(XmlNode node)
        {
            // Float allows a sign, an exponent and surrounding white space, but no thousands
            // separator.
            return double.Parse(node.InnerText, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// parent[name] is the first child element of that name. If there is none, the read throws.
        /// </summary>
        public static double ReadDouble(XmlNode parent, string name) => ReadDouble(parent[name]);

        public static int ReadInteger(XmlNode node)
        {
            return int.Parse(node.InnerText, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// "true" oder "1" (ohne Groß-/Kleinschreibung) ist wahr, alles andere falsch.
        /// </summary>
        public static bool ReadBool(XmlNode node)
        {
            // Trimmed so that line breaks or indentation inside the element do not turn a true
            // value into false.
            string text = node.InnerText.Trim();
            return text == "1" || string.Equals(text, bool.TrueString, StringComparison.OrdinalIgnoreCase);
        }
    }
}
