/*
 * Configures the product selection for Speicher products. It turns on product types but turns off
 * user-defined products, adding companies, export and import. It also supplies the window titles
 * and adds volume and loss columns. CheckProducts runs a check dialog with database maintenance
 * mode forced on. Product types map localized class names to enum names, and GetDbProductType
 * yields the product's class in the same enum form, so the two can be matched.
 */
using System;
using System.Collections.Generic;
using QuareTix.GeoTSol.Database;

namespace QuareTix.GeoTSol;

internal class ProductSelectionConfigurator_Speicher : AbstractProductSelectionConfigurator
{

    public ProductSelectionConfigurator_Speicher(Models.Model model, bool inputMode) : base(model, inputMode)
    {
    }

    public override bool WithProductTypes => true;

    public override bool UserDefinedProductsAllowed => false;

    public override bool AddingCompaniesAllowed => false;

    public override bool WithExport => false;

    public override bool WithImport => false;

    public override string FormTitleForSelection => Deklarationen.Properties.Resources.RS_SpeicherAuswaehlen;

    public override string FormTitleForShowing => Deklarationen.Properties.Resources.RS_Speicher;

    public override void CheckProducts()
    {
        // The previous flag is kept so it can be restored once the dialog closes.
        var oldDatabaseMaintenanceMode = Preferences.DatabaseMaintenanceMode;
        Preferences.DatabaseMaintenanceMode = true;
        // The database is disconnected and initialized again after each change of the flag, here
        // and after the dialog, so the connection is rebuilt each time the mode switches.
        FbDataModule.Disconnect();
        DatabaseHelper.InitDatabase();
        var frm = new DlgCheckSpeicher();
        frm.ShowDialog();
        FbDataModule.Disconnect();
        Preferences.DatabaseMaintenanceMode = oldDatabaseMaintenanceMode;
        DatabaseHelper.InitDatabase();
    }

    public override FbProductGroup ProductGroup => FbProductGroup.Speicher;

    public override void AddColumns(IList<SelectionColumn> columns)
    {
        // Volume is shown in liters with no decimal places and is not searchable.
        columns.Add(new SelectionNumericColumn()
        {
            HeaderText = Deklarationen.Properties.Resources.RS_SpeicherVolumen,
            ProductPropertyName = nameof(FbSpeicher.Speichervolumen),
            Visible = true,
            Searchable = false,
            Quantity = Common.UnitConversion.Quantity.Speichervolumen,
            GuiUnit = Common.UnitConversion.Unit.Liter,
            Places = 0,
        });

        // The loss column's value comes from Calculate instead of a database field; its name only
        // keeps it apart from the ID column (the default name "Id" would show the ID).
        columns.Add(new SelectionNumericColumn()
        {
            HeaderText = Deklarationen.Properties.Resources.RS_SpeicherVerluste,
            ProductPropertyName = nameof(FbSpeicher.Standardverlust),
            Visible = true,
            Searchable = false,
            Quantity = Common.UnitConversion.Quantity.Speicherverluste,
            GuiUnit = Common.UnitConversion.Unit.KilowattstundenProTag,
            Places = 2,
            Calculate = product => ((FbSpeicher)product).Standardverlust,
        });
    }

    /// <summary>
    /// Each entry maps the localized class name shown to the user to the enum name stored for the
    /// product; six classes are offered.
    /// </summary>
    public override void AddProductTypes(IDictionary<string, string> productTypes)
    {
        productTypes.Add(LocalizedProductClass.Localized(FbProductClass.SchichtungEinwendigStehend),
                         FbProductClass.SchichtungEinwendigStehend.ToString());
        productTypes.Add(LocalizedProductClass.Localized(FbProductClass.SchichtungZweiwendigStehend),
                         FbProductClass.SchichtungZweiwendigStehend.ToString());
        productTypes.Add(LocalizedProductClass.Localized(FbProductClass.SchichtungEinwendigLiegend),
                         FbProductClass.SchichtungEinwendigLiegend.ToString());
        productTypes.Add(LocalizedProductClass.Localized(FbProductClass.SchichtungZweiwendigLiegend),
                         FbProductClass.SchichtungZweiwendigLiegend.ToString());
        productTypes.Add(LocalizedProductClass.Localized(FbProductClass.EinwendigGemischt),
                         FbProductClass.EinwendigGemischt.ToString());
        productTypes.Add(LocalizedProductClass.Localized(FbProductClass.ZweiwendigGemischt),
                         FbProductClass.ZweiwendigGemischt.ToString());
    }

    /// <summary>
    /// No product dialog configurator is provided for any id; the method returns null.
    /// </summary>
    public override ProductDialogConfigurator GetProductDialogConfigurator(Guid productId) => null;

    public override string GetDbProductType(FbProduct product)
    {
        // Uses the same ToString form of the product class as the values added in AddProductTypes.
        return product.ProductClass.ToString();
    }
}
