/*
 * Configures the product selection for the Kollektor group: two product classes, Flachkollektor
 * and Roehrenkollektor, stored under the codes F and V, and six columns for efficiency, gross
 * area, length, width, height and the Solar Keymark image, with import allowed only.
 */
using System;
using System.Collections.Generic;
using QuareTix.Common.UnitConversion;
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Deklarationen.Properties;
using QuareTix.GeoTSol.Models;

namespace QuareTix.GeoTSol {
  public class KollektorProductSelectionConfigurator : AbstractProductSelectionConfigurator {
    /// <summary>
    /// Maps each supported FbProductClass to the same one-letter codes that AddProductTypes
    /// registers, so the two must be changed together.
    /// </summary>
    private readonly IDictionary<FbProductClass, string> _productClassesMapping;

    public KollektorProductSelectionConfigurator(Model model, bool databaseMaintenanceMode)
      : base(model, databaseMaintenanceMode) {
      _productClassesMapping = new Dictionary<FbProductClass, string> {
        {FbProductClass.Flachkollektor, "F"},
        {FbProductClass.Roehrenkollektor, "V"}
      };
    }

    public override string FormTitleForSelection {
      get { return Resources.RS_DatabaseKollektorAuswaehlen; }
    }

    public override string FormTitleForShowing {
      get { return Resources.RS_Kollektoren; }
    }

    public override void AddProductTypes(IDictionary<string, string> productTypes) {
      productTypes.Add(Resources.RS_KollektorFlachkollektor, "F");
      productTypes.Add(Resources.RS_KollektorRoehrenkollektor, "V");
    }

    public override void AddColumns(IList<SelectionColumn> columns) {
      // Wirkungsgrad is shown as a percentage with one decimal place; its dimensionless Quantity
      // is used by SelectionNumericColumn only when GuiUnit is null.
      columns.Add(new SelectionNumericColumn {
        HeaderText = Resources.RS_KollektorWirkungsgrad,
        ProductPropertyName = "Wirkungsgrad",
        Visible = true,
        GuiUnit = Unit.Prozent,
        Places = 1,
        Quantity = Quantity.Dimensionslos,
        Searchable = false
      });
      // Bruttoflaeche and the three dimensions below all use two decimal places, in square metres
      // and metres.
      columns.Add(new SelectionNumericColumn {
        HeaderText = Resources.RS_KollektorBruttoflaeche,
        ProductPropertyName = "Bruttoflaeche",
        Visible = true,
        GuiUnit = Unit.Quadratmeter,
        Places = 2,
        Quantity = Quantity.Flaeche,
        Searchable = false
      });
      // Laenge, Breite and Hoehe share Quantity.Laenge and the metre unit; only the property name
      // and header differ.
      columns.Add(new SelectionNumericColumn {
        HeaderText = Resources.RS_KollektorLaenge,
        ProductPropertyName = "Laenge",
        Visible = true,
        GuiUnit = Unit.Meter,
        Places = 2,
        Quantity = Quantity.Laenge,
        Searchable = false
      });
      columns.Add(new SelectionNumericColumn {
        HeaderText = Resources.RS_KollektorBreite,
        ProductPropertyName = "Breite",
        Visible = true,
        GuiUnit = Unit.Meter,
        Places = 2,
        Quantity = Quantity.Laenge,
        Searchable = false
      });
      columns.Add(new SelectionNumericColumn {
        HeaderText = Resources.RS_KollektorHoehe,
        ProductPropertyName = "Hoehe",
        Visible = true,
        GuiUnit = Unit.Meter,
        Places = 2,
        Quantity = Quantity.Laenge,
        Searchable = false
      });
      // Without a delegate the image column reads HatSolarKeymark as a bool, so that property must be
      // a bool.
      columns.Add(new SelectionImageColumn(Resources.Solarkeymark) {
        HeaderText = Resources.RS_KollektorSolarKeymark,
        ProductPropertyName = "HatSolarKeymark",
        Visible = true,
        Searchable = false
      });
    }

    /// <summary>
    /// Same switches as the Kessel selection: import on, while export, user-defined products and
    /// new companies are off.
    /// </summary>
    public override bool UserDefinedProductsAllowed {
      get { return false; }
    }

    public override bool AddingCompaniesAllowed {
      get { return false; }
    }

    public override bool WithExport {
      get { return false; }
    }

    public override bool WithImport {
      get { return true; }
    }

    public override bool WithProductTypes {
      get { return true; }
    }

    /// <summary>
    /// Returns no dialog configurator for any id.
    /// </summary>
    public override ProductDialogConfigurator GetProductDialogConfigurator(Guid id) {
      return null;
    }

    /// <summary>
    /// Looks up the product's class in _productClassesMapping; for example Roehrenkollektor gives
    /// "V", while any class without an entry gives an empty string instead of throwing.
    /// </summary>
    public override string GetDbProductType(FbProduct p) {
      string typeString;
      if(!_productClassesMapping.TryGetValue(p.ProductClass, out typeString))
        return string.Empty;
      return typeString;
    }

    public override FbProductGroup ProductGroup {
      get { return FbProductGroup.Kollektor; }
    }
  }
}
