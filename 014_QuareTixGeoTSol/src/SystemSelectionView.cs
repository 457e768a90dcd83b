/*
 * Shows a dialog in which the user picks one system from a list that a SystemSelectionPresenter
 * fills and controls. The presenter is given through SetPresenter and pushes systems, columns,
 * filter state and display mode into the form. The form's handlers report selections, filter
 * changes, mode changes and OK or Cancel back to the presenter. Each system appears twice: as a
 * row in a read-only grid for list mode, and as an AnlagenEntryList entry in a flow panel for
 * picture mode. A counter shared by SuspendEvents and ResumeEvents blocks the selection, filter
 * and mode handlers, so changes the code makes do not come back as user requests.
 */
namespace QuareTix.GeoTSol
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    using QuareTix.GeoTSol.Deklarationen;
    using QuareTix.GeoTSol.Models;

    using Infragistics.Win.FormattedLinkLabel;

    /// <summary>
    /// The presenter drives the form only through ISystemSelectionView; the private handlers below
    /// are the only route from user input back to the presenter.
    /// </summary>
    public class SystemSelectionView : Form, ISystemSelectionView
    {
        #region constructor

        public SystemSelectionView(string helpTopicID)
        {
            // The designer controls must exist before GuiConfigurator walks the form's children,
            // so this call comes second.
            this.InitializeComponent();
            GuiConfigurator.ConfigureParentWithChildren(this);

            // add the user control with the system entries
            this.anlagenListe = new AnlagenEntryList();

            // connect the events of the system entry list
            this.anlagenListe.SelectionChanged += this.OnSelectionChanged;
            // Both picture-list events pass through the same Enable gate as the grid handlers, so
            // filling the list under SuspendEvents does not reach the presenter.
            this.anlagenListe.DoubleClicked += this.OnDoubleClicked;

            // save the help topic
            this.helpTopic = helpTopicID;

            // Zero means events are enabled; each SuspendEvents raises the level by one and each
            // ResumeEvents lowers it.
            this.suspendLevel = 0;
        }
        #endregion

        #region ISystemSelectionView Methoden

        /// <summary>
        /// Initialisiert die View.
        /// </summary>
        /// <remarks>
        /// Die View kennt ab jetzt ihren Präsentator.
        /// </remarks>
        /// <param name="presenter">Der Präsentator.</param>
        public void SetPresenter(SystemSelectionPresenter presenter)
        {
            // This must be called before the form loads, because BenutzerControlView_Load and
            // every enabled handler call the presenter without a null check.
            this.presenter = presenter;
        }

        /// <summary>
        /// Ereignisse sperren.
        /// </summary>
        public void SuspendEvents()
        {
            // Calls nest: with the level at 1 from a caller, SetSystems raises it to 2 and lowers
            // it back to 1, so events stay blocked until the outer ResumeEvents.
            this.suspendLevel++;
        }

        /// <summary>
        /// Ereignisse zulassen.
        /// </summary>
        public void ResumeEvents()
        {
            // A ResumeEvents without a matching SuspendEvents is absorbed here, so the level never
            // goes below zero.
            this.suspendLevel--;
            if (this.suspendLevel < 0)
            {
                this.suspendLevel = 0;
            }
        }

        /// <summary>
        /// Der Titel des Dialogs wird gesetzt.
        /// </summary>
        /// <param name="txt">Der Titelbalken Text.</param>
        public void SetFormTitle(string txt)
        {
            this.Text = txt;
        }

        /// <summary>
        /// Zeigt die verfügbaren WP-Anlagen an.
        /// </summary>
        /// <param name="systems">Datenobjekte der Anlagen</param>
        /// <param name="quelle">Wärmequellentyp</param>
        public void SetSystems(IEnumerable<WpAnlageInfo> systems, WaermequellenTyp quelle)
        {
            // The sort state is read before the rows are cleared, so the user's sorting survives a
            // refill; SortedColumn is read only when a sort exists.
            var oldSorting = this.systemsDataGrid.SortOrder;
            string oldSortColumn = oldSorting == SortOrder.None ? string.Empty : this.systemsDataGrid.SortedColumn.Name;

            // Rows, picture entries and the entry list are cleared and refilled with events
            // suspended, so the selection changes the grid raises while rows are removed and added
            // do not reach the presenter.
            this.SuspendEvents();
            this.systemsDataGrid.SuspendLayout();
            this.systemsPanel.SuspendLayout();
            this.systemsDataGrid.Rows.Clear();
            this.systemsPanel.Controls.Clear();
            this.anlagenListe.Clear();

            foreach (var anlage in systems)
            {
                // The entry list holds the picture control for each system and is also the lookup
                // GetEntry uses for the tooltip bitmap.
                this.anlagenListe.Add(anlage, quelle);
                this.systemsPanel.Controls.Add(this.anlagenListe[anlage].Container);

                int index = this.systemsDataGrid.Rows.Add();
                DataGridViewRow toolRow = this.systemsDataGrid.Rows[index];
                foreach (DataGridViewColumn column in this.systemsDataGrid.Columns)
                {
                    // Every column's Tag is cast to SelectionColumn; a column with any other Tag
                    // makes this throw, so grid columns are expected to come from SetColumns.
                    SelectionColumn columnInfo = (SelectionColumn)column.Tag;
                    // The two text properties are matched case-insensitively, so a
                    // ProductPropertyName of "name" fills the cell with anlage.Name; any other
                    // property name is formatted from SystemTemplate by its SelectionColumn.
                    if (columnInfo.ProductPropertyName.Equals(nameof(WpAnlageInfo.Name), StringComparison.InvariantCultureIgnoreCase))
                    {
                        toolRow.Cells[column.Name].Value = anlage.Name;
                    }
                    else if (columnInfo.ProductPropertyName.Equals(nameof(WpAnlageInfo.Kurzbezeichnung), StringComparison.InvariantCultureIgnoreCase))
                    {
                        toolRow.Cells[column.Name].Value = anlage.Kurzbezeichnung;
                    }
                    else
                    {
                        toolRow.Cells[column.Name].Value = columnInfo.FormatValueForOutput(anlage.SystemTemplate);
                    }

                    // The row's Tag holds the WpAnlageInfo; the selection handler, the tooltip
                    // handler and SetListAnlage cast it back to read the ID and text.
                    toolRow.Tag = anlage;
                }
            }

            this.systemsPanel.ResumeLayout(true);
            this.systemsDataGrid.ResumeLayout(true);
            // Events are re-enabled before sorting, so a selection change caused by the sort
            // reaches the presenter.
            this.ResumeEvents();

            // Example: if the grid was sorted descending by the column named "Name", the refilled
            // rows are sorted descending by that same column, which is looked up by name and so
            // must still exist.
            switch (oldSorting)
            {
                case SortOrder.Ascending:
                    this.systemsDataGrid.Sort(this.systemsDataGrid.Columns[oldSortColumn], ListSortDirection.Ascending);
                    break;
                case SortOrder.Descending:
                    this.systemsDataGrid.Sort(this.systemsDataGrid.Columns[oldSortColumn], ListSortDirection.Descending);
                    break;
                default:
                    // With no previous sort, the grid is sorted ascending by the first visible
                    // column (found by hand: Mono's GetFirstColumn always returns null).
                    this.systemsDataGrid.Sort(this.systemsDataGrid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).First(), ListSortDirection.Ascending);
                    break;
            }
        }

        /// <summary>
        /// Liste der Filter (Heizung, TWW, Solar, bivalent).
        /// </summary>
        public SystemSelectionFilter Filter
        {
            // Besides reading the controls, the three helper getters enable or disable each pair
            // of radio buttons to match its checkbox, so reading Filter also refreshes the enabled
            // state.
            get
            {
                var heizung = this.GetFilterAnzeigen();
                var tww = this.GetFilterKeinTww();
                var solar = this.GetFilterKeinSolar();
                var bivalent = this.GetFilterNichtBivalent();
                return new SystemSelectionFilter
                {
                    Heizung = heizung,
                    Trinkwarmwasser = tww,
                    Solaranlage = solar,
                    Bivalent = bivalent,
                };
            }

            // The setter does not suspend events, so each Checked change below raises
            // Filter_Changed and reaches the presenter unless the caller has called SuspendEvents
            // first.
            set
            {
                this.SetFilterAnzeigen(value.Heizung);
                this.SetFilterTww(value.Trinkwarmwasser);
                this.SetFilterBivalent(value.Bivalent);
                this.SetFilterSolar(value.Solaranlage);
            }
        }

        /// <summary>
        /// Anzeigemodus.
        /// </summary>
        public void ShowSystems(bool asList)
        {
            // rbListAnzeige raises RbModus_CheckedChanged when either radio button changes it, so
            // setting the mode under suspension keeps the presenter's own call from returning to
            // it as a mode change.
            this.SuspendEvents();

            if (asList)
            {
                this.rbListAnzeige.Checked = true;
            }
            else
            {
                this.rbPictureAnzeige.Checked = true;
            }

            this.ResumeEvents();
            // The grid and the picture panel share one group box, and exactly one of them is
            // visible at a time.
            this.systemsDataGrid.Visible = asList;
            this.systemsPanel.Visible = !asList;
        }

        /// <summary>
        /// Aktuelle Anlage.
        /// </summary>
        /// <param name="systemID">Anlage.</param>
        public void SetCurrentSystem(string systemID)
        {
            // The mode is taken from the radio button rather than from which control is visible,
            // so ShowSystems should run first for the right view to be updated.
            if (this.rbPictureAnzeige.Checked)
            {
                this.SetPictureAnlage(systemID);
            }
            else
            {
                this.SetListAnlage(systemID);
            }
        }

        /// <summary>
        /// Benutzerkontrolle View schliessen.
        /// </summary>
        void ISystemSelectionView.Close()
        {
            // Inside this explicit implementation, this.Close() resolves to Form.Close and not
            // back to the interface member, so this is not recursive.
            this.Close();
        }
        #endregion

        #region interne Methoden

        /// <summary>
        /// Ereignisse werden nur verarbeitet, wenn sie nicht gesperrt sind.
        /// </summary>
        private bool Enable
        {
            get
            {
                // Handlers check this first, so any level above zero blocks them.
                return this.suspendLevel == 0;
            }
        }

        /// <summary>
        /// Die Anlage für die View auswählen (List).
        /// </summary>
        private void SetListAnlage(string id)
        {
            // An empty grid has no cell [0, 0], so it returns before touching the selection.
            if (this.systemsDataGrid.Rows.Count == 0)
            {
                return;
            }

            // Matching rows are selected with events suspended, so the presenter, which asked for
            // this system, is not told of it again.
            this.SuspendEvents();
            // The selection starts out cleared; because MultiSelect is off, selecting the matching
            // row leaves it as the only selected row.
            this.systemsDataGrid[0, 0].Selected = false;
            foreach (DataGridViewRow row in this.systemsDataGrid.Rows)
            {
                if (((WpAnlageInfo)row.Tag).ID.Equals(id))
                {
                    row.Selected = true;
                }
            }
            this.ResumeEvents();
            // If no row has the ID, the first row is selected after events are re-enabled, so the
            // presenter receives that fallback through SystemsDataGrid_SelectionChanged.
            if (this.systemsDataGrid.SelectedRows.Count == 0 && this.systemsDataGrid.Rows.Count > 0)
            {
                this.systemsDataGrid.Rows[0].Selected = true;
            }
        }

        /// <summary>
        /// Die Anlage für die View setzen.
        /// </summary>
        private void SetPictureAnlage(string id)
        {
            // In picture mode the entry list tracks the selection itself; if no entry has the ID,
            // SelectedEntry stays null and there is nothing to scroll to.
            this.anlagenListe.SetSelectedEntry(id);
            if (this.anlagenListe.SelectedEntry != null)
            {
                this.systemsPanel.ScrollControlIntoView(this.anlagenListe.SelectedEntry.Container);
            }

            this.systemsPanel.Focus();
        }

        public void SetColumns(IEnumerable<SelectionColumn> columnInfos)
        {
            // Columns are rebuilt from scratch with AutoGenerateColumns off, so only the
            // SelectionColumn views appear and SetSystems can rely on each column's Tag.
            this.systemsDataGrid.SuspendLayout();
            this.systemsDataGrid.EnableHeadersVisualStyles = false;
            this.systemsDataGrid.AutoGenerateColumns = false;

            // columns will be added manually
            this.systemsDataGrid.Columns.Clear();
            foreach (var columnInfo in columnInfos)
            {
                var column = columnInfo.GetViewColumn();
                this.systemsDataGrid.Columns.Add(column);
                // Visibility is applied after the column joins the grid; SetSystems later sorts by
                // the first visible column, so at least one column is expected to be visible.
                column.Visible = columnInfo.Visible;
            }

            this.systemsDataGrid.ResumeLayout(true);
        }
        #endregion

        #region Properties des Basissystems

        /// <summary>
        /// Der Presenter.
        /// </summary>
        private SystemSelectionPresenter presenter;

        /// <summary>
        /// Benutzerkontrolle für alle Anlagen-Einträge.
        /// </summary>
        private readonly AnlagenEntryList anlagenListe;

        /// <summary>
        /// Sperren der Ereignisse.
        /// </summary>
        private int suspendLevel;

        /// <summary>
        /// Die Help Topik ID überreicht von der Benutzerkontrolle.
        /// </summary>
        private readonly string helpTopic;

        #endregion

        #region Event handler

        /// <summary>
        /// Änderung der Auswahl.
        /// </summary>
        private void SystemsDataGrid_SelectionChanged(object sender, EventArgs e)
        {
            // Programmatic selection changes made while events are suspended stop here.
            if (!this.Enable)
            {
                return;
            }

            // With MultiSelect off, the first selected row is the only one; none is selected while
            // rows are cleared.
            if (this.systemsDataGrid.SelectedRows.Count == 0)
            {
                return;
            }

            this.presenter.SystemSelected(((WpAnlageInfo)this.systemsDataGrid.SelectedRows[0].Tag).ID);
        }

        #region Button

        /// <summary>
        /// OK wurde gedrückt.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            // Both buttons leave the decision to close, and the dialog result, to the presenter.
            this.presenter.ViewCloseOkRequest();
        }

        /// <summary>
        /// Abbrechen wurde gedrückt.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            this.presenter.ViewCloseCancelRequest();
        }

        /// <summary>
        /// Die View wird geladen.
        /// </summary>
        private void BenutzerControlView_Load(object sender, EventArgs e)
        {
            // Erst jetzt ist die Form definiv vergrössert
            // und die Scroll-Panels funktionieren wirksamst
            this.systemsPanel.BackColor = Color.White;
            // Load is the first point where the presenter is asked to fill the view, so
            // SetPresenter must have been called by now.
            this.presenter.ViewOpeningRequest();
        }

        /// <summary>
        /// Die Tooltip vor einer Zelle.
        /// </summary>
        private void SystemsDataGrid_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (!this.Enable)
            {
                return;
            }

            // A row index of -1 means the header row, which has no WpAnlageInfo in its Tag.
            if (e.RowIndex < 0 || e.RowIndex >= this.systemsDataGrid.RowCount)
            {
                return;
            }

            var ti = this.systemsToolTip.GetUltraToolTip(this.systemsDataGrid);
            var anlage = (WpAnlageInfo)this.systemsDataGrid.Rows[e.RowIndex].Tag;
            ti.ToolTipTextStyle = Infragistics.Win.ToolTipTextStyle.Formatted;
            // The tooltip reuses the bitmap of the system's picture entry, found through the entry
            // list that SetSystems filled.
            string encodedImage = FormattedLinkEditor.EncodeImage(this.anlagenListe.GetEntry(anlage).Bitmap);
            // The formatted text places the encoded image first, then Kurzbezeichnung in bold and
            // Name on the next line, all inside one object element.
            ti.ToolTipTextFormatted = "<object data=\"" + encodedImage + "\"><br><b>" +
                                anlage.Kurzbezeichnung + "</b><br>" +
                                anlage.Name +
                                "</object>";
            this.systemsToolTip.ShowToolTip(this.systemsDataGrid);
        }

        /// <summary>
        /// Die Tooltip nach einer Zelle.
        /// </summary>
        private void SystemsDataGrid_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            this.systemsToolTip.HideToolTip();
        }

        /// <summary>
        /// Auswahl im Systembild.
        /// </summary>
        private void OnSelectionChanged(AnlagenEntry systemEntryView)
        {
            // The entry can be null, for example when the picture selection is cleared; only a
            // real entry is reported.
            if (this.Enable && systemEntryView != null)
            {
                this.presenter.SystemSelected(systemEntryView.Anlage.ID);
            }
        }

        /// <summary>
        /// Doppelklick in das Systembild.
        /// </summary>
        private void OnDoubleClicked(AnlagenEntry systemEntryView)
        {
            if (this.Enable)
            {
                // The system is reported before OK is requested, so the presenter closes with the
                // double-clicked system as its choice.
                this.presenter.SystemSelected(systemEntryView.Anlage.ID);
                this.presenter.ViewCloseOkRequest();
            }
        }

        /// <summary>
        /// Doppelklick in die Tabelle.
        /// </summary>
        private void SystemsDataGrid_DoubleClick(object sender, EventArgs e)
        {
            // This goes to the presenter's DoubleClickRequest, which decides what a grid
            // double-click means.
            this.presenter.DoubleClickRequest();
        }

        /// <summary>
        /// Die Hilfe wird über F1 angezeigt.
        /// </summary>
        private void SystemAuswahl1_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // HelpRequested is wired on the mode group box, so F1 opens this topic when focus is
            // within it.
            HelpStarter.ShowHelp(this.helpTopic);
        }
        #endregion

        /// <summary>
        /// Heizungsanzeigefilter.
        /// </summary>
        private SelectionFilterStatus GetFilterAnzeigen()
        {
            return SelectionFilterStatus.Annyway;
        }

        /// <summary>
        /// Heizungsanzeigefilter.
        /// </summary>
        private void SetFilterAnzeigen(SelectionFilterStatus value)
        {
            this.cbAnlagenAuswahl.Checked = true;
            this.rbOnlyHeizungAnzeigen.Checked = true;
            this.pnHeizung.Enabled = false;
        }

        /// <summary>
        /// TWW-Keinesfilter.
        /// </summary>
        private SelectionFilterStatus GetFilterKeinTww()
        {
            // A checked checkbox turns on the filter: the "alle" radio button gives Annyway and
            // the other gives Noway; an unchecked box gives Mixed and disables both radio buttons.
            if (this.cbTrinkwasserwarmung.Checked)
            {
                this.rbTrinkwsserAnwalle.Enabled = true;
                this.rbTrinkwsserAnkein.Enabled = true;
                if (this.rbTrinkwsserAnwalle.Checked)
                {
                    return SelectionFilterStatus.Annyway;
                }

                return SelectionFilterStatus.Noway;
            }
            else
            {
                this.rbTrinkwsserAnwalle.Enabled = false;
                this.rbTrinkwsserAnkein.Enabled = false;
                return SelectionFilterStatus.Mixed;
            }
        }

        /// <summary>
        /// TWW-Keinesfilter.
        /// </summary>
        private void SetFilterTww(SelectionFilterStatus value)
        {
            // This is the reverse of GetFilterKeinTww: each status sets the checkbox and radio
            // buttons so that the getter returns that same status.
            switch (value)
            {
                case SelectionFilterStatus.Annyway:
                    this.cbTrinkwasserwarmung.Checked = true;
                    this.rbTrinkwsserAnwalle.Enabled = true;
                    this.rbTrinkwsserAnkein.Enabled = true;
                    this.rbTrinkwsserAnwalle.Checked = true;
                    break;
                case SelectionFilterStatus.Noway:
                    this.cbTrinkwasserwarmung.Checked = true;
                    this.rbTrinkwsserAnkein.Checked = true;
                    this.rbTrinkwsserAnkein.Enabled = true;
                    this.rbTrinkwsserAnwalle.Enabled = true;
                    break;
                case SelectionFilterStatus.Mixed:
                    this.cbTrinkwasserwarmung.Checked = false;
                    this.rbTrinkwsserAnwalle.Enabled = false;
                    this.rbTrinkwsserAnkein.Enabled = false;
                    // If neither radio button is checked, GetFilterKeinTww would return Noway once
                    // the box is checked again, so "alle" is checked to make that state read as
                    // Annyway.
                    if (!this.rbTrinkwsserAnwalle.Checked && !this.rbTrinkwsserAnkein.Checked)
                    {
                        this.rbTrinkwsserAnwalle.Checked = true;
                    }

                    break;
            }
        }

        /// <summary>
        /// Solar-Keinesfilter.
        /// </summary>
        private SelectionFilterStatus GetFilterKeinSolar()
        {
            // Same mapping as the TWW filter: checked box with "alle" gives Annyway, checked box
            // with the other button gives Noway, unchecked box gives Mixed.
            if (this.cbSolaranlage.Checked)
            {
                this.rbSolaranwalle.Enabled = true;
                this.rbSolaranSkein.Enabled = true;
                if (this.rbSolaranwalle.Checked)
                {
                    return SelectionFilterStatus.Annyway;
                }

                return SelectionFilterStatus.Noway;
            }
            else
            {
                this.rbSolaranwalle.Enabled = false;
                this.rbSolaranSkein.Enabled = false;
                return SelectionFilterStatus.Mixed;
            }
        }

        /// <summary>
        /// Solar-Keinesfilter.
        /// </summary>
        private void SetFilterSolar(SelectionFilterStatus value)
        {
            // Each status sets the solar controls so that GetFilterKeinSolar returns that same
            // status.
            switch (value)
            {
                case SelectionFilterStatus.Annyway:
                    this.cbSolaranlage.Checked = true;
                    this.rbSolaranwalle.Enabled = true;
                    this.rbSolaranSkein.Enabled = true;
                    this.rbSolaranwalle.Checked = true;
                    break;
                case SelectionFilterStatus.Noway:
                    this.cbSolaranlage.Checked = true;
                    this.rbSolaranSkein.Enabled = true;
                    this.rbSolaranwalle.Enabled = true;
                    this.rbSolaranSkein.Checked = true;
                    break;
                case SelectionFilterStatus.Mixed:
                    this.cbSolaranlage.Checked = false;
                    this.rbSolaranwalle.Enabled = false;
                    this.rbSolaranSkein.Enabled = false;
                    // A defaulted "alle" makes a later re-check read as Annyway rather than Noway.
                    if (!this.rbSolaranwalle.Checked && !this.rbSolaranSkein.Checked)
                    {
                        this.rbSolaranwalle.Checked = true;
                    }

                    break;
            }
        }

        /// <summary>
        /// BivalentKeinesfilter.
        /// </summary>
        private SelectionFilterStatus GetFilterNichtBivalent()
        {
            // The bivalent filter uses cbAnzeigenFilter as its checkbox, with the same status
            // mapping as the TWW and solar filters.
            if (this.cbAnzeigenFilter.Checked)
            {
                this.rbBivalentalle.Enabled = true;
                this.rbBivalenteinzel.Enabled = true;
                if (this.rbBivalentalle.Checked)
                {
                    return SelectionFilterStatus.Annyway;
                }

                return SelectionFilterStatus.Noway;
            }
            else
            {
                this.rbBivalentalle.Enabled = false;
                this.rbBivalenteinzel.Enabled = false;
                return SelectionFilterStatus.Mixed;
            }
        }

        /// <summary>
        /// BivalentKeinesfilter.
        /// </summary>
        private void SetFilterBivalent(SelectionFilterStatus value)
        {
            // Each status sets the bivalent controls so that GetFilterNichtBivalent returns that
            // same status.
            switch (value)
            {
                case SelectionFilterStatus.Annyway:
                    this.cbAnzeigenFilter.Checked = true;
                    this.rbBivalentalle.Enabled = true;
                    this.rbBivalenteinzel.Enabled = true;
                    this.rbBivalentalle.Checked = true;
                    break;
                case SelectionFilterStatus.Noway:
                    this.cbAnzeigenFilter.Checked = true;
                    this.rbBivalentalle.Enabled = true;
                    this.rbBivalenteinzel.Enabled = true;
                    this.rbBivalenteinzel.Checked = true;
                    break;
                case SelectionFilterStatus.Mixed:
                    this.cbAnzeigenFilter.Checked = false;
                    this.rbBivalentalle.Enabled = false;
                    this.rbBivalenteinzel.Enabled = false;
                    // As in the other filters, checking "alle" when neither button is checked
                    // keeps a later re-check from reading as Noway.
                    if (!this.rbBivalentalle.Checked && !this.rbBivalenteinzel.Checked)
                    {
                        this.rbBivalentalle.Checked = true;
                    }

                    break;
            }
        }

        /// <summary>
        /// Filterung erwuenscht.
        /// </summary>
        private void Filter_Changed(object sender, EventArgs e)
        {
            // Every filter checkbox and radio button shares this handler, so one user click that
            // moves a radio group can raise it twice, once for the button that clears and once for
            // the button that sets.
            if (!this.Enable)
            {
                return;
            }

            this.presenter.FilterChangedRequest();
        }

        /// <summary>
        /// Modus wird geändert.
        /// </summary>
        private void RbModus_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.Enable)
            {
                return;
            }

            // Only rbListAnzeige is wired to this handler; since the two mode buttons share a
            // panel, checking either one changes it.
            if (this.rbListAnzeige.Checked)
            {
                this.presenter.ViewModusChangedRequest(true);
            }
            else
            {
                this.presenter.ViewModusChangedRequest(false);
            }
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the tooltip manager created in InitializeComponent, so disposing it
            // also releases systemsToolTip.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemSelectionView));
            this.layoutButtonPanel = new System.Windows.Forms.TableLayoutPanel();
            this.btOK = new Infragistics.Win.Misc.UltraButton();
            this.btCancel = new Infragistics.Win.Misc.UltraButton();
            this.grpSystemsGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.systemsDataGrid = new System.Windows.Forms.DataGridView();
            this.systemsPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.grpModusGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.pnModus = new System.Windows.Forms.Panel();
            this.rbPictureAnzeige = new System.Windows.Forms.RadioButton();
            this.rbListAnzeige = new System.Windows.Forms.RadioButton();
            this.systemsToolTip = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.lbHinweisLabel = new Infragistics.Win.Misc.UltraLabel();
            this.grpAnzeigenGrpBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.pnHeizung = new System.Windows.Forms.Panel();
            this.cbAnlagenAuswahl = new System.Windows.Forms.CheckBox();
            this.rbAlleAnlagenAnzeigen = new System.Windows.Forms.RadioButton();
            this.rbOnlyHeizungAnzeigen = new System.Windows.Forms.RadioButton();
            this.pnTrinkwaserwaermung = new System.Windows.Forms.Panel();
            this.cbTrinkwasserwarmung = new System.Windows.Forms.CheckBox();
            this.rbTrinkwsserAnkein = new System.Windows.Forms.RadioButton();
            this.rbTrinkwsserAnwalle = new System.Windows.Forms.RadioButton();
            this.pnAnzeigeFilter = new System.Windows.Forms.Panel();
            this.cbAnzeigenFilter = new System.Windows.Forms.CheckBox();
            this.rbBivalenteinzel = new System.Windows.Forms.RadioButton();
            this.rbBivalentalle = new System.Windows.Forms.RadioButton();
            this.pnSolaranlage = new System.Windows.Forms.Panel();
            this.cbSolaranlage = new System.Windows.Forms.CheckBox();
            this.rbSolaranSkein = new System.Windows.Forms.RadioButton();
            this.rbSolaranwalle = new System.Windows.Forms.RadioButton();
            this.layoutButtonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpSystemsGroupBox)).BeginInit();
            this.grpSystemsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.systemsDataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpModusGroupBox)).BeginInit();
            this.grpModusGroupBox.SuspendLayout();
            this.pnModus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpAnzeigenGrpBox)).BeginInit();
            this.grpAnzeigenGrpBox.SuspendLayout();
            this.pnHeizung.SuspendLayout();
            this.pnTrinkwaserwaermung.SuspendLayout();
            this.pnAnzeigeFilter.SuspendLayout();
            this.pnSolaranlage.SuspendLayout();
            this.SuspendLayout();
            // 
            // layoutButtonPanel
            // 
            resources.ApplyResources(this.layoutButtonPanel, "layoutButtonPanel");
            this.layoutButtonPanel.Controls.Add(this.btOK, 3, 0);
            this.layoutButtonPanel.Controls.Add(this.btCancel, 5, 0);
            this.layoutButtonPanel.Name = "layoutButtonPanel";
            // 
            // btOK
            // 
            this.btOK.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button;
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.Name = "btOK";
            this.btOK.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // btCancel
            // 
            this.btCancel.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button;
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.Name = "btCancel";
            this.btCancel.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // grpSystemsGroupBox
            // 
            resources.ApplyResources(this.grpSystemsGroupBox, "grpSystemsGroupBox");
            this.grpSystemsGroupBox.Controls.Add(this.systemsDataGrid);
            this.grpSystemsGroupBox.Controls.Add(this.systemsPanel);
            this.grpSystemsGroupBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(91)))), ((int)(((byte)(134)))));
            this.grpSystemsGroupBox.Name = "grpSystemsGroupBox";
            // 
            // systemsDataGrid
            // 
            this.systemsDataGrid.AllowUserToAddRows = false;
            this.systemsDataGrid.AllowUserToDeleteRows = false;
            this.systemsDataGrid.AllowUserToResizeRows = false;
            resources.ApplyResources(this.systemsDataGrid, "systemsDataGrid");
            this.systemsDataGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.systemsDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.systemsDataGrid.MultiSelect = false;
            this.systemsDataGrid.Name = "systemsDataGrid";
            this.systemsDataGrid.ReadOnly = true;
            this.systemsDataGrid.RowHeadersVisible = false;
            this.systemsDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.systemsDataGrid.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.SystemsDataGrid_CellMouseEnter);
            this.systemsDataGrid.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.SystemsDataGrid_CellMouseLeave);
            this.systemsDataGrid.SelectionChanged += new System.EventHandler(this.SystemsDataGrid_SelectionChanged);
            this.systemsDataGrid.DoubleClick += new System.EventHandler(this.SystemsDataGrid_DoubleClick);
            // 
            // systemsPanel
            // 
            resources.ApplyResources(this.systemsPanel, "systemsPanel");
            this.systemsPanel.BackColor = System.Drawing.Color.White;
            this.systemsPanel.Name = "systemsPanel";
            // 
            // grpModusGroupBox
            // 
            resources.ApplyResources(this.grpModusGroupBox, "grpModusGroupBox");
            this.grpModusGroupBox.Controls.Add(this.pnModus);
            this.grpModusGroupBox.Name = "grpModusGroupBox";
            this.grpModusGroupBox.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SystemAuswahl1_HelpRequested);
            // 
            // pnModus
            // 
            this.pnModus.Controls.Add(this.rbPictureAnzeige);
            this.pnModus.Controls.Add(this.rbListAnzeige);
            resources.ApplyResources(this.pnModus, "pnModus");
            this.pnModus.Name = "pnModus";
            // 
            // rbPictureAnzeige
            // 
            resources.ApplyResources(this.rbPictureAnzeige, "rbPictureAnzeige");
            this.rbPictureAnzeige.Name = "rbPictureAnzeige";
            this.rbPictureAnzeige.TabStop = true;
            this.rbPictureAnzeige.UseVisualStyleBackColor = true;
            // 
            // rbListAnzeige
            // 
            resources.ApplyResources(this.rbListAnzeige, "rbListAnzeige");
            this.rbListAnzeige.Name = "rbListAnzeige";
            this.rbListAnzeige.TabStop = true;
            this.rbListAnzeige.UseVisualStyleBackColor = true;
            this.rbListAnzeige.CheckedChanged += new System.EventHandler(this.RbModus_CheckedChanged);
            // 
            // systemsToolTip
            // 
            this.systemsToolTip.ContainingControl = this;
            this.systemsToolTip.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.BalloonTip;
            this.systemsToolTip.InitialDelay = 1000;
            this.systemsToolTip.ToolTipTextStyle = Infragistics.Win.ToolTipTextStyle.Formatted;
            // 
            // lbHinweisLabel
            // 
            resources.ApplyResources(this.lbHinweisLabel, "lbHinweisLabel");
            this.lbHinweisLabel.Name = "lbHinweisLabel";
            // 
            // grpAnzeigenGrpBox
            // 
            this.grpAnzeigenGrpBox.Controls.Add(this.pnHeizung);
            this.grpAnzeigenGrpBox.Controls.Add(this.pnTrinkwaserwaermung);
            this.grpAnzeigenGrpBox.Controls.Add(this.pnAnzeigeFilter);
            this.grpAnzeigenGrpBox.Controls.Add(this.pnSolaranlage);
            resources.ApplyResources(this.grpAnzeigenGrpBox, "grpAnzeigenGrpBox");
            this.grpAnzeigenGrpBox.Name = "grpAnzeigenGrpBox";
            // 
            // pnHeizung
            // 
            this.pnHeizung.Controls.Add(this.cbAnlagenAuswahl);
            this.pnHeizung.Controls.Add(this.rbAlleAnlagenAnzeigen);
            this.pnHeizung.Controls.Add(this.rbOnlyHeizungAnzeigen);
            resources.ApplyResources(this.pnHeizung, "pnHeizung");
            this.pnHeizung.Name = "pnHeizung";
            // 
            // cbAnlagenAuswahl
            // 
            resources.ApplyResources(this.cbAnlagenAuswahl, "cbAnlagenAuswahl");
            this.cbAnlagenAuswahl.Checked = true;
            this.cbAnlagenAuswahl.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAnlagenAuswahl.Name = "cbAnlagenAuswahl";
            this.cbAnlagenAuswahl.UseVisualStyleBackColor = true;
            // 
            // rbAlleAnlagenAnzeigen
            // 
            resources.ApplyResources(this.rbAlleAnlagenAnzeigen, "rbAlleAnlagenAnzeigen");
            this.rbAlleAnlagenAnzeigen.Name = "rbAlleAnlagenAnzeigen";
            this.rbAlleAnlagenAnzeigen.UseVisualStyleBackColor = true;
            this.rbAlleAnlagenAnzeigen.CheckedChanged += new System.EventHandler(this.Filter_Changed);
            // 
            // rbOnlyHeizungAnzeigen
            // 
            resources.ApplyResources(this.rbOnlyHeizungAnzeigen, "rbOnlyHeizungAnzeigen");
            this.rbOnlyHeizungAnzeigen.Checked = true;
            this.rbOnlyHeizungAnzeigen.Name = "rbOnlyHeizungAnzeigen";
            this.rbOnlyHeizungAnzeigen.TabStop = true;
            this.rbOnlyHeizungAnzeigen.UseVisualStyleBackColor = true;
            this.rbOnlyHeizungAnzeigen.CheckedChanged += new System.EventHandler(this.Filter_Changed);
            // 
            // pnTrinkwaserwaermung
            // 
            this.pnTrinkwaserwaermung.Controls.Add(this.cbTrinkwasserwarmung);
            this.pnTrinkwaserwaermung.Controls.Add(this.rbTrinkwsserAnkein);
            this.pnTrinkwaserwaermung.Controls.Add(this.rbTrinkwsserAnwalle);
            resources.ApplyResources(this.pnTrinkwaserwaermung, "pnTrinkwaserwaermung");
            this.pnTrinkwaserwaermung.Name = "pnTrinkwaserwaermung";
            // 
            // cbTrinkwasserwarmung
            // 
            resources.ApplyResources(this.cbTrinkwasserwarmung, "cbTrinkwasserwarmung");
            this.cbTrinkwasserwarmung.Name = "cbTrinkwasserwarmung";
            this.cbTrinkwasserwarmung.UseVisualStyleBackColor = true;
            this.cbTrinkwasserwarmung.CheckedChanged += new System.EventHandler(this.Filter_Changed);
            // 
            // rbTrinkwsserAnkein
            // 
            resources.ApplyResources(this.rbTrinkwsserAnkein, "rbTrinkwsserAnkein");
            this.rbTrinkwsserAnkein.Name = "rbTrinkwsserAnkein";
            this.rbTrinkwsserAnkein.UseVisualStyleBackColor = true;
            this.rbTrinkwsserAnkein.CheckedChanged += new System.EventHandler(this.Filter_Changed);
            // 
            // rbTrinkwsserAnwalle
            // 
            resources.ApplyResources(this.rbTrinkwsserAnwalle, "rbTrinkwsserAnwalle");
            this.rbTrinkwsserAnwalle.Name = "rbTrinkwsserAnwalle";
            this.rbTrinkwsserAnwalle.UseVisualStyleBackColor = true;
            this.rbTrinkwsserAnwalle.CheckedChanged += new System.EventHandler(this.Filter_Changed);
            // 
            // pnAnzeigeFilter
            // 
            this.pnAnzeigeFilter.Controls.Add(this.cbAnzeigenFilter);
            this.pnAnzeigeFilter.Controls.Add(this.rbBivalenteinzel);
            this.pnAnzeigeFilter.Controls.Add(this.rbBivalentalle);
            resources.ApplyResources(this.pnAnzeigeFilter, "pnAnzeigeFilter");
            this.pnAnzeigeFilter.Name = "pnAnzeigeFilter";
            // 
            // cbAnzeigenFilter
            // 
            resources.ApplyResources(this.cbAnzeigenFilter, "cbAnzeigenFilter");
            this.cbAnzeigenFilter.Name = "cbAnzeigenFilter";
            this.cbAnzeigenFilter.UseVisualStyleBackColor = true;
            this.cbAnzeigenFilter.CheckedChanged += new System.EventHandler(this.Filter_Changed);
            // 
            // rbBivalenteinzel
            // 
            resources.ApplyResources(this.rbBivalenteinzel, "rbBivalenteinzel");
            this.rbBivalenteinzel.Name = "rbBivalenteinzel";
            this.rbBivalenteinzel.UseVisualStyleBackColor = true;
            this.rbBivalenteinzel.CheckedChanged += new System.EventHandler(this.Filter_Changed);
            // 
            // rbBivalentalle
            // 
            resources.ApplyResources(this.rbBivalentalle, "rbBivalentalle");
            this.rbBivalentalle.Name = "rbBivalentalle";
            this.rbBivalentalle.UseVisualStyleBackColor = true;
            this.rbBivalentalle.CheckedChanged += new System.EventHandler(this.Filter_Changed);
            // 
            // pnSolaranlage
            // 
            this.pnSolaranlage.Controls.Add(this.cbSolaranlage);
            this.pnSolaranlage.Controls.Add(this.rbSolaranSkein);
            this.pnSolaranlage.Controls.Add(this.rbSolaranwalle);
            resources.ApplyResources(this.pnSolaranlage, "pnSolaranlage");
            this.pnSolaranlage.Name = "pnSolaranlage";
            // 
            // cbSolaranlage
            // 
            resources.ApplyResources(this.cbSolaranlage, "cbSolaranlage");
            this.cbSolaranlage.Name = "cbSolaranlage";
            this.cbSolaranlage.UseVisualStyleBackColor = true;
            this.cbSolaranlage.CheckedChanged += new System.EventHandler(this.Filter_Changed);
            // 
            // rbSolaranSkein
            // 
            resources.ApplyResources(this.rbSolaranSkein, "rbSolaranSkein");
            this.rbSolaranSkein.Name = "rbSolaranSkein";
            this.rbSolaranSkein.UseVisualStyleBackColor = true;
            this.rbSolaranSkein.CheckedChanged += new System.EventHandler(this.Filter_Changed);
            // 
            // rbSolaranwalle
            // 
            resources.ApplyResources(this.rbSolaranwalle, "rbSolaranwalle");
            this.rbSolaranwalle.Name = "rbSolaranwalle";
            this.rbSolaranwalle.UseVisualStyleBackColor = true;
            this.rbSolaranwalle.CheckedChanged += new System.EventHandler(this.Filter_Changed);
            // 
            // SystemSelectionView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpAnzeigenGrpBox);
            this.Controls.Add(this.grpModusGroupBox);
            this.Controls.Add(this.grpSystemsGroupBox);
            this.Controls.Add(this.layoutButtonPanel);
            this.Name = "SystemSelectionView";
            this.Load += new System.EventHandler(this.BenutzerControlView_Load);
            this.layoutButtonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpSystemsGroupBox)).EndInit();
            this.grpSystemsGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.systemsDataGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpModusGroupBox)).EndInit();
            this.grpModusGroupBox.ResumeLayout(false);
            this.pnModus.ResumeLayout(false);
            this.pnModus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpAnzeigenGrpBox)).EndInit();
            this.grpAnzeigenGrpBox.ResumeLayout(false);
            this.pnHeizung.ResumeLayout(false);
            this.pnHeizung.PerformLayout();
            this.pnTrinkwaserwaermung.ResumeLayout(false);
            this.pnTrinkwaserwaermung.PerformLayout();
            this.pnAnzeigeFilter.ResumeLayout(false);
            this.pnAnzeigeFilter.PerformLayout();
            this.pnSolaranlage.ResumeLayout(false);
            this.pnSolaranlage.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel layoutButtonPanel;
        private Infragistics.Win.Misc.UltraButton btOK;
        private Infragistics.Win.Misc.UltraButton btCancel;
        private Infragistics.Win.Misc.UltraGroupBox grpSystemsGroupBox;
        /// <summary>
        /// List-mode view: one row per system, full-row and single selection.
        /// </summary>
        private System.Windows.Forms.DataGridView systemsDataGrid;
        /// <summary>
        /// Picture-mode view: holds the Container control of each AnlagenEntry.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel systemsPanel;
        private Infragistics.Win.Misc.UltraGroupBox grpModusGroupBox;
        /// <summary>
        /// Shows the formatted balloon tooltip built in SystemsDataGrid_CellMouseEnter.
        /// </summary>
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager systemsToolTip;
        private Infragistics.Win.Misc.UltraLabel lbHinweisLabel;
        private Infragistics.Win.Misc.UltraGroupBox grpAnzeigenGrpBox;
        private System.Windows.Forms.Panel pnHeizung;
        private System.Windows.Forms.RadioButton rbAlleAnlagenAnzeigen;
        private System.Windows.Forms.RadioButton rbOnlyHeizungAnzeigen;
        private System.Windows.Forms.Panel pnTrinkwaserwaermung;
        private System.Windows.Forms.RadioButton rbTrinkwsserAnkein;
        private System.Windows.Forms.RadioButton rbTrinkwsserAnwalle;
        private System.Windows.Forms.Panel pnAnzeigeFilter;
        private System.Windows.Forms.RadioButton rbBivalenteinzel;
        private System.Windows.Forms.RadioButton rbBivalentalle;
        private System.Windows.Forms.Panel pnSolaranlage;
        private System.Windows.Forms.RadioButton rbSolaranSkein;
        private System.Windows.Forms.RadioButton rbSolaranwalle;
        private System.Windows.Forms.Panel pnModus;
        private System.Windows.Forms.RadioButton rbPictureAnzeige;
        private System.Windows.Forms.RadioButton rbListAnzeige;
        /// <summary>
        /// Checkbox of the heating filter.
        /// </summary>
        private System.Windows.Forms.CheckBox cbAnlagenAuswahl;
        private System.Windows.Forms.CheckBox cbTrinkwasserwarmung;
        /// <summary>
        /// Checkbox of the bivalent filter, read by GetFilterNichtBivalent.
        /// </summary>
        private System.Windows.Forms.CheckBox cbAnzeigenFilter;
        private System.Windows.Forms.CheckBox cbSolaranlage;

        #endregion
    }
}
