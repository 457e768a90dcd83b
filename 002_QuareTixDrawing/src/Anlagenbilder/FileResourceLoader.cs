/*
 * Loads installation XML from files in one resource folder and component SVG text from a subfolder
 * of it.
 */
using System.IO;
using System.Xml;

namespace QuareTix.Drawing.Anlagenbilder
{
    public class FileResourceLoader : AbstractResourceLoader
    {
        private string _resourceFolder;
        private string _componentSubfolder;

        public FileResourceLoader(string resourceFolder, string componentSubfolder)
        {
            _resourceFolder = resourceFolder;
            _componentSubfolder = componentSubfolder;
        }

        public override XmlDocument GetAnlage(string anlageID)
        {
            XmlDocument applicationXml = new XmlDocument();
            // No existence check here: XmlDocument.Load throws if the file is missing or is not
            // well-formed XML.
            applicationXml.Load(Path.Combine(_resourceFolder, anlageID + ".xml"));
            return applicationXml;
        }

        public override string GetComponentSvg(string name)
        {
            string path = Path.Combine(_resourceFolder, _componentSubfolder, name + ".svg");
            // A missing SVG file yields an empty string, as the embedded loader does.
            if (!File.Exists(path))
            {
                return string.Empty;
            }

            return File.ReadAllText(path);
        }
    }
}
