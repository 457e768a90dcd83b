/*
 * Stores and restores four collections (units, quantities, unit systems and assigned units) as XML
 * elements in one file, whose path is set by Init. Every public load or save first reads the whole
 * file again, so the only state kept between calls is the path, and the document field is replaced
 * each time. Load methods walk the child elements of one section under the root and build each
 * object from its attributes. Save methods empty that section, write one element per item, then
 * write the file and read it back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

using luw7cfBmYfaDUkhtBR6;
using QuareTix.Common.UnitConversion.Internal;

namespace App.UnitStorage {
  internal class XmlUnitDataAccess : IDataAccess {
    /// <summary>
    /// Set only by Init. Every load or save reads and writes this path, so Init must run before any
    /// of them.
    /// </summary>
    private string filePath;
    /// <summary>
    /// Rebuilt on every LoadDocument call. It only carries the parsed file from the read to the
    /// save inside one public method.
    /// </summary>
    private XmlDocument document;

    public XmlUnitDataAccess() {
    }

    /// <summary>
    /// Only records the path. The file is not opened until the first load or save, so a missing or
    /// malformed file shows up there, not here.
    /// </summary>
    public void Init(string fileName) {
      filePath = fileName;
    }

    private void LoadDocument() {
      document = new XmlDocument();
      // With no resolver, external resources that the file refers to, such as a DTD or external
      // entities, are not fetched while loading.
      document.XmlResolver = null;
      document.Load(filePath);
    }

    private void SaveDocument() {
      document.Save(filePath);
      // Reading the file again after the write leaves the document field matching what is now on
      // disk.
      LoadDocument();
    }

    public Dictionary<Guid, QuareTix.Common.UnitConversion.Unit> LoadUnits() {
      LoadDocument();
      Dictionary<Guid, QuareTix.Common.UnitConversion.Unit> units = new Dictionary<Guid, QuareTix.Common.UnitConversion.Unit>();
      // Selects one section under the root and iterates over its matching children. If the section
      // is absent, SelectSingleNode returns null and the SelectNodes call throws.
      foreach (XmlNode node in document.DocumentElement.SelectSingleNode(StringDecoder.C7mBvlqqH7(unchecked(-713725301 + -1942493472) ^ 1638754341)).SelectNodes(StringDecoder.C7mBvlqqH7(663741434 ^ 663739046))) {
        // Each attribute read here must exist: the collection indexer returns null for a missing
        // name, and reading InnerText then throws. The text must also be in a format the Guid
        // constructor accepts.
        Guid id = new Guid(node.Attributes[StringDecoder.C7mBvlqqH7(941008098 ^ 941006218)].InnerText);
        string name = node.Attributes[StringDecoder.C7mBvlqqH7(unchecked(998240873 + -720229395) ^ 278013734)].InnerText;
        string symbol = node.Attributes[StringDecoder.C7mBvlqqH7(unchecked(-622088094 - -345632916) ^ -276457078)].InnerText;
        // The invariant culture makes the number text independent of locale: "0.3048" parses to
        // 0.3048 even where a comma is the decimal separator, matching the invariant ToString used
        // when saving.
        double factor = Convert.ToDouble(node.Attributes[StringDecoder.C7mBvlqqH7(unchecked(1488118512 - 914690135) ^ 573434645)].InnerText, CultureInfo.InvariantCulture);
        double offset = Convert.ToDouble(node.Attributes[StringDecoder.C7mBvlqqH7(-268944546 ^ -268959038)].InnerText, CultureInfo.InvariantCulture);
        // The text must hold at least seven comma-separated integers, e.g. "1,0,0,0,0,0,0".
        // Dimension's parser throws if there are fewer.
        Dimension dimension = new Dimension(node.Attributes[StringDecoder.C7mBvlqqH7(-1619562382 ^ -1619572258)].InnerText, ',');
        // Dictionary.Add throws on a repeated id, so two elements with the same id make the whole
        // load fail.
        units.Add(id, new QuareTix.Common.UnitConversion.Unit(id, name, symbol, factor, offset, dimension));
      }

      return units;
    }

    /// <summary>
    /// Replaces the stored units with exactly the given set. Units absent from the dictionary are
    /// dropped from the file.
    /// </summary>
    public void SaveUnits(IDictionary<Guid, QuareTix.Common.UnitConversion.Unit> units) {
      LoadDocument();
      XmlNode unitsNode = document.DocumentElement.SelectSingleNode(StringDecoder.C7mBvlqqH7(634830698 ^ 634816036));
      // XmlNode.RemoveAll removes every child of the section node, and also its own attributes,
      // before the new elements are appended.
      unitsNode.RemoveAll();
      // Elements are written in the dictionary's enumeration order. The key itself is not written,
      // only Value.ID, so on reload each unit is keyed by its ID.
      foreach (KeyValuePair<Guid, QuareTix.Common.UnitConversion.Unit> entry in units) {
        XmlNode element = document.CreateElement(StringDecoder.C7mBvlqqH7(~990640585 ^ -990625942));
        unitsNode.AppendChild(element);
        XmlAttribute attribute = document.CreateAttribute(StringDecoder.C7mBvlqqH7(-1148648218 ^ -1148633714));
        attribute.InnerText = entry.Value.ID.ToString();
        element.Attributes.Append(attribute);
        attribute = document.CreateAttribute(StringDecoder.C7mBvlqqH7(-492694526 >> 4 ^ -30795728));
        attribute.InnerText = entry.Value.Name;
        element.Attributes.Append(attribute);
        attribute = document.CreateAttribute(StringDecoder.C7mBvlqqH7(-1660318116 ^ -1660307680));
        attribute.InnerText = entry.Value.Symbol;
        element.Attributes.Append(attribute);
        attribute = document.CreateAttribute(StringDecoder.C7mBvlqqH7((1900333380 + 236247069) ^ 2136578285));
        // Writing with the invariant culture keeps the decimal point a '.', so LoadUnits can parse
        // it back: 1.5 is written as "1.5", never "1,5".
        attribute.InnerText = entry.Value.Factor.ToString(CultureInfo.InvariantCulture);
        element.Attributes.Append(attribute);
        attribute = document.CreateAttribute(StringDecoder.C7mBvlqqH7(-887713367 >> 6 ^ -13868070));
        attribute.InnerText = entry.Value.Offset.ToString(CultureInfo.InvariantCulture);
        element.Attributes.Append(attribute);
        attribute = document.CreateAttribute(StringDecoder.C7mBvlqqH7(-1365798974 ^ -1365789074));
        // Uses the same ',' delimiter that the loaders pass to the Dimension constructor.
        attribute.InnerText = entry.Value.Dimension.ToString(',');
        element.Attributes.Append(attribute);
      }

      // Nothing reaches disk until this call. An exception earlier in the loop leaves the file
      // unchanged.
      SaveDocument();
    }

    public Dictionary<Guid, QuareTix.Common.UnitConversion.Quantity> LoadQuantities() {
      LoadDocument();
      Dictionary<Guid, QuareTix.Common.UnitConversion.Quantity> quantities = new Dictionary<Guid, QuareTix.Common.UnitConversion.Quantity>();
      // Same pattern as LoadUnits, reading three attributes per element. A repeated id makes Add
      // throw.
      foreach (XmlNode node in document.DocumentElement.SelectSingleNode(StringDecoder.C7mBvlqqH7(789713802 << 1 ^ 1579425494)).SelectNodes(StringDecoder.C7mBvlqqH7(-1619562382 ^ -1619572312))) {
        Guid id = new Guid(node.Attributes[StringDecoder.C7mBvlqqH7(-1644390135 >> 2 ^ -411099350)].InnerText);
        string name = node.Attributes[StringDecoder.C7mBvlqqH7(1248047941 ^ 1248037429)].InnerText;
        Dimension dimension = new Dimension(node.Attributes[StringDecoder.C7mBvlqqH7(-1364681186 >> 6 ^ -21324844)].InnerText, ',');
        quantities.Add(id, new QuareTix.Common.UnitConversion.Quantity(id, name, dimension));
      }

      return quantities;
    }

    /// <summary>
    /// Like SaveUnits, this clears the section and writes one element per quantity, carrying its
    /// ID, Name and comma-separated Dimension.
    /// </summary>
    public void SaveQuantities(IDictionary<Guid, QuareTix.Common.UnitConversion.Quantity> quantities) {
      LoadDocument();
      XmlNode quantitiesNode = document.DocumentElement.SelectSingleNode(StringDecoder.C7mBvlqqH7(unchecked(-529912822 + -969955985) ^ -1499862853));
      quantitiesNode.RemoveAll();
      foreach (KeyValuePair<Guid, QuareTix.Common.UnitConversion.Quantity> entry in quantities) {
        XmlNode element = document.CreateElement(StringDecoder.C7mBvlqqH7(unchecked(-992721076 - -1526051107) ^ 533316021));
        quantitiesNode.AppendChild(element);
        XmlAttribute attribute = document.CreateAttribute(StringDecoder.C7mBvlqqH7(-753566137 ^ -753580241));
        attribute.InnerText = entry.Value.ID.ToString();
        element.Attributes.Append(attribute);
        attribute = document.CreateAttribute(StringDecoder.C7mBvlqqH7(-1148648218 ^ -1148633706));
        attribute.InnerText = entry.Value.Name;
        element.Attributes.Append(attribute);
        attribute = document.CreateAttribute(StringDecoder.C7mBvlqqH7(300395936 ^ 300389388));
        attribute.InnerText = entry.Value.Dimension.ToString(',');
        element.Attributes.Append(attribute);
      }

      SaveDocument();
    }

    /// <summary>
    /// The repository is handed to every UnitSystem constructor. The systems themselves are built
    /// from the file alone, and this method does not consult the repository.
    /// </summary>
    public IDictionary<Guid, QuareTix.Common.UnitConversion.UnitSystem> LoadSystems(IUnitConverterRepository repository) {
      LoadDocument();
      Dictionary<Guid, QuareTix.Common.UnitConversion.UnitSystem> systems = new Dictionary<Guid, QuareTix.Common.UnitConversion.UnitSystem>();
      foreach (XmlNode node in document.DocumentElement.SelectSingleNode(StringDecoder.C7mBvlqqH7(-1415417570 ^ -1415427856)).SelectNodes(StringDecoder.C7mBvlqqH7(~-496856494 ^ 496850861))) {
        Guid id = new Guid(node.Attributes[StringDecoder.C7mBvlqqH7(-1644390135 >> 2 ^ -411099350)].InnerText);
        string name = node.Attributes[StringDecoder.C7mBvlqqH7(-234158583 >> 2 ^ -58525454)].InnerText;
        // Convert.ToBoolean accepts "True" or "False" in any letter case and throws on other text.
        // bool.ToString writes "True" or "False", so a value saved by SaveSystems reads back the
        // same.
        bool removeAllowed = Convert.ToBoolean(node.Attributes[StringDecoder.C7mBvlqqH7(1185871153 ^ 1185861409)].InnerText);
        systems.Add(id, new QuareTix.Common.UnitConversion.UnitSystem(id, name, removeAllowed, repository));
      }

      return systems;
    }

    public void SaveSystems(IDictionary<Guid, QuareTix.Common.UnitConversion.UnitSystem> systems) {
      LoadDocument();
      XmlNode systemsNode = document.DocumentElement.SelectSingleNode(StringDecoder.C7mBvlqqH7(unchecked(-2091918592 + -1773729893) ^ 429316981));
      systemsNode.RemoveAll();
      foreach (KeyValuePair<Guid, QuareTix.Common.UnitConversion.UnitSystem> entry in systems) {
        XmlNode element = document.CreateElement(StringDecoder.C7mBvlqqH7(-1748535684 ^ -1748546436));
        systemsNode.AppendChild(element);
        XmlAttribute attribute = document.CreateAttribute(StringDecoder.C7mBvlqqH7(1836860263 ^ 1836874255));
        attribute.InnerText = entry.Value.ID.ToString();
        element.Attributes.Append(attribute);
        attribute = document.CreateAttribute(StringDecoder.C7mBvlqqH7(-1821359208 ^ -1821345048));
        attribute.InnerText = entry.Value.Name;
        element.Attributes.Append(attribute);
        attribute = document.CreateAttribute(StringDecoder.C7mBvlqqH7(-257571762 ^ -257556898));
        attribute.InnerText = entry.Value.RemoveAllowed.ToString();
        element.Attributes.Append(attribute);
      }

      SaveDocument();
    }

    /// <summary>
    /// Returns a list rather than a dictionary, so repeated system, quantity and unit triples are
    /// all kept, in file order.
    /// </summary>
    public IList<AssignedUnit> LoadAssignedUnits(IUnitConverterRepository repository) {
      LoadDocument();
      List<AssignedUnit> assignedUnits = new List<AssignedUnit>();
      foreach (XmlNode node in document.DocumentElement.SelectSingleNode(StringDecoder.C7mBvlqqH7(-411846562 >> 5 ^ -12867604)).SelectNodes(StringDecoder.C7mBvlqqH7(-670215484 ^ -670209912))) {
        Guid systemId = new Guid(node.Attributes[StringDecoder.C7mBvlqqH7(~990640585 ^ -990626722)].InnerText);
        Guid quantityId = new Guid(node.Attributes[StringDecoder.C7mBvlqqH7(1836860263 ^ 1836874011)].InnerText);
        Guid unitId = new Guid(node.Attributes[StringDecoder.C7mBvlqqH7(659028299 >> 3 ^ 82363837)].InnerText);
        XmlAttribute standardAttribute = node.Attributes[StringDecoder.C7mBvlqqH7(952194215 >> 3 ^ 119017520)];
        // This attribute is optional. An absent attribute means false, while a present one must
        // hold text that Convert.ToBoolean accepts.
        bool isStandard = standardAttribute != null && Convert.ToBoolean(standardAttribute.InnerText);
        AssignedUnit assignedUnit = new AssignedUnit(systemId, quantityId, unitId, isStandard);
        assignedUnits.Add(assignedUnit);
      }

      return assignedUnits;
    }

    public void SaveAssignedUnits(IList<AssignedUnit> assignedUnits) {
      LoadDocument();
      XmlNode assignedUnitsNode = document.DocumentElement.SelectSingleNode(StringDecoder.C7mBvlqqH7(-1619562382 ^ -1619572132));
      // As in the other save methods, the section is cleared first, so the list passed in becomes
      // the complete set of assignments.
      assignedUnitsNode.RemoveAll();
      foreach (AssignedUnit assignedUnit in assignedUnits) {
        XmlNode element = document.CreateElement(StringDecoder.C7mBvlqqH7(517454518 << 4 ^ -310669012));
        assignedUnitsNode.AppendChild(element);
        XmlAttribute attribute = document.CreateAttribute(StringDecoder.C7mBvlqqH7(-492694526 >> 4 ^ -30794968));
        attribute.InnerText = assignedUnit.SystemId.ToString();
        element.Attributes.Append(attribute);
        attribute = document.CreateAttribute(StringDecoder.C7mBvlqqH7(unchecked(-883499990 - -929869730) ^ 46379440));
        attribute.InnerText = assignedUnit.QuantityId.ToString();
        element.Attributes.Append(attribute);
        attribute = document.CreateAttribute(StringDecoder.C7mBvlqqH7(-1677828490 >> 4 ^ -104865933));
        attribute.InnerText = assignedUnit.UnitId.ToString();
        element.Attributes.Append(attribute);
        attribute = document.CreateAttribute(StringDecoder.C7mBvlqqH7(1836860263 ^ 1836874179));
        // Written as "True" or "False", text that Convert.ToBoolean in LoadAssignedUnits reads
        // back.
        attribute.InnerText = assignedUnit.IsStandard.ToString();
        element.Attributes.Append(attribute);
      }

      SaveDocument();
    }
  }
}
