/*
 * Holds one named value from the main-info section. The element text carries the number as a
 * string, name, unit and type come from attributes, and ToSIvalue turns the text into a double.
 */
using System;
using System.Xml.Serialization;

using QuareTix.Common.UnitConversion;

namespace QuareTix.GeoTSol.Simulation
{
    public class XmlMainInfoValue
    {
        private string valueField;

        private string nameField;

        private string unitField;

        private string typeField;

        [XmlText()]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }

        [XmlAttribute(AttributeName = "name")]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        [XmlAttribute(AttributeName = "unit")]
        public string Unit
        {
            get
            {
                return this.unitField;
            }
            set
            {
                this.unitField = value;
            }
        }

        [XmlAttribute(AttributeName = "type")]
        public string Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        /// <summary>
        /// Returns 0 for the literal "n.B."; any other Value is parsed with the invariant culture,
        /// so "12.5" reads as 12.5 under any locale and non-numeric text throws FormatException.
        /// The number goes through UnitConvert with tsolUnit, unless tsolUnit equals Guid.Empty, in
        /// which case it is returned as parsed.
        /// </summary>
        public double ToSIvalue(Unit tsolUnit)
        {
            if (Value == "n.B.")
                return 0;

            var value = double.Parse(Value, System.Globalization.CultureInfo.InvariantCulture);

            if (!tsolUnit.Equals(Guid.Empty))
                return UnitConvert.ToSIvalue(value, tsolUnit);
            else
                return value;
        }
    }
}
