/*
 * Shows a summary of a project's model as flat rows in a multi-column UltraTree. UpdateContent
 * clears the tree and appends sections in a fixed order: plant, project data and heat pump, then
 * collector, boiler, photovoltaics and storage when the model flags them. Each row comes from a
 * helper that picks one of the column sets built in InitializeComponent, choosing a taller layout
 * when measured text is wide compared with the tree's client width. AlignColumnData resizes those
 * column sets on Load and Resize.
 */
using QuareTix.Common.UnitConversion;
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Deklarationen;
using QuareTix.GeoTSol.Models;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WpAnlageInfo = QuareTix.GeoTSol.Models.WpAnlageInfo;

namespace QuareTix.GeoTSol
{
    public class StatusPanelView : UserControl
    {
        /// <summary>
        /// The only child control; every row is added as a top-level node, so rows appear in
        /// insertion order.
        /// </summary>
        private UltraTree ult_project;
        private System.Data.DataSet dataSet1;
        private IContainer components;


        // Methods
        public StatusPanelView()
        {
            // Must run first because it creates ult_project, which the following lines
            // dereference.
            this.InitializeComponent();
            GuiConfigurator.ConfigureParentWithChildren(this);
            ult_project.Appearance.BackColor = Properties.Settings.Default.ColorOutputArea;
            ult_project.Override.NodeAppearance.BackColor = Properties.Settings.Default.ColorBack;
        }

        /// <summary>
        /// Rebuilds the whole tree from project.Model; every info object read below is dereferenced
        /// without a null check. BeginUpdate and EndUpdate bracket all node creation, so the rows
        /// are laid out once at the end.
        /// </summary>
        public void UpdateContent(Project project)
        {
            this.dataSet1 = new System.Data.DataSet();
            this.dataSet1.Tables.Add();
            this.ult_project.BeginUpdate();
            // Clearing first keeps repeated calls from stacking a second copy of every row.
            this.ult_project.Nodes.Clear();
            // Output buffers for the out-parameter form of GetGuiTextAndUnit, which fills a text
            // and a unit separately.
            string str;
            string str2;
            ProjektdatenInfo projektdatenInfo = project.Model.ProjektdatenInfo;
            WaermepumpeInfo wpInfo = project.Model.WaermepumpeInfo;
            WpAnlageInfo anlage = project.Model.WpAnlageInfo;
            KollektorInfo kollektorInfo = project.Model.KollektorInfo;
            KollektorkreisInfo kollektorkreisInfo = project.Model.KollektorkreisInfo;
            KesselInfo kessel = project.Model.KesselInfo;
            WaermequelleInfo quelle = project.Model.WaermequelleInfo;
            Speicher speicherListe = project.Model.Speicher;

            PhotovoltaikInfo pvInfo = project.Model.PhotovoltaikInfo;

            //Anlagentyp
            this.CreateHeader(Deklarationen.Properties.Resources.RS_Anlage);
            // Joins the short designation and the name with a dash, e.g. "A – B".
            this.CreateGroupCaption(anlage.Kurzbezeichnung + " – " + anlage.Name);
            // The picture depends on plant ID, heat-source type and whether photovoltaics are
            // present.
            this.CreateAnlagenImage(AnlagenImageBuilder.Bitmap(anlage.ID, quelle.QuellenTyp, AnlagenImageStatus.Normal, pvInfo.HasPhotovoltaics, false));
            this.CreateTextLine(Deklarationen.Properties.Resources.RS_Waermequelle.Dp(), quelle.QuellenTyp.Localized());

            //Projektdaten
            this.CreateHeader(Deklarationen.Properties.Resources.RS_Projektdaten);
            this.CreateTextLine(Deklarationen.Properties.Resources.RS_AngebotsnummerDp, projektdatenInfo.Werte.Angebotsnummer);
            this.CreateTextLine(Deklarationen.Properties.Resources.RS_Kunde.Dp(), projektdatenInfo.Werte.Kundenname);
            this.CreateTextLine(Deklarationen.Properties.Resources.RS_Klimadaten.Dp(), project.Model.MeteoInfo.Werte.Standort);
            //Wärmepumpe
            this.CreateHeader(Deklarationen.Properties.Resources.RS_Waermepumpe);
            this.CreateTextLine(Deklarationen.Properties.Resources.RS_HerstellerDP, wpInfo.WpWerte.Hersteller);
            this.CreateTextLine(Deklarationen.Properties.Resources.RS_Produkt.Dp(), wpInfo.WpWerte.Name);
            wpInfo.Nennheizleistung.GetGuiTextAndUnit(out str, out str2);
            // Text and unit are rejoined with one space, e.g. "8,5" and "kW" give "8,5 kW".
            this.CreateTextLine(Deklarationen.Properties.Resources.RS_WaermepumpeNennheizleistung.Dp(), str + " " + str2);
            this.CreateTextLine(Deklarationen.Properties.Resources.RS_WaermepumpeBetriebsweise.Dp(), anlage.Werte.Betriebsweise.Localized());
            // The bracketed suffix is appended only when the medium is air and the heat source is
            // AbluftWpLuft; in every other case nothing is added.
            this.CreateTextLine(Deklarationen.Properties.Resources.RS_Medium.Dp(), wpInfo.MediumText +
                                                                        ((wpInfo.Medium == WpMedienTyp.Luft) &&
                                                                         (quelle.QuellenTyp == WaermequellenTyp.AbluftWpLuft) ? 
                                                                         " " + Deklarationen.Properties.Resources.RS_MitZwischenkreisInKlammern
                                                                            : String.Empty));


            //Kollektorkreislauf
            if (anlage.HasCollector)
            {
                this.CreateHeader(Deklarationen.Properties.Resources.RS_Solarkreis);
                this.CreateTextLine(Deklarationen.Properties.Resources.RS_HerstellerDP, kollektorInfo.Werte.Hersteller);
                this.CreateTextLine(Deklarationen.Properties.Resources.RS_Produkt.Dp(), kollektorInfo.Werte.Name);
                double bf_single_collector = kollektorInfo.Werte.Bruttoflaeche;

                int anzahl = kollektorkreisInfo.Werte.Anzahl;
                // Total gross area is the single collector's gross area times the collector count,
                // e.g. 2.5 × 4 = 10. UnitConvert then formats it with two decimal places in the
                // current culture.
                this.CreateTextLine(Deklarationen.Properties.Resources.RS_Gesamtbruttoflaeche.Dp(), UnitConvert.ToUserValueAndUnitWithDecimalPlaces(bf_single_collector * anzahl, Quantity.Flaeche, 2, System.Globalization.CultureInfo.CurrentCulture));
            }

            if (anlage.HasBoiler)
            {
                this.CreateHeader(Deklarationen.Properties.Resources.RS_Kessel);
                this.CreateTextLine(Deklarationen.Properties.Resources.RS_HerstellerDP, kessel.Werte.Hersteller);
                this.CreateTextLine(Deklarationen.Properties.Resources.RS_Produkt.Dp(), kessel.Werte.Name);
                this.CreateTextLine(Deklarationen.Properties.Resources.RS_Nennleistung.Dp(), kessel.Nennleistung.GetGuiTextAndUnit());
            }

            if (pvInfo.HasPhotovoltaics)
            {
                this.CreateHeader(Deklarationen.Properties.Resources.RS_Photovoltaikanlage);
                // Shown with one decimal place; unlike the area line, no culture argument is
                // passed here.
                this.CreateTextLine(Deklarationen.Properties.Resources.RS_Leistung.Dp(), UnitConvert.ToUserValueAndUnitWithDecimalPlaces(pvInfo.Anlagenleistung, Quantity.ElektrischeLeistung, 1));
            }

            //Speicher
            if (anlage.HasSpeicher)
            {
                // Each storage entry gets its own header, labelled with its localized product
                // class, followed by three detail rows.
                int speicherListeCount = speicherListe.Count;
                for (int i = 0; i < speicherListeCount; i++)
                {
                    SpeicherInfo speicherInfo = speicherListe.SpeicherListe[i];
                        this.CreateHeader(speicherInfo.Werte.ProductClass.Localized());
                        this.CreateTextLine(Deklarationen.Properties.Resources.RS_HerstellerDP, speicherInfo.Werte.Hersteller);
                        this.CreateTextLine(Deklarationen.Properties.Resources.RS_Produkt.Dp(), speicherInfo.Werte.Name);
                        this.CreateTextLine(Deklarationen.Properties.Resources.RS_SpeicherVolumen.Dp(), speicherInfo.Volumen.GetGuiTextAndUnit());
                }
            }
            // Expanding before EndUpdate means the tree is painted once, already fully open.
            this.ult_project.ExpandAll();
            this.ult_project.EndUpdate();
        }

        /// <summary>
        /// Sets preferred cell sizes from the current width: single-column sets get FieldWidth, and
        /// two-column sets get half each. Heights are multiples of one text row, Font.Height + 3.
        /// For example, with Font.Height 13 and client width 301, a row is 16 px high,
        /// HeaderCaption is 32 and HeaderCaptionMulvalent is 48. The two half-columns are 150 px
        /// each, and Grafik stays 120 high. Separator is not resized.
        /// </summary>
        private void AlignColumnData()
        {
            ult_project.ColumnSettings.ColumnSets["Grafik"].Columns[0].LayoutInfo.PreferredCellSize = new Size(FieldWidth(), 120);
            ult_project.ColumnSettings.ColumnSets["IHeader"].Columns[0].LayoutInfo.PreferredCellSize = new Size(FieldWidth(), this.Font.Height + 3);
            ult_project.ColumnSettings.ColumnSets["TextLine"].Columns[0].LayoutInfo.PreferredCellSize = new Size(FieldWidth(), this.Font.Height + 3);
            ult_project.ColumnSettings.ColumnSets["HeaderCaption"].Columns[0].LayoutInfo.PreferredCellSize = new Size(FieldWidth(), 2 * (this.Font.Height + 3));
            ult_project.ColumnSettings.ColumnSets["HeaderCaptionMulvalent"].Columns[0].LayoutInfo.PreferredCellSize = new Size(FieldWidth(), 3 * (this.Font.Height + 3));

            ult_project.ColumnSettings.ColumnSets["TextLineDouble"].Columns[0].LayoutInfo.PreferredCellSize = new Size(FieldWidth() / 2, this.Font.Height + 3);
            ult_project.ColumnSettings.ColumnSets["TextLineDouble"].Columns[1].LayoutInfo.PreferredCellSize = new Size(FieldWidth() / 2, this.Font.Height + 3);
            ult_project.ColumnSettings.ColumnSets["TextLineMulvalent"].Columns[0].LayoutInfo.PreferredCellSize = new Size(FieldWidth() / 2, 2 * (this.Font.Height + 3));
            ult_project.ColumnSettings.ColumnSets["TextLineMulvalent"].Columns[1].LayoutInfo.PreferredCellSize = new Size(FieldWidth() / 2, 2 * (this.Font.Height + 3));

        }

        private int FieldWidth()
        {
            // One pixel narrower than the tree's client area.
            return ult_project.ClientSize.Width - 1;
        }

        /// <summary>
        /// Picks the caption layout by measured pixel width. Text wider than FieldWidth/2.2 gets
        /// the three-row-high set, e.g. over 100 px when FieldWidth is 220. Short text uses the
        /// single-line TextLine set.
        /// </summary>
        private void CreateGroupCaption(string text)
        {
            UltraTreeNode pTreeNode = ult_project.Nodes.Add();
            if (StringWidth(text) > FieldWidth() / 2.2)
            {
                pTreeNode.Override.ColumnSet = ult_project.ColumnSettings.ColumnSets["HeaderCaptionMulvalent"];
            }
            else if (StringWidth(text) > FieldWidth() / 1.2)
            {
                pTreeNode.Override.ColumnSet = ult_project.ColumnSettings.ColumnSets["HeaderCaption"];
            }
            else
            {
                pTreeNode.Override.ColumnSet = ult_project.ColumnSettings.ColumnSets["TextLine"];
            }
            pTreeNode.Cells[0].Value = text;
        }

        /// <summary>
        /// Section headers are bold, use the group-caption color and have 3 px spacing above them.
        /// </summary>
        private void CreateHeader(string text)
        {
            UltraTreeNode pTreeNode = ult_project.Nodes.Add();
            pTreeNode.Override.ColumnSet = ult_project.ColumnSettings.ColumnSets["IHeader"];
            pTreeNode.Override.NodeSpacingBefore = 3;
            pTreeNode.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
            pTreeNode.Override.NodeAppearance.ForeColor = Properties.Settings.Default.ColorGrpCaption;
            pTreeNode.Cells[0].Value = text;
        }

        private void CreateAnlagenImage(Bitmap bitmap)
        {
            UltraTreeNode pTreeNode = ult_project.Nodes.Add();
            // Crops 20 px from the top and 20 px from the bottom at full width. For example, a
            // 300×200 bitmap yields a 300×160 image taken from y = 20. The node's ImageSize
            // follows the cropped size.
            Bitmap bmptr = bitmap.Clone(new Rectangle(0, 20, bitmap.Width , bitmap.Height - 20 - 20), bitmap.PixelFormat);
            pTreeNode.Override.ColumnSet = ult_project.ColumnSettings.ColumnSets["Grafik"];
            pTreeNode.Override.NodeAppearance.BackColor = Properties.Settings.Default.ColorBack;
            pTreeNode.Override.ImageSize = bmptr.Size;
            pTreeNode.Cells[0].Appearance.Image = bmptr;
        }

        /// <summary>
        /// Measures with the control's Font on a fresh Graphics that is disposed after each call.
        /// The float width is truncated to int.
        /// </summary>
        private int StringWidth(string text)
        {
            int result;
            using (var g = CreateGraphics())
            {
                result = (int)g.MeasureString(text, this.Font).Width;
            }
            return result;
        }

        /// <summary>
        /// If either the label or the value is wider than FieldWidth/2.3, the row uses the
        /// double-height two-column set; e.g. with FieldWidth 230 the limit is 100 px. Otherwise it
        /// uses the single-height one. Both sets have two columns, so Cells[1] exists in either
        /// case.
        /// </summary>
        private void CreateTextLine(string text, string value)
        {
            UltraTreeNode pTreeNode = ult_project.Nodes.Add();
            if (StringWidth(text) > FieldWidth() / 2.3 ||
                StringWidth(value) > FieldWidth() / 2.3)
            {
                pTreeNode.Override.ColumnSet = ult_project.ColumnSettings.ColumnSets["TextLineMulvalent"];
            }
            else
            {
                pTreeNode.Override.ColumnSet = ult_project.ColumnSettings.ColumnSets["TextLineDouble"];
            }
            pTreeNode.Cells[0].Value = text;
            pTreeNode.Cells[1].Value = value;
        }



        /// <summary>
        /// Wired to Load, so the first column sizing happens once the control has its real size.
        /// </summary>
        private void OnColorOutputAreaSelected(object sender, EventArgs e)
        {
            this.BackColor = Properties.Settings.Default.ColorOutputArea;
            this.AlignColumnData();
        }

        /// <summary>
        /// Wired to Resize. Only cell sizes are updated here; the column set each existing row
        /// chose from text width stays until the next UpdateContent.
        /// </summary>
        private void OnTableChanged(object sender, EventArgs e)
        {
            this.AlignColumnData();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called from Dispose(), not from a
            // finalizer, and only if one was created.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds eight column sets keyed Grafik, IHeader, TextLine, HeaderCaption,
        /// HeaderCaptionMulvalent, TextLineMulvalent, TextLineDouble and Separator. The helpers and
        /// AlignColumnData look these up by key string and address columns by position, so renaming
        /// a key or reordering columns here must be matched there. The tree allows no copy, cut,
        /// delete, paste, sorting or expansion indicators. Load and Resize are wired at the end.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StatusPanelView));
            UltraTreeColumnSet ultraTreeColumnSet1 = new UltraTreeColumnSet();
            UltraTreeNodeColumn nodeColumn1 = new UltraTreeNodeColumn();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            UltraTreeColumnSet ultraTreeColumnSet2 = new UltraTreeColumnSet();
            UltraTreeNodeColumn ultraTreeNodeColumn1 = new UltraTreeNodeColumn();
            UltraTreeColumnSet ultraTreeColumnSet3 = new UltraTreeColumnSet();
            UltraTreeNodeColumn ultraTreeNodeColumn2 = new UltraTreeNodeColumn();
            UltraTreeColumnSet ultraTreeColumnSet4 = new UltraTreeColumnSet();
            UltraTreeNodeColumn nodeColumn2 = new UltraTreeNodeColumn();
            UltraTreeColumnSet ultraTreeColumnSet5 = new UltraTreeColumnSet();
            UltraTreeNodeColumn nodeColumn3 = new UltraTreeNodeColumn();
            UltraTreeColumnSet ultraTreeColumnSet6 = new UltraTreeColumnSet();
            UltraTreeNodeColumn nodeColumn4 = new UltraTreeNodeColumn();
            UltraTreeNodeColumn nodeColumn5 = new UltraTreeNodeColumn();
            UltraTreeColumnSet ultraTreeColumnSet7 = new UltraTreeColumnSet();
            UltraTreeNodeColumn nodeColumn6 = new UltraTreeNodeColumn();
            UltraTreeNodeColumn nodeColumn7 = new UltraTreeNodeColumn();
            UltraTreeColumnSet ultraTreeColumnSet8 = new UltraTreeColumnSet();
            UltraTreeNodeColumn nodeColumn8 = new UltraTreeNodeColumn();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTree.Override nodeOverride1 = new Infragistics.Win.UltraWinTree.Override();
            ult_project = new UltraTree();
            ((System.ComponentModel.ISupportInitialize)(ult_project)).BeginInit();
            this.SuspendLayout();
            // 
            // ult_project
            // 
            this.ult_project.AllowAutoDragScrolling = false;
            this.ult_project.AllowKeyboardSearch = false;
            resources.ApplyResources(this.ult_project, "ult_project");
            this.ult_project.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.ult_project.ColumnSettings.BorderStyleColumnHeader = Infragistics.Win.UIElementBorderStyle.None;
            this.ult_project.ColumnSettings.CellWrapText = DefaultableBoolean.True;
            ultraTreeColumnSet1.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            ultraTreeColumnSet1.ColumnAutoSizeMode = Infragistics.Win.UltraWinTree.ColumnAutoSizeMode.None;
            nodeColumn1.AutoSizeMode = Infragistics.Win.UltraWinTree.ColumnAutoSizeMode.AllNodes;
            nodeColumn1.CanShowExpansionIndicator = Infragistics.Win.DefaultableBoolean.False;
            appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance1.ImageVAlign = Infragistics.Win.VAlign.Top;
            resources.ApplyResources(appearance1, "appearance1");
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            appearance1.ForceApplyResources = "";
            nodeColumn1.CellAppearance = appearance1;
            nodeColumn1.Key = "Column1";
            nodeColumn1.LayoutInfo.LabelPosition = Infragistics.Win.UltraWinTree.NodeLayoutLabelPosition.None;
            nodeColumn1.LayoutInfo.PreferredCellSize = new System.Drawing.Size(240, 200);
            nodeColumn1.LayoutInfo.SpanX = 1;
            nodeColumn1.LayoutInfo.SpanY = 1;
            nodeColumn1.ShowSortIndicators = Infragistics.Win.DefaultableBoolean.False;
            nodeColumn1.TipStyleCell = Infragistics.Win.UltraWinTree.TipStyleCell.Hide;
            ultraTreeColumnSet1.Columns.Add(nodeColumn1);
            ultraTreeColumnSet1.Key = "Grafik";
            ultraTreeColumnSet1.LabelPosition = Infragistics.Win.UltraWinTree.NodeLayoutLabelPosition.None;
            ultraTreeColumnSet1.ShowSortIndicators = Infragistics.Win.DefaultableBoolean.False;
            ultraTreeColumnSet2.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            ultraTreeColumnSet2.CellWrapText = DefaultableBoolean.False;
            ultraTreeColumnSet2.ColumnAutoSizeMode = Infragistics.Win.UltraWinTree.ColumnAutoSizeMode.None;
            ultraTreeNodeColumn1.Key = "Column1";
            ultraTreeColumnSet2.Columns.Add(ultraTreeNodeColumn1);
            ultraTreeColumnSet2.Key = "IHeader";
            ultraTreeColumnSet2.LabelPosition = Infragistics.Win.UltraWinTree.NodeLayoutLabelPosition.None;
            ultraTreeColumnSet3.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            ultraTreeColumnSet3.ColumnAutoSizeMode = Infragistics.Win.UltraWinTree.ColumnAutoSizeMode.AllNodes;
            ultraTreeNodeColumn2.Key = "Column1";
            ultraTreeColumnSet3.Columns.Add(ultraTreeNodeColumn2);
            ultraTreeColumnSet3.Key = "TextLine";
            ultraTreeColumnSet3.LabelPosition = Infragistics.Win.UltraWinTree.NodeLayoutLabelPosition.None;
            ultraTreeColumnSet4.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            ultraTreeColumnSet4.ColumnAutoSizeMode = Infragistics.Win.UltraWinTree.ColumnAutoSizeMode.AllNodes;
            nodeColumn2.Key = "Column1";
            ultraTreeColumnSet4.Columns.Add(nodeColumn2);
            ultraTreeColumnSet4.Key = "HeaderCaption";
            ultraTreeColumnSet4.LabelPosition = Infragistics.Win.UltraWinTree.NodeLayoutLabelPosition.None;
            ultraTreeColumnSet5.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            ultraTreeColumnSet5.ColumnAutoSizeMode = Infragistics.Win.UltraWinTree.ColumnAutoSizeMode.AllNodes;
            nodeColumn3.Key = "Column1";
            nodeColumn3.LayoutInfo.SpanY = 3;
            ultraTreeColumnSet5.Columns.Add(nodeColumn3);
            ultraTreeColumnSet5.Key = "HeaderCaptionMulvalent";
            ultraTreeColumnSet5.LabelPosition = Infragistics.Win.UltraWinTree.NodeLayoutLabelPosition.None;
            ultraTreeColumnSet6.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            nodeColumn4.Key = "Column1";
            nodeColumn5.Key = "Column2";
            ultraTreeColumnSet6.Columns.Add(nodeColumn4);
            ultraTreeColumnSet6.Columns.Add(nodeColumn5);
            ultraTreeColumnSet6.Key = "TextLineMulvalent";
            ultraTreeColumnSet6.LabelPosition = Infragistics.Win.UltraWinTree.NodeLayoutLabelPosition.None;
            ultraTreeColumnSet7.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            nodeColumn6.Key = "Column1";
            nodeColumn7.Key = "Column2";
            ultraTreeColumnSet7.Columns.Add(nodeColumn6);
            ultraTreeColumnSet7.Columns.Add(nodeColumn7);
            ultraTreeColumnSet7.Key = "TextLineDouble";
            ultraTreeColumnSet7.LabelPosition = Infragistics.Win.UltraWinTree.NodeLayoutLabelPosition.None;
            ultraTreeColumnSet8.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            appearance2.TextTrimming = Infragistics.Win.TextTrimming.None;
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            resources.ApplyResources(appearance2, "appearance2");
            appearance2.ForceApplyResources = "";
            nodeColumn8.CellAppearance = appearance2;
            nodeColumn8.CellWrapText = DefaultableBoolean.True;
            nodeColumn8.Key = "Column1";
            ultraTreeColumnSet8.Columns.Add(nodeColumn8);
            ultraTreeColumnSet8.Key = "Separator";
            ultraTreeColumnSet8.LabelPosition = Infragistics.Win.UltraWinTree.NodeLayoutLabelPosition.None;
            this.ult_project.ColumnSettings.ColumnSets.Add(ultraTreeColumnSet1);
            this.ult_project.ColumnSettings.ColumnSets.Add(ultraTreeColumnSet2);
            this.ult_project.ColumnSettings.ColumnSets.Add(ultraTreeColumnSet3);
            this.ult_project.ColumnSettings.ColumnSets.Add(ultraTreeColumnSet4);
            this.ult_project.ColumnSettings.ColumnSets.Add(ultraTreeColumnSet5);
            this.ult_project.ColumnSettings.ColumnSets.Add(ultraTreeColumnSet6);
            this.ult_project.ColumnSettings.ColumnSets.Add(ultraTreeColumnSet7);
            this.ult_project.ColumnSettings.ColumnSets.Add(ultraTreeColumnSet8);
            this.ult_project.ColumnSettings.LabelPosition = Infragistics.Win.UltraWinTree.NodeLayoutLabelPosition.None;
            this.ult_project.DrawsFocusRect = Infragistics.Win.DefaultableBoolean.False;
            this.ult_project.Name = "ult_project";
            this.ult_project.NodeConnectorStyle = Infragistics.Win.UltraWinTree.NodeConnectorStyle.None;
            nodeOverride1.AllowAutoDragExpand = Infragistics.Win.UltraWinTree.AllowAutoDragExpand.ExpandOnDragHoverWhenExpansionIndicatorVisible;
            nodeOverride1.AllowCopy = Infragistics.Win.DefaultableBoolean.False;
            nodeOverride1.AllowCut = Infragistics.Win.DefaultableBoolean.False;
            nodeOverride1.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            nodeOverride1.AllowPaste = Infragistics.Win.DefaultableBoolean.False;
            nodeOverride1.BorderStyleNode = Infragistics.Win.UIElementBorderStyle.None;
            nodeOverride1.HotTracking = Infragistics.Win.DefaultableBoolean.False;
            nodeOverride1.NodeDoubleClickAction = Infragistics.Win.UltraWinTree.NodeDoubleClickAction.None;
            nodeOverride1.SelectionType = Infragistics.Win.UltraWinTree.SelectType.ExtendedAutoDrag;
            nodeOverride1.ShowExpansionIndicator = Infragistics.Win.UltraWinTree.ShowExpansionIndicator.Never;
            nodeOverride1.Sort = Infragistics.Win.UltraWinTree.SortType.None;
            this.ult_project.Override = nodeOverride1;
            this.ult_project.Scrollable = Infragistics.Win.UltraWinTree.Scrollbar.Vertical;
            this.ult_project.ShowLines = false;
            this.ult_project.ShowRootLines = false;
            this.ult_project.TabStop = false;
            this.ult_project.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.ult_project.ViewStyle = Infragistics.Win.UltraWinTree.ViewStyle.MultiColumnTree;
            // 
            // StatusPanelView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ult_project);
            this.Name = "StatusPanelView";
            this.Load += new System.EventHandler(this.OnColorOutputAreaSelected);
            this.Resize += new System.EventHandler(this.OnTableChanged);
            ((System.ComponentModel.ISupportInitialize)(this.ult_project)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
