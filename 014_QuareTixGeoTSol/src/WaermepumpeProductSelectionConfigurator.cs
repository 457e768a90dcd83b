using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Models;
using System;
using System.Collections.Generic;

namespace QuareTix.GeoTSol
{
    /// <summary>
    /// Diese Klasse bestimmt für den Produktdialog <c>Wärmepumpenauswahl</c> den ausgewählten Datenbankeintrag "FB_Product".
    /// In diesem Dialog wird je nach Art ("Hpek_Typ", siehe <see cref="FbProduct">FbProduct</see>) der Wärmeerzeuger nur
    /// Sole/Wasser-Wärmepumpen, Luft/Wasser-Wärmepumpen oder Wasser/Wasser-Wärmepumpen angezeigt. Allerdings sind hier noch 
    /// nicht alle Wärmepumpen dargestellt, da durch Setzen von <c>FbProductGroup = ProductGroup.HeatPump</c> und der Klasse
    /// <c>FbProductClass = 5, 6 oder 7</c> noch nicht bestimmbar ist, ob eine Besonderheiten vorhanden ist (im Speziellen 
    /// Hochtemperatur-Wärmepumpen oder Wärmepumpen mit integrierter Wärmequellendeckung).
    /// </summary>
    public class WaermepumpeProductSelectionConfigurator : AbstractProductSelectionConfigurator
    {
        /// <summary>
        /// Maps each heat pump class to the type code used in the type filter; only these three
        /// classes are keys, so a product of any other class makes GetDbProductType throw
        /// KeyNotFoundException.
        /// </summary>
        private readonly IDictionary<FbProductClass, string> _productTypeByClass =
            new Dictionary<FbProductClass, string>()
            {
                {FbProductClass.HeatPumpBrineWater, "WPE"},
                {FbProductClass.HeatPumpAirWater, "WPL"},
                {FbProductClass.HeatPumpWaterWater, "WPW"},
            };

        /// <summary>
        /// CTor
        /// </summary>
        /// <param name="model">Modell</param>
        /// <param name="databaseMaintenanceMode"><c>true</c> für Datenbank-Pflegemodus, sonst <c>false</c></param>
        public WaermepumpeProductSelectionConfigurator(Model model, bool databaseMaintenanceMode) : base(model, databaseMaintenanceMode)
        {
        }

        /// <summary>
        /// Wenn <c>true</c>, dann gibt es unterschiedliche Wärmepumpenarten, die angezeigt werden sollen.
        /// </summary>
        public override bool WithProductTypes => true;

        /// <summary>
        /// Diese Methode fügt die verschiedenen Wärmepumpenarten in das Dictionary ein.
        /// </summary>
        /// <param name="productTypes">Dictionary mit Wärmepumpenarten</param>
        public override void AddProductTypes(IDictionary<string, string> productTypes)
        {
            // Without a model there is no heat source to filter by, so all three heat pump types
            // are offered.
            if (_model == null)
            {
                productTypes.Add(QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_DatabaseProdukttypSoleWasser, "WPE");
                productTypes.Add(QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_DatabaseProdukttypLuftWasser, "WPL");
                productTypes.Add(QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_DatabaseProdukttypWasserWasser, "WPW");
                return;
            }

            // A source type not listed here adds nothing, which leaves the type filter empty.
            switch (_model.WaermequelleInfo.QuellenTyp)
            {
                // Dictionary.Add throws on a duplicate display text, so each case must add
                // distinct keys to a dictionary that is empty on entry.
                case WaermequellenTyp.Sole:
                    productTypes.Add(QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_DatabaseProdukttypSoleWasser, "WPE");
                    break;
                case WaermequellenTyp.Luft:
                    productTypes.Add(QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_DatabaseProdukttypLuftWasser, "WPL");
                    break;
                // A water source offers the water/water type "WPW".
                case WaermequellenTyp.Wasser:
                    productTypes.Add(QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_DatabaseProdukttypWasserWasser, "WPW");
                    break;
                // Groundwater offers two choices that differ by the intermediate circuit, so the
                // display texts get a suffix. The codes stay "WPE" and "WPW" and must match the
                // values in _productTypeByClass.
                case WaermequellenTyp.Grundwasser:
                    productTypes.Add(QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_DatabaseProdukttypSoleWasser + QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_MitZwischenkreisInKlammern, "WPE");
                    productTypes.Add(QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_DatabaseProdukttypWasserWasser + QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_OhneZwischenkreisInKlammern, "WPW");
                    break;
            }
        }

        ///<inheritdoc/>
        public override void AddColumns(IList<SelectionColumn> columns)
        {
            // COP
            columns.Add(new SelectionNumericColumn()
            {
                HeaderText = QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_COP,
                ProductPropertyName = "COP_Nennleistungspunkt", // <- z.B. B0W35 COP nach EN14511
                Visible = true,
                Searchable = false,
                Quantity = QuareTix.Common.UnitConversion.Quantity.Dimensionslos,
                GuiUnit = QuareTix.Common.UnitConversion.Unit.Dimensionslos,
                Places = 1,
            });

            // Nennleistung
            columns.Add(new SelectionNumericColumn()
            {
                HeaderText = QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_Nennleistung,
                ProductPropertyName = "Nennheizleistung",
                Visible = true,
                Searchable = false,
                Quantity = QuareTix.Common.UnitConversion.Quantity.Leistung,
                GuiUnit = QuareTix.Common.UnitConversion.Unit.Kilowatt,
                Places = 1
            });

            // Prüfpunkt
            columns.Add(new SelectionTextColumn()
            {
                HeaderText = QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_Pruefpunkt,
                ProductPropertyName = "NennleistungspunktName",
                Visible = true,
                Searchable = false
            });

            // Heizstab
            columns.Add(new SelectionNumericColumn()
            {
                HeaderText = QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_DatabaseWPColumnHeizstab,
                ProductPropertyName = "HeizstabElLeistung",
                Visible = true,
                Searchable = false,
                Quantity = QuareTix.Common.UnitConversion.Quantity.Leistung,
                GuiUnit = QuareTix.Common.UnitConversion.Unit.Kilowatt,
                Places = 1
            });

            // BAFA-Logo
            columns.Add(new SelectionHeatpumpBAFAColumn()
            {
                HeaderText = "BAFA",
                ProductPropertyName = "FromBafaListe",
                Visible = true,
                Searchable = false
            });
        }

        /// <summary>
        /// Gibt an, ob der Benutzer eigene Wärmepumpen einfügen kann.
        /// </summary>
        public override bool UserDefinedProductsAllowed => true;

        /// <summary>
        /// Gibt an, ob der Benutzer eigene Firmen einfügen kann
        /// </summary>
        public override bool AddingCompaniesAllowed => true;

        /// <summary>
        /// Wenn <c>true</c>, dann kann der Benutzer die importierten Wärmepumpenliste aus der PC-Progamm "THERAKLE" exportieren.
        /// </summary>
        public override bool WithExport => true;

        /// <summary>
        /// Wenn <c>true</c>, dann kann der Benutzer die exportierten Wärmepumpenliste aus der PC-Progamm "THERAKLE" importieren.
        /// </summary>
        public override bool WithImport => true;

        /// <summary>
        /// Titel des Formulars bei der Auswahl
        /// </summary>
        public override string FormTitleForSelection => QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_DatabaseWaermepumpeAuswaehlen;

        /// <summary>
        /// Titel des Formulars zur Anzeige
        /// </summary>
        public override string FormTitleForShowing => QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_Waermepumpe;

        /// <summary>
        /// Gibt einen Konfigurator zurück, die der <c>ProductDialog</c> benötigt um entweder ein Komponente anzuzeigen
        /// WPpk-ID<paramref name="id"/> oder eine neue Komponente hinzuzufügen.
        /// </summary>
        /// <param name="id"><c>WP-ID</c> der in der TiSolDB aktuell ausgewählten Wärmepumpe</param>
        /// <returns>Konfigurator für die eigenen Wärmepumpe</returns>
        public override ProductDialogConfigurator GetProductDialogConfigurator(Guid id)
        {
            // The dialog configurator gets the maintenance mode so that showing or adding a
            // product follows the same mode as this selection.
            return new WaermepumpeDialogConfigurator(id, DatabaseMaintenanceMode);
        }

        ///<inheritdoc/>
        public override string GetDbProductType(FbProduct p) => _productTypeByClass[p.ProductClass];

        /// <summary>
        /// Produktart der angezeigten Produkte
        /// </summary>
        public override FbProductGroup ProductGroup => FbProductGroup.HeatPump;
    }
}
