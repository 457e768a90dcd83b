// Replacement for the DynamicBuilder XML builder (DynamicBuilder.Xml, Xml.Fragment) that the
// heat-pump program's project-file conversions use. Own code: every method called on the
// dynamic builder adds an element of that name at the current place; a string argument
// becomes its text, a fragment argument builds its children, an object's properties become
// attributes.
using System;
using System.Dynamic;
using System.Globalization;
using System.Xml;

namespace DynamicBuilder
{
    /// <summary>The children of an element, built when the element is added.</summary>
    public class XmlFragment
    {
        internal XmlFragment(Action<dynamic> build) { Build = build; }
        internal Action<dynamic> Build { get; }
    }

    public class Xml : DynamicObject
    {
        private readonly XmlDocument document = new XmlDocument();
        private readonly XmlDocumentFragment top;
        private XmlNode current;

        public Xml()
        {
            top = document.CreateDocumentFragment();
            current = top;
        }

        public static XmlFragment Fragment(Action build) => new XmlFragment(_ => build());
        public static XmlFragment Fragment(Action<dynamic> build) => new XmlFragment(build);

        public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result)
        {
            var element = document.CreateElement(binder.Name);
            current.AppendChild(element);
            foreach (var arg in args)
            {
                if (arg == null) continue;
                if (arg is XmlFragment fragment)
                {
                    var parent = current;
                    current = element;
                    try { fragment.Build(this); }
                    finally { current = parent; }
                }
                else if (arg is string || arg.GetType().IsPrimitive || arg is decimal || arg is DateTime)
                {
                    element.AppendChild(document.CreateTextNode(Convert.ToString(arg, CultureInfo.InvariantCulture)));
                }
                else
                {
                    foreach (var p in arg.GetType().GetProperties())
                        element.SetAttribute(p.Name, Convert.ToString(p.GetValue(arg, null), CultureInfo.InvariantCulture));
                }
            }
            result = element;
            return true;
        }

        /// <summary>All elements built so far, as a fragment (InnerXml is their markup).</summary>
        public XmlDocumentFragment Fragment() => top;

        /// <summary>The first element built (the root of what was built).</summary>
        public XmlNode Node() => top.FirstChild;

        /// <summary>The built elements as a document of their own.</summary>
        public XmlDocument Build()
        {
            var doc = new XmlDocument();
            foreach (XmlNode n in top.ChildNodes) doc.AppendChild(doc.ImportNode(n, true));
            return doc;
        }

        public XmlDocument ToXml() => Build();

        public override string ToString() => top.InnerXml;
    }
}
