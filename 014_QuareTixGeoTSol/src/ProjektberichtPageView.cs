/*
 * A WinForms page that shows a checkbox tree of report sections, a combo box of report profiles
 * with add and remove buttons, and a PDF preview with export buttons. It forwards user actions to
 * the ProjektberichtPagePresenter given through SetPresenter. The presenter sends state back
 * through the public methods: SetReportContent copies a profile's flags onto the tree,
 * GetReportContent reads them back into a profile, CreateDiagrammGraphNodes rebuilds the diagram
 * children, and ShowReport loads a generated PDF. Tree nodes are looked up by the key strings
 * given in the constructor, so those keys must match the ones used everywhere else. SetPresenter
 * has to be called before any handler runs, because the handlers use presenter directly.
 */
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTree;
using PdfiumViewer;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace QuareTix.GeoTSol
{
    /// <summary>
    /// Die Ansicht der Seite "Wirtschaftlichkeit und Bericht" zur Darstellung der Profile und des
    /// generierten Projektberichts
    /// </summary>
    public class ProjektberichtPageView : AbstractPageView, IProjektberichtPageView
    {

        #region Felder

        /// <summary>
        /// Der Presenter der Ansicht
        /// </summary>
        private ProjektberichtPagePresenter presenter;

        /// <summary>
        /// Die Ansicht zur Darstellung des generierten PDF-Projektbericht
        /// </summary>
        private PdfViewer viewer;

        private IContainer components;
        private Panel panelTree;
        /// <summary>
        /// Checkbox tree whose top nodes stand for report sections; each node is found by the key
        /// passed as the first UltraTreeNode argument, not by its displayed text.
        /// </summary>
        private UltraTree treeReportContent;
        private SplitContainer splitContainer;
        private UltraGroupBox groupBoxContent;
        private UltraGroupBox tlpPreview;
        private Panel panelProfile;
        private Button buttonRemoveProfile;
        private ComboBox profiles;
        private Button btAddProfile;
        private Label lblDatenaustausch;
        private Panel panelButtons;
        private Panel panelPreview;
        private Button btPDF;
        private Button btMSWord;
        private Button btPrint;
        /// <summary>
        /// Mirrors the presenter's setting for refreshing the preview; SetRefreshCheckbox sets it
        /// and cbRefreshPreview_CheckedChanged reports changes back.
        /// </summary>
        private CheckBox cbRefreshPreview;
        /// <summary>
        /// Enabled by ShowRefreshPreview while the preview is stale; clicking it asks the presenter
        /// to build and show the report again.
        /// </summary>
        private Button refreshPreview;

        #endregion Felder

        #region Konstruktoren

        /// <summary>
        /// Der Default-Konstruktor
        /// </summary>
        public ProjektberichtPageView()
        {
            // InitializeComponent must run first, because InitializeReportPreview adds the viewer
            // to panelPreview, which is created there.
            InitializeComponent();
            InitializeReportPreview();
            // The first argument is the node key used by all later lookups such as
            // Nodes["Titelseite"]; the second is the localized text shown to the user.
            treeReportContent.Nodes.Add(new UltraTreeNode("Titelseite", Deklarationen.Properties.Resources.RS_Titelseite));
            treeReportContent.Nodes.Add(new UltraTreeNode("Ergebnisse der Jahressimulation", Deklarationen.Properties.Resources.RS_ErgebnisseJahressimulation));
            // Plant data and simulation messages are children of the simulation results node, so
            // SetReportContent and GetReportContent reach them through that parent.
            treeReportContent.Nodes["Ergebnisse der Jahressimulation"].Nodes.Add(new UltraTreeNode(EnergieSparen.Strings.Anlagendaten, Deklarationen.Properties.Resources.RS_Anlagenbild));
            treeReportContent.Nodes["Ergebnisse der Jahressimulation"].Nodes.Add(new UltraTreeNode("Simulationsmeldungen", Deklarationen.Properties.Resources.RS_Simulationsmeldungen));
            treeReportContent.Nodes.Add(new UltraTreeNode("Vorgaben", Deklarationen.Properties.Resources.RS_Vorgaben));
            treeReportContent.Nodes.Add(new UltraTreeNode(EnergieSparen.Strings.Anlagenkomponenten, Deklarationen.Properties.Resources.RS_Anlagenkomponenten));
            treeReportContent.Nodes.Add(new UltraTreeNode("Wirtschaftlichkeit", Deklarationen.Properties.Resources.RS_Wirtschaftlichkeit));
            // The diagram node starts without children; CreateDiagrammGraphNodes fills it with one
            // child per graph profile.
            treeReportContent.Nodes.Add(new UltraTreeNode(EnergieSparen.Strings.Diagramme, Deklarationen.Properties.Resources.RS_Diagramme));
            treeReportContent.Nodes.Add(new UltraTreeNode("VDI4650(JAZ nach VDI)", Deklarationen.Properties.Resources.RS_Vdi4650JAZNachVDI));
            // The two GEG nodes exist only when the uppercased GUI language code equals
            // EnergieSparen.Strings.deutsch; SetReportContent and GetReportContent repeat this
            // check so they only touch these nodes when they were created.
            if (GeoTSol.Preferences.Options.GUISpracheTwoLetterCode.ToUpper() == EnergieSparen.Strings.deutsch)
            {
                treeReportContent.Nodes["VDI4650(JAZ nach VDI)"].Nodes.Add(new UltraTreeNode(EnergieSparen.Strings.geg_title, Deklarationen.Properties.Resources.RS_GEGBundesweit));
                treeReportContent.Nodes["VDI4650(JAZ nach VDI)"].Nodes.Add(new UltraTreeNode(EnergieSparen.Strings.geg_gebaeudebestand_title, Deklarationen.Properties.Resources.RS_EWaermeGBestandsbauten));
            }
            treeReportContent.DisplayStyle = UltraTreeDisplayStyle.WindowsVista;
            treeReportContent.ShowLines = true;
            treeReportContent.ShowRootLines = false;
            // Expands every level so all sections and their children are visible right away.
            treeReportContent.ExpandAll();
            // Each button gets its own ToolTip object carrying its localized hint.
            var toolTipRemoveProfile = new ToolTip();
            toolTipRemoveProfile.SetToolTip(buttonRemoveProfile, Deklarationen.Properties.Resources.RS_ToolTipRemoveProfile);
            var toolTipAddProfile = new ToolTip();
            toolTipAddProfile.SetToolTip(btAddProfile, Deklarationen.Properties.Resources.RS_ToolTipAddProfil);
            var toolTipRefreshReport = new ToolTip();
            toolTipRefreshReport.SetToolTip(refreshPreview, Deklarationen.Properties.Resources.RS_ToolTipRefreshReport);

        }

        #endregion Konstruktoren

        #region öffentliche Methoden

        /// <summary>
        /// Setzt den Presenter
        /// </summary>
        /// <param name="presenter"></param>
        public void SetPresenter(ProjektberichtPagePresenter presenter)
        {
            this.presenter = presenter;
        }

        #endregion öffentliche Methoden

        #region Initialisierung

        /// <summary>
        /// Erzeugt die Ansicht für die PDF-Vorschau des Projektberichts
        /// </summary>
        private void InitializeReportPreview()
        {
            // The viewer's own toolbar is hidden and it fills the preview panel, so export and
            // print go only through this page's buttons.
            viewer = new PdfViewer();
            viewer.ShowToolbar = false;
            viewer.Dock = DockStyle.Fill;
            // Removes whatever the panel holds before adding the viewer, so the viewer is its only
            // child.
            panelPreview.Controls.Clear();
            panelPreview.Controls.Add(viewer);
        }

        protected override void Dispose(bool disposing)
        {
            // Releases designer components only on an explicit dispose, then lets the base class
            // release its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style setup: layout is suspended while the controls are built, sizes and texts
        /// come from the localized resources of this type, and the event handlers are wired here,
        /// including tlpPreview's MouseEnter, which goes to flowLayoutPanel_Leave.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ProjektberichtPageView));
            var treeOverride = new Override();
            this.panelTree = new Panel();
            this.treeReportContent = new UltraTree();
            this.splitContainer = new SplitContainer();
            this.groupBoxContent = new UltraGroupBox();
            this.panelProfile = new Panel();
            this.btAddProfile = new Button();
            this.profiles = new ComboBox();
            this.buttonRemoveProfile = new Button();
            this.lblDatenaustausch = new Label();
            this.tlpPreview = new UltraGroupBox();
            this.panelPreview = new Panel();
            this.panelButtons = new Panel();
            this.btPDF = new Button();
            this.btMSWord = new Button();
            this.btPrint = new Button();
            this.cbRefreshPreview = new CheckBox();
            this.refreshPreview = new Button();
            this.HeaderPanel.SuspendLayout();
            this.panelTree.SuspendLayout();
            ((ISupportInitialize)this.treeReportContent).BeginInit();
            ((ISupportInitialize)this.splitContainer).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((ISupportInitialize)this.groupBoxContent).BeginInit();
            this.groupBoxContent.SuspendLayout();
            this.panelProfile.SuspendLayout();
            ((ISupportInitialize)this.tlpPreview).BeginInit();
            this.tlpPreview.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.BackColor = Color.FromArgb(245, 240, 227);
            resources.ApplyResources(this.HeaderPanel, "HeaderPanel");
            // 
            // HeaderLabel
            // 
            resources.ApplyResources(this.HeaderLabel, "HeaderLabel");
            this.HeaderLabel.ForeColor = Color.FromArgb(198, 132, 63);
            // 
            // panelTree
            // 
            resources.ApplyResources(this.panelTree, "panelTree");
            this.panelTree.Controls.Add(this.treeReportContent);
            this.panelTree.Name = "panelTree";
            // 
            // treeReportContent
            // 
            this.treeReportContent.BorderStyle = UIElementBorderStyle.None;
            resources.ApplyResources(this.treeReportContent, "treeReportContent");
            this.treeReportContent.ExpansionIndicatorPadding = 5;
            this.treeReportContent.ImageTransparentColor = Color.Transparent;
            this.treeReportContent.Name = "treeReportContent";
            this.treeReportContent.NodeConnectorColor = SystemColors.ControlDark;
            treeOverride.AllowAutoDragExpand = AllowAutoDragExpand.ExpandOnDragHoverWhenExpansionIndicatorVisible;
            treeOverride.AllowCopy = DefaultableBoolean.False;
            treeOverride.AllowCut = DefaultableBoolean.False;
            treeOverride.AllowDelete = DefaultableBoolean.False;
            treeOverride.AllowPaste = DefaultableBoolean.False;
            treeOverride.HotTracking = DefaultableBoolean.False;
            treeOverride.ItemHeight = 25;
            treeOverride.LabelEdit = DefaultableBoolean.False;
            treeOverride.NodeStyle = NodeStyle.CheckBox;
            treeOverride.SelectionType = SelectType.ExtendedAutoDrag;
            treeOverride.Sort = SortType.None;
            treeOverride.UseEditor = DefaultableBoolean.False;
            this.treeReportContent.Override = treeOverride;
            this.treeReportContent.ViewStyle = ViewStyle.Standard;
            this.treeReportContent.AfterCheck += new AfterNodeChangedEventHandler(this.treeReportContent_AfterCheck);
            // 
            // splitContainer
            // 
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Panel1.Controls.Add(this.groupBoxContent);
            this.splitContainer.Panel2.Controls.Add(this.lblDatenaustausch);
            this.splitContainer.Panel2.Controls.Add(this.tlpPreview);
            // 
            // groupBoxContent
            // 
            this.groupBoxContent.Controls.Add(this.panelTree);
            this.groupBoxContent.Controls.Add(this.panelProfile);
            resources.ApplyResources(this.groupBoxContent, "groupBoxContent");
            this.groupBoxContent.Name = "groupBoxContent";
            // 
            // panelProfile
            // 
            this.panelProfile.Controls.Add(this.btAddProfile);
            this.panelProfile.Controls.Add(this.profiles);
            this.panelProfile.Controls.Add(this.buttonRemoveProfile);
            resources.ApplyResources(this.panelProfile, "panelProfile");
            this.panelProfile.Name = "panelProfile";
            // 
            // btAddProfile
            // 
            resources.ApplyResources(this.btAddProfile, "btAddProfile");
            this.btAddProfile.BackColor = Color.Transparent;
            this.btAddProfile.Cursor = Cursors.Hand;
            this.btAddProfile.FlatAppearance.BorderSize = 0;
            this.btAddProfile.Name = "btAddProfile";
            this.btAddProfile.UseVisualStyleBackColor = false;
            this.btAddProfile.Click += new EventHandler(this.buttonAddProfile_Click);
            // 
            // profiles
            // 
            resources.ApplyResources(this.profiles, "profiles");
            this.profiles.FormattingEnabled = true;
            this.profiles.Name = "profiles";
            this.profiles.SelectedValueChanged += new EventHandler(this.cbProfile_SelectedValueChanged);
            this.profiles.Leave += new EventHandler(this.cbProfile_Leave);
            // 
            // buttonRemoveProfile
            // 
            resources.ApplyResources(this.buttonRemoveProfile, "buttonRemoveProfile");
            this.buttonRemoveProfile.BackColor = Color.Transparent;
            this.buttonRemoveProfile.Cursor = Cursors.Hand;
            this.buttonRemoveProfile.FlatAppearance.BorderSize = 0;
            this.buttonRemoveProfile.Name = "buttonRemoveProfile";
            this.buttonRemoveProfile.UseVisualStyleBackColor = false;
            this.buttonRemoveProfile.Click += new EventHandler(this.removeProfile_Click);
            // 
            // lblDatenaustausch
            // 
            resources.ApplyResources(this.lblDatenaustausch, "lblDatenaustausch");
            this.lblDatenaustausch.ForeColor = SystemColors.ButtonShadow;
            this.lblDatenaustausch.Name = "lblDatenaustausch";
            // 
            // tlpPreview
            // 
            resources.ApplyResources(this.tlpPreview, "tlpPreview");
            this.tlpPreview.CausesValidation = false;
            this.tlpPreview.Controls.Add(this.panelPreview);
            this.tlpPreview.Controls.Add(this.panelButtons);
            this.tlpPreview.Name = "tlpPreview";
            this.tlpPreview.MouseEnter += new EventHandler(this.flowLayoutPanel_Leave);
            // 
            // panelPreview
            // 
            resources.ApplyResources(this.panelPreview, "panelPreview");
            this.panelPreview.Name = "panelPreview";
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btPDF);
            this.panelButtons.Controls.Add(this.btMSWord);
            this.panelButtons.Controls.Add(this.btPrint);
            this.panelButtons.Controls.Add(this.cbRefreshPreview);
            this.panelButtons.Controls.Add(this.refreshPreview);
            resources.ApplyResources(this.panelButtons, "panelButtons");
            this.panelButtons.Name = "panelButtons";
            // 
            // btPDF
            // 
            resources.ApplyResources(this.btPDF, "btPDF");
            this.btPDF.BackColor = Color.Transparent;
            this.btPDF.Cursor = Cursors.Hand;
            this.btPDF.FlatAppearance.BorderSize = 0;
            this.btPDF.Name = "btPDF";
            this.btPDF.UseVisualStyleBackColor = false;
            this.btPDF.Click += new EventHandler(this.btPDF_Click);
            // 
            // btMSWord
            // 
            resources.ApplyResources(this.btMSWord, "btMSWord");
            this.btMSWord.BackColor = Color.Transparent;
            this.btMSWord.Cursor = Cursors.Hand;
            this.btMSWord.FlatAppearance.BorderSize = 0;
            this.btMSWord.Name = "btMSWord";
            this.btMSWord.UseVisualStyleBackColor = false;
            this.btMSWord.Click += new EventHandler(this.btMSWord_Click);
            // 
            // btPrint
            // 
            resources.ApplyResources(this.btPrint, "btPrint");
            this.btPrint.BackColor = Color.Transparent;
            this.btPrint.Cursor = Cursors.Hand;
            this.btPrint.FlatAppearance.BorderSize = 0;
            this.btPrint.Name = "btPrint";
            this.btPrint.UseVisualStyleBackColor = false;
            this.btPrint.Click += new EventHandler(this.btPrint_Click);
            // 
            // cbRefreshPreview
            // 
            resources.ApplyResources(this.cbRefreshPreview, "cbRefreshPreview");
            this.cbRefreshPreview.Name = "cbRefreshPreview";
            this.cbRefreshPreview.UseVisualStyleBackColor = true;
            this.cbRefreshPreview.CheckedChanged += new EventHandler(this.cbRefreshPreview_CheckedChanged);
            // 
            // refreshPreview
            // 
            this.refreshPreview.BackColor = Color.Transparent;
            this.refreshPreview.Cursor = Cursors.Hand;
            this.refreshPreview.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.refreshPreview, "refreshPreview");
            this.refreshPreview.Name = "refreshPreview";
            this.refreshPreview.UseVisualStyleBackColor = false;
            this.refreshPreview.Click += new EventHandler(this.createAndShowReport_Click);
            // 
            // ProjektberichtPageView
            // 
            this.Controls.Add(this.splitContainer);
            this.Name = "ProjektberichtPageView";
            resources.ApplyResources(this, "$this");
            this.Controls.SetChildIndex(this.splitContainer, 0);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.HeaderPanel.ResumeLayout(false);
            this.HeaderPanel.PerformLayout();
            this.panelTree.ResumeLayout(false);
            ((ISupportInitialize)this.treeReportContent).EndInit();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.Panel2.PerformLayout();
            ((ISupportInitialize)this.splitContainer).EndInit();
            this.splitContainer.ResumeLayout(false);
            ((ISupportInitialize)this.groupBoxContent).EndInit();
            this.groupBoxContent.ResumeLayout(false);
            this.panelProfile.ResumeLayout(false);
            ((ISupportInitialize)this.tlpPreview).EndInit();
            this.tlpPreview.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Initialisierung

        #region Interface IProjektberichtPage

        /// <summary>
        /// &lt;&lt; siehe IProjektberichtPageView >>
        /// </summary>
        public void ReportPreviewUnload()
        {
            // Disposes the loaded PDF, if there is one, and hides the renderer so it no longer
            // shows the released document.
            viewer.Document?.Dispose();
            viewer.Renderer.Visible = false;
        }

        /// <summary>
        /// &lt;&lt; siehe IProjektberichtPageView >>
        /// </summary>
        /// <param name="pdfFilePath"></param>
        public void ReportPreviewLoad(string pdfFilePath)
        {
            // Releases the previous document and hides the renderer before the swap, so it is not
            // visible while its document is replaced.
            viewer.Document?.Dispose();
            viewer.Renderer.Visible = false;
            // Drops the cached page bitmaps so pages of the old PDF are not shown for the new one.
            viewer.Renderer.DisposeBitmaps();
            // Loads the file at pdfFilePath; the renderer is shown again only after the load
            // returns.
            viewer.Document = PdfDocument.Load(pdfFilePath);
            viewer.Renderer.Visible = true;
        }

        /// <summary>
        /// &lt;&lt; siehe IProjektberichtPageView >>
        /// </summary>
        /// <param name="pdfFilePath"></param>
        public void ShowReport(string pdfFilePath)
        {
            // Unloads the current preview, then loads the given file through the same release,
            // load and show steps as ReportPreviewLoad.
            ReportPreviewUnload();
            ReportPreviewLoad(pdfFilePath);
        }

        /// <summary>
        /// &lt;&lt; siehe IProjektberichtPageView >>
        /// </summary>
        /// <param name="profile"></param>
        public void SetReportContent(Src.Report.ReportProfile profile)
        {
            // Each boolean flag of the profile becomes Checked or Unchecked on the node with the
            // matching key; changing check states here can raise AfterCheck, which only reaches
            // the presenter while EventsAllowed is true.
            treeReportContent.Nodes["Titelseite"].CheckedState = profile.BerichtMitTitelseite ? CheckState.Checked : CheckState.Unchecked;
            treeReportContent.Nodes["Ergebnisse der Jahressimulation"].CheckedState = profile.BerichtMitSimulationsergebnissen ? CheckState.Checked : CheckState.Unchecked;
            treeReportContent.Nodes["Ergebnisse der Jahressimulation"].Nodes["Simulationsmeldungen"].CheckedState = profile.BerichtMitSimulationsmeldungen ? CheckState.Checked : CheckState.Unchecked;
            treeReportContent.Nodes["Ergebnisse der Jahressimulation"].Nodes[EnergieSparen.Strings.Anlagendaten].CheckedState = profile.BerichtMitAnlagenbild ? CheckState.Checked : CheckState.Unchecked;
            treeReportContent.Nodes["Vorgaben"].CheckedState = profile.BerichtMitVorgaben ? CheckState.Checked : CheckState.Unchecked;
            treeReportContent.Nodes[EnergieSparen.Strings.Anlagenkomponenten].CheckedState = profile.BerichtMitAnlagenkomponenten ? CheckState.Checked : CheckState.Unchecked;
            // Every diagram child is cleared first so that only names listed in the profile end up
            // checked.
            foreach (var node in treeReportContent.Nodes[EnergieSparen.Strings.Diagramme].Nodes.Cast<UltraTreeNode>())
            {
                node.CheckedState = CheckState.Unchecked;
            }
            // A child is checked when its text appears in BerichtDiagrammProfilNamen; with
            // children A, B, C and names ["A", "C"], A and C end up checked and B unchecked.
            treeReportContent.Nodes[EnergieSparen.Strings.Diagramme].Nodes.Cast<UltraTreeNode>().Where(n => profile.BerichtDiagrammProfilNamen.Contains(n.Text)).ToList()
                .ForEach(n => n.CheckedState = CheckState.Checked);
            treeReportContent.Nodes["Wirtschaftlichkeit"].CheckedState = profile.BerichtMitWirtschaftlichkeit ? CheckState.Checked : CheckState.Unchecked;
            // The diagram parent is set after its children, so its state comes only from
            // BerichtMitDiagrammen.
            treeReportContent.Nodes[EnergieSparen.Strings.Diagramme].CheckedState = profile.BerichtMitDiagrammen ? CheckState.Checked : CheckState.Unchecked;
            treeReportContent.Nodes["VDI4650(JAZ nach VDI)"].CheckedState = profile.BerichtMitVdi4650 ? CheckState.Checked : CheckState.Unchecked;
            // The plant data and simulation message nodes can only be changed when simulation
            // results are part of the report.
            treeReportContent.Nodes["Ergebnisse der Jahressimulation"].Nodes["Simulationsmeldungen"].Enabled = profile.BerichtMitSimulationsergebnissen;
            treeReportContent.Nodes["Ergebnisse der Jahressimulation"].Nodes[EnergieSparen.Strings.Anlagendaten].Enabled = profile.BerichtMitSimulationsergebnissen;
            if (GeoTSol.Preferences.Options.GUISpracheTwoLetterCode.ToUpper() == EnergieSparen.Strings.deutsch)
            {
                treeReportContent.Nodes["VDI4650(JAZ nach VDI)"].Nodes[EnergieSparen.Strings.geg_title].CheckedState = profile.BerichtMitGEG ? CheckState.Checked : CheckState.Unchecked;
                treeReportContent.Nodes["VDI4650(JAZ nach VDI)"].Nodes[EnergieSparen.Strings.geg_gebaeudebestand_title].CheckedState = profile.BerichtMitEWaermeGBaWu ? CheckState.Checked : CheckState.Unchecked;
                // The GEG nodes are only changeable while the VDI 4650 node is part of the report.
                treeReportContent.Nodes["VDI4650(JAZ nach VDI)"].Nodes[EnergieSparen.Strings.geg_title].Enabled = profile.BerichtMitVdi4650;
                treeReportContent.Nodes["VDI4650(JAZ nach VDI)"].Nodes[EnergieSparen.Strings.geg_gebaeudebestand_title].Enabled = profile.BerichtMitVdi4650;
            }
        }

        /// <summary>
        /// &lt;&lt; siehe IProjektberichtPageView >>
        /// </summary>
        /// <param name="profile"></param>
        public void GetReportContent(Src.Report.ReportProfile profile)
        {
            // Reverse of SetReportContent: a flag is true only when its node is fully Checked, so
            // any other check state counts as false.
            profile.BerichtMitTitelseite = treeReportContent.Nodes["Titelseite"].CheckedState == CheckState.Checked;
            profile.BerichtMitSimulationsergebnissen = treeReportContent.Nodes["Ergebnisse der Jahressimulation"].CheckedState == CheckState.Checked;
            profile.BerichtMitSimulationsmeldungen = treeReportContent?.Nodes["Ergebnisse der Jahressimulation"].Nodes["Simulationsmeldungen"].CheckedState == CheckState.Checked;
            profile.BerichtMitAnlagenbild = treeReportContent.Nodes["Ergebnisse der Jahressimulation"].Nodes[EnergieSparen.Strings.Anlagendaten].CheckedState == CheckState.Checked;
            profile.BerichtMitVorgaben = treeReportContent.Nodes["Vorgaben"].CheckedState == CheckState.Checked;
            profile.BerichtMitAnlagenkomponenten = treeReportContent.Nodes[EnergieSparen.Strings.Anlagenkomponenten].CheckedState == CheckState.Checked;
            // Collects the texts of the checked diagram children, e.g. checked A and C give ["A",
            // "C"]; disabled children are read as well.
            profile.BerichtDiagrammProfilNamen = treeReportContent.Nodes[EnergieSparen.Strings.Diagramme].Nodes.Cast<UltraTreeNode>().Where(n => n.CheckedState == CheckState.Checked).Select(n => n.Text).ToList();
            profile.BerichtMitWirtschaftlichkeit = treeReportContent.Nodes["Wirtschaftlichkeit"].CheckedState == CheckState.Checked;
            profile.BerichtMitDiagrammen = treeReportContent.Nodes[EnergieSparen.Strings.Diagramme].CheckedState == CheckState.Checked;
            profile.BerichtMitVdi4650 = treeReportContent.Nodes["VDI4650(JAZ nach VDI)"].CheckedState == CheckState.Checked;
            if (GeoTSol.Preferences.Options.GUISpracheTwoLetterCode.ToUpper() == EnergieSparen.Strings.deutsch)
            {
                profile.BerichtMitGEG = treeReportContent.Nodes["VDI4650(JAZ nach VDI)"].Nodes[EnergieSparen.Strings.geg_title].CheckedState == CheckState.Checked;
                profile.BerichtMitEWaermeGBaWu = treeReportContent.Nodes["VDI4650(JAZ nach VDI)"].Nodes[EnergieSparen.Strings.geg_gebaeudebestand_title].CheckedState == CheckState.Checked;
            }
        }

        /// <summary>
        /// &lt;&lt; siehe IProjektberichtPageView >>
        /// </summary>
        /// <param name="userGraphprofiles"></param>
        /// <param name="systemGraphprofiles"></param>
        public void CreateDiagrammGraphNodes(ProfilListe userGraphprofiles,
            ProfilListe systemGraphprofiles)
        {
            // Rebuilds the diagram children from scratch: enabled system profiles first, then all
            // user profiles, each using the profile name as both key and text.
            treeReportContent.Nodes[EnergieSparen.Strings.Diagramme].Nodes.Clear();
            foreach (Profil profil in systemGraphprofiles)
            {
                // Disabled system profiles get no node at all, while disabled user profiles get a
                // node that stays disabled.
                if (profil.Enabled)
                {
                    treeReportContent.Nodes[EnergieSparen.Strings.Diagramme].Nodes.Add(new UltraTreeNode(profil.Name, profil.Name));
                    // A new child can be changed only while the diagram parent is checked; for
                    // example, with the parent unchecked every new child starts disabled.
                    treeReportContent.Nodes[EnergieSparen.Strings.Diagramme].Nodes[profil.Name].Enabled = treeReportContent.Nodes[EnergieSparen.Strings.Diagramme].CheckedState == CheckState.Checked;
                }
            }

            foreach (Profil profil in userGraphprofiles)
            {
                treeReportContent.Nodes[EnergieSparen.Strings.Diagramme].Nodes.Add(new UltraTreeNode(profil.Name, profil.Name));
                // A user profile's node is enabled only if the profile is enabled and the diagram
                // parent is checked.
                treeReportContent.Nodes[EnergieSparen.Strings.Diagramme].Nodes[profil.Name].Enabled = profil.Enabled && treeReportContent.Nodes[EnergieSparen.Strings.Diagramme].CheckedState == CheckState.Checked;
            }

            treeReportContent.ExpandAll();
        }

        /// <summary>
        /// &lt;&lt; siehe IProjektberichtPageView >>
        /// </summary>
        /// <param name="userGraphprofiles"></param>
        /// <param name="systemGraphprofiles"></param>
        public void SetDiagrammGraphProfiles(ProfilListe userGraphprofiles, ProfilListe systemGraphprofiles)
        {
            // Only updates Enabled on existing nodes and adds none, so it expects the nodes built
            // by CreateDiagrammGraphNodes for the same profile lists.
            foreach (Profil profil in systemGraphprofiles)
            {
                if (profil.Enabled)
                {
                    // Inside this branch profil.Enabled is true, so the result follows only the
                    // check state of the diagram parent.
                    treeReportContent.Nodes[EnergieSparen.Strings.Diagramme].Nodes[profil.Name].Enabled = profil.Enabled && treeReportContent.Nodes[EnergieSparen.Strings.Diagramme].CheckedState == CheckState.Checked;
                }
            }

            // Each user profile is looked up by its name, so a user profile without a node from
            // CreateDiagrammGraphNodes is not handled here.
            foreach (Profil profil in userGraphprofiles)
            {
                treeReportContent.Nodes[EnergieSparen.Strings.Diagramme].Nodes[profil.Name].Enabled = profil.Enabled && treeReportContent.Nodes[EnergieSparen.Strings.Diagramme].CheckedState == CheckState.Checked;
            }

            treeReportContent.ExpandAll();
        }

        #endregion Interface IProjektberichtPage

        #region private Hilfsmethoden

        private void treeReportContent_AfterCheck(object sender, NodeEventArgs e)
        {
            // Reports a check change to the presenter only while EventsAllowed is true.
            if (EventsAllowed)
            {
                presenter.ReportContentChanged();
            }
        }

        private void buttonAddProfile_Click(object sender, EventArgs e)
        {
            // The presenter creates the profile and can fill the combo box again through
            // SetProfileNames.
            presenter.AddNewProfile();
        }

        /// <summary>
        /// Setzt die Namen der Profile für den Bericht in der Combobox
        /// </summary>
        /// <param name="names"></param>
        public void SetProfileNames(List<string> names, string selectedName)
        {
            // Clears and refills the list; the entry equal to selectedName is selected, and if
            // several are equal the last one wins.
            this.profiles.Items.Clear();
            foreach (var name in names)
            {
                var index = this.profiles.Items.Add(name);
                // If no name matches selectedName, no entry is selected by this loop.
                if (selectedName == name)
                {
                    this.profiles.SelectedIndex = index;
                }
            }
        }

        /// <summary>
        /// Setzt den Freischaltungsstatus und entsprechend die Sichtbarkeit
        /// der "Bericht-Exportieren-Buttons"
        /// </summary>
        /// <param name="testversion"></param>
        public void SetTestversion(bool testversion)
        {
            // In a test version the print, Word and PDF buttons stay disabled, so the report can
            // only be previewed.
            btPrint.Enabled = !testversion;
            btMSWord.Enabled = !testversion;
            btPDF.Enabled = !testversion;
        }

        /// <summary>
        /// Erstellt der Projektbericht
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void createAndShowReport_Click(object sender, EventArgs e)
        {
            // The presenter builds the report; the result comes back through ShowReport.
            presenter.CreateAndShowReport();
        }

        /// <summary>
        /// Löscht ein Profil für den Bericht
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void removeProfile_Click(object sender, EventArgs e)
        {
            presenter.RemoveProfile();
        }

        /// <summary>
        /// EventHandler bei einer Änderung der Profilauswahl im ProfilCombobox-Control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbProfile_SelectedValueChanged(object sender, EventArgs e)
        {
            if (EventsAllowed)
            {
                // Passes the box's current text rather than the selected item, so the presenter
                // sees exactly what is shown.
                presenter.ProfileChanged((string)profiles.Text);
            }
        }

        /// <summary>
        /// EventHandler bei Verlust der Focus des profile-Controls, prüft ob Profilname geändert wurde und Gültigkeit
        /// des neuen Namens
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbProfile_Leave(object sender, EventArgs e)
        {
            // Whatever text is in the box when it loses focus goes to RenameProfile; the presenter
            // compares it with the current name and checks it.
            var profile = (string)profiles.Text;
            presenter.RenameProfile(profile);
        }

        /// <summary>
        /// Setzt den Button zum Löschen des Profil-Projektberichts
        /// auf Enable / Disable
        /// </summary>
        /// <param name="enable"></param>
        public void RemoveProfileEnabel(bool enable)
        {
            // Lets the presenter decide whether the current profile can be deleted.
            buttonRemoveProfile.Enabled = enable;
        }

        /// <summary>
        /// Die Schaltfläche zum Aktualisieren der Vorschau wird aktiv geschaltet
        /// </summary>
        /// <param name="showHint"></param>
        public void ShowRefreshPreview(bool showHint)
        {
            // The same flag enables the refresh button and picks the group box caption: the "not
            // current" text when true, the plain preview text when false.
            refreshPreview.Enabled = showHint;
            if (showHint)
            {
                tlpPreview.Text = Deklarationen.Properties.Resources.RS_VorschauNichtAktuell;
            }
            else
            {
                tlpPreview.Text = Deklarationen.Properties.Resources.RS_Vorschau;
            }
        }

        /// <summary>
        /// Aktiviert den Export des Berichts im PDF-Format
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btPDF_Click(object sender, EventArgs e)
        {
            // Export to PDF is done entirely by the presenter.
            presenter.ExportPDF();
        }

        /// <summary>
        /// Aktiviert den Export des Berichts im docx-Format
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btMSWord_Click(object sender, EventArgs e)
        {
            // Export to docx is done entirely by the presenter.
            presenter.ExportDocx();
        }

        /// <summary>
        /// Druckt den Bericht
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btPrint_Click(object sender, EventArgs e)
        {
            // Printing is done entirely by the presenter.
            presenter.PrintReport();
        }

        private void cbRefreshPreview_CheckedChanged(object sender, EventArgs e)
        {
            // Also runs when SetRefreshCheckbox changes Checked, so the presenter then gets its
            // own value back.
            presenter.SetRefreshReport(cbRefreshPreview.Checked);
        }

        public void SetRefreshCheckbox(bool value)
        {
            // Setting a different value raises CheckedChanged and calls
            // presenter.SetRefreshReport.
            cbRefreshPreview.Checked = value;
        }

        private void flowLayoutPanel_Leave(object sender, EventArgs e)
        {
            // Runs when the mouse enters the preview group box: lblDatenaustausch is shown in a
            // large light gray font on a transparent background.
            lblDatenaustausch.ForeColor = Color.LightGray;
            lblDatenaustausch.BackColor = Color.Transparent;
            // A new Font object is created each time this handler runs.
            lblDatenaustausch.Font = new Font("Microsoft Sans Serif", 20, FontStyle.Regular);
            lblDatenaustausch.Visible = true;

            // After 2000 ms the continuation hides the label again; it may run off the UI thread,
            // so the change is marshalled back with Invoke, and each mouse entry starts its own
            // timer.
            Task.Delay(2000).ContinueWith(_ => this.Invoke(new MethodInvoker(() => lblDatenaustausch.Visible = false)));
        }

        #endregion private Hilfsmethoden
    }


}
