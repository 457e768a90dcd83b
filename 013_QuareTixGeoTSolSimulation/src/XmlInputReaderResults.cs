/*
 * Holds the three lists of parameter messages from the input check. XmlSerializer maps them to the
 * parameters-missing, parameters-not-read and parameters-with-errors elements, and each list holds
 * parameter child items.
 */
using System.Xml.Serialization;

namespace QuareTix.GeoTSol.Simulation
{
    public class XmlInputReaderResults
    {
        private XmlParameterMessage[] parametersMissingField;

        private XmlParameterMessage[] parametersNotReadField;

        private XmlParameterMessage[] parametersWithErrorsField;

        /// <summary>
        /// Starting with empty arrays lets HasInputMissingParameters and
        /// HasInputParametersWithErrors call Any() on a new instance without a null check, and an
        /// empty list reports false.
        /// </summary>
        public XmlInputReaderResults()
        {
            ParametersMissing = new XmlParameterMessage[0];
            ParametersNotRead = new XmlParameterMessage[0];
            ParametersWithErrors = new XmlParameterMessage[0];
        }

        /// <summary>
        /// XmlArray names the wrapping element and XmlArrayItem names the element written for each
        /// XmlParameterMessage inside it. The other two lists use the same pairing.
        /// </summary>
        [XmlArrayItem(typeof(XmlParameterMessage), ElementName = "parameter")]
        [XmlArray("parameters-missing")]
        public XmlParameterMessage[] ParametersMissing
        {
            get
            {
                return this.parametersMissingField;
            }
            set
            {
                this.parametersMissingField = value;
            }
        }

        [XmlArrayItem(typeof(XmlParameterMessage), ElementName = "parameter")]
        [XmlArray("parameters-not-read")]
        public XmlParameterMessage[] ParametersNotRead
        {
            get
            {
                return this.parametersNotReadField;
            }
            set
            {
                this.parametersNotReadField = value;
            }
        }

        [XmlArrayItem(typeof(XmlParameterMessage), ElementName = "parameter")]
        [XmlArray("parameters-with-errors")]
        public XmlParameterMessage[] ParametersWithErrors
        {
            get
            {
                return this.parametersWithErrorsField;
            }
            set
            {
                this.parametersWithErrorsField = value;
            }
        }
    }
}
