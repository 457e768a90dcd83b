/*
 * Upgrades a project XML document in place from model format 5 to 6 by editing the given
 * XmlDocument rather than building a new one. Convert runs a fixed sequence of private steps:
 * first project-level renames, splits and removals; then a product class, read from the
 * Herstellerdatenbank section, that gates and parameterises the Simulation steps; then further
 * Calc, KollektorFeld, Abtrag and pipe-layout additions. Each step finds its parent with an XPath
 * relative to the document element and edits it through the shared helpers renameNode, copyNode,
 * removeNode and setEmptyTextOfAttribute. Most steps use their parent without a null check, so the
 * document must hold the nodes they address.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using QuareTix.GeoTSol.Database;

namespace QuareTix.GeoTSol.ModelConversion
{
  /// <summary>
  /// Has no state: all members are static and work only on the document passed in, so conversions
  /// of different documents share no data.
  /// </summary>
  public static class ModelConvert_5_to_6
  {
    /// <summary>
    /// Steps change the document in the order listed, and nothing is rolled back: if a step throws,
    /// the edits made by earlier steps stay in xmlDoc.
    /// </summary>
    public static void Convert(XmlDocument xmlDoc)
    {
      teilungInInnenUndAussendurchmesser(xmlDoc);
      renameVerwendeterKollektorBeschreibungToProdukttyp(xmlDoc);
      renameTinPVT(xmlDoc);
      moveMaximaleTiefen(xmlDoc);
      changeSiaNode(xmlDoc);
      renameUndSwitchGetCurrent(xmlDoc);
      moveBodenRohrabstandOneLevelUp(xmlDoc);
      addSewSystemInstallationtype(xmlDoc);

      // The class depends on which Herstellerdatenbank child exists. It is separate from the class
      // taken from the Produkttyp attribute in the second step, which is written to Projekt and
      // not used here.
      FbProductClass productClass = determineAndRemoveProductClass(xmlDoc);
      // With UNDEFINED, none of the three marker nodes was found, so all eight Simulation steps
      // are skipped and Projekt/Simulation need not exist.
      if (productClass != FbProductClass.UNDEFINED)
      {
        teilungInInnenUndAussendurchmesserInSimulation(xmlDoc);
        geändertePArameterFolge(xmlDoc);
        addResultStatus(xmlDoc);
        addKonfigFilePath(xmlDoc);
        changeSiaNodeInSimulation(xmlDoc);
        replaceAussenluftspaltbreiteAussenwandWithAussenLuftschichtdickeAussenwand(xmlDoc);
        changeInputDataOfForecolSensorTable(xmlDoc, productClass);
        removeInitialDesignTemperature(xmlDoc, productClass);
      }

      // These remaining steps run for every document, whatever the product class.
      renameConfigDateinamen(xmlDoc);
      addRohsteelContext(xmlDoc);
      removeCalcFactors(xmlDoc);
      addSewSystemRootColor(xmlDoc);
      addHinterLueftet(xmlDoc);
      addRohrabstandParameter(xmlDoc);
    }

    private static void addRohrabstandParameter(XmlDocument xmlDoc)
    {
      // Appends Rohrabstand as the last child with the literal text "0.3", so the decimal point
      // does not depend on culture. Projekt/RohrverlegeparameterAllgemein must exist.
      var rohrverlegeNode = xmlDoc.DocumentElement.SelectSingleNode("Projekt/RohrverlegeparameterAllgemein");
      XmlElement rohrabstandNode = xmlDoc.CreateElement("Rohrabstand");
      rohrabstandNode.InnerText = "0.3";
      rohrverlegeNode.AppendChild(rohrabstandNode);
    }

    private static void addHinterLueftet(XmlDocument xmlDoc)
    {
      // Appends installationMethode with text "10" as the last child of Projekt/Abtrag, which must
      // exist.
      var abtrNode = xmlDoc.DocumentElement.SelectSingleNode("Projekt/Abtrag");
      XmlElement installationMethode = xmlDoc.CreateElement("installationMethode");
      installationMethode.InnerText = "10";
      abtrNode.AppendChild(installationMethode);
    }

    private static void addSewSystemRootColor(XmlDocument xmlDoc)
    {
      var kNode = xmlDoc.DocumentElement.SelectSingleNode("Projekt/KollektorFeld");
      // A missing KollektorFeld makes this step do nothing instead of throwing.
      if (kNode == null)
        return;

      // The five elements are appended in this order after any existing children, for example
      // SewSystemRootColor "24" and ZielWirkzeitkonstantePvtKontaktbereich "50.0".
      XmlNode newNode = xmlDoc.CreateElement("SewSystemInstallationtype");
      newNode.InnerText = "0";
      kNode.AppendChild(newNode);
      newNode = xmlDoc.CreateElement("SewSystemRootType");
      newNode.InnerText = "0";
      kNode.AppendChild(newNode);
      newNode = xmlDoc.CreateElement("SewSystemRootColor");
      newNode.InnerText = "24";
      kNode.AppendChild(newNode);
      newNode = xmlDoc.CreateElement("ZielWirkzeitkonstantePvtKontaktbereich");
      newNode.InnerText = "50.0";
      kNode.AppendChild(newNode);
      newNode = xmlDoc.CreateElement("ifNoSewSystemRootLengthToLow");
      newNode.InnerText = "0";
      kNode.AppendChild(newNode);
    }

    private static void removeCalcFactors(XmlDocument xmlDoc)
    {
      // Calc must exist. Each of the three factors is removed only if present, and
      // SelectSingleNode returns only the first match, so if there are two factor1 children, one
      // remains.
      XmlNode calcNode = xmlDoc.DocumentElement.SelectSingleNode("Projekt/Calc");
      XmlNode factorNode = calcNode.SelectSingleNode("factorzero");
      if (factorNode != null)
        calcNode.RemoveChild(factorNode);
      factorNode = calcNode.SelectSingleNode("factorzerokontakt");
      if (factorNode != null)
        calcNode.RemoveChild(factorNode);
      factorNode = calcNode.SelectSingleNode("factor1");
      if (factorNode != null)
        calcNode.RemoveChild(factorNode);
    }

    private static void renameConfigDateinamen(XmlDocument xmlDoc)
    {
      XmlNode calcNode = xmlDoc.DocumentElement.SelectSingleNode("Projekt/Calc");
      // Without the old element nothing is renamed, which also leaves an already converted Calc
      // unchanged.
      XmlNode ersetzeUmlauteInKonfigNode = calcNode.SelectSingleNode("ersetzeUmlauteInKonfig");
      if (ersetzeUmlauteInKonfigNode == null)
        return;

      // Copies only InnerXml, so the child content carries over but the old element's attributes
      // are dropped. ReplaceChild keeps the original position among the siblings.
      XmlNode newNode = xmlDoc.CreateElement("ersetzUmlauteInKonfig");
      newNode.InnerXml = ersetzeUmlauteInKonfigNode.InnerXml;
      calcNode.ReplaceChild(newNode, ersetzeUmlauteInKonfigNode);
    }

    private static void addRohsteelContext(XmlDocument xmlDoc)
    {
      var calcNode = xmlDoc.DocumentElement.SelectSingleNode("Projekt/Calc");
      XmlNode newNode = xmlDoc.CreateElement("PdProJ3");
      // F2 with InvariantCulture always gives a dot and two decimals, e.g. 258.15 becomes
      // "258.15", where a German culture would give "258,15". The text has no markup, so InnerXml
      // yields a plain text node.
      newNode.InnerXml = 258.15.ToString("F2", System.Globalization.CultureInfo.InvariantCulture);
      calcNode.AppendChild(newNode);
      // A second element with the same name PdProJ3 is appended after the first, so Calc ends with
      // both values in this order.
      newNode = xmlDoc.CreateElement("PdProJ3");
      newNode.InnerXml = 268.15.ToString("F2", System.Globalization.CultureInfo.InvariantCulture);
      calcNode.AppendChild(newNode);
    }

    private static void addSewSystemInstallationtype(XmlDocument xmlDoc)
    {
      // Each of the six direct Projekt children must exist, since setEmptyTextOfAttribute uses its
      // lookup result directly. Children that already have text are left unchanged.
      var kNode = xmlDoc.DocumentElement.SelectSingleNode("Projekt");
      setEmptyTextOfAttribute(kNode, "./SewSystemInstallationtype", "0");
      setEmptyTextOfAttribute(kNode, "./SewSystemRootType", "0");
      setEmptyTextOfAttribute(kNode, "./SewSystemRootColor", "0");
      setEmptyTextOfAttribute(kNode, "./SewSystemRootAngle", "0");
      setEmptyTextOfAttribute(kNode, "./ZielWirkzeitkonstantePvtKontaktbereich", "0");
      setEmptyTextOfAttribute(kNode, "./ifNoSewSystemRootLengthToLow", "0");
    }

    private static void changeSiaNodeInSimulation(XmlDocument xmlDoc)
    {
      var simNode = xmlDoc.DocumentElement.SelectSingleNode("Projekt/Simulation");
      // Makes the same edit as changeSiaNode, but under Projekt/Simulation.
      XmlNode geotsol80frommodel = xmlDoc.CreateElement("geotsol80fromModel");
      geotsol80frommodel.InnerText = "1";
      simNode.AppendChild(geotsol80frommodel);
      XmlNode velocityToC = xmlDoc.CreateElement("velocity");
      // The velocity text is copied from model/soil_option/velocity, a branch beside Projekt,
      // whereas changeSiaNode reads model/soil_option/sin/velocity. The source element must exist.
      velocityToC.InnerText = xmlDoc.DocumentElement.SelectSingleNode("model/soil_option/velocity").InnerText;
      simNode.AppendChild(velocityToC);
    }

    private static void changeInputDataOfForecolSensorTable(XmlDocument xmlDoc, FbProductClass productClass)
    {
      XmlNode simNode = xmlDoc.DocumentElement.SelectSingleNode("Projekt/Simulation");
      List<string> fields = new List<string>();
      // PVT_GLAZED and any other class have no case here, so they only get the ProductClass
      // element. For example, PVT_UNGLAZED renames VonAllez to VonAllez0 and adds BisAllez0 with
      // "0".
      switch (productClass)
      {
        case FbProductClass.PVT_UNGLAZED:
          renameNode(simNode, "VonAllez", "VonAllez0");
          fields.Add("BisAllez0");
          break;
        case FbProductClass.PVT_CONCENTRATING:
          renameNode(simNode, "BisAllez", "BisAllez1");
          fields.Add("VonAllez1");
          fields.Add("alezprodarea");
          break;
      }

      // AppendChild returns the appended node, so the InnerText assignment fills the new element.
      // The text is the enum member name, e.g. "PVT_CONCENTRATING".
      simNode.AppendChild(xmlDoc.CreateElement("ProductClass")).InnerText = productClass.ToString();
      foreach (string innertext in fields)
      {
        simNode.AppendChild(xmlDoc.CreateElement(innertext)).InnerText = "0";
      }
    }

    private static void replaceAussenluftspaltbreiteAussenwandWithAussenLuftschichtdickeAussenwand(XmlDocument xmlDoc)
    {
      // Renames six Simulation children. renameNode returns null for an absent child, so each
      // rename is skipped on its own if its node is missing.
      var simNode = xmlDoc.DocumentElement.SelectSingleNode("Projekt/Simulation");
      renameNode(simNode, "iErrorWkz", "errorwkz");
      renameNode(simNode, "iinBapebPanelFae", "greline_abs_faeche");
      renameNode(simNode, "iTcurrentTB", "temperatur_kollektor");
      renameNode(simNode, "iphasenunterschied01", "leistung_struktur");
      renameNode(simNode, "iPowerTemperaturTb", "leistung_temperaturtb");
      renameNode(simNode, "iPowerUltimateTemperaturTb", "leistung_temperaturultimatetb");
    }

    private static void addKonfigFilePath(XmlDocument xmlDoc)
    {
      var simNode = xmlDoc.DocumentElement.SelectSingleNode("Projekt/Simulation");
      // The three renames come first; then nine new elements, all with text "0", are appended in
      // this order after any existing children.
      renameNode(simNode, "config_pfad", "configFilePath");
      renameNode(simNode, "minimum_saison_tfluid_epkt", "minimum_saison_tfluid");
      renameNode(simNode, "minimum_temperatur_tfluid_epkt", "minimum_temperatur_tfluid");
      simNode.AppendChild(xmlDoc.CreateElement("outputFilePath")).InnerText = "0";
      simNode.AppendChild(xmlDoc.CreateElement("inputFilePath")).InnerText = "0";
      simNode.AppendChild(xmlDoc.CreateElement("configFile")).InnerText = "0";
      simNode.AppendChild(xmlDoc.CreateElement("saveConfigCommand")).InnerText = "0";
      simNode.AppendChild(xmlDoc.CreateElement("temperaturAusfall")).InnerText = "0";
      simNode.AppendChild(xmlDoc.CreateElement("spaceheatingPeakLoad")).InnerText = "0";
      simNode.AppendChild(xmlDoc.CreateElement("priority")).InnerText = "0";
      simNode.AppendChild(xmlDoc.CreateElement("dorefulLowTArea")).InnerText = "0";
      simNode.AppendChild(xmlDoc.CreateElement("endtemperaturenAbsInErrMassage")).InnerText = "0";
    }

    private static void geändertePArameterFolge(XmlDocument xmlDoc)
    {
      var sim_output_node = xmlDoc.DocumentElement.SelectSingleNode("Projekt/Simulation");
      // iPVTThermalCapacity must exist and have an iFieldLength child. The whole element is
      // replaced by an empty one that holds only the derived number.
      var node = sim_output_node.SelectSingleNode("iPVTThermalCapacity");
      XmlElement new_node = xmlDoc.CreateElement("iPVTThermalCapacity");
      // System.Convert is written out because inside this class the name Convert binds to
      // ModelConvert_5_to_6.Convert. For example, iFieldLength "11" gives "12", while text that is
      // not an integer, such as "11.5", makes ToInt32 throw FormatException.
      new_node.InnerText = (System.Convert.ToInt32(node.SelectSingleNode("iFieldLength").InnerText) + 1).ToString();
      // Inserting before removing keeps the element at its old position. The old element's other
      // children and attributes are discarded.
      sim_output_node.InsertBefore(new_node, node);
      sim_output_node.RemoveChild(node);
    }

    private static void teilungInInnenUndAussendurchmesserInSimulation(XmlDocument xmlDoc)
    {
      XmlNode simNode = xmlDoc.DocumentElement.SelectSingleNode("Projekt/Simulation");
      XmlNode durchmesserNode = simNode.SelectSingleNode("Durchmesser");
      string innendurchmesser = durchmesserNode.SelectSingleNode("Innendurchmesser").InnerText;
      string aussendurchmesser = durchmesserNode.SelectSingleNode("Aussendurchmesser").InnerText;
      // InsertBefore returns the inserted node, which is used as the next anchor. Innen goes
      // before Durchmesser, then Aussen before Innen, so [A, Durchmesser, B] becomes [A,
      // RohrAussendurchmesser, RohrInnendurchmesser, B].
      XmlNode innenNode = simNode.InsertBefore(xmlDoc.CreateElement("RohrInnendurchmesser"), durchmesserNode);
      innenNode.InnerText = innendurchmesser;
      simNode.InsertBefore(xmlDoc.CreateElement("RohrAussendurchmesser"), innenNode).InnerText = aussendurchmesser;
      // Both values are read before Durchmesser is removed. Both child elements must exist, or
      // InnerText is read from null.
      simNode.RemoveChild(durchmesserNode);
    }

    /// <summary>
    /// Despite the name, xmlpath selects an element. When its InnerText is null or empty, the
    /// element's attributes are cleared and its text is set to xmlvalue; otherwise nothing changes.
    /// The element must exist.
    /// </summary>
    private static void setEmptyTextOfAttribute(XmlNode node, string xmlpath, string xmlvalue = "0")
    {
      XmlNode attribute = node.SelectSingleNode(xmlpath);
      // InnerText joins all descendant text, so an element with only empty child elements counts
      // as empty, and setting InnerText replaces those children with a single text node.
      if (string.IsNullOrEmpty(attribute.InnerText))
      {
        attribute.Attributes.RemoveAll();
        attribute.InnerText = xmlvalue;
      }
    }

    private static void addResultStatus(XmlDocument xmlDoc)
    {
      var simNode = xmlDoc.DocumentElement.SelectSingleNode("Projekt/Simulation");
      // Six Simulation children, each of which must exist, get "0" only when they are empty.
      setEmptyTextOfAttribute(simNode, "./variante", "0");
      setEmptyTextOfAttribute(simNode, "./status", "0");
      setEmptyTextOfAttribute(simNode, "./fehler_meldung", "0");
      setEmptyTextOfAttribute(simNode, "./wirkzeitkonstante_wkz", "0");
      setEmptyTextOfAttribute(simNode, "./minimum_absenkung_epkt", "0");
      setEmptyTextOfAttribute(simNode, "./n_rueckstroemung", "0");
    }

    private static void removeNode(XmlNode node, string removeNode)
    {
      // Removes only the first child that matches the XPath; with no match, node is left
      // unchanged.
      XmlNode node1 = node.SelectSingleNode(removeNode);
      if (node1 != null)
        node.RemoveChild(node1);
    }

    private static void removeInitialDesignTemperature(XmlDocument xmlDoc, FbProductClass productClass)
    {
      XmlNode simNode = xmlDoc.DocumentElement.SelectSingleNode("Projekt/Simulation");
      // Seven children are removed for every class that reaches this step, then the class-specific
      // ones; missing children are skipped.
      removeNode(simNode, "Nebenkondensat");
      removeNode(simNode, "NebenkondensatLZOhneUeberdachung");
      removeNode(simNode, "Nennleistung");
      removeNode(simNode, "NennleistungInWelcherSignatur");
      removeNode(simNode, "OekologischerJahresVerlust");
      removeNode(simNode, "OekologischerJahresVerlustInDerSaison");
      removeNode(simNode, "PunctualThermalResistance");

      // determineAndRemoveProductClass yields only these three classes when this step runs, so
      // each call reaches exactly one case.
      switch (productClass)
      {
        case FbProductClass.PVT_UNGLAZED:
          removeNode(simNode, "RinneTMtemperatureSignal");
          removeNode(simNode, "Textur");
          removeNode(simNode, "ThermalStress");
          removeNode(simNode, "ThermalStressCalc");
          removeNode(simNode, "Ziegelformat");
          removeNode(simNode, "ZlHHohlZiegel");
          removeNode(simNode, "ZlHHohlZiegelAlgemein");
          removeNode(simNode, "ZlHHohlZiegeldirekt");
          removeNode(simNode, "ZlHHohlZiegeldirektAlgemein");
          removeNode(simNode, "Dichtung");
          break;
        case FbProductClass.PVT_GLAZED:
          removeNode(simNode, "SpezifishWaermeKapazitaetMassivholzIW");
          removeNode(simNode, "KeineLZAbsorber");
          removeNode(simNode, "DuennschichtAnFuyLrr");
          break;
        case FbProductClass.PVT_CONCENTRATING:
          removeNode(simNode, "Fichtenkennzahl");
          break;
      }
    }

    private static FbProductClass determineAndRemoveProductClass(XmlDocument xmlDoc)
    {
      // The first match in the if chain wins. For example, if both xml_features and graphcheck are
      // present, the class is PVT_UNGLAZED and only feat_class is renamed.
      XmlNode xmlFeaturesNode = xmlDoc.DocumentElement.SelectSingleNode("Herstellerdatenbank/xml_features");
      XmlNode graphCheckNode = xmlDoc.DocumentElement.SelectSingleNode("Herstellerdatenbank/xml_data/graphcheck");
      XmlNode xmlGraphNode = xmlDoc.DocumentElement.SelectSingleNode("Herstellerdatenbank/xml_graphs/xmlgraph");
      XmlNode datenbankNode = xmlDoc.DocumentElement.SelectSingleNode("Herstellerdatenbank");
      FbProductClass productClass;
      // renameNode runs only after one of the three paths has matched, which means
      // Herstellerdatenbank exists. Only the renamed direct child of Herstellerdatenbank is
      // replaced, and if it is absent nothing changes.
      if (xmlFeaturesNode != null)
      {
        renameNode(datenbankNode, "feat_class", "fb_product_class");
        productClass = FbProductClass.PVT_UNGLAZED;
      }
      else if (graphCheckNode != null)
      {
        renameNode(datenbankNode, "graphcheck_class", "fb_product_class");
        productClass = FbProductClass.PVT_GLAZED;
      }
      else if (xmlGraphNode != null)
      {
        renameNode(datenbankNode, "graph_class", "fb_product_class");
        productClass = FbProductClass.PVT_CONCENTRATING;
      }
      else
      {
        // UNDEFINED makes Convert skip every Simulation step.
        productClass = FbProductClass.UNDEFINED;
      }
      return productClass;
    }

    private static void renameVerwendeterKollektorBeschreibungToProdukttyp(XmlDocument xmlDoc)
    {
      XmlNode projektNode = xmlDoc.DocumentElement.SelectSingleNode("Projekt");
      // Both the verwendeterKollektor/Beschreibung element and its Produkttyp attribute must
      // exist, or this line throws NullReferenceException.
      string ProduktTypInDenAlteUebernommenenDatenbanken = xmlDoc.DocumentElement.SelectSingleNode("verwendeterKollektor/Beschreibung").Attributes["Produkttyp"].InnerText;
      List<string> fields = new List<string>();
      FbProductClass productClass;
      // Equals on strings is ordinal and case-sensitive, so "platteneinheit" falls through to
      // UNDEFINED.
      if (ProduktTypInDenAlteUebernommenenDatenbanken.Equals("Platteneinheit"))
      {
        productClass = FbProductClass.PVT_INTEGRATED_ROOFTOP;
        fields.Add("meassdpipedistance");
        fields.Add("rectdimension");
        renameNode(projektNode, "compposition", "composition");
        // The removed children (xml_features and xml_graphs here, graphcheck below) are children
        // of Projekt, not the Herstellerdatenbank nodes read by determineAndRemoveProductClass,
        // and they must be present to be removed.
        projektNode.RemoveChild(projektNode.SelectSingleNode("xml_features"));
        projektNode.RemoveChild(projektNode.SelectSingleNode("xml_graphs"));
      }
      else if (ProduktTypInDenAlteUebernommenenDatenbanken.Equals("Luftkollektor"))
      {
        productClass = FbProductClass.PVT_FACADE;
        fields.Add("alezeffectiveabsorberarea");
        fields.Add("alezabsorberarea");
        projektNode.RemoveChild(projektNode.SelectSingleNode("graphcheck"));
      }
      else if (ProduktTypInDenAlteUebernommenenDatenbanken.Equals("Indachkollektor"))
      {
        productClass = FbProductClass.PVT_IN_ROOF;
        fields.Add("alezprodarea");
        fields.Add("ThermischeKapazitaetProQm");
        renameNode(projektNode, "Beschreibung", "Produkttyp");
      }
      else
      {
        productClass = FbProductClass.UNDEFINED;
      }

      // Written for every branch, including UNDEFINED: ProductClass, Nennmassestrom and
      // AnzahlProGesamtfeld "0", Kollektorklasse "-9999", then the branch's fields with "0" in
      // list order.
      projektNode.AppendChild(xmlDoc.CreateElement("ProductClass")).InnerText = productClass.ToString();
      projektNode.AppendChild(xmlDoc.CreateElement("Nennmassestrom")).InnerText = "0";
      projektNode.AppendChild(xmlDoc.CreateElement("AnzahlProGesamtfeld")).InnerText = "0";
      projektNode.AppendChild(xmlDoc.CreateElement("Kollektorklasse")).InnerText = "-9999";
      foreach (string innertext in fields)
      {
        projektNode.AppendChild(xmlDoc.CreateElement(innertext)).InnerText = "0";
      }
    }

    private static void changeSiaNode(XmlDocument xmlDoc)
    {
      XmlNode projektNode = xmlDoc.DocumentElement.SelectSingleNode("Projekt");
      // Appends geotsol80fromModel "1" and a velocity element to Projekt. The velocity text comes
      // from model/soil_option/sin/velocity, which must exist.
      XmlNode geotsol80frommodel = xmlDoc.CreateElement("geotsol80fromModel");
      geotsol80frommodel.InnerText = "1";
      projektNode.AppendChild(geotsol80frommodel);
      XmlNode velocityToC = xmlDoc.CreateElement("velocity");
      velocityToC.InnerText = xmlDoc.DocumentElement.SelectSingleNode("model/soil_option/sin/velocity").InnerText;
      projektNode.AppendChild(velocityToC);
    }

    private static void moveMaximaleTiefen(XmlDocument xmlDoc)
    {
      XmlNode projektNode = xmlDoc.DocumentElement.SelectSingleNode("Projekt");
      // Read as InnerXml from the direct Projekt child Aussendurchmesser, which must exist. It is
      // later written through InnerText, so any markup in it would become literal text.
      string aussendurchmesser = projektNode.SelectSingleNode("Aussendurchmesser").InnerXml;
      XmlNode rohrregisterNode = projektNode.SelectSingleNode("Rohrregister");
      foreach (XmlNode pipenode in rohrregisterNode.ChildNodes)
      {
        // With newParent false, the original stays in place and a copy named Rohr is inserted
        // before it. Copying InnerXml drops the original's attributes.
        var newpipenode = copyNode(rohrregisterNode, pipenode, "Rohr", false);
        // All four children must exist in every pipe entry, since RemoveChild is given the lookup
        // result directly.
        newpipenode.RemoveChild(newpipenode.SelectSingleNode("Schichtnummer"));
        newpipenode.RemoveChild(newpipenode.SelectSingleNode("Aussendurchmesser"));
        newpipenode.RemoveChild(newpipenode.SelectSingleNode("nodenumber"));
        newpipenode.RemoveChild(newpipenode.SelectSingleNode("Waermeleitfaehigkeit"));
        renameNode(newpipenode, "Verleegung", "Verlegung");
        renameNode(newpipenode, "MindestVerlegungstiefe", "Verlegungstiefe");
        // PrependChild puts Wert first in the new Rohr, ahead of the copied children.
        newpipenode.PrependChild(xmlDoc.CreateElement("Wert")).InnerText = aussendurchmesser.ToString();
      }
      // Originals are removed only after all copies exist. Only children named Rohrdaten are
      // removed, so children with other names stay next to their Rohr copies.
      foreach (XmlNode pipenode in rohrregisterNode.SelectNodes("Rohrdaten"))
      {
        rohrregisterNode.RemoveChild(pipenode);
      }
    }

    private static void renameTinPVT(XmlDocument xmlDoc)
    {
      XmlNode projektNode = xmlDoc.DocumentElement.SelectSingleNode("Projekt");
      string aussendurchmesser = projektNode.SelectSingleNode("Aussendurchmesser").InnerXml;
      XmlNode layersNode = projektNode.SelectSingleNode("layers");
      foreach (XmlNode layer in layersNode.ChildNodes)
      {
        // Uses the same copy-then-remove pattern as moveMaximaleTiefen, here producing layer
        // elements from the children of Projekt/layers.
        XmlNode clonedLayer = copyNode(layersNode, layer, "layer", false);
        clonedLayer.RemoveChild(clonedLayer.SelectSingleNode("Schichtnummer"));
        clonedLayer.RemoveChild(clonedLayer.SelectSingleNode("Aussendurchmesser"));
        clonedLayer.RemoveChild(clonedLayer.SelectSingleNode("nodenumber"));
        clonedLayer.RemoveChild(clonedLayer.SelectSingleNode("Waermeleitfaehigkeit"));
        // Five children must exist in each layer, including Oberflaeche, which the pipe conversion
        // does not remove.
        clonedLayer.RemoveChild(clonedLayer.SelectSingleNode("Oberflaeche"));
        renameNode(clonedLayer, "Typ", "Schichttyp");
        renameNode(clonedLayer, "Bezeichnung", "Schichtbezeichnung");
        renameNode(clonedLayer, "thickness", "Dicke");
        // Abstand must exist. It gets "0.3" only when empty; existing text such as "0.25" is kept.
        setEmptyTextOfAttribute(clonedLayer, "Abstand", "0.3");
        clonedLayer.PrependChild(xmlDoc.CreateElement("Wert")).InnerText = aussendurchmesser.ToString();
      }
      // Only the Schicht originals are removed; the new layer copies remain.
      foreach (XmlNode layer in layersNode.SelectNodes("Schicht"))
      {
        layersNode.RemoveChild(layer);
      }
    }

    private static void teilungInInnenUndAussendurchmesser(XmlDocument xmlDoc)
    {
      // Works like teilungInInnenUndAussendurchmesserInSimulation but at project level, with the
      // same result: RohrAussendurchmesser, then RohrInnendurchmesser, where Durchmesser stood.
      XmlNode projektNode = xmlDoc.DocumentElement.SelectSingleNode("Projekt");
      XmlNode durchmesserNode = projektNode.SelectSingleNode("Durchmesser");
      string innendurchmesser = durchmesserNode.SelectSingleNode("Innendurchmesser").InnerText;
      string aussendurchmesser = durchmesserNode.SelectSingleNode("Aussendurchmesser").InnerText;
      XmlNode innenNode = projektNode.InsertBefore(xmlDoc.CreateElement("RohrInnendurchmesser"), durchmesserNode);
      innenNode.InnerText = innendurchmesser;
      projektNode.InsertBefore(xmlDoc.CreateElement("RohrAussendurchmesser"), innenNode).InnerText = aussendurchmesser;
      projektNode.RemoveChild(durchmesserNode);
    }

    /// <summary>
    /// Returns the new element, or null when oldnode matches nothing, so callers can rename
    /// optional children. Only the first match is renamed.
    /// </summary>
    private static XmlNode renameNode(XmlNode node, string oldnode, string newnode)
    {
      XmlNode oldNode = node.SelectSingleNode(oldnode);
      if (oldNode == null)
        return null;

      // The new element takes the old one's position and InnerXml, but not its attributes.
      XmlNode node1 = node.InsertBefore(node.OwnerDocument.CreateElement(newnode), oldNode);
      node1.InnerXml = oldNode.InnerXml;
      node.RemoveChild(oldNode);
      return node1;
    }

    /// <summary>
    /// n must be a child of node. Creates an element named nodename before n holding n's inner XML.
    /// With newParent true, n is removed, so the call acts as a rename; with false, both remain and
    /// the caller removes n later.
    /// </summary>
    private static XmlNode copyNode(XmlNode node, XmlNode n, string nodename, bool newParent = true)
    {
      XmlNode newNode = node.InsertBefore(node.OwnerDocument.CreateElement(nodename), n);
      newNode.InnerXml = n.InnerXml;

      if (newParent)
        node.RemoveChild(n);

      return newNode;
    }

    private static void renameUndSwitchGetCurrent(XmlDocument xmlDoc)
    {
      // Eight Projekt children get new names; each absent one is skipped.
      var projektNode = xmlDoc.DocumentElement.SelectSingleNode("Projekt");
      renameNode(projektNode, "iTestSimStatus", "endtemperaturenAbsInErrMassage");
      renameNode(projektNode, "Q01", "wirkungsgrad_1");
      renameNode(projektNode, "Q02", "wirkungsgrad_2");
      renameNode(projektNode, "iPower0", "leistung_0");
      renameNode(projektNode, "iPower1", "leistung_1");
      renameNode(projektNode, "iEnergyLoss0", "waermeverlust_0");
      renameNode(projektNode, "iEnergyLoss1", "waermeverlust_1");
      renameNode(projektNode, "iErrorTest", "errortest");
    }

    private static void moveBodenRohrabstandOneLevelUp(XmlDocument xmlDoc)
    {
      // Deletes twenty-four obsolete Projekt children where present; nothing is moved or added
      // here.
      var projektNode = xmlDoc.DocumentElement.SelectSingleNode("Projekt");
      removeNode(projektNode, "AbsorberschichtMaxTIn273_15");
      removeNode(projektNode, "DickeWandInnenWandelement");
      removeNode(projektNode, "DickeKernKernWandelement");
      removeNode(projektNode, "DickeWandAussenWandelement");
      removeNode(projektNode, "LeitaehigkeitWaermeWandAussenWandelement");
      removeNode(projektNode, "LeitaehigkeitWaermeKernKernWandelement");
      removeNode(projektNode, "LeitaehigkeitWaermeWandInnenWandelement");
      removeNode(projektNode, "MaxIndachRinneTInK");
      removeNode(projektNode, "InitialDesignTemperature_MaxIndachRinneTInK");
      removeNode(projektNode, "InitialDesignTemperature_MaxKlemmleisteTUKDm273_15");
      removeNode(projektNode, "InitialDesignTemperature_MaxKlemmleisteTUKK");
      removeNode(projektNode, "InitialDesignTemperature_MaxPufferTDm273_15");
      removeNode(projektNode, "InitialDesignTemperature_MaxPufferTK");
      removeNode(projektNode, "MaxKlemmleisteTUKDm273_15");
      removeNode(projektNode, "MaxKlemmleisteTUKK");
      removeNode(projektNode, "MaxPufferTDm273_15");
      removeNode(projektNode, "MaxPufferTK");
      removeNode(projektNode, "FerneAbschuetteln");
      removeNode(projektNode, "Glas");
      removeNode(projektNode, "GlasAlgemein");
      removeNode(projektNode, "Keilsteg");
      removeNode(projektNode, "KollektorFlaecheVertikalIndach");
      removeNode(projektNode, "Kollektortausch");
      removeNode(projektNode, "Kollektorwaermeverlust");
    }
  }
}
