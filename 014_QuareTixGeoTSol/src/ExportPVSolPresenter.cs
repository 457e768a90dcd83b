/*
 * Drives the PVsol export dialog. It decides which electrical consumer series the current project
 * can export, shows their yearly energies, keeps the export button in step with the check boxes
 * and runs the CSV export. The view calls OpenViewRequest on load, SelectionChangedRequest on each
 * check change and ExportRequest on the export click, and every one of these reads the selection
 * back from the view. The chosen series are kept in Preferences.Options, so the dialog reopens
 * with the last selection, trimmed to what the project offers.
 */
namespace QuareTix.GeoTSol
{
    using QuareTix.Common.UnitConversion;
    using QuareTix.GeoTSol.Models;
    using QuareTix.GeoTSol.Base;
    using QuareTix.GeoTSol.Deklarationen.Properties;
    using System.Windows.Forms;

    public class ExportPVSolPresenter
    {
        #region Member Variables

        private readonly IExportPVSolView m_view;
        private readonly Project m_project;
        private readonly WpAnlageInfo m_anlageInfo;
        private readonly WaermepumpeInfo m_waermepumpenInfo;
        private ExportPVsolDataSeries m_dataSeries;

        #endregion

        /// <summary>
        /// Registers itself with the view first, because the view's event handlers forward to this
        /// presenter. The two info objects are read from the project model once, here, and all the
        /// Enable properties use them.
        /// </summary>
        public ExportPVSolPresenter(IExportPVSolView view, Project project)
        {
            m_view = view;
            m_view.SetPresenter(this);

            m_project = project;

            m_anlageInfo = project.Model.WpAnlageInfo;
            m_waermepumpenInfo = project.Model.WaermepumpeInfo;
        }

        public void CloseViewRequest()
        {
            ApplySettings();
            m_view.Close();
        }

        private void ApplySettings()
        {
            // Stores the view's snapshot object itself, so the preference now refers to that new
            // instance.
            Preferences.Options.ExportPVsolDataSeries = m_view.DataSeries;
        }

        /// <summary>
        /// Runs when the view loads. The stored selection is ANDed with availability, which
        /// unchecks any item the project lacks in the preferences themselves. For example, a stored
        /// Quellenpumpe = true with an AIR medium becomes false. Setting DataSeries raises the
        /// check boxes' change handlers, and SetInputState runs once more after SetupView.
        /// </summary>
        public void OpenViewRequest()
        {
            #region Disable data elements depending on settings

            // "Quallenpumpe" and "Solarkreispumpe" exports require that these items exist
            Preferences.Options.ExportPVsolDataSeries.Quellenpumpe &= EnableQuellenpumpenExport;
            Preferences.Options.ExportPVsolDataSeries.Solarkreispumpe &= EnableSolarkreispumpeExport;
            Preferences.Options.ExportPVsolDataSeries.Heizstab &= EnableHeizstabExport;
            Preferences.Options.ExportPVsolDataSeries.PVHaushaltsVerbrauch &= EnableHaushaltsEnergieExport;

            #endregion

            m_view.DataSeries = Preferences.Options.ExportPVsolDataSeries;

            SetupView();
            SetInputState();

        }

        public void SelectionChangedRequest()
        {
            SetInputState();
        }

        /// <summary>
        /// Enables the optional check boxes and appends each yearly energy, rounded to zero decimal
        /// places in the user's unit, to its check box caption. The heat pump energy is always
        /// shown; the others are shown only when available.
        /// </summary>
        private void SetupView()
        {
            #region Set the enable state for the data series and energy values displayed in the GUI

            m_view.EnableHeizstabExport = EnableHeizstabExport;
            m_view.EnableQuellenpumpeExport = EnableQuellenpumpenExport;
            m_view.EnableSolarkreispumpeExport = EnableSolarkreispumpeExport;
            m_view.EnablePVHaushaltsverbrauchExport = EnableHaushaltsEnergieExport;

            #endregion

            Quantity thermischeEnergieQuantity = Quantity.ThermischeEnergie;

            #region W?rmepumpenenergie

            m_view.WaermepumpeEnergie = UnitConvert.ToUserValueAndUnitWithDecimalPlaces(
                m_project.Model.TSolSimulationOutput.EnergieWpElek.YearlyValue, thermischeEnergieQuantity, 0);

            #endregion

            #region W?rmepumpenenergie - Zusatzheizung

            if (EnableHeizstabExport)
            {
                m_view.HeizstabEnergie = UnitConvert.ToUserValueAndUnitWithDecimalPlaces(
                    m_project.Model.TSolSimulationOutput.EnergieZusatzheizer.YearlyValue, thermischeEnergieQuantity, 0);
            }

            #endregion

            #region Quellenpumpenenergie

            if (EnableQuellenpumpenExport)
            {
                m_view.QuellenpumpeEnergie = UnitConvert.ToUserValueAndUnitWithDecimalPlaces(
                    m_project.Model.TSolSimulationOutput.Quellenpumpen.YearlyValue, thermischeEnergieQuantity, 0);
            }

            #endregion

            #region Solarkreispumpenenergie

            if (EnableSolarkreispumpeExport)
            {
                m_view.SolarkreispumpeEnergie = UnitConvert.ToUserValueAndUnitWithDecimalPlaces(
                    m_project.Model.TSolSimulationOutput.EnergieSolarkreisPumpe.YearlyValue, thermischeEnergieQuantity, 0);
            }

            #endregion
        }

        /// <summary>
        /// Enables the export button when at least one available series is checked. Waermepumpe
        /// needs no availability check. Every other series counts only while its Enable property is
        /// true, so a checked Heizstab under WW_MONO, with nothing else chosen, leaves the button
        /// disabled.
        /// </summary>
        private void SetInputState()
        {
            bool enableExportButton = false;

            if (m_view.DataSeries.Waermepumpe)
            {
                enableExportButton = true;
            }
            else if (EnableHeizstabExport && m_view.DataSeries.Heizstab)
            {
                enableExportButton = true;
            }
            else if (EnableSolarkreispumpeExport && m_view.DataSeries.Solarkreispumpe)
            {
                enableExportButton = true;
            }
            else if (EnableQuellenpumpenExport && m_view.DataSeries.Quellenpumpe)
            {
                enableExportButton = true;
            }
            else if (EnableHaushaltsEnergieExport && m_view.DataSeries.PVHaushaltsVerbrauch)
            {
                enableExportButton = true;
            }

            m_view.EnableExportButton = enableExportButton;
        }

        #region Helper Methods

        /// <summary>
        /// Always true, so household consumption is offered for every project.
        /// </summary>
        private bool EnableHaushaltsEnergieExport
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Solar circuit pump data is offered only when the system has a collector.
        /// </summary>
        private bool EnableSolarkreispumpeExport
        {
            get { return m_anlageInfo.HasCollector; }
        }

        /// <summary>
        /// Every medium except AIR offers a source pump series.
        /// </summary>
        private bool EnableQuellenpumpenExport
        {
            get { return m_waermepumpenInfo.Medium != WpMedienTyp.AIR; }
        }

        /// <summary>
        /// Offered for every Betriebsweise except WW_MONO.
        /// </summary>
        private bool EnableHeizstabExport
        {
            get { return m_anlageInfo.Werte.Betriebsweise != WpBetriebsweise.WW_MONO; }
        }

        #endregion

        #region Exporting

        /// <summary>
        /// Saves the selection first, so it is kept even when the file dialog is cancelled. The
        /// view stays hidden while browsing and is closed on every path. An export failure is
        /// reported by ElectricConsumers returning false and is shown as an error box.
        /// </summary>
        public void ExportRequest()
        {
            ApplySettings();

            m_view.Hide();

            string fileName = BrowseForExportFileName();
            string tempPath = System.IO.Path.Combine(m_project.TempFolderFullPath, ConstStrings.FileNameDepicTemp);

            if (string.IsNullOrWhiteSpace(fileName))
            {
                m_view.Close();
                return;
            }

            // The wait cursor covers only the export call and is reset afterwards, whether or not
            // the export failed.
            System.Windows.Forms.Cursor.Current = Preferences.GardazoWaitCursor;

            if (!ResultsExport.ElectricConsumers(tempPath, fileName, m_view.DataSeries))
            {
                SimpleMessageBox.Show(
                    Resources.RS_PvsolExportFehler,
                    Resources.RS_Fehler,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

            m_view.Close();
        }

        /// <summary>
        /// Shows a CSV save dialog owned by the view and returns the chosen path, or string.Empty
        /// on cancel. OverwritePrompt is off because the method asks its own overwrite question.
        /// </summary>
        private string BrowseForExportFileName()
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog
            {
                InitialDirectory = Preferences.ProjectFolder,
                Filter = ConstStrings.text_FileFilterCsv,
                FilterIndex = 1,
                RestoreDirectory = false,
                FileName = ConstStrings.wp_anlage_export_pvsol_Dateiname,
                OverwritePrompt = false,
            };

            DialogResult dialogResult;
            // Answering No to the overwrite question reopens the dialog. Answering Yes, or
            // choosing a file that does not exist yet (dialogResult is still OK), ends the loop.
            while (true)
            {
                dialogResult = saveFileDialog.ShowDialog(m_view.AsIWin32Window);
                if (dialogResult != DialogResult.OK)
                {
                    saveFileDialog.Dispose();

                    return string.Empty;
                }

                if (System.IO.File.Exists(saveFileDialog.FileName))
                {
                    dialogResult = SimpleMessageBox.Show(
                        Resources.RS_ExistierendeDateiUeberschreibenFrage,
                        Resources.RS_Bestaetigung,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question);
                }

                if (dialogResult != DialogResult.No)
                {
                    break;
                }
            }

            return saveFileDialog.FileName;
        }

        #endregion

    }
}
