/*
 * Holds a pair of strings from the base and related child elements, which
 * XmlSimulationResultVariable parses as numbers or semicolon-separated lists before dividing base
 * by related.
 */
using System.Xml.Serialization;

namespace QuareTix.GeoTSol.Simulation
{
    public class XmlResultValue
    {
        private string baseField;

        private string relatedField;

        [XmlElement(ElementName = "base")]
        public string BaseValue
        {
            get
            {
                return this.baseField;
            }
            set
            {
                this.baseField = value;
            }
        }

        [XmlElement(ElementName = "related")]
        public string RelatedValue
        {
            get
            {
                return this.relatedField;
            }
            set
            {
                this.relatedField = value;
            }
        }
    }
}
