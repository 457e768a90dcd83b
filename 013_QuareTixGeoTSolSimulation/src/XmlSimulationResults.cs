/*
 * Serves as the root object of the simulation-results XML, holding post-simulation messages,
 * input-reader messages, main-info values and result variables. The constructor fills every
 * property, so the lookup helpers can query the arrays of a new instance. Lookups match names
 * exactly and case-sensitively.
 */
using System.Linq;
using System.Xml.Serialization;

using QuareTix.GeoTSol.Deklarationen;

namespace QuareTix.GeoTSol.Simulation
{
    /// <summary>
    /// XmlSerializer expects this root element name in this namespace, and a document with another
    /// root or namespace cannot be read as this type.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute(ElementName = "simulation-results", Namespace = "urn:tsol-simulation-results-1.0")]
    public class XmlSimulationResults
    {
        private SimulationMessage[] postSimulationMessagesField;

        private XmlInputReaderResults inputReaderResultsField;

        private XmlMainInfoValue[] mainInfoValuesField;

        private XmlSimulationResultVariable[] simulationResultVariablesField;

        public XmlSimulationResults()
        {
            InputReaderResults = new XmlInputReaderResults();
            PostSimulationMessages = new SimulationMessage[0];
            MainInfoValues = new XmlMainInfoValue[0];
            SimulationResultVariables = new XmlSimulationResultVariable[0];
        }

        [XmlArrayItem(typeof(SimulationMessage), ElementName = "message")]
        [XmlArray("post-simulation-check-messages")]
        public SimulationMessage[] PostSimulationMessages
        {
            get
            {
                return this.postSimulationMessagesField;
            }
            set
            {
                this.postSimulationMessagesField = value;
            }
        }

        [XmlElement("input-reader-messages")]
        public XmlInputReaderResults InputReaderResults
        {
            get
            {
                return this.inputReaderResultsField;
            }
            set
            {
                this.inputReaderResultsField = value;
            }
        }

        [XmlArray("main-info")]
        [XmlArrayItem(typeof(XmlMainInfoValue), ElementName = "value")]
        public XmlMainInfoValue[] MainInfoValues
        {
            get
            {
                return this.mainInfoValuesField;
            }
            set
            {
                this.mainInfoValuesField = value;
            }
        }

        [XmlArray("results")]
        [XmlArrayItem(typeof(XmlSimulationResultVariable), ElementName = "result")]
        public XmlSimulationResultVariable[] SimulationResultVariables
        {
            get
            {
                return this.simulationResultVariablesField;
            }
            set
            {
                this.simulationResultVariablesField = value;
            }
        }

        /// <summary>
        /// Any() reports whether the input check listed at least one missing parameter or one
        /// parameter with errors; the not-read list is not consulted.
        /// </summary>
        public bool HasInputMissingParameters => this.InputReaderResults.ParametersMissing.Any();

        public bool HasInputParametersWithErrors => this.InputReaderResults.ParametersWithErrors.Any();

        /// <summary>
        /// Returns the first variable with the given name, or null when none matches, so the caller
        /// must check for null before calling its Get methods.
        /// </summary>
        public XmlSimulationResultVariable GetResultVariable(string variable) =>
            this.SimulationResultVariables.Where(result => result.Name == variable).FirstOrDefault();

        public XmlMainInfoValue GetMainInfoValue(string variable) =>
            MainInfoValues.Where(result => result.Name == variable).FirstOrDefault();

        /// <summary>
        /// These checks are true only for exactly one match, so duplicate names give false even
        /// though the Get methods still return the first of them.
        /// </summary>
        public bool HasMainInfoVariable(string variable) =>
            MainInfoValues.Where(result => result.Name == variable).Count() == 1;

        public bool HasResultVariable(string variable) =>
            SimulationResultVariables.Where(result => result.Name == variable).Count() == 1;
    }
}
