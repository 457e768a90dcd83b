/*
 * Upgrades a version 8 model document to version 9 in place, changing the passed XmlDocument
 * rather than returning a new one. Convert first appends a new SimulationInfoExtended block of
 * photovoltaic defaults built with DynamicBuilder. It then adds fixed default values to the
 * StagnationInfo entries of the collector and PV module types.
 */
using DynamicBuilder;
using System;
using System.Globalization;
using System.Xml;

namespace QuareTix.GeoTSol.ModelConversion
{
    /// <summary>
    /// Konvertiert ein XML im Datenmodell Version 8 in die Eingangsdaten im Datenmodell Version 9.
    /// </summary>
    public static class ModelConvert_8_to_9
    {
        /// <summary>
        /// Konvertiert ein XML im Datenmodell Version 8 in die Eingangsdaten im Datenmodell Version 9.
        /// </summary>
        /// <param name="xmlDoc">An- und Ausgabe-XML-Dokument.></param>
        public static void Convert(XmlDocument xmlDoc)
        {
            UpdateSimulationInfo(xmlDoc);
            UpdateStagnationInfo(xmlDoc);
        }

        /// <summary>
        /// Ergänzt die Stagnationsinformationen der Kollektor- und PV-Modultypen.
        /// </summary>
        /// <param name="xmlDoc">An- und Ausgabe-XML-Dokument.></param>
        private static void UpdateStagnationInfo(XmlDocument xmlDoc)
        {
            // The relative path matches only the first direct CollectorType child of the root;
            // when there is none, nothing is added.
            var container1 = xmlDoc.DocumentElement.SelectSingleNode("CollectorType");
            if (container1 != null)
            {
                var entity = container1.SelectSingleNode("StagnationInfo");
                XmlHelper.AddValue(entity, "StagnationTemperature", 313.15);
                XmlHelper.AddValue(entity, "NormalOperationTemperature", 333.15);
                XmlHelper.AddValue(entity, "ConditionStartPipingTemperature", 303.15);
            }

            // PV module types receive only two values; ConditionStartPipingTemperature is added
            // for collectors alone.
            var container2 = xmlDoc.DocumentElement.SelectSingleNode("PVModuleType");
            if (container2 != null)
            {
                var entity = container2.SelectSingleNode("StagnationInfo");
                XmlHelper.AddValue(entity, "StagnationTemperature", 393.15);
                XmlHelper.AddValue(entity, "NormalOperationTemperature", 343.15);
            }
        }

        private static void UpdateSimulationInfo(XmlDocument xmlDoc)
        {
            // Each member called on this dynamic builder becomes an element of that name, and each
            // Fragment lambda fills in that element's children.
            dynamic info = new DynamicBuilder.Xml();

            info.PhotovoltaikInfo(DynamicBuilder.Xml.Fragment(PhVol =>
            {
                PhVol.Werte(DynamicBuilder.Xml.Fragment(werte =>
                {
                    // The invariant culture keeps '.' as the decimal separator under any thread
                    // culture; here 2/24·π gives about 0.2618.
                    werte.UeberdachungsNeigung((2.0d / 24.0d * Math.PI).ToString(System.Globalization.CultureInfo.InvariantCulture));
                    werte.UeberdachungsWandhoehe(0.5235987755982988d.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    werte.UeberdachungsAusrichtung(3.141592653589793d.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    werte.Optimierung(DynamicBuilder.Xml.Fragment(optimization =>
                    {
                        // The flags are written as the literal text "false".
                        optimization.Ueberdachung("false");
                        optimization.UeberdachungsNeigung("false");
                    }));
                    werte.Verbraucher(DynamicBuilder.Xml.Fragment(cons =>
                    {
                        cons.SolarstromBetAnteilGlobal("false");
                        cons.Solarstromanteil("false");
                        cons.Autarkiegrad("false");
                        cons.Eigenverbrauchsanteil("false");
                    }));
                }));
                PhVol.PvModul(DynamicBuilder.Xml.Fragment(PvModul =>
                {
                    PvModul.ErtragsAusfallJahr("0");
                }));
            }));

            XmlElement infoElement = xmlDoc.CreateElement("SimulationInfoExtended");
            // Only the builder's inner XML is copied, so its own root is dropped and
            // PhotovoltaikInfo becomes the direct child of SimulationInfoExtended.
            infoElement.InnerXml = info.Build().InnerXml;

            // The block is appended as the root's last child, so running the conversion twice
            // would add a second block.
            xmlDoc.DocumentElement.AppendChild(infoElement);
        }
    }
}
