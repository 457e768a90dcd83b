/*
 * Implements the graph viewer page as a passive WinForms view: input from the profile tree, the
 * data-series tree, the timeline, the range and resolution labels and the diagram picture box is
 * forwarded to a GraphViewerPagePresenter, which calls back into the public methods to fill the
 * trees, set check and enable states and show the rendered bitmap. Programmatic updates are
 * wrapped in SuspendEvents/ResumeEvents and the handlers test EventsAllowed, so the view's own
 * changes are not sent back to the presenter. SetPresenter must be called before any input
 * arrives, and ClearProfiles must run before the profile lists are set, because it creates the two
 * root nodes they fill. Tree node Tags carry Profil and Result objects and label Tags carry
 * Intervall values, which is how handlers find the model object behind a click.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;

using System.ComponentModel;
using QuareTix.GeoTSol.Models;
using QuareTix.GeoTSol.Simulation;
using System.Drawing;

using QuareTix.Common;
using QuareTix.Common.UnitConversion;
using QuareTix.GeoTSol.Deklarationen.Properties;
using QuareTix.Drawing.DiagramBuilder;
using QuareTix.Drawing;

using Infragistics.Shared;

namespace QuareTix.GeoTSol
{
    public class GraphViewerPageView : AbstractPageView, IGraphViewerPageView
    {
        /// <summary>
        /// Target of every request the handlers raise; it stays null until SetPresenter is called.
        /// </summary>
        private GraphViewerPagePresenter _presenter;
        /// <summary>
        /// Runtime tooltip whose text is replaced on mouse moves over the profile tree and the
        /// diagram; button tooltips use the separate _toolTipButtons.
        /// </summary>
        private ToolTip _tooltip;

        /// <summary>
        /// Level-0 nodes recreated by ClearProfiles; SetPredefinedProfiles and
        /// SetUserDefinedProfiles add children to them, so they must exist first.
        /// </summary>
        private UltraTreeNode _rootPredefProfile,
                              _rootUserDefProfile;

        // Schriftart für Timeline-Navigation
        Font _normalFont,
             _boldFont;

        /// <summary>
        /// Shared by both MouseMove handlers, so a tooltip is recomputed only when the pointer has
        /// actually moved.
        /// </summary>
        private Point _lastMouseLocation;

        /// <summary>
        /// Profile stored by ShowProfilContextMenu and read by the delete menu handler.
        /// </summary>
        private Profil _selectedProfil;

        /// <summary>
        /// Owns the button tooltip and both context menus, which are released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private UltraTabPageControl _ultraTabPageControl1;
        private UltraTabPageControl _ultraTabPageControl2;
        private PictureBox _pictureBox;
        private TabControl _tabControl;
        private TabPage _tabPageProfile;
        private TabPage _tabPageDatenreihen;
        private UltraTree _treeViewDatenreihen;
        private SplitContainer _splitContainer;
        private TableLayoutPanel _tableLayoutPanelSampling;
        private Label _labelAufloesung;
        private Label _labelAnzeigebereich;
        private Label _labelTimeframeDay;
        private Label _labelTimeframeWeek;
        private Label _labelTimeframeMonth;
        private Label _labelTimeframeYear;
        private Button _buttonExportChart;
        private Label _labelSamplingYear;
        private Label _labelSamplingMonth;
        private Label _labelSamplingDay;
        private UltraTree _treeViewProfile;
        private Button _buttonCopyChart;
        private ToolTip _toolTipButtons;
        private Panel _panelExport;
        private Timeline _timeline;
        private Label _labelSamplingWeek;
        private ContextMenuStrip _timeseriesLegendeContextMenu;
        private ToolStripMenuItem _menuItemCopyLegendToClipboard;
        private ToolStripMenuItem _menuItemLegendLayout;
        private ToolStripMenuItem _menuItemLegendDefaultAlignment;
        private ToolStripMenuItem _menuItemLegendSplitAlignment;
        private ToolStripMenuItem _menuItemLegendOverlayAlignment;
        private ToolStripSeparator _toolStripSeparator1;
        private ToolStripMenuItem _menuItemMoveLegendUp;
        private ToolStripMenuItem _menuItemMoveLegendDown;
        private TableLayoutPanel _tableLayoutPanelBottom;
        private ContextMenuStrip _listViewProfileCM;
        private ToolStripMenuItem _menuItemProfilDelete;
        private ToolStripMenuItem _MenuItemProfilActivate;
        private ToolStripMenuItem _menuItemProfilRename;
        private Infragistics.Win.Misc.UltraGroupBox _groupBoxDiagramm;
        private Infragistics.Win.Misc.UltraGroupBox _groupBoxAuswahl;
        private Panel _panelProfilButtons;
        private Button _buttonProfilNew;
        private Button _buttonProfilDelete;
        private Panel _panelDatenreihenButtons;
        private Button _buttonDeselectAll;
        private Button _buttonExpand;
        private Button _buttonCollapse;


        /// <summary>
        /// Events are suspended while the designer code runs and Tags and fonts are assigned.
        /// </summary>
        public GraphViewerPageView()
        {
            SuspendEvents();

            // Must come before the Tag assignments below, since it creates the labels they are set
            // on.
            InitializeComponent();

            _tooltip = new ToolTip();

            // Timeline-Navigation

            _labelTimeframeYear.Tag = Intervall.Jahr;
            // Each range label carries the interval it selects; ChangeTimeframe sends this Tag to
            // the presenter.
            _labelTimeframeMonth.Tag = Intervall.Monat;
            _labelTimeframeWeek.Tag = Intervall.Woche;
            _labelTimeframeDay.Tag = Intervall.Tag;

            // Each resolution label carries the interval one step finer than its name, e.g. the
            // year label sends Monat; SetAnzeigebereichUndAufloesung bolds it when the resolution
            // is Monat.
            _labelSamplingYear.Tag = Intervall.Monat;
            _labelSamplingMonth.Tag = Intervall.Woche;
            _labelSamplingWeek.Tag = Intervall.Tag;
            _labelSamplingDay.Tag = Intervall.Stunde;

            // The control's font at construction is the normal font; the bold variant is derived
            // from it once and reused by GetFont.
            _normalFont = Font;
            _boldFont = new Font(Font, FontStyle.Bold);

            ResumeEvents();
        }


        #region Interface Member

        public void SetPresenter(GraphViewerPagePresenter presenter)
        {
            _presenter = presenter;
        }


        public DrawingSize DiagramSize
        {
            get
            {
                // The presenter reads this when it renders, so the bitmap matches the picture
                // box's current size.
                return new DrawingSize(_pictureBox.Width, _pictureBox.Height);
            }
        }

        public Profil SelectedProfil
        {
            get
            {
                // Only profile nodes are selectable (see BeforeSelect), so the first selected
                // node's Tag is a Profil.
                return _treeViewProfile.SelectedNodes[0].Tag as Profil;
            }

            set
            {
                // Selection is changed with events suspended, so AfterSelect does not send a new
                // ProfilSelectedRequest.
                SuspendEvents();

                _treeViewProfile.SelectedNodes.Clear();

                // Searches only the children of the two root nodes and compares Tags by reference;
                // if no node holds the value, the tree is left with nothing selected.
                foreach (UltraTreeNode rootNode in _treeViewProfile.Nodes)
                {
                    foreach (UltraTreeNode descNode in rootNode.Nodes)
                        if (descNode.Tag == value)
                        {
                            descNode.Selected = true;
                            // Events are resumed on this early exit as well as after the loop.
                            ResumeEvents();
                            return;
                        }
                }
                ResumeEvents();
            }
        }

        #region Funktionen im Zusammenhang mit Simulationsergebnissen

        public void SetDiagramm(Bitmap bmp)
        {
            SuspendEvents();

            // The presenter supplies the finished diagram; the view only displays it.
            _pictureBox.Image = bmp;

            ResumeEvents();
        }


        public void ClearProfiles()
        {
            SuspendEvents();

            // Removes all profile nodes and rebuilds the two empty roots, whose labels come from
            // the resource strings.
            _treeViewProfile.Nodes.Clear();
            _rootPredefProfile = _treeViewProfile.Nodes.Add(Resources.RS_VordefinierteProfile);
            _rootUserDefProfile = _treeViewProfile.Nodes.Add(Resources.RS_BenutzerdefinierteProfile);

            ResumeEvents();
        }

        public void SetPredefinedProfiles(ProfilListe profile)
        {
            SuspendEvents();

            // AddProfiles clears the root's children first, so calling this again replaces the
            // list rather than appending to it.
            AddProfiles(profile, _rootPredefProfile);
            // Expanding the root shows every added profile without a click.
            _rootPredefProfile.ExpandAll();

            ResumeEvents();
        }


        public void SetUserDefinedProfiles(ProfilListe profile)
        {
            SuspendEvents();

            AddProfiles(profile, _rootUserDefProfile);
            _rootUserDefProfile.ExpandAll();

            ResumeEvents();
        }

        /// <summary>
        /// Disabled predefined profiles are left out, while disabled user-defined profiles are
        /// shown as disabled nodes.
        /// </summary>
        private void AddProfiles(ProfilListe profile, UltraTreeNode parent)
        {
            parent.Nodes.Clear();

            foreach (Profil pr in profile)
            {
                if (pr.UserDefined || pr.Enabled)
                {
                    // Label editing is enabled on every profile node; BeforeLabelEdit then refuses
                    // it for profiles that are not user-defined.
                    UltraTreeNode node = parent.Nodes.Add(pr.Name);
                    node.AllowCellEdit = AllowCellEdit.RowEdit;
                    node.Override.LabelEdit = Infragistics.Win.DefaultableBoolean.True;
                    node.Tag = pr;
                    // A disabled node cannot be selected and gets the invalid-result tooltip in
                    // MouseMove.
                    node.Enabled = pr.Enabled;
                }
            }
        }


        /// <summary>
        /// Wired to the new-profile button; the presenter creates the copy.
        /// </summary>
        private void _menuItemProfilNeu_Click(object sender, EventArgs e)
        {
            _presenter.ProfilCopyRequest();
        }


        private void _buttonProfilDelete_Click(object sender, EventArgs e)
        {
            _presenter.ProfilDeleteRequest();
        }

        /// <summary>
        /// Builds a two-level tree: groups keyed by group Id, results keyed by Path, with only
        /// entries whose info record exists and is Visible.
        /// </summary>
        public void InitDatenreihen(Results results)
        {
            SuspendEvents();

            _treeViewDatenreihen.Nodes.Clear();

            foreach (ResultGruppe group in results)
            {
                ResultGruppeInfo infoG = ResultsInfoManager.GetGruppeInfo(group.Id);

                if (infoG != null && infoG.Visible)
                {
                    // The group node is added before its children are known and is removed again
                    // below if none of its results qualify.
                    UltraTreeNode groupNode = _treeViewDatenreihen.Nodes.Add(group.Id, infoG.Name);

                    foreach (Result result in group)
                    {
                        ResultInfo infoR = ResultsInfoManager.GetResultInfo(result.Path);

                        if (infoR != null && infoR.Visible)
                        {
                            string resultInfoName = infoR.Name;
                            string unit = result.StandardEinheit;
                            // An empty or null unit adds nothing; otherwise a name "X" with unit
                            // "K" becomes "X [K]".
                            resultInfoName += !String.IsNullOrEmpty(unit) ? " [" + unit + "]" : string.Empty;
                            UltraTreeNode resultNode = groupNode.Nodes.Add(result.Path, resultInfoName);

                            // Only result nodes get checkboxes, so AfterCheck always sees a node
                            // tagged with a Result.
                            resultNode.Override.NodeStyle = NodeStyle.CheckBox;
                            resultNode.Tag = result;
                        }
                    }
                    // Gruppen ohne sichtbare Ergebnisse werden nicht im TreeView angezeigt
                    if (groupNode.Nodes.Count == 0)
                        _treeViewDatenreihen.Nodes.Remove(groupNode);
                }
            }

            ResumeEvents();
        }

        /// <summary>
        /// Forwards the checked or unchecked result; checks made by SelectDatenreihe or
        /// DeselectAllDatenreihen run with events suspended and are not forwarded.
        /// </summary>
        private void _treeViewDatenreihen_AfterCheck(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
        {
            if (EventsAllowed)
            {
                _presenter.DatenreiheSelectedRequest(e.TreeNode.Tag as Result, e.TreeNode.CheckedState == CheckState.Checked);
            }
        }


        private void _treeViewProfile_BeforeSelect(object sender, Infragistics.Win.UltraWinTree.BeforeSelectEventArgs e)
        {
            // Cancels any selection that would be empty or would land on a root node, so exactly
            // one profile stays selected.
            if (EventsAllowed)
                e.Cancel = e.NewSelections.Count == 0 || e.NewSelections[0].Level == 0;     // Einzige selektierbare Ebene = Profil
        }


        private void _treeViewProfile_AfterSelect(object sender, SelectEventArgs e)
        {
            if (EventsAllowed)
            {
                // The presenter reads the new choice through SelectedProfil.
                _presenter.ProfilSelectedRequest();
            }
        }


        private void _treeViewProfile_BeforeLabelEdit(object sender, CancelableNodeEventArgs e)
        {
            // Root nodes and predefined profiles cannot be renamed; only user-defined profile
            // labels are editable.
            if (EventsAllowed)
                e.Cancel = e.TreeNode.Level == 0 || !(e.TreeNode.Tag as Profil).UserDefined;
        }


        private void _treeViewProfile_AfterLabelEdit(object sender, NodeEventArgs e)
        {
            if (!EventsAllowed)
                return;

            // The presenter returns the name to display, which may differ from what was typed;
            // writing it back with events suspended keeps this handler from running again.
            SuspendEvents();
            e.TreeNode.Text = _presenter.ProfilUpdateNameRequest(e.TreeNode.Text);
            ResumeEvents();
        }


        private void _treeViewProfile_MouseMove(object sender, MouseEventArgs e)
        {
            // Skips work when the pointer has not moved, since recomputing the message asks the
            // presenter on every call.
            if (!EventsAllowed || _lastMouseLocation == e.Location)
                return;

            // Resolves the node under the current screen position converted to tree coordinates.
            UltraTreeNode node = _treeViewProfile.GetNodeFromPoint(_treeViewProfile.PointToClient(Control.MousePosition));
            string errorMessage = string.Empty;
            // Only disabled profile nodes get a message; for any other spot the empty string
            // clears the tooltip.
            if (node != null && !node.Enabled && node.Level == 1)
            {
                errorMessage = _presenter.GetDatenreihenWithInvalidResults(node.Tag as Profil);
            }

            _tooltip.SetToolTip(_treeViewProfile, errorMessage);

            _lastMouseLocation = e.Location;
        }


        private void _treeViewProfile_MouseClick(object sender, MouseEventArgs e)
        {
            UltraTreeNode node = _treeViewProfile.GetNodeFromPoint(_treeViewProfile.PointToClient(Control.MousePosition));

            // Only right clicks on profile nodes are handled; clicks on roots or empty space do
            // nothing.
            if (node == null || e.Button != MouseButtons.Right || node.Level == 0)
                return;

            // Hands the profile to the presenter; ShowProfilContextMenu is the view method that
            // opens the profile menu.
            _presenter.ProfileRow_Selected(node.Tag as Profil);
        }


        /// <summary>
        /// Opens the menu at the pointer and sets item states from the profile: delete needs a
        /// user-defined profile, rename needs one that is both enabled and user-defined.
        /// </summary>
        public void ShowProfilContextMenu(Profil profil)
        {
            _listViewProfileCM.Show(Control.MousePosition);
            // Remembered so the delete handler acts on the profile that was right-clicked.
            _selectedProfil = profil;

            _MenuItemProfilActivate.Enabled = profil.Enabled;
            _menuItemProfilDelete.Enabled  = profil.UserDefined;
            _menuItemProfilRename.Enabled = profil.Enabled && profil.UserDefined;
        }

        private void _menuItemProfilRename_Click(object sender, EventArgs e)
        {
            // Starts editing the node currently selected in the tree; BeforeLabelEdit still
            // decides whether editing is allowed.
            _treeViewProfile.SelectedNodes[0].BeginEdit();
        }


        /// <summary>
        /// Wired to the profile menu's activate item and sends a copy request to the presenter.
        /// </summary>
        private void _menuItemProfilCopy_Click(object sender, EventArgs e)
        {
            _presenter.ProfilCopyRequest();
        }


        private void _menuItemProfilDelete_Click(object sender, EventArgs e)
        {
            _presenter.ProfilDeleteRequest(_selectedProfil);
        }

        /// <summary>
        /// Write-only switch for the controls that change a profile's content: series selection,
        /// deselect-all, timeline, interval labels and profile delete.
        /// </summary>
        public bool IsUserDefinedProfile
        {
            set
            {
                _buttonDeselectAll.Enabled = value;
                _buttonProfilDelete.Enabled = value;
                _timeline.Enabled = value;
                _tableLayoutPanelSampling.Enabled = value;
                _treeViewDatenreihen.Enabled = value;
            }
        }


        private Font GetFont(bool isBold)
        {
            // Returns shared Font instances, so comparing Bold on a label later reflects which
            // font was assigned here.
            return isBold ? _boldFont : _normalFont;
        }

        #region Anzeigebereich & Auflösung

        /// <summary>
        /// Hover highlight for the interval labels; a bold label already has the highlight color,
        /// so it is left as it is.
        /// </summary>
        private void LabelMouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            if (label.Font.Bold)
                return;

            label.BackColor = GetColor(true);
        }


        private void LabelMouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            // A bold (selected) label keeps the highlight after the pointer leaves, while any
            // other label returns to the control's background.
            label.BackColor = GetColor(GetIsBold(label));
        }


        private bool GetIsBold(Label label)
        {
            return label.Font.Bold;
        }

        private Color GetColor(bool isBold)
        {
            // Light grey marks the selected or hovered label; the control's own BackColor is used
            // otherwise.
            return isBold ? Color.FromArgb(240, 240, 240) : BackColor;
        }


        /// <summary>
        /// Updates the timeline and marks exactly one range label and at most one resolution label
        /// as bold and shaded, matching the Tags set in the constructor.
        /// </summary>
        public void SetAnzeigebereichUndAufloesung(Intervall anzeigebereich, Intervall aufloesung, int startTime)
        {
            // The timeline gets the new range and start value before the labels are restyled.
            _timeline.SetTimescale(anzeigebereich, startTime);

            // Anzeigebereich
            _labelTimeframeMonth.Font = GetFont(anzeigebereich == Intervall.Monat);
            _labelTimeframeWeek.Font = GetFont(anzeigebereich == Intervall.Woche);
            _labelTimeframeDay.Font = GetFont(anzeigebereich == Intervall.Tag);
            _labelTimeframeYear.Font = GetFont(anzeigebereich == Intervall.Jahr);

            _labelTimeframeMonth.BackColor = GetColor(anzeigebereich == Intervall.Monat);
            _labelTimeframeWeek.BackColor = GetColor(anzeigebereich == Intervall.Woche);
            _labelTimeframeDay.BackColor = GetColor(anzeigebereich == Intervall.Tag);
            _labelTimeframeYear.BackColor = GetColor(anzeigebereich == Intervall.Jahr);

            // Auflösung
            _labelSamplingYear.Font = GetFont(aufloesung == Intervall.Monat);
            _labelSamplingMonth.Font = GetFont(aufloesung == Intervall.Woche);
            _labelSamplingWeek.Font = GetFont(aufloesung == Intervall.Tag);
            _labelSamplingDay.Font = GetFont(aufloesung == Intervall.Stunde);

            _labelSamplingYear.BackColor = GetColor(aufloesung == Intervall.Monat);
            _labelSamplingMonth.BackColor = GetColor(aufloesung == Intervall.Woche);
            _labelSamplingWeek.BackColor = GetColor(aufloesung == Intervall.Tag);
            _labelSamplingDay.BackColor = GetColor(aufloesung == Intervall.Stunde);

            // A resolution label is enabled when the range's enum value does not exceed its bound,
            // so this depends on the declared order of Intervall; the year and month labels both
            // compare against Jahr.
            _labelSamplingYear.Enabled = (int)anzeigebereich <= (int)Intervall.Jahr;
            _labelSamplingMonth.Enabled = (int)anzeigebereich <= (int)Intervall.Jahr;
            _labelSamplingWeek.Enabled = (int)anzeigebereich <= (int)Intervall.Woche;
            _labelSamplingDay.Enabled = (int)anzeigebereich <= (int)Intervall.Tag;
        }


        /// <summary>
        /// Shared Click handler of the four range labels; the label's Tag is the requested
        /// interval.
        /// </summary>
        private void ChangeTimeframe(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            _presenter.SetAnzeigebereichRequest((Intervall)label.Tag);
        }


        /// <summary>
        /// Shared Click handler of the four resolution labels; the Tag is one step finer than the
        /// label's name.
        /// </summary>
        private void ChangeSampling(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            _presenter.SetAufloesungRequest((Intervall)label.Tag);
        }

        #endregion


        #region Datenreihen

        /// <summary>
        /// The presenter decides what to clear and calls back with DeselectAllDatenreihen.
        /// </summary>
        private void _ButtonDeselectAll_Click(object sender, EventArgs e)
        {
            _presenter.DeselectAllDataseriesRequest();
        }


        private void _buttonExportChart_Click(object sender, EventArgs e)
        {
            _presenter.ExportChart();
        }

        private void _buttonCollapse_Click(object sender, EventArgs e)
        {
            // Collapse and expand only change the tree's display and do not reach the presenter.
            _treeViewDatenreihen.CollapseAll();
        }

        private void _buttonExpand_Click(object sender, EventArgs e)
        {
            _treeViewDatenreihen.ExpandAll();
        }

        private void _buttonCopyChart_Click(object sender, EventArgs e)
        {
            _presenter.ExportChartToClipboard();
        }

        private void SetDataseriesEnabled(bool enabled)
        {
            // With enabled false, checked nodes stay enabled so an already plotted series can
            // still be unchecked.
            foreach (UltraTreeNode groupNode in _treeViewDatenreihen.Nodes)
                foreach (UltraTreeNode resultNode in groupNode.Nodes)
                    resultNode.Enabled = enabled || resultNode.CheckedState == CheckState.Checked;
        }

        /// <summary>
        /// Three cases: at the series limit only checked nodes stay enabled; with fewer than two y
        /// units every node is enabled; otherwise a result is enabled only if its quantity's
        /// standard unit is one of the given units.
        /// </summary>
        public void EnableDatenreihen(bool maxCountReached, List<Unit> yEinheiten)
        {
            if (maxCountReached)
            {
                SetDataseriesEnabled(false);
            }           
            else if (yEinheiten.Count < 2)
            {
                SetDataseriesEnabled(true);
            }
            else
            {
                // E.g. with units A and B already in use, a result whose standard unit is C is
                // disabled, while one in A stays selectable.
                foreach (UltraTreeNode groupNode in _treeViewDatenreihen.Nodes)
                {
                    foreach (UltraTreeNode resultNode in groupNode.Nodes)
                    {
                        Result result = resultNode.Tag as Result;
                        resultNode.Enabled = yEinheiten.Contains(UnitConvert.GetStandardUnit(result.Daten.Quantity));
                    }
                }
            }
        }

        public void SelectDatenreihe(Result result)
        {
            SuspendEvents();

            // Checks every result node tagged with this object by reference; group nodes are not
            // compared.
            foreach (UltraTreeNode groupNode in _treeViewDatenreihen.Nodes)
                foreach (UltraTreeNode resultNode in groupNode.Nodes)
                    if (resultNode.Tag == result)
                        resultNode.CheckedState = CheckState.Checked;

            ResumeEvents();
        }


        public void DeselectAllDatenreihen()
        {
            SuspendEvents();

            // Unchecks only result nodes, the only ones with checkboxes.
            foreach (UltraTreeNode groupNode in _treeViewDatenreihen.Nodes)
                foreach (UltraTreeNode resultNode in groupNode.Nodes)
                    resultNode.CheckedState = CheckState.Unchecked;

            ResumeEvents();
        }


        /// <summary>
        /// Forwards the timeline's new start value, the same kind of value
        /// SetAnzeigebereichUndAufloesung passes to SetTimescale.
        /// </summary>
        private void OnTimeChanged(object sender, int value)
        {
            if (EventsAllowed)
                _presenter.StartTimeChangedRequest(value);
        }


        #endregion

        #endregion

        #endregion

        #region Ereignishandling dieser View

        private void _pictureBox_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
        {
        }

        private void _pictureBox_SizeChanged(object sender, EventArgs e)
        {
            if (EventsAllowed)
            {
                // The presenter re-renders for the new size read from DiagramSize.
                _presenter.DiagramSizeChangedRequest();
            }
        }

        private void _pictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (EventsAllowed && e.Location != _lastMouseLocation)
            {
                // The tooltip text is computed by the presenter for the pointer position in
                // picture box coordinates.
                _tooltip.SetToolTip(_pictureBox, _presenter.GetTooltipTextRequest(e.Location));
                _lastMouseLocation = e.Location;
            }
        }


        /// <summary>
        /// Left clicks go to the diagram, right clicks to the presenter's legend handling; other
        /// buttons are ignored.
        /// </summary>
        private void _pictureBox_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                _presenter.DiagramLeftClickRequest(e.Location);
            }
            else if (e.Button == MouseButtons.Right)
                _presenter.DatenreihenLegende_RightClick(e.Location);
        }

        /// <summary>
        /// Opens the legend menu at the pointer; each layout item is checked when it matches the
        /// current type, and the move items follow the presenter's flags.
        /// </summary>
        public void ShowDatenreiheLengendeContextMenu(DiagramType typ, bool moveUpEnabled, bool moveDownEnabled)
        {
            _timeseriesLegendeContextMenu.Show(Control.MousePosition);

            _menuItemLegendDefaultAlignment.Checked = typ == DiagramType.Compact;
            _menuItemLegendOverlayAlignment.Checked = typ == DiagramType.Overlay;
            _menuItemLegendSplitAlignment.Checked = typ == DiagramType.Split;
            _menuItemMoveLegendUp.Enabled = moveUpEnabled;
            _menuItemMoveLegendDown.Enabled = moveDownEnabled;
        }

        private void _menuItemCopyLegendToClipboard_Click(object sender, EventArgs e)
        {
            _presenter.CopyLegendToClipboardRequest();
        }

        private void _menuItemLegendAlignment_Click(object sender, EventArgs e)
        {
            // The default layout item selects the Compact diagram type.
            _presenter.SetDiagramType(DiagramType.Compact);
        }


        private void _menuItemLegendSplit_Click(object sender, EventArgs e)
        {
            _presenter.SetDiagramType(DiagramType.Split);
        }

        private void _menuItemLegendOverlay_Click(object sender, EventArgs e)
        {
            _presenter.SetDiagramType(DiagramType.Overlay);
        }

        private void _menuItemMoveLegendUp_Click(object sender, EventArgs e)
        {
            // Moves the series chosen in the diagram within the drawing order; enabled only when
            // the presenter allowed it.
            _presenter.SelectedDataseriesMoveToFront();
        }

        private void _menuItemMoveLegendDown_Click(object sender, EventArgs e)
        {
            _presenter.SelectedDataseriesMoveToBack();
        }

        #endregion


        /// <summary>
        /// Release the managed resources used by this user control.
        /// </summary>
        /// <param name="disposing">
        /// True, if managed resources should be released.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The container holds the button tooltip and both context menus created in
            // InitializeComponent.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Designer

        /// <summary>
        /// Creates the control tree, applies the localized resources and wires every event handler;
        /// the constructor relies on it having created the labels before their Tags are set.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphViewerPageView));
            Infragistics.Win.UltraWinTree.Override profileOverride = new Infragistics.Win.UltraWinTree.Override();
            this._splitContainer = new System.Windows.Forms.SplitContainer();
            this._groupBoxAuswahl = new Infragistics.Win.Misc.UltraGroupBox();
            this._tabControl = new System.Windows.Forms.TabControl();
            this._tabPageProfile = new System.Windows.Forms.TabPage();
            this._panelProfilButtons = new System.Windows.Forms.Panel();
            this._buttonProfilNew = new System.Windows.Forms.Button();
            this._buttonProfilDelete = new System.Windows.Forms.Button();
            this._treeViewProfile = new Infragistics.Win.UltraWinTree.UltraTree();
            this._tabPageDatenreihen = new System.Windows.Forms.TabPage();
            this._panelDatenreihenButtons = new System.Windows.Forms.Panel();
            this._buttonDeselectAll = new System.Windows.Forms.Button();
            this._buttonExpand = new System.Windows.Forms.Button();
            this._buttonCollapse = new System.Windows.Forms.Button();
            this._treeViewDatenreihen = new Infragistics.Win.UltraWinTree.UltraTree();
            this._groupBoxDiagramm = new Infragistics.Win.Misc.UltraGroupBox();
            this._timeline = new Timeline();
            this._tableLayoutPanelBottom = new System.Windows.Forms.TableLayoutPanel();
            this._tableLayoutPanelSampling = new System.Windows.Forms.TableLayoutPanel();
            this._labelSamplingWeek = new System.Windows.Forms.Label();
            this._labelAufloesung = new System.Windows.Forms.Label();
            this._labelAnzeigebereich = new System.Windows.Forms.Label();
            this._labelTimeframeDay = new System.Windows.Forms.Label();
            this._labelTimeframeWeek = new System.Windows.Forms.Label();
            this._labelTimeframeMonth = new System.Windows.Forms.Label();
            this._labelTimeframeYear = new System.Windows.Forms.Label();
            this._labelSamplingYear = new System.Windows.Forms.Label();
            this._labelSamplingMonth = new System.Windows.Forms.Label();
            this._labelSamplingDay = new System.Windows.Forms.Label();
            this._panelExport = new System.Windows.Forms.Panel();
            this._buttonExportChart = new System.Windows.Forms.Button();
            this._buttonCopyChart = new System.Windows.Forms.Button();
            this._pictureBox = new System.Windows.Forms.PictureBox();
            this._ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this._ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this._toolTipButtons = new System.Windows.Forms.ToolTip(this.components);
            this._timeseriesLegendeContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this._menuItemCopyLegendToClipboard = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemLegendLayout = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemLegendDefaultAlignment = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemLegendSplitAlignment = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemLegendOverlayAlignment = new System.Windows.Forms.ToolStripMenuItem();
            this._toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this._menuItemMoveLegendUp = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemMoveLegendDown = new System.Windows.Forms.ToolStripMenuItem();
            this._listViewProfileCM = new System.Windows.Forms.ContextMenuStrip(this.components);
            this._menuItemProfilDelete = new System.Windows.Forms.ToolStripMenuItem();
            this._MenuItemProfilActivate = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemProfilRename = new System.Windows.Forms.ToolStripMenuItem();
            this.HeaderPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._splitContainer)).BeginInit();
            this._splitContainer.Panel1.SuspendLayout();
            this._splitContainer.Panel2.SuspendLayout();
            this._splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._groupBoxAuswahl)).BeginInit();
            this._groupBoxAuswahl.SuspendLayout();
            this._tabControl.SuspendLayout();
            this._tabPageProfile.SuspendLayout();
            this._panelProfilButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._treeViewProfile)).BeginInit();
            this._tabPageDatenreihen.SuspendLayout();
            this._panelDatenreihenButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._treeViewDatenreihen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._groupBoxDiagramm)).BeginInit();
            this._groupBoxDiagramm.SuspendLayout();
            this._tableLayoutPanelBottom.SuspendLayout();
            this._tableLayoutPanelSampling.SuspendLayout();
            this._panelExport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).BeginInit();
            this._timeseriesLegendeContextMenu.SuspendLayout();
            this._listViewProfileCM.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(245, 240, 227);
            resources.ApplyResources(this.HeaderPanel, "HeaderPanel");
            // 
            // HeaderLabel
            // 
            resources.ApplyResources(this.HeaderLabel, "HeaderLabel");
            this.HeaderLabel.ForeColor = System.Drawing.Color.FromArgb(198, 132, 63);
            // 
            // _splitContainer
            // 
            resources.ApplyResources(this._splitContainer, "_splitContainer");
            this._splitContainer.BackColor = System.Drawing.SystemColors.Window;
            this._splitContainer.Name = "_splitContainer";
            this._splitContainer.Panel1.Controls.Add(this._groupBoxAuswahl);
            this._splitContainer.Panel2.Controls.Add(this._groupBoxDiagramm);
            // 
            // _groupBoxAuswahl
            // 
            this._groupBoxAuswahl.BackColorInternal = System.Drawing.Color.White;
            this._groupBoxAuswahl.ContentPadding.Top = 10;
            this._groupBoxAuswahl.Controls.Add(this._tabControl);
            resources.ApplyResources(this._groupBoxAuswahl, "_groupBoxAuswahl");
            this._groupBoxAuswahl.ForeColor = System.Drawing.Color.FromArgb(61, 91, 134);
            this._groupBoxAuswahl.Name = "_groupBoxAuswahl";
            // 
            // _tabControl
            // 
            this._tabControl.Controls.Add(this._tabPageProfile);
            this._tabControl.Controls.Add(this._tabPageDatenreihen);
            resources.ApplyResources(this._tabControl, "_tabControl");
            this._tabControl.Multiline = true;
            this._tabControl.Name = "_tabControl";
            this._tabControl.SelectedIndex = 0;
            // 
            // _tabPageProfile
            // 
            this._tabPageProfile.Controls.Add(this._panelProfilButtons);
            this._tabPageProfile.Controls.Add(this._treeViewProfile);
            resources.ApplyResources(this._tabPageProfile, "_tabPageProfile");
            this._tabPageProfile.Name = "_tabPageProfile";
            this._tabPageProfile.UseVisualStyleBackColor = true;
            // 
            // _panelProfilButtons
            // 
            this._panelProfilButtons.Controls.Add(this._buttonProfilNew);
            this._panelProfilButtons.Controls.Add(this._buttonProfilDelete);
            resources.ApplyResources(this._panelProfilButtons, "_panelProfilButtons");
            this._panelProfilButtons.Name = "_panelProfilButtons";
            // 
            // _buttonProfilNew
            // 
            this._buttonProfilNew.BackColor = System.Drawing.Color.Transparent;
            this._buttonProfilNew.Cursor = System.Windows.Forms.Cursors.Hand;
            this._buttonProfilNew.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this._buttonProfilNew, "_buttonProfilNew");
            this._buttonProfilNew.Name = "_buttonProfilNew";
            this._toolTipButtons.SetToolTip(this._buttonProfilNew, resources.GetString("_buttonProfilNew.ToolTip"));
            this._buttonProfilNew.UseVisualStyleBackColor = false;
            this._buttonProfilNew.Click += new System.EventHandler(this._menuItemProfilNeu_Click);
            // 
            // _buttonProfilDelete
            // 
            this._buttonProfilDelete.BackColor = System.Drawing.Color.Transparent;
            this._buttonProfilDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this._buttonProfilDelete.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this._buttonProfilDelete, "_buttonProfilDelete");
            this._buttonProfilDelete.Name = "_buttonProfilDelete";
            this._toolTipButtons.SetToolTip(this._buttonProfilDelete, resources.GetString("_buttonProfilDelete.ToolTip"));
            this._buttonProfilDelete.UseVisualStyleBackColor = false;
            this._buttonProfilDelete.Click += new System.EventHandler(this._buttonProfilDelete_Click);
            // 
            // _treeViewProfile
            // 
            resources.ApplyResources(this._treeViewProfile, "_treeViewProfile");
            this._treeViewProfile.HideExpansionIndicators = Infragistics.Win.UltraWinTree.HideExpansionIndicators.Never;
            this._treeViewProfile.HideSelection = false;
            this._treeViewProfile.Name = "_treeViewProfile";
            profileOverride.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
            this._treeViewProfile.Override = profileOverride;
            this._treeViewProfile.SelectionBehavior = Infragistics.Win.UltraWinTree.SelectionBehavior.ExplorerStyle;
            this._treeViewProfile.AfterLabelEdit += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this._treeViewProfile_AfterLabelEdit);
            this._treeViewProfile.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this._treeViewProfile_AfterSelect);
            this._treeViewProfile.BeforeLabelEdit += new Infragistics.Win.UltraWinTree.BeforeNodeChangedEventHandler(this._treeViewProfile_BeforeLabelEdit);
            this._treeViewProfile.BeforeSelect += new Infragistics.Win.UltraWinTree.BeforeNodeSelectEventHandler(this._treeViewProfile_BeforeSelect);
            this._treeViewProfile.MouseClick += new System.Windows.Forms.MouseEventHandler(this._treeViewProfile_MouseClick);
            this._treeViewProfile.MouseMove += new System.Windows.Forms.MouseEventHandler(this._treeViewProfile_MouseMove);
            // 
            // _tabPageDatenreihen
            // 
            this._tabPageDatenreihen.Controls.Add(this._panelDatenreihenButtons);
            this._tabPageDatenreihen.Controls.Add(this._treeViewDatenreihen);
            resources.ApplyResources(this._tabPageDatenreihen, "_tabPageDatenreihen");
            this._tabPageDatenreihen.Name = "_tabPageDatenreihen";
            this._tabPageDatenreihen.UseVisualStyleBackColor = true;
            // 
            // _panelDatenreihenButtons
            // 
            this._panelDatenreihenButtons.Controls.Add(this._buttonDeselectAll);
            this._panelDatenreihenButtons.Controls.Add(this._buttonExpand);
            this._panelDatenreihenButtons.Controls.Add(this._buttonCollapse);
            resources.ApplyResources(this._panelDatenreihenButtons, "_panelDatenreihenButtons");
            this._panelDatenreihenButtons.Name = "_panelDatenreihenButtons";
            // 
            // _buttonDeselectAll
            // 
            this._buttonDeselectAll.BackColor = System.Drawing.Color.Transparent;
            this._buttonDeselectAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this._buttonDeselectAll.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this._buttonDeselectAll, "_buttonDeselectAll");
            this._buttonDeselectAll.Name = "_buttonDeselectAll";
            this._toolTipButtons.SetToolTip(this._buttonDeselectAll, resources.GetString("_buttonDeselectAll.ToolTip"));
            this._buttonDeselectAll.UseVisualStyleBackColor = false;
            this._buttonDeselectAll.Click += new System.EventHandler(this._ButtonDeselectAll_Click);
            // 
            // _buttonExpand
            // 
            this._buttonExpand.BackColor = System.Drawing.Color.Transparent;
            this._buttonExpand.Cursor = System.Windows.Forms.Cursors.Hand;
            this._buttonExpand.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this._buttonExpand, "_buttonExpand");
            this._buttonExpand.Name = "_buttonExpand";
            this._toolTipButtons.SetToolTip(this._buttonExpand, resources.GetString("_buttonExpand.ToolTip"));
            this._buttonExpand.UseVisualStyleBackColor = false;
            this._buttonExpand.Click += new System.EventHandler(this._buttonExpand_Click);
            // 
            // _buttonCollapse
            // 
            this._buttonCollapse.BackColor = System.Drawing.Color.Transparent;
            this._buttonCollapse.Cursor = System.Windows.Forms.Cursors.Hand;
            this._buttonCollapse.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this._buttonCollapse, "_buttonCollapse");
            this._buttonCollapse.Name = "_buttonCollapse";
            this._toolTipButtons.SetToolTip(this._buttonCollapse, resources.GetString("_buttonCollapse.ToolTip"));
            this._buttonCollapse.UseVisualStyleBackColor = false;
            this._buttonCollapse.Click += new System.EventHandler(this._buttonCollapse_Click);
            // 
            // _treeViewDatenreihen
            // 
            resources.ApplyResources(this._treeViewDatenreihen, "_treeViewDatenreihen");
            this._treeViewDatenreihen.DisplayStyle = Infragistics.Win.UltraWinTree.UltraTreeDisplayStyle.WindowsVista;
            this._treeViewDatenreihen.HideExpansionIndicators = Infragistics.Win.UltraWinTree.HideExpansionIndicators.Never;
            this._treeViewDatenreihen.Name = "_treeViewDatenreihen";
            this._treeViewDatenreihen.AfterCheck += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this._treeViewDatenreihen_AfterCheck);
            // 
            // _groupBoxDiagramm
            // 
            this._groupBoxDiagramm.BackColorInternal = System.Drawing.Color.White;
            this._groupBoxDiagramm.Controls.Add(this._timeline);
            this._groupBoxDiagramm.Controls.Add(this._tableLayoutPanelBottom);
            this._groupBoxDiagramm.Controls.Add(this._pictureBox);
            resources.ApplyResources(this._groupBoxDiagramm, "_groupBoxDiagramm");
            this._groupBoxDiagramm.ForeColor = System.Drawing.Color.FromArgb(61, 91, 134);
            this._groupBoxDiagramm.Name = "_groupBoxDiagramm";
            // 
            // _timeline
            // 
            resources.ApplyResources(this._timeline, "_timeline");
            this._timeline.Name = "_timeline";
            this._timeline.TimeChanged += new TimelineEventHandler(this.OnTimeChanged);
            // 
            // _tableLayoutPanelBottom
            // 
            resources.ApplyResources(this._tableLayoutPanelBottom, "_tableLayoutPanelBottom");
            this._tableLayoutPanelBottom.Controls.Add(this._tableLayoutPanelSampling, 0, 0);
            this._tableLayoutPanelBottom.Controls.Add(this._panelExport, 1, 0);
            this._tableLayoutPanelBottom.Name = "_tableLayoutPanelBottom";
            // 
            // _tableLayoutPanelSampling
            // 
            resources.ApplyResources(this._tableLayoutPanelSampling, "_tableLayoutPanelSampling");
            this._tableLayoutPanelSampling.Controls.Add(this._labelSamplingWeek, 2, 1);
            this._tableLayoutPanelSampling.Controls.Add(this._labelAufloesung, 0, 1);
            this._tableLayoutPanelSampling.Controls.Add(this._labelAnzeigebereich, 0, 0);
            this._tableLayoutPanelSampling.Controls.Add(this._labelTimeframeDay, 1, 0);
            this._tableLayoutPanelSampling.Controls.Add(this._labelTimeframeWeek, 2, 0);
            this._tableLayoutPanelSampling.Controls.Add(this._labelTimeframeMonth, 3, 0);
            this._tableLayoutPanelSampling.Controls.Add(this._labelTimeframeYear, 4, 0);
            this._tableLayoutPanelSampling.Controls.Add(this._labelSamplingYear, 4, 1);
            this._tableLayoutPanelSampling.Controls.Add(this._labelSamplingMonth, 3, 1);
            this._tableLayoutPanelSampling.Controls.Add(this._labelSamplingDay, 1, 1);
            this._tableLayoutPanelSampling.Name = "_tableLayoutPanelSampling";
            // 
            // _labelSamplingWeek
            // 
            resources.ApplyResources(this._labelSamplingWeek, "_labelSamplingWeek");
            this._labelSamplingWeek.Cursor = System.Windows.Forms.Cursors.Hand;
            this._labelSamplingWeek.Name = "_labelSamplingWeek";
            this._labelSamplingWeek.Click += new System.EventHandler(this.ChangeSampling);
            this._labelSamplingWeek.MouseEnter += new System.EventHandler(this.LabelMouseEnter);
            this._labelSamplingWeek.MouseLeave += new System.EventHandler(this.LabelMouseLeave);
            // 
            // _labelAufloesung
            // 
            resources.ApplyResources(this._labelAufloesung, "_labelAufloesung");
            this._labelAufloesung.Name = "_labelAufloesung";
            // 
            // _labelAnzeigebereich
            // 
            resources.ApplyResources(this._labelAnzeigebereich, "_labelAnzeigebereich");
            this._labelAnzeigebereich.Name = "_labelAnzeigebereich";
            // 
            // _labelTimeframeDay
            // 
            resources.ApplyResources(this._labelTimeframeDay, "_labelTimeframeDay");
            this._labelTimeframeDay.Cursor = System.Windows.Forms.Cursors.Hand;
            this._labelTimeframeDay.Name = "_labelTimeframeDay";
            this._labelTimeframeDay.Click += new System.EventHandler(this.ChangeTimeframe);
            this._labelTimeframeDay.MouseEnter += new System.EventHandler(this.LabelMouseEnter);
            this._labelTimeframeDay.MouseLeave += new System.EventHandler(this.LabelMouseLeave);
            // 
            // _labelTimeframeWeek
            // 
            resources.ApplyResources(this._labelTimeframeWeek, "_labelTimeframeWeek");
            this._labelTimeframeWeek.Cursor = System.Windows.Forms.Cursors.Hand;
            this._labelTimeframeWeek.Name = "_labelTimeframeWeek";
            this._labelTimeframeWeek.Click += new System.EventHandler(this.ChangeTimeframe);
            this._labelTimeframeWeek.MouseEnter += new System.EventHandler(this.LabelMouseEnter);
            this._labelTimeframeWeek.MouseLeave += new System.EventHandler(this.LabelMouseLeave);
            // 
            // _labelTimeframeMonth
            // 
            resources.ApplyResources(this._labelTimeframeMonth, "_labelTimeframeMonth");
            this._labelTimeframeMonth.Cursor = System.Windows.Forms.Cursors.Hand;
            this._labelTimeframeMonth.Name = "_labelTimeframeMonth";
            this._labelTimeframeMonth.Click += new System.EventHandler(this.ChangeTimeframe);
            this._labelTimeframeMonth.MouseEnter += new System.EventHandler(this.LabelMouseEnter);
            this._labelTimeframeMonth.MouseLeave += new System.EventHandler(this.LabelMouseLeave);
            // 
            // _labelTimeframeYear
            // 
            resources.ApplyResources(this._labelTimeframeYear, "_labelTimeframeYear");
            this._labelTimeframeYear.Cursor = System.Windows.Forms.Cursors.Hand;
            this._labelTimeframeYear.Name = "_labelTimeframeYear";
            this._labelTimeframeYear.Click += new System.EventHandler(this.ChangeTimeframe);
            this._labelTimeframeYear.MouseEnter += new System.EventHandler(this.LabelMouseEnter);
            this._labelTimeframeYear.MouseLeave += new System.EventHandler(this.LabelMouseLeave);
            // 
            // _labelSamplingYear
            // 
            resources.ApplyResources(this._labelSamplingYear, "_labelSamplingYear");
            this._labelSamplingYear.Cursor = System.Windows.Forms.Cursors.Hand;
            this._labelSamplingYear.Name = "_labelSamplingYear";
            this._labelSamplingYear.Click += new System.EventHandler(this.ChangeSampling);
            this._labelSamplingYear.MouseEnter += new System.EventHandler(this.LabelMouseEnter);
            this._labelSamplingYear.MouseLeave += new System.EventHandler(this.LabelMouseLeave);
            // 
            // _labelSamplingMonth
            // 
            resources.ApplyResources(this._labelSamplingMonth, "_labelSamplingMonth");
            this._labelSamplingMonth.Cursor = System.Windows.Forms.Cursors.Hand;
            this._labelSamplingMonth.Name = "_labelSamplingMonth";
            this._labelSamplingMonth.Click += new System.EventHandler(this.ChangeSampling);
            this._labelSamplingMonth.MouseEnter += new System.EventHandler(this.LabelMouseEnter);
            this._labelSamplingMonth.MouseLeave += new System.EventHandler(this.LabelMouseLeave);
            // 
            // _labelSamplingDay
            // 
            resources.ApplyResources(this._labelSamplingDay, "_labelSamplingDay");
            this._labelSamplingDay.Cursor = System.Windows.Forms.Cursors.Hand;
            this._labelSamplingDay.Name = "_labelSamplingDay";
            this._labelSamplingDay.Click += new System.EventHandler(this.ChangeSampling);
            this._labelSamplingDay.MouseEnter += new System.EventHandler(this.LabelMouseEnter);
            this._labelSamplingDay.MouseLeave += new System.EventHandler(this.LabelMouseLeave);
            // 
            // _panelExport
            // 
            resources.ApplyResources(this._panelExport, "_panelExport");
            this._panelExport.Controls.Add(this._buttonExportChart);
            this._panelExport.Controls.Add(this._buttonCopyChart);
            this._panelExport.Name = "_panelExport";
            // 
            // _buttonExportChart
            // 
            resources.ApplyResources(this._buttonExportChart, "_buttonExportChart");
            this._buttonExportChart.BackColor = System.Drawing.Color.Transparent;
            this._buttonExportChart.Cursor = System.Windows.Forms.Cursors.Hand;
            this._buttonExportChart.FlatAppearance.BorderSize = 0;
            this._buttonExportChart.Name = "_buttonExportChart";
            this._toolTipButtons.SetToolTip(this._buttonExportChart, resources.GetString("_buttonExportChart.ToolTip"));
            this._buttonExportChart.UseVisualStyleBackColor = false;
            this._buttonExportChart.Click += new System.EventHandler(this._buttonExportChart_Click);
            // 
            // _buttonCopyChart
            // 
            resources.ApplyResources(this._buttonCopyChart, "_buttonCopyChart");
            this._buttonCopyChart.BackColor = System.Drawing.Color.Transparent;
            this._buttonCopyChart.Cursor = System.Windows.Forms.Cursors.Hand;
            this._buttonCopyChart.FlatAppearance.BorderSize = 0;
            this._buttonCopyChart.Name = "_buttonCopyChart";
            this._toolTipButtons.SetToolTip(this._buttonCopyChart, resources.GetString("_buttonCopyChart.ToolTip"));
            this._buttonCopyChart.UseVisualStyleBackColor = false;
            this._buttonCopyChart.Click += new System.EventHandler(this._buttonCopyChart_Click);
            // 
            // _pictureBox
            // 
            resources.ApplyResources(this._pictureBox, "_pictureBox");
            this._pictureBox.Name = "_pictureBox";
            this._pictureBox.TabStop = false;
            this._pictureBox.SizeChanged += new System.EventHandler(this._pictureBox_SizeChanged);
            this._pictureBox.Layout += new System.Windows.Forms.LayoutEventHandler(this._pictureBox_Layout);
            this._pictureBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this._pictureBox_MouseClick);
            this._pictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this._pictureBox_MouseMove);
            // 
            // _ultraTabPageControl1
            // 
            resources.ApplyResources(this._ultraTabPageControl1, "_ultraTabPageControl1");
            this._ultraTabPageControl1.Name = "_ultraTabPageControl1";
            // 
            // _ultraTabPageControl2
            // 
            resources.ApplyResources(this._ultraTabPageControl2, "_ultraTabPageControl2");
            this._ultraTabPageControl2.Name = "_ultraTabPageControl2";
            // 
            // _timeseriesLegendeContextMenu
            // 
            this._timeseriesLegendeContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this._menuItemCopyLegendToClipboard,
                this._menuItemLegendLayout,
                this._toolStripSeparator1,
                this._menuItemMoveLegendUp,
                this._menuItemMoveLegendDown});
            this._timeseriesLegendeContextMenu.Name = "_timeseriesLegendeContextMenu";
            resources.ApplyResources(this._timeseriesLegendeContextMenu, "_timeseriesLegendeContextMenu");
            // 
            // _menuItemCopyLegendToClipboard
            // 
            this._menuItemCopyLegendToClipboard.Name = "_menuItemCopyLegendToClipboard";
            resources.ApplyResources(this._menuItemCopyLegendToClipboard, "_menuItemCopyLegendToClipboard");
            this._menuItemCopyLegendToClipboard.Click += new System.EventHandler(this._menuItemCopyLegendToClipboard_Click);
            // 
            // _menuItemLegendLayout
            // 
            this._menuItemLegendLayout.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this._menuItemLegendDefaultAlignment,
                this._menuItemLegendSplitAlignment,
                this._menuItemLegendOverlayAlignment});
            this._menuItemLegendLayout.Name = "_menuItemLegendLayout";
            resources.ApplyResources(this._menuItemLegendLayout, "_menuItemLegendLayout");
            // 
            // _menuItemLegendDefaultAlignment
            // 
            this._menuItemLegendDefaultAlignment.Name = "_menuItemLegendDefaultAlignment";
            resources.ApplyResources(this._menuItemLegendDefaultAlignment, "_menuItemLegendDefaultAlignment");
            this._menuItemLegendDefaultAlignment.Click += new System.EventHandler(this._menuItemLegendAlignment_Click);
            // 
            // _menuItemLegendSplitAlignment
            // 
            this._menuItemLegendSplitAlignment.Name = "_menuItemLegendSplitAlignment";
            resources.ApplyResources(this._menuItemLegendSplitAlignment, "_menuItemLegendSplitAlignment");
            this._menuItemLegendSplitAlignment.Click += new System.EventHandler(this._menuItemLegendSplit_Click);
            // 
            // _menuItemLegendOverlayAlignment
            // 
            this._menuItemLegendOverlayAlignment.Name = "_menuItemLegendOverlayAlignment";
            resources.ApplyResources(this._menuItemLegendOverlayAlignment, "_menuItemLegendOverlayAlignment");
            this._menuItemLegendOverlayAlignment.Click += new System.EventHandler(this._menuItemLegendOverlay_Click);
            // 
            // _toolStripSeparator1
            // 
            this._toolStripSeparator1.Name = "_toolStripSeparator1";
            resources.ApplyResources(this._toolStripSeparator1, "_toolStripSeparator1");
            // 
            // _menuItemMoveLegendUp
            // 
            this._menuItemMoveLegendUp.Name = "_menuItemMoveLegendUp";
            resources.ApplyResources(this._menuItemMoveLegendUp, "_menuItemMoveLegendUp");
            this._menuItemMoveLegendUp.Click += new System.EventHandler(this._menuItemMoveLegendUp_Click);
            // 
            // _menuItemMoveLegendDown
            // 
            this._menuItemMoveLegendDown.Name = "_menuItemMoveLegendDown";
            resources.ApplyResources(this._menuItemMoveLegendDown, "_menuItemMoveLegendDown");
            this._menuItemMoveLegendDown.Click += new System.EventHandler(this._menuItemMoveLegendDown_Click);
            // 
            // _listViewProfileCM
            // 
            this._listViewProfileCM.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this._menuItemProfilDelete,
                this._MenuItemProfilActivate,
                this._menuItemProfilRename});
            this._listViewProfileCM.Name = "_listViewProfileCM";
            resources.ApplyResources(this._listViewProfileCM, "_listViewProfileCM");
            // 
            // _menuItemProfilDelete
            // 
            this._menuItemProfilDelete.Name = "_menuItemProfilDelete";
            resources.ApplyResources(this._menuItemProfilDelete, "_menuItemProfilDelete");
            this._menuItemProfilDelete.Click += new System.EventHandler(this._menuItemProfilDelete_Click);
            // 
            // _MenuItemProfilActivate
            // 
            this._MenuItemProfilActivate.Name = "_MenuItemProfilActivate";
            resources.ApplyResources(this._MenuItemProfilActivate, "_MenuItemProfilActivate");
            this._MenuItemProfilActivate.Click += new System.EventHandler(this._menuItemProfilCopy_Click);
            // 
            // _menuItemProfilRename
            // 
            this._menuItemProfilRename.Name = "_menuItemProfilRename";
            resources.ApplyResources(this._menuItemProfilRename, "_menuItemProfilRename");
            this._menuItemProfilRename.Click += new System.EventHandler(this._menuItemProfilRename_Click);
            // 
            // GraphViewerPageView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this._splitContainer);
            this.Name = "GraphViewerPageView";
            resources.ApplyResources(this, "$this");
            this.Tag = "GraphViewerPageView";
            this.Controls.SetChildIndex(this._splitContainer, 0);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.HeaderPanel.ResumeLayout(false);
            this.HeaderPanel.PerformLayout();
            this._splitContainer.Panel1.ResumeLayout(false);
            this._splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._splitContainer)).EndInit();
            this._splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._groupBoxAuswahl)).EndInit();
            this._groupBoxAuswahl.ResumeLayout(false);
            this._tabControl.ResumeLayout(false);
            this._tabPageProfile.ResumeLayout(false);
            this._panelProfilButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._treeViewProfile)).EndInit();
            this._tabPageDatenreihen.ResumeLayout(false);
            this._panelDatenreihenButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._treeViewDatenreihen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._groupBoxDiagramm)).EndInit();
            this._groupBoxDiagramm.ResumeLayout(false);
            this._tableLayoutPanelBottom.ResumeLayout(false);
            this._tableLayoutPanelSampling.ResumeLayout(false);
            this._tableLayoutPanelSampling.PerformLayout();
            this._panelExport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).EndInit();
            this._timeseriesLegendeContextMenu.ResumeLayout(false);
            this._listViewProfileCM.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
