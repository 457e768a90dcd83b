/*
 * Builds the column set for the system selection dialog once, in the constructor, and exposes it
 * through ColumnInfos, which SystemSelectionPresenter hands to the view with SetColumns when the
 * dialog opens. The first four columns are bound to properties by name. The last two image columns
 * have no bound property and get their value from callbacks that look the system up in the systems
 * repository.
 */
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Models;
using System.Collections.Generic;
using System.Linq;

namespace QuareTix.GeoTSol
{
    /// <summary>
    /// Konfiguriert die korrekte Anzeige der ausgewählten Wärmepumpenanlagenprodukte.
    /// </summary>
    public class SystemSelectionConfigurator
    {
        /// <summary>
        /// Gibt die Anzeigeinformationen der Spalten zurück
        /// </summary>
        public IList<SelectionColumn> ColumnInfos { get; private set; }

        /// <summary>
        /// CTor
        /// </summary>
        public SystemSelectionConfigurator()
        {
            // The column order here is the display order. The view fills the Name and
            // Kurzbezeichnung columns from the system entry, the others from its system template.
            ColumnInfos = new List<SelectionColumn>()
            {
                new SelectionTextColumn()
                {
                    // This column, headed with the name resource, reads the entry's
                    // Kurzbezeichnung. The next column reads Name and takes up the remaining
                    // width.
                    HeaderText = QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_Name,
                    ProductPropertyName = nameof(WpAnlageInfo.Kurzbezeichnung),
                    Visible = true,
                    Searchable = true
                },
                new SelectionTextColumn()
                {
                    HeaderText = QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_Anlage,
                    ProductPropertyName = nameof(WpAnlageInfo.Name),
                    Visible = true,
                    Searchable = true,
                    FillsRemainingSpace = true
                },
                new SelectionImageColumn(QuareTix.GeoTSol.Deklarationen.Properties.Resources.trinkwarmwasser)
                {
                    HeaderText = QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_Trinkwarmwasser,
                    ProductPropertyName = nameof(FbSystemTemplate.IsTrinkwarmwasser),
                    Visible = true,
                    Searchable = false
                },
                new SelectionImageColumn(QuareTix.GeoTSol.Deklarationen.Properties.Resources.heizwaermebedarf)
                {
                    HeaderText = QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_Heizung,
                    ProductPropertyName = nameof(FbSystemTemplate.IsHeizung),
                    Visible = true,
                    Searchable = false
                }
            };

            // ProductPropertyName stays empty because this column's value comes from the
            // HasSolarSystem callback below, not from a property.
            SelectionImageColumn imageColumn = new SelectionImageColumn(QuareTix.GeoTSol.Deklarationen.Properties.Resources.kollektorfeld)
            {
                HeaderText = QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_Solarkreis,
                ProductPropertyName = "",
                Visible = true,
                Searchable = false
            };

            // The callback receives a system template, picks the first available system whose
            // SystemTemplate equals it and returns that system's HasCollector. The repository
            // query runs again on every call.
            imageColumn.HasSolarSystem += (c) => {
                return DatabaseHelper.WpAnlagenRepository
                    .AvailableSystems()
                    .Where(s => s.SystemTemplate == c)
                    .FirstOrDefault().HasCollector;
            };

            // Added after the initializer, so this column comes fifth, after the heating column.
            ColumnInfos.Add(imageColumn);

            // Reusing the variable does not touch the solar column. That column is already in the
            // list and keeps its own callback.
            imageColumn = new SelectionImageColumn(QuareTix.GeoTSol.Deklarationen.Properties.Resources.kessel)
            {
                HeaderText = QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_Bivalent,
                ProductPropertyName = "",
                Visible = true,
                Searchable = false
            };

            // Same template lookup as the solar column, but it returns HasBoiler.
            imageColumn.IsBivalentSystem += (c) => {
                return DatabaseHelper.WpAnlagenRepository
                    .AvailableSystems()
                    .Where(s => s.SystemTemplate == c)
                    .FirstOrDefault().HasBoiler;
            };

            // The bivalent column is the sixth and last.
            ColumnInfos.Add(imageColumn);
        }
    }
}
