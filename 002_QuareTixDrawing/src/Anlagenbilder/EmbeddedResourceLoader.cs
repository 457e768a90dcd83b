/*
 * Loads installation XML and component SVG text from resources embedded in one assembly. Each
 * lookup builds a dotted manifest resource name from the assembly's simple name, the base folder
 * and, for SVGs, the component subfolder.
 */
using System.IO;
using System.Xml;

namespace QuareTix.Drawing.Anlagenbilder
{
    public class EmbeddedResourceLoader : AbstractResourceLoader
    {
        private System.Reflection.Assembly _assembly;
        private string _baseFolder;
        private string _componentSubfolder;

        public EmbeddedResourceLoader(System.Reflection.Assembly assembly, string baseFolder, string componentSubfolder)
        {
            _assembly = assembly;
            _baseFolder = baseFolder;
            _componentSubfolder = componentSubfolder;
        }


        public override XmlDocument GetAnlage(string anlageID)
        {
            // With assembly name N, base folder B and id A the name is "N.B.A.xml". A missing
            // resource is not caught, so XmlReader.Create throws on the null stream.
            using (Stream stream = _assembly.GetManifestResourceStream(_assembly.GetName().Name + "." + _baseFolder + "." + anlageID + ".xml"))
            using (XmlReader reader = XmlReader.Create(stream))
            {
                XmlDocument applicationXml = new XmlDocument();
                applicationXml.Load(reader);
                return applicationXml;
            }
        }

        public override string GetComponentSvg(string svg)
        {
            using (Stream stream = _assembly.GetManifestResourceStream(_assembly.GetName().Name + "." + _baseFolder + "." + _componentSubfolder + "." + svg + ".svg"))
            {
                // A missing SVG yields an empty string instead of an exception, as in
                // FileResourceLoader.
                if (stream == null)
                {
                    return string.Empty;
                }

                using (StreamReader reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
