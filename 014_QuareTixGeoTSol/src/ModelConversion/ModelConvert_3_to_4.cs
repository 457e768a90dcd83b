/*
 * Upgrades a project XML document in place by running a fixed series of edits on the
 * GeoTSolModel/Daten subtree. Convert is the only entry point, and the XmlDocument is the only
 * state the steps share. Some steps build template elements through the dynamic builder and then
 * overwrite values read from old fields. Others wrap old sections into Group/Daten pairs, add new
 * elements with default values, or map old flags to an enumeration value. Most steps assume
 * GeoTSolModel/Daten and its fields already exist, and the call order matters where one step reads
 * what a later step removes or repositions.
 */
namespace QuareTix.GeoTSol.ModelConversion
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Xml;

    using QuareTix.GeoTSol.Models;
    
    using DynamicBuilder;

    public static class ModelConvert_3_to_4
    {
        /// <summary>
        /// Runs the steps in an order that matters. ConvertBehaelter must read BehaelterName,
        /// BehaelterTyp and the two volume fields before RemoveBehaelterElements deletes them.
        /// Several additions have no presence check, so running this twice on one document adds
        /// NetzTyp, Geometrie, the storage components and KonfigErdoberflaeche elements again.
        /// </summary>
        public static void Convert(XmlDocument xmlDoc)
        {
            AddTypeNode(xmlDoc);
            ConvertHeizkurve(xmlDoc);
            ConvertBehaelter(xmlDoc);
            AddKonfigErdoberflaecheElement(xmlDoc);
            ConvertGeometrie(xmlDoc);
            AddNetzTypeElement(xmlDoc);
            RemoveBehaelterElements(xmlDoc);
            AddFlaechenAufstellung(xmlDoc);
            // Runs before AddGenauigkeitApertureAreafactor, which decides the final child order
            // under ApertureAreafactor. The result is Value, Genauigkeit, IstBerechnet,
            // Berechnungswert, because each insert goes directly after Value.
            AddBerechnungswertElements(xmlDoc);
            ConvertHeizlast(xmlDoc);
            ConvertKuehllast(xmlDoc);
            ConvertWarmwasser(xmlDoc);
            ConvertBimodalerModus(xmlDoc);
            AddGenauigkeitApertureAreafactor(xmlDoc);
            AddGenauigkeitMaxLeistungKuehlen(xmlDoc);
            ConvertBetriebsweise(xmlDoc);
            AddTemperaturDifferenz(xmlDoc);
        }

        /// <summary>
        /// Returns early when GeoTSolModel already exists, so it never adds a second one. A newly
        /// appended GeoTSolModel is empty and has no Daten child.
        /// </summary>
        static void AddTypeNode(XmlDocument xmlDoc)
        {
            if (xmlDoc.DocumentElement.SelectSingleNode("GeoTSolModel") != null)
                return;

            // Add <GeoTsolModel> xsi:type="XML_ProjektModel" />
            var gelem = xmlDoc.CreateElement("GeoTSolModel");
            // Creating the attribute with the XML Schema instance namespace makes it serialize as
            // xsi:type. AddTemperaturDifferenz later looks it up under that qualified name.
            var attr = xmlDoc.CreateAttribute("xsi", "type", "http://www.w3.org/2001/XMLSchema-instance");
            attr.InnerXml = "XML_ProjektModel";
            gelem.Attributes.Append(attr);
            xmlDoc.DocumentElement.AppendChild(gelem);
        }

        static void AddTemperaturDifferenz(XmlDocument xmlDoc)
        {
            var model = xmlDoc.DocumentElement.SelectSingleNode("GeoTSolModel");
            // Only models typed XML_EnergiepfahlModel get TemperaturDifferenz. The lookup assumes
            // GeoTSolModel carries an xsi:type attribute.
            if (model.Attributes["xsi:type"].InnerText != "XML_EnergiepfahlModel")
                return;

            var daten = model.SelectSingleNode("Daten");
            XmlElement element = xmlDoc.CreateElement("TemperaturDifferenz");
            element.InnerText = "5";
            daten.AppendChild(element);
        }

        /// <summary>
        /// Replaces the old Bivalent and Heizstab flags in WpGroup with one Betriebsweise value.
        /// Both flags are removed before the Manuell check, so they disappear even when
        /// Betriebsweise stays Manuell. The detached nodes keep their text, so the checks below can
        /// still read it.
        /// </summary>
        static void ConvertBetriebsweise(XmlDocument xmlDoc)
        {
            XmlNode betriebsweise = xmlDoc.DocumentElement.SelectSingleNode("GeoTSolModel/Daten/Betriebsweise");
            XmlNode wpGroup = xmlDoc.DocumentElement.SelectSingleNode("GeoTSolModel/Daten/WpGroup");
            XmlNode bivalent = xmlDoc.DocumentElement.SelectSingleNode("GeoTSolModel/Daten/WpGroup/Bivalent");
            XmlNode heizstab = xmlDoc.DocumentElement.SelectSingleNode("GeoTSolModel/Daten/WpGroup/Heizstab");

            if (bivalent != null)
                wpGroup.RemoveChild(bivalent);
            if (heizstab != null)
                wpGroup.RemoveChild(heizstab);

            if (betriebsweise.InnerText.Equals("Manuell", StringComparison.InvariantCultureIgnoreCase))
                return;

            // If either flag is missing, or both are "false", the mode becomes Monovalent.
            if (bivalent == null || heizstab == null
                || (bivalent.InnerText.Equals("false", StringComparison.InvariantCultureIgnoreCase) && heizstab.InnerText.Equals("false", StringComparison.InvariantCultureIgnoreCase)))
            {
                betriebsweise.InnerText = WpBetriebsweise.Monovalent.ToString();
                return;
            }

            // Case-insensitive matrix, with bivalent listed first: true/false gives
            // BivalentAlternativ, true/true gives BivalentParallel, and false/true gives
            // Monoenergetisch. Text other than true or false, such as "1", matches no branch and
            // leaves Betriebsweise unchanged.
            if (bivalent.InnerText.Equals("true", StringComparison.InvariantCultureIgnoreCase) && heizstab.InnerText.Equals("false", StringComparison.InvariantCultureIgnoreCase))
            {
                betriebsweise.InnerText = WpBetriebsweise.BivalentAlternativ.ToString();
                return;
            }

            if (bivalent.InnerText.Equals("true", StringComparison.InvariantCultureIgnoreCase) && heizstab.InnerText.Equals("true", StringComparison.InvariantCultureIgnoreCase))
            {
                betriebsweise.InnerText = WpBetriebsweise.BivalentParallel.ToString();
                return;
            }

            if (bivalent.InnerText.Equals("false", StringComparison.InvariantCultureIgnoreCase) && heizstab.InnerText.Equals("true", StringComparison.InvariantCultureIgnoreCase))
            {
                betriebsweise.InnerText = WpBetriebsweise.Monoenergetisch.ToString();
            }
        }

        /// <summary>
        /// Adds BimodalerModus with value Aus only when BimodalGroup exists and has no
        /// BimodalerModus yet, so repeated runs do not duplicate it.
        /// </summary>
        static void ConvertBimodalerModus(XmlDocument xmlDoc)
        {
            XmlNode group = xmlDoc.DocumentElement.SelectSingleNode("GeoTSolModel/Daten/BimodalGroup");
            if (group == null)
                return;

            if (xmlDoc.DocumentElement.SelectSingleNode("GeoTSolModel/Daten/BimodalGroup/BimodalerModus") != null)
                return;

            XmlElement element = xmlDoc.CreateElement("BimodalerModus");
            element.InnerText = "Aus";
            group.AppendChild(element);
        }

        /// <summary>
        /// Adds Genauigkeit with value 1 directly after ApertureAreafactor/Value.
        /// </summary>
        static void AddGenauigkeitApertureAreafactor(XmlDocument xmlDoc)
        {
            XmlNode node = xmlDoc.DocumentElement.SelectSingleNode("GeoTSolModel/Daten/FlachkollektorGroup/ApertureAreafactor");
            if (node == null)
                return;

            XmlNode value = xmlDoc.DocumentElement.SelectSingleNode("GeoTSolModel/Daten/FlachkollektorGroup/ApertureAreafactor/Value");
            XmlElement element = xmlDoc.CreateElement("Genauigkeit");
            element.InnerText = "1";
            // When Value is missing, the reference node is null and InsertAfter puts the element
            // first among the children.
            node.InsertAfter(element, value);
        }

        /// <summary>
        /// Same as for ApertureAreafactor: Genauigkeit with value 1 goes after
        /// MaxLeistungKuehlen/Value, and the step is skipped when the group is absent.
        /// </summary>
        static void AddGenauigkeitMaxLeistungKuehlen(XmlDocument xmlDoc)
        {
            XmlNode node = xmlDoc.DocumentElement.SelectSingleNode("GeoTSolModel/Daten/KonfiguratorGroup/MaxLeistungKuehlen");
            if (node == null)
                return;

            XmlNode value = xmlDoc.DocumentElement.SelectSingleNode("GeoTSolModel/Daten/KonfiguratorGroup/MaxLeistungKuehlen/Value");
            XmlElement element = xmlDoc.CreateElement("Genauigkeit");
            element.InnerText = "1";
            node.InsertAfter(element, value);
        }

        /// <summary>
        /// Replaces Daten/Heizlast with HeizlastGroup/Daten at the same position in its parent.
        /// </summary>
        static void ConvertHeizlast(XmlDocument xmlDoc)
        {
            XmlNode heizlast = xmlDoc.DocumentElement.SelectSingleNode("GeoTSolModel/Daten/Heizlast");
            if (heizlast == null)
                return;

            XmlNode parent = heizlast.ParentNode;
            XmlElement group = xmlDoc.CreateElement("HeizlastGroup");
            XmlElement daten = xmlDoc.CreateElement("Daten");
            group.AppendChild(daten);
            // Only element children are carried over, and each becomes a flat element with the
            // same local name and the concatenated text of all its descendants. Attributes,
            // namespace prefixes, nested structure, comments and bare text nodes are dropped.
            foreach (XmlElement child in heizlast.ChildNodes.OfType<XmlElement>())
            {
                XmlElement copy = xmlDoc.CreateElement(child.LocalName);
                copy.InnerText = child.InnerText;
                daten.AppendChild(copy);
            }

            parent.ReplaceChild(group, heizlast);
        }

        /// <summary>
        /// Same wrapping as ConvertHeizlast, applied to Kuehllast to produce KuehllastGroup/Daten.
        /// </summary>
        static void ConvertKuehllast(XmlDocument xmlDoc)
        {
            XmlNode kuehllast = xmlDoc.DocumentElement.SelectSingleNode("GeoTSolModel/Daten/Kuehllast");
            if (kuehllast == null)
                return;

            XmlNode parent = kuehllast.ParentNode;
            XmlElement group = xmlDoc.CreateElement("KuehllastGroup");
            XmlElement daten = xmlDoc.CreateElement("Daten");
            group.AppendChild(daten);
            foreach (XmlElement child in kuehllast.ChildNodes.OfType<XmlElement>())
            {
                XmlElement copy = xmlDoc.CreateElement(child.LocalName);
                copy.InnerText = child.InnerText;
                daten.AppendChild(copy);
            }

            parent.ReplaceChild(group, kuehllast);
        }

        /// <summary>
        /// Same wrapping as ConvertHeizlast, applied to Warmwasser. The result is
        /// WarmwasserGroup/Daten, which is a different element from the Warmwasserspeicher
        /// component added by ConvertBehaelter.
        /// </summary>
        static void ConvertWarmwasser(XmlDocument xmlDoc)
        {
            XmlNode warmwasser = xmlDoc.DocumentElement.SelectSingleNode("GeoTSolModel/Daten/Warmwasser");
            if (warmwasser == null)
                return;

            XmlNode parent = warmwasser.ParentNode;
            XmlElement group = xmlDoc.CreateElement("WarmwasserGroup");
            XmlElement daten = xmlDoc.CreateElement("Daten");
            group.AppendChild(daten);
            foreach (XmlElement child in warmwasser.ChildNodes.OfType<XmlElement>())
            {
                XmlElement copy = xmlDoc.CreateElement(child.LocalName);
                copy.InnerText = child.InnerText;
                daten.AppendChild(copy);
            }

            parent.ReplaceChild(group, warmwasser);
        }

        /// <summary>
        /// Appends NetzTyp with value 0 at the end of Daten, without checking whether one exists.
        /// </summary>
        static void AddNetzTypeElement(XmlDocument xmlDoc)
        {
            var daten = xmlDoc.DocumentElement.SelectSingleNode("GeoTSolModel/Daten");

            XmlElement element = xmlDoc.CreateElement("NetzTyp");
            element.InnerText = "0";
            daten.AppendChild(element);
        }

        /// <summary>
        /// The builder calls describe a Daten element holding Name, Form, Anzahl and Einheit with
        /// fixed default values. That markup becomes the content of a new Geometrie element under
        /// Daten/Komponenten.
        /// </summary>
        static void ConvertGeometrie(XmlDocument xmlDoc)
        {
            dynamic geometrie = new Xml();
            geometrie.Daten(Xml.Fragment(() =>
            {
                geometrie.Name("Geometrie 1");
                geometrie.Form("Rechteck");
                geometrie.Anzahl("2");
                geometrie.Einheit("m");
            }));

            var komponenten = xmlDoc.DocumentElement.SelectSingleNode("GeoTSolModel/Daten/Komponenten");
            XmlElement element = xmlDoc.CreateElement("Geometrie");
            komponenten.AppendChild(element);
            // The new element is attached before its content is set. Because InnerXml is parsed in
            // the context of the owning document, the order makes no difference to the result.
            element.InnerXml = geometrie.Fragment().InnerXml;
        }

        /// <summary>
        /// Deletes the seven old storage fields from Daten, so each must be present. Hoehe,
        /// Durchmesser and Daemmstaerke are not carried into the new components.
        /// </summary>
        static void RemoveBehaelterElements(XmlDocument xmlDoc)
        {
            var daten = xmlDoc.DocumentElement.SelectSingleNode("GeoTSolModel/Daten");
            daten.RemoveChild(daten.SelectSingleNode("BehaelterName"));
            daten.RemoveChild(daten.SelectSingleNode("BehaelterTyp"));
            daten.RemoveChild(daten.SelectSingleNode("Hoehe"));
            daten.RemoveChild(daten.SelectSingleNode("Durchmesser"));
            daten.RemoveChild(daten.SelectSingleNode("Daemmstaerke"));
            daten.RemoveChild(daten.SelectSingleNode("VolumenOben"));
            daten.RemoveChild(daten.SelectSingleNode("VolumenUnten"));
        }

        /// <summary>
        /// Returns a detached Pufferspeicher element with a Daten child holding template values.
        /// ConvertBehaelter appends it and then overwrites all three values.
        /// </summary>
        static XmlNode CreatePufferspeicher(XmlDocument xmlDoc)
        {
            dynamic speicher = new Xml();
            speicher.Daten(Xml.Fragment(() =>
            {
                speicher.BehaelterName("Puffer");
                speicher.BehaelterTyp("Standard");
                speicher.Volumen("500");
            }));

            XmlNode node = xmlDoc.CreateElement("Pufferspeicher");
            node.InnerXml = speicher.Fragment().InnerXml;
            return node;
        }

        /// <summary>
        /// Detached twin of CreatePufferspeicher with the root Warmwasserspeicher and a different
        /// default name.
        /// </summary>
        static XmlNode CreateWarmwasserspeicher(XmlDocument xmlDoc)
        {
            dynamic speicher = new Xml();
            speicher.Daten(Xml.Fragment(() =>
            {
                speicher.BehaelterName("Warmwasser");
                speicher.BehaelterTyp("Standard");
                speicher.Volumen("500");
            }));

            XmlNode node = xmlDoc.CreateElement("Warmwasserspeicher");
            node.InnerXml = speicher.Fragment().InnerXml;
            return node;
        }

        /// <summary>
        /// Appends KonfigErdoberflaecheUndTemperaturDaten with value 2 to the end of Daten.
        /// </summary>
        static void AddKonfigErdoberflaecheElement(XmlDocument xmlDoc)
        {
            var daten = xmlDoc.DocumentElement.SelectSingleNode("GeoTSolModel/Daten");
            XmlElement element = xmlDoc.CreateElement("KonfigErdoberflaecheUndTemperaturDaten");
            element.InnerText = "2";
            daten.AppendChild(element);
        }

        /// <summary>
        /// Splits the single old storage description into two components under Komponenten. Both
        /// receive the same name, the same type and the summed volume. For example, VolumenOben 300
        /// and VolumenUnten 200 give Volumen 500 in both Pufferspeicher and Warmwasserspeicher.
        /// </summary>
        static void ConvertBehaelter(XmlDocument xmlDoc)
        {
            var daten = xmlDoc.DocumentElement.SelectSingleNode("GeoTSolModel/Daten");
            string name = daten.SelectSingleNode("BehaelterName").InnerText;
            string typ = daten.SelectSingleNode("BehaelterTyp").InnerText;
            // Parsing uses the invariant culture, so stored volumes must use a period as the
            // decimal separator.
            double volumenOben = System.Convert.ToDouble(daten.SelectSingleNode("VolumenOben").InnerText, CultureInfo.InvariantCulture);
            double volumenUnten = System.Convert.ToDouble(daten.SelectSingleNode("VolumenUnten").InnerText, CultureInfo.InvariantCulture);

            var komponenten = xmlDoc.DocumentElement.SelectSingleNode("GeoTSolModel/Daten/Komponenten");
            // AppendChild returns the node it attached, so its Daten child can be located directly
            // for overwriting.
            XmlNode puffer = komponenten.AppendChild(CreatePufferspeicher(xmlDoc)).SelectSingleNode("Daten");
            XmlNode warmwasser = komponenten.AppendChild(CreateWarmwasserspeicher(xmlDoc)).SelectSingleNode("Daten");

            puffer.SelectSingleNode("BehaelterName").InnerText = name;
            puffer.SelectSingleNode("BehaelterTyp").InnerText = typ;
            puffer.SelectSingleNode("Volumen").InnerText = (volumenOben + volumenUnten).ToString(CultureInfo.InvariantCulture);
            warmwasser.SelectSingleNode("BehaelterName").InnerText = name;
            warmwasser.SelectSingleNode("BehaelterTyp").InnerText = typ;
            warmwasser.SelectSingleNode("Volumen").InnerText = (volumenOben + volumenUnten).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Builds a Heizkurve block from a template and fills in two values derived from
        /// Daten/Heizvl. The block is appended to the document root, not under GeoTSolModel. Heizvl
        /// itself stays in Daten.
        /// </summary>
        static void ConvertHeizkurve(XmlDocument xmlDoc)
        {
            dynamic heizkurve = new Xml();
            heizkurve.Daten(Xml.Fragment(() =>
            {
                heizkurve.Type("Feste_VLT");
                heizkurve.Vorlauftemperatur_konstant("35");
                heizkurve.Raumtemperaturgefuehrt("false");
                heizkurve.Raumeinfluss("1");
                heizkurve.Raumtemperatur("20");
                heizkurve.Aussentemperaturgefuehrt("false");
                heizkurve.NormAussentemperatur("-12");
                heizkurve.NormVorlauftemperatur("55");
                heizkurve.RuecklaufBegrenzung("false");
                heizkurve.MaximaleVorlauftemperatur("65");
                heizkurve.Heizgrenztemperatur("15");
                heizkurve.Sommerbetrieb("false");
                heizkurve.Steigung("1");
                heizkurve.Exponent("1");
                heizkurve.MinimaleVorlauftemperatur("25");
            }));

            double vorlauf = System.Convert.ToDouble(xmlDoc.DocumentElement.SelectSingleNode("GeoTSolModel/Daten").SelectSingleNode("Heizvl").InnerText, CultureInfo.InvariantCulture);
            XmlElement group = xmlDoc.CreateElement("Heizkurve");
            xmlDoc.DocumentElement.AppendChild(group);
            group.InnerXml = heizkurve.Fragment().InnerXml;

            group.SelectSingleNode("Daten/Vorlauftemperatur_konstant").InnerText = vorlauf.ToString(CultureInfo.InvariantCulture);
            // The minimum supply temperature is half the old fixed value. For example, Heizvl 45
            // gives Vorlauftemperatur_konstant 45 and MinimaleVorlauftemperatur 22.5.
            group.SelectSingleNode("Daten/MinimaleVorlauftemperatur").InnerText = (vorlauf / 2).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Adds IstBerechnet with value false and an empty Berechnungswert to ApertureAreafactor,
        /// and does nothing when the collector group is absent.
        /// </summary>
        static void AddBerechnungswertElements(XmlDocument xmlDoc)
        {
            XmlNode node = xmlDoc.DocumentElement.SelectSingleNode("GeoTSolModel/Daten/FlachkollektorGroup/ApertureAreafactor");
            if (node == null)
                return;

            XmlElement berechnet = xmlDoc.CreateElement("IstBerechnet");
            berechnet.InnerText = "false";
            XmlElement wert = xmlDoc.CreateElement("Berechnungswert");
            // Setting IsEmpty to true makes the element serialize as a self-closing tag. The
            // attribute in the XML Schema instance namespace marks it as nil.
            wert.IsEmpty = true;
            wert.SetAttribute("nil", "http://www.w3.org/2001/XMLSchema-instance", "true");
            XmlNode value = node.SelectSingleNode("Value");
            // Both inserts use Value as the anchor, so the one inserted last ends up first. The
            // resulting order is Value, IstBerechnet, Berechnungswert.
            node.InsertAfter(wert, value);
            node.InsertAfter(berechnet, value);
        }

        /// <summary>
        /// Paths whose elements each receive a FlaechenAufstellung flag. AddFlaechenAufstellung
        /// skips any path that matches no node.
        /// </summary>
        private static readonly string[] ElementNames = new string[]
                                                {
                                                    "GeoTSolModel/Daten/FlachkollektorGroup/ApertureAreafactor",
                                                    "GeoTSolModel/Daten/FlachkollektorGroup/Efficiencyfactor",
                                                    "GeoTSolModel/Daten/KonfiguratorGroup/MaxLeistungHeizen"
                                                };
        /// <summary>
        /// Inserts FlaechenAufstellung with value true directly after each element's Unit child.
        /// When Unit is missing, the flag becomes the first child.
        /// </summary>
        static void AddFlaechenAufstellung(XmlDocument xmlDoc)
        {
            foreach(var name in ElementNames)
            {
                XmlNode node = xmlDoc.DocumentElement.SelectSingleNode(name);
                if (node != null)
                {
                    XmlElement element = xmlDoc.CreateElement("FlaechenAufstellung");
                    element.InnerText = "true";
                    XmlNode insertAfter = node.SelectSingleNode("Unit");
                    node.InsertAfter(element, insertAfter);
                }
            }
        }
    }
}
