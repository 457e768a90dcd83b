/*
 * Holds one entry of an input-reader message list: a path, an error code and a message text, each
 * read from a child element.
 */
using System.Xml.Serialization;

namespace QuareTix.GeoTSol.Simulation
{
    public class XmlParameterMessage
    {
        private string pathField;

        private string errorCodeField;

        private string errorMessageField;

        /// <summary>
        /// All three properties are child elements, not attributes, so they appear as path,
        /// error-code and error-message inside each parameter element.
        /// </summary>
        [XmlElement(ElementName = "path")]
        public string Path
        {
            get
            {
                return this.pathField;
            }
            set
            {
                this.pathField = value;
            }
        }

        [XmlElement(ElementName = "error-code")]
        public string ErrorCode
        {
            get
            {
                return this.errorCodeField;
            }
            set
            {
                this.errorCodeField = value;
            }
        }

        [XmlElement(ElementName = "error-message")]
        public string ErrorMessage
        {
            get
            {
                return this.errorMessageField;
            }
            set
            {
                this.errorMessageField = value;
            }
        }
    }
}
