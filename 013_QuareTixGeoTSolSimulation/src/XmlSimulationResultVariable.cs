/*
 * Describes one result variable of the simulation output: name, description, unit and type
 * attributes plus yearly, monthly and weekly base/related pairs. The Get methods parse these
 * strings with the invariant culture, divide base by related and convert the result through
 * UnitConvert using the Unit string. TransformUnit rewrites Unit first and so decides which branch
 * each Get method takes: J/a selects conversion after division with NaN for zero divisors, and
 * Faktor selects percentage scaling.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using QuareTix.Common.UnitConversion;

using QuareTix.GeoTSol.Deklarationen.Properties;

namespace QuareTix.GeoTSol.Simulation
{
    public class XmlSimulationResultVariable
    {
        private string nameField;

        private string descriptionField;

        private string unitField;

        private string typeField;

        private XmlResultValue resultsYearlyField;

        private XmlResultValue resultsMonthlyField;

        private XmlResultValue resultsWeeklyField;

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

        [XmlAttribute(AttributeName = "description")]
        public string Description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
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

        [XmlElement(ElementName = "yearly")]
        public XmlResultValue ResultsYearly
        {
            get
            {
                return this.resultsYearlyField;
            }
            set
            {
                this.resultsYearlyField = value;
            }
        }

        [XmlElement(ElementName = "monthly")]
        public XmlResultValue ResultsMonthly
        {
            get
            {
                return this.resultsMonthlyField;
            }
            set
            {
                this.resultsMonthlyField = value;
            }
        }

        [XmlElement(ElementName = "weekly")]
        public XmlResultValue ResultsWeekly
        {
            get
            {
                return this.resultsWeeklyField;
            }
            set
            {
                this.resultsWeeklyField = value;
            }
        }


        /// <summary>
        /// Divides the yearly base by related, or keeps base when related is 0; for example, base
        /// 1200 and related 400 give 3. For Unit Faktor the ratio is multiplied by 100 (0.25
        /// becomes 25) before conversion. Throws when ResultsYearly is absent or either value is
        /// not a number.
        /// </summary>
        public double GetYearlyValue()
        {
            double baseValue = double.Parse(ResultsYearly.BaseValue, System.Globalization.CultureInfo.InvariantCulture);
            double relatedValue = double.Parse(ResultsYearly.RelatedValue, System.Globalization.CultureInfo.InvariantCulture);

            var av = relatedValue != 0.0 ? baseValue / relatedValue : baseValue;

            if (Unit == "Faktor")
                av *= 100;

            return UnitConvert.ToSIvalue(av, Unit);
        }

        /// <summary>
        /// Maps a source unit to the unit used in later conversion: kWh/a to Faktor, m^3/a to 1/a,
        /// tkm^3/a to m^3/a, and both area-based units to J/a, while other units stay unchanged.
        /// Each call moves only one step, so calling it twice turns tkm^3/a into 1/a.
        /// </summary>
        public void TransformUnit()
        {
            if (Unit == "kWh/a")
                Unit = "Faktor";
            else if (Unit == "m^3/a")
                Unit = "1/a";
            else if (Unit == "tkm^3/a")
                Unit = "m^3/a";
            else if (Unit == "kWh/(m^2*a)")
                Unit = "J/a";
            else if (Unit == "kWm/m^2")
                Unit = "J/a";
        }

        /// <summary>
        /// Produces one ratio per semicolon-separated monthly entry and throws when the base and
        /// related lists differ in length.
        /// </summary>
        public double[] GetMonthlyValues()
        {
            var avList = new List<double>();

            double[] baseValues;
            double[] relatedValues;

            // For J/a the raw numbers are divided and then the ratio is converted, giving NaN
            // where related is 0. For other units each number is converted first, and a zero
            // divisor yields the converted base. With base "10;20" and related "2;0", J/a gives
            // [SI(5), NaN].
            if (Unit == "J/a")
            {
                baseValues = ParseArray(ResultsMonthly.BaseValue, ';');
                relatedValues = ParseArray(ResultsMonthly.RelatedValue, ';');
            }
            else
            {
                baseValues = ParseArrayNonTable(ResultsMonthly.BaseValue, ';');
                relatedValues = ParseArrayNonTable(ResultsMonthly.RelatedValue, ';');
            }

            if (baseValues.Length != relatedValues.Length)
                throw new Exception(Resources.RS_WertelistenNichtGleichLang);

            for (int i = 0; i < baseValues.Length; i++)
            {
                if (Unit == "J/a")
                    avList.Add(relatedValues[i] != 0.0 ? ToSIvalue(baseValues[i] / relatedValues[i]) : double.NaN);
                else
                    avList.Add(relatedValues[i] != 0.0 ? baseValues[i] / relatedValues[i] : baseValues[i]);
            }

            return avList.ToArray();
        }

        /// <summary>
        /// Works like GetMonthlyValues on the weekly lists, with one extra case for J/a.
        /// </summary>
        public double[] GetWeeklyValues()
        {
            var avList = new List<double>();

            double[] baseValues;
            double[] relatedValues;

            if (Unit == "J/a")
            {
                baseValues = ParseArray(ResultsWeekly.BaseValue, ';');
                relatedValues = ParseArray(ResultsWeekly.RelatedValue, ';');
            }
            else
            {
                baseValues = ParseArrayNonTable(ResultsWeekly.BaseValue, ';');
                relatedValues = ParseArrayNonTable(ResultsWeekly.RelatedValue, ';');
            }

            if (baseValues.Length != relatedValues.Length)
                throw new Exception(Resources.RS_WertelistenNichtGleichLang);

            // True when at least one related entry is nonzero; All returns true on an empty list,
            // so an empty list makes this false.
            bool hasNonZeroValues = !relatedValues.All(x => x == 0);

            for (int i = 0; i < baseValues.Length; i++)
            {
                if (Unit == "J/a")
                {
                    // When every divisor is zero, each base is converted directly instead of
                    // becoming NaN. Base "7;8" with related "0;0" gives [SI(7), SI(8)], while
                    // related "0;2" gives [NaN, SI(4)].
                    if (!hasNonZeroValues)
                        avList.Add(ToSIvalue(baseValues[i]));
                    else
                    {
                        if (relatedValues[i] == 0.0)
                            avList.Add(double.NaN);
                        else
                            avList.Add(relatedValues[i] != 0.0 ? ToSIvalue(baseValues[i] / relatedValues[i]) : double.NaN);
                    }
                }
                else
                    avList.Add(relatedValues[i] != 0.0 ? baseValues[i] / relatedValues[i] : baseValues[i]);
            }

            return avList.ToArray();
        }

        /// <summary>
        /// Split keeps empty entries, so an empty string or a doubled or trailing separator makes
        /// double.Parse throw.
        /// </summary>
        private double[] ParseArray(string values, char sep)
        {
            var valuesList = new List<double>();
            foreach (var value in values.Split(sep))
                valuesList.Add(double.Parse(value, System.Globalization.CultureInfo.InvariantCulture));

            return valuesList.ToArray();
        }

        /// <summary>
        /// Works like ParseArray but converts every number with the current Unit as it is read.
        /// </summary>
        private double[] ParseArrayNonTable(string values, char sep)
        {
            var valuesList = new List<double>();
            foreach (var value in values.Split(sep))
                valuesList.Add(ParseNonTable(value));

            return valuesList.ToArray();
        }

        private double ParseNonTable(string value)
        {
            return ToSIvalue(double.Parse(value, System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Uses the string overload of UnitConvert, so conversion follows the current Unit,
        /// including any change made by TransformUnit.
        /// </summary>
        private double ToSIvalue(double value)
        {
            return UnitConvert.ToSIvalue(value, Unit);
        }
    }
}
