/*
 * Configures the product selection for the Kessel group with one power column and seven product
 * types, allowing import but no export, no user-defined products and no new companies.
 */
using QuareTix.Common.UnitConversion;
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Deklarationen.Properties;
using QuareTix.GeoTSol.Models;
using System;
using System.Collections.Generic;

namespace QuareTix.GeoTSol {
  public class KesselProductSelectionConfigurator : AbstractProductSelectionConfigurator {
    public KesselProductSelectionConfigurator(Model model, bool databaseMaintenanceMode)
      : base(model, databaseMaintenanceMode) {
    }

    public override bool WithProductTypes {
      get { return true; }
    }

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

    public override string FormTitleForSelection {
      get { return Resources.RS_DatabaseKesselAuswaehlen; }
    }

    public override string FormTitleForShowing {
      get { return Resources.RS_Kessel; }
    }

    public override FbProductGroup ProductGroup {
      get { return FbProductGroup.Kessel; }
    }

    /// <summary>
    /// Nennleistung is shown converted to kilowatts with one decimal place, and the column is left
    /// out of search.
    /// </summary>
    public override void AddColumns(IList<SelectionColumn> columns) {
      columns.Add(new SelectionNumericColumn {
        HeaderText = Resources.RS_Nennleistung,
        ProductPropertyName = "Nennleistung",
        Visible = true,
        Searchable = false,
        Quantity = Quantity.Leistung,
        GuiUnit = Unit.Kilowatt,
        Places = 1
      });
    }

    /// <summary>
    /// Maps each localized display text to a fixed untranslated type name, so the values stay the
    /// same whatever the UI language.
    /// </summary>
    public override void AddProductTypes(IDictionary<string, string> productTypes) {
      productTypes.Add(Resources.RS_Gaskessel, "Gaskessel");
      productTypes.Add(Resources.RS_Gasbrennwertkessel, "Gasbrennwertkessel");
      productTypes.Add(Resources.RS_Oelkessel, "Oelkessel");
      productTypes.Add(Resources.RS_Oelbrennwertkessel, "Oelbrennwertkessel");
      productTypes.Add(Resources.RS_Holzkessel, "Holzkessel");
      productTypes.Add(Resources.RS_Festbrennstoffkessel, "Festbrennstoffkessel");
      productTypes.Add(Resources.RS_Pelletkessel, "Pelletkessel");
    }

    /// <summary>
    /// Returns no dialog configurator for any id.
    /// </summary>
    public override ProductDialogConfigurator GetProductDialogConfigurator(Guid id) {
      return null;
    }

    /// <summary>
    /// Casts without a check, so only FbKessel products may be passed; any other FbProduct throws
    /// InvalidCastException. The property NachheizungsKennungNotTranslated is returned as is.
    /// </summary>
    public override string GetDbProductType(FbProduct p) {
      return ((FbKessel)p).NachheizungsKennungNotTranslated;
    }
  }
}
