/*
 * Supplies a plant's XML document by ID and a component's SVG markup by name.
 */
using System.Xml;

namespace QuareTix.Drawing.Anlagenbilder {
    public abstract class AbstractResourceLoader {
        public abstract XmlDocument GetAnlage(string anlageID);
        public abstract string GetComponentSvg(string name);
    }
}
