/*
 * Applies one look to WinForms and Infragistics controls: shared fonts, colours taken from
 * Settings.Default, and border styles. The font properties create their Font on first access and
 * keep it in a static field, so every caller gets the same instance. ConfigureParentWithChildren,
 * or the UseInfragisticsStyling extension, colours the root control and then hands each child to
 * ConfigureControl. ConfigureControl applies every type rule that matches and then recurses depth
 * first, so it must run after the controls exist, for example after InitializeComponent.
 * SetVisibleErrorState switches single editors between their normal look and OrangeRed, and
 * SetComboboxWidth widens a ComboBox drop-down to fit its longest string item.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.FormattedLinkLabel;
using System.Drawing;
using Infragistics.Win.UltraWinGrid;

using QuareTix.GeoTSol.Properties;

namespace QuareTix.GeoTSol {
    /// <summary>
    /// Übernimmt die Konfiguration der GUI.
    /// </summary>
    public static class GuiConfigurator {
        /// <summary>
        /// VES Standard-Schriftart.
        /// </summary>
        private static Font vESFont;
        /// <summary>
        /// Built from VESFont, so it shares that font's family and its size of 9.
        /// </summary>
        private static Font boldFont;
        private static Font errorFont;
        private static Font bigFont;

        /// <summary>
        /// VES-Standardschriftart.
        /// </summary>
        public static Font VESFont {
            get {
                // The font is created on the first read and kept in the static field, so every
                // later read returns this same instance for the life of the process.
                if (vESFont == null) vESFont = new Font("Lucida Console", 9);
                return vESFont;
            }
        }
        /// <summary>
        /// Fettgedruckte VES-Schriftart.
        /// </summary>
        public static Font BoldFont {
            get {
                // The Font(Font, FontStyle) constructor copies family and size from VESFont, so
                // reading BoldFont also creates VESFont if it does not exist yet.
                if (boldFont == null) boldFont = new Font(VESFont, FontStyle.Bold);
                return boldFont;
            }
        }
        /// <summary>
        /// Kursiv gesetzte VES-Schriftart.
        /// </summary>
        public static Font ErrorFont {
            get {
                // Italic variant of VESFont, with the same family and size of 9.
                if (errorFont == null) errorFont = new Font(VESFont, FontStyle.Italic);
                return errorFont;
            }
        }

        /// <summary>
        /// Große VES-Schrift.
        /// </summary>
        public static Font BigFont {
            get {
                // Does not go through VESFont; the family name is repeated here with size 14 and
                // bold style.
                if (bigFont == null) bigFont = new Font("Lucida Console", 14, FontStyle.Bold);
                return bigFont;
            }
        }

        /// <summary>
        /// Setzt ein Control für eine sichtbare Fehlereingabe. 
        /// In Abhängigkeit des Types wird das Erscheinungsbild entsprechend angepasst.
        /// </summary>
        /// <param name="control">Control, welches in den Fehlerzustand gesetzt werden soll.</param>
        /// <param name="isValid">Eingabe ist gültig.</param>
        public static void SetVisibleErrorState(Control control, bool isValid) {
            // The type checks are separate ifs, not else-ifs, so each matching block runs. A
            // control of any other type is left unchanged. For editors, isValid = true restores
            // the FixedDarkInset border that ConfigureControl also sets.
            if (control is UltraTextEditor) {
                var tmp = control as UltraTextEditor;
                ((control as UltraTextEditor)).BorderStyle = isValid ? Infragistics.Win.UIElementBorderStyle.FixedDarkInset : Infragistics.Win.UIElementBorderStyle.FixedSolid;
                tmp.Appearance.BorderColor = isValid ? Settings.Default.ColorTxtBorder : Color.OrangeRed;
            }
            // Same switch as the text editor: a FixedSolid OrangeRed border for invalid input, and
            // FixedDarkInset with ColorTxtBorder for valid input.
            if (control is UltraDateTimeEditor) {
                var tmp = control as UltraDateTimeEditor;
                (control as UltraDateTimeEditor).BorderStyle = isValid ? Infragistics.Win.UIElementBorderStyle.FixedDarkInset : Infragistics.Win.UIElementBorderStyle.FixedSolid;
                tmp.Appearance.BorderColor = isValid ? Settings.Default.ColorTxtBorder : Color.OrangeRed;
            }
            // Numeric editors use the same pair of border styles and colours as text editors.
            if (control is UltraNumericEditor) {
                var tmp = control as UltraNumericEditor;
                (control as UltraNumericEditor).BorderStyle = isValid ? Infragistics.Win.UIElementBorderStyle.FixedDarkInset : Infragistics.Win.UIElementBorderStyle.FixedSolid;
                tmp.Appearance.BorderColor = isValid ? Settings.Default.ColorTxtBorder : Color.OrangeRed;
            }
            // For valid input, new Color() is Color.Empty, so the label loses the ColorContent
            // that ConfigureControl gave it and takes its foreground from its parent again.
            if (control is Label) {
                (control as Label).ForeColor = isValid ? new Color()  : Color.OrangeRed;
            }
            // Group boxes have no border style switch; only the content border and the caption
            // colour turn OrangeRed.
            if (control is UltraGroupBox) {
                var tmp = control as UltraGroupBox;
                (control as UltraGroupBox).ContentAreaAppearance.BorderColor = isValid ? Settings.Default.ColorGrpBorder : Color.OrangeRed;
                tmp.HeaderAppearance.ForeColor = isValid ? Settings.Default.ColorGrpCaption : Color.OrangeRed;
            }
            // Combo editors follow the same border rule as the other editors.
            if (control is UltraComboEditor) {
                var tmp = control as UltraComboEditor;
                (control as UltraComboEditor).BorderStyle = isValid ? Infragistics.Win.UIElementBorderStyle.FixedDarkInset : Infragistics.Win.UIElementBorderStyle.FixedSolid;
                tmp.Appearance.BorderColor = isValid ? Settings.Default.ColorTxtBorder : Color.OrangeRed;
            }
        }

        /// <summary>
        /// Konfiguriert das Formular und alle seine Child-Controls einheitlich anhand der von uns definierten Konstanten.
        /// Sinnvoll ist es nach dem InitializeComponent.
        /// Es wird eine einzige Schriftart bevorzugt, die überall verwendet wird.
        /// Alle Farben haben Konstanten -> macht es einfach, das Programm zu reskinnen
        /// </summary>
        /// <param name="control">Das als Parent zu konfigurierende Child-Control.</param>
        public static void ConfigureParentWithChildren(Control control) {
            // Uses ColorInputArea from the settings as the default background for the root.
            ConfigureParentWithChildren(control, Settings.Default.ColorInputArea);
        }

        /// <summary>
        /// Extension form of ConfigureParentWithChildren for a view styling itself.
        /// </summary>
        public static void UseInfragisticsStyling(this Control control) {
            // Because it is an extension method, a view can call this.UseInfragisticsStyling() on
            // itself.
            ConfigureParentWithChildren(control);
        }

        /// <summary>
        /// Konfiguriert das Formular und alle seine Child-Controls einheitlich anhand der von uns definierten Konstanten.
        /// Sinnvoll ist es nach dem InitializeComponent.
        /// </summary>
        /// <param name="control">Das als Parent zu konfigurierende Child-Control.</param>
        /// <param name="backColor">Hintergrundfarbe</param>
        public static void ConfigureParentWithChildren(Control control, Color backColor) {

            // Sets the root first, because several child rules copy Parent.BackColor and would
            // otherwise pick up the old colour.
            control.BackColor = backColor;
            // Only a Form gets its icon and taskbar entry hidden; other roots are only recoloured.
            if (control is Form) {
                (control as Form).ShowIcon = false;
                (control as Form).ShowInTaskbar = false;
            }

            // The root itself never goes through ConfigureControl, so a root that is, for example,
            // a Panel or UltraGroupBox keeps its own type styling. Controls added after this call
            // are not styled.
            foreach (Control c in control.Controls) {
                ConfigureControl(c);
            }
        }

        /// <summary>
        /// Helper-Funktion.
        /// </summary>
        /// <param name="c">Zu konfigurierendes Control</param>
        private static void ConfigureControl(Control c) {
            // Only the font name and size in points are copied into FontData; the style of VESFont
            // is not applied.
            if (c is UltraFormattedLinkLabel) {
                var tmp = c as UltraFormattedLinkLabel;
                tmp.Appearance.FontData.Name = VESFont.Name;
                tmp.Appearance.FontData.SizeInPoints = VESFont.SizeInPoints;
            }

            //Controls

            if (c is UltraButton) {
                // Each rule below uses the object's runtime type, so a control that is several of
                // the tested types gets every matching block, in source order.
                var tmp = c as UltraButton;
                tmp.Cursor = Cursors.Hand;
                tmp.Font = VESFont;
                tmp.ForeColor = Color.Black;
                tmp.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
                tmp.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
                // Parent is never null here, because c was reached through its parent's Controls
                // collection. Both gradient colours equal the parent colour, so the button blends
                // into its background.
                tmp.Appearance.BackColor = tmp.Parent.BackColor;
                tmp.Appearance.BackColor2 = tmp.Parent.BackColor;
                tmp.Appearance.BorderColor = Settings.Default.ColorGrpBorder;
                tmp.HotTrackAppearance.BackColor = Settings.Default.ColorSplitt;
                tmp.PressedAppearance.BackColor = tmp.Parent.BackColor;
                tmp.PressedAppearance.BorderColor = Settings.Default.ColorHeaderText;
                // Fixed height of 25 pixels, applied after the font change.
                tmp.Height = 25;
            }
            // Plain ComboBox only gets the font. SetComboboxWidth measures items with combo.Font,
            // so the result depends on this font.
            if (c is ComboBox) {
                (c as ComboBox).Font = VESFont;
            }
            // ContextMenuStrip derives from ToolStrip, so the ToolStrip rule further down also
            // gives it ColorLightGray.
            if (c is ContextMenuStrip) {
                (c as ContextMenuStrip).Font = VESFont;
            }
            // Borders are removed and a fixed header height of 40 is set. The gray values used
            // below also appear as the grid line colour.
            if (c is DataGridView) {
                (c as DataGridView).BorderStyle = System.Windows.Forms.BorderStyle.None;
                (c as DataGridView).ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
                (c as DataGridView).RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
                (c as DataGridView).ColumnHeadersHeight = 40;
                (c as DataGridView).BackgroundColor = Settings.Default.ColorInputArea;
                (c as DataGridView).CellBorderStyle = DataGridViewCellBorderStyle.Single;
                (c as DataGridView).GridColor = Color.FromArgb(220, 220, 220);

                var tmp = (c as DataGridView);                
                // Even rows keep the default white and odd rows are a light gray. Both row kinds
                // use ColorSelectionBlue with black text when selected, so selection looks the
                // same on every row.
                tmp.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(240, 240, 240);
                tmp.DefaultCellStyle.SelectionBackColor = Settings.Default.ColorSelectionBlue;
                tmp.DefaultCellStyle.SelectionForeColor = Color.Black;
                tmp.AlternatingRowsDefaultCellStyle.SelectionBackColor = Settings.Default.ColorSelectionBlue;
                tmp.AlternatingRowsDefaultCellStyle.SelectionForeColor = Color.Black;

                // Spaltenköpfe
                tmp.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(220, 220, 220);
                tmp.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;

                // Zeilenköpfe
                tmp.RowHeadersDefaultCellStyle.BackColor = Settings.Default.ColorInputArea;
                tmp.RowHeadersDefaultCellStyle.ForeColor = Color.Black;

                // When header visual styles are enabled, WinForms draws headers with the system
                // theme and ignores the header cell style colours set above.
                tmp.EnableHeadersVisualStyles = false;
                tmp.Font = VESFont;
            }
            if (c is UltraGroupBox) {
                var tmp = c as UltraGroupBox;
                // Bold caption font. The font and background are each set twice in this block.
                tmp.Font = BoldFont;
                tmp.ForeColor = Settings.Default.ColorGrpCaption;
                // The background is copied from the parent, so the group box takes on whatever
                // colour its container was just given.
                tmp.BackColor = c.Parent.BackColor;
                tmp.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
                tmp.Font = BoldFont;
                tmp.BackColor = c.Parent.BackColor; //solution for Appearance Backcolor which do not change in grouptitle??? Can not set back to form-color with A.resetBackcolor
                tmp.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded3;
                tmp.ContentAreaAppearance.BorderColor = Settings.Default.ColorGrpBorder;
                tmp.HeaderAppearance.ForeColor = Settings.Default.ColorGrpCaption;
            }
            // Height is fixed to 19 and the background follows the parent.
            if (c is CheckBox) {
                var tmp = c as System.Windows.Forms.CheckBox;
                tmp.Font = VESFont;
                // Height is set after the font, so the font change cannot alter it afterwards.
                tmp.Height = 19;
                tmp.BackColor = c.Parent.BackColor;
                tmp.ForeColor = Settings.Default.ColorContent;
            }
            // Every Label gets a height of 15 unless it is the named result label handled below.
            if (c is Label) {
                var tmp = c as Label;
                tmp.Font = VESFont;
                tmp.ForeColor = Settings.Default.ColorContent;
                tmp.Height = 15;
                // The special case matches the control's Name string. A label with a different
                // name falls back to the normal ColorContent style. This variant uses
                // ColorHeaderText, while the UltraLabel variant below uses ColorSplitt.
                if (tmp.Name == "ergebnisLbl") {
                    tmp.ForeColor = Settings.Default.ColorHeaderText;
                    tmp.Font = BigFont;
                }
            }
            // Text is right-aligned, the same as TextBox and the Infragistics text and numeric
            // editors below.
            if (c is NumericUpDown) {
                (c as NumericUpDown).Font = VESFont;
                (c as NumericUpDown).TextAlign = HorizontalAlignment.Right;
            }
            // TabPage and TableLayoutPanel both derive from Panel, so they are first painted White
            // here and then recoloured by their own blocks further down. The control name
            // "mapContainer" chooses the light gray.
            if (c is Panel) {
                // The client area of an UltraPanel is a Panel too; its colour is left alone, while
                // the later rules and the recursion into its children still run.
                if (c is UltraPanelClientArea) { }
                else if ((c as Panel).Name == "mapContainer")
                    (c as Panel).BackColor = Settings.Default.ColorLightGray; //Farbe der Mapsteuerelemente 
                else
                    (c as Panel).BackColor = Color.White;
            }
            // Radio buttons get the same font and ColorContent foreground as labels and check
            // boxes.
            if (c is RadioButton) {
                (c as RadioButton).Font = VESFont;
                (c as RadioButton).ForeColor = Settings.Default.ColorContent;

            }
            // Without UseVisualStyleBackColor = false, a themed TabPage draws the theme background
            // and ignores BackColor. This block overwrites the White set by the Panel rule.
            if (c is TabPage) {
                (c as TabPage).UseVisualStyleBackColor = false;
                (c as TabPage).BackColor = Settings.Default.ColorInputArea;
                (c as TabPage).Font = VESFont;
            }
            // Runs after the Panel rule, so the White set there is replaced by the parent's
            // colour. For example, a TableLayoutPanel inside a TabPage ends up with
            // ColorInputArea.
            if (c is TableLayoutPanel) {
                (c as TableLayoutPanel).BackColor = (c as TableLayoutPanel).Parent.BackColor;
            }
            // Text is right-aligned and the font is the shared VES font.
            if (c is TextBox) {
                (c as TextBox).Font = VESFont;
                (c as TextBox).TextAlign = HorizontalAlignment.Right;
            }
            // White background without a border, the same colour the Panel rule uses.
            if (c is TreeView) {
                (c as TreeView).Font = VESFont;
                (c as TreeView).BackColor = Color.White;
                (c as TreeView).BorderStyle = BorderStyle.None;
            }
            // MenuStrip derives from ToolStrip, so a MenuStrip first gets ColorLightGray here and
            // then has its colour replaced in the next block.
            if (c is ToolStrip) {
                (c as ToolStrip).Font = VESFont;
                (c as ToolStrip).BackColor = Settings.Default.ColorLightGray;
            }
            // A new MenuRenderer object is created each time a MenuStrip is configured. It
            // replaces the Professional renderer set on the line before it.
            if (c is MenuStrip) {
                (c as MenuStrip).BackColor = Settings.Default.ColorMenuStrip;
                (c as MenuStrip).Font = VESFont;
                (c as MenuStrip).ForeColor = Settings.Default.ColorMenuStripText;
                (c as MenuStrip).RenderMode = ToolStripRenderMode.Professional;
                (c as MenuStrip).Renderer = new MenuRenderer();
            }



            //Ultra-Controls

            if (c is UltraComboEditor) {
                (c as UltraComboEditor).Font = VESFont;
                (c as UltraComboEditor).UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
                (c as UltraComboEditor).BorderStyle = Infragistics.Win.UIElementBorderStyle.FixedDarkInset;
            }
            // ForeColorDisabled is also black, so disabled check editors keep the same text colour
            // as enabled ones.
            if (c is UltraCheckEditor) {
                (c as UltraCheckEditor).Font = VESFont;
                (c as UltraCheckEditor).UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
                var tmp = c as UltraCheckEditor;
                tmp.Appearance.ForeColor = Color.Black;
                tmp.Appearance.ForeColorDisabled = Color.Black;

            }
            // The active row uses the same ColorSelectionBlue and black text as DataGridView
            // selection and UltraTree selected nodes.
            if (c is UltraGrid) {
                (c as UltraGrid).Font = VESFont;
                var tmp = (c as UltraGrid);
                tmp.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
                (c as UltraGrid).UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
                tmp.DisplayLayout.Override.ActiveRowAppearance.BackColor = Settings.Default.ColorSelectionBlue;
                tmp.DisplayLayout.Override.ActiveRowAppearance.ForeColor = Color.Black;
            }
            // The result label is chosen by Name, as in the Label block above. Its colour here is
            // ColorSplitt, which differs from the Label version.
            if (c is UltraLabel) {
                var tmp = c as UltraLabel;
                (c as UltraLabel).Font = VESFont;
                (c as UltraLabel).UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
                if ((c as UltraLabel).Name == "ergebnisLbl") {
                    (c as UltraLabel).ForeColor = Settings.Default.ColorSplitt;
                    (c as UltraLabel).Font = BigFont;
                }
                else {
                    (c as UltraLabel).ForeColor = Color.Black;
                    // Other UltraLabels have no outer border and a background copied from the
                    // parent, so they look like plain text on their container.
                    tmp.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;
                    tmp.Appearance.BackColor = (c as UltraLabel).Parent.BackColor;
                }
            }
            // OS themes are turned off, as for the other Infragistics controls, and the VES font
            // is applied.
            if (c is UltraOptionSet) {
                (c as UltraOptionSet).UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
                (c as UltraOptionSet).Font = VESFont;
            }
            // The tab strip, hot-tracked tabs, the selected tab and the client area all use
            // ColorInputArea with ColorGrpBorder borders. Only the selected tab differs, with bold
            // ColorHeaderText text.
            if (c is UltraTabControl) {
                (c as UltraTabControl).Font = VESFont;
                (c as UltraTabControl).ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.RotatedTabs;
                (c as UltraTabControl).UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
                (c as UltraTabControl).TabButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaRibbon;
                var tmp = (c as UltraTabControl);
                tmp.Appearance.BorderColor2 = Settings.Default.ColorGrpBorder;
                tmp.Appearance.BorderColor = Settings.Default.ColorGrpBorder;
                tmp.Appearance.ForeColor = Color.Black;
                tmp.TabHeaderAreaAppearance.BackColor = Settings.Default.ColorInputArea;
                tmp.TabHeaderAreaAppearance.BackColor2 = Settings.Default.ColorInputArea;
                tmp.TabHeaderAreaAppearance.BorderColor = Settings.Default.ColorInputArea;
                tmp.TabHeaderAreaAppearance.BorderColor2 = Settings.Default.ColorInputArea;
                tmp.HotTrackAppearance.BorderColor = Settings.Default.ColorGrpBorder;
                tmp.HotTrackAppearance.BorderColor2 = Settings.Default.ColorGrpBorder;
                tmp.HotTrackAppearance.BackColor = Settings.Default.ColorInputArea;
                tmp.HotTrackAppearance.BackColor2 = Settings.Default.ColorInputArea;
                tmp.SelectedTabAppearance.ForeColor = Settings.Default.ColorHeaderText;
                // Only the selected tab's text is set to bold; the other tabs keep the control
                // font.
                tmp.SelectedTabAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                tmp.SelectedTabAppearance.BorderColor = Settings.Default.ColorGrpBorder;
                tmp.SelectedTabAppearance.BorderColor2 = Settings.Default.ColorGrpBorder;
                tmp.SelectedTabAppearance.BackColor = Settings.Default.ColorInputArea;
                tmp.SelectedTabAppearance.BackColor2 = Settings.Default.ColorInputArea;
                tmp.ClientAreaAppearance.BorderColor = Settings.Default.ColorGrpBorder;
                tmp.ClientAreaAppearance.BorderColor2 = Settings.Default.ColorGrpBorder;
                tmp.ClientAreaAppearance.BackColor = Settings.Default.ColorInputArea;
                tmp.ClientAreaAppearance.BackColor2 = Settings.Default.ColorInputArea;
            }
            // Text is right-aligned, and the border matches the valid state that
            // SetVisibleErrorState restores.
            if (c is UltraTextEditor) {
                (c as UltraTextEditor).Font = VESFont;
                (c as UltraTextEditor).TextRenderingMode = Infragistics.Win.TextRenderingMode.ClearTypeGridFit;
                (c as UltraTextEditor).UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
                (c as UltraTextEditor).BorderStyle = Infragistics.Win.UIElementBorderStyle.FixedDarkInset;
                var tmp = c as UltraTextEditor;
                tmp.Appearance.BorderColor = Settings.Default.ColorTxtBorder;
                tmp.Appearance.TextHAlign = Infragistics.Win.HAlign.Right;
            }
            // Tab pages of UltraTabControl get the same background as the control's client area,
            // so the page and the frame do not show a seam.
            if (c is UltraTabPageControl) {
                (c as UltraTabPageControl).BackColor = Settings.Default.ColorInputArea;
                (c as UltraTabPageControl).Font = VESFont;
            }
            // Unlike the text and numeric editors, no BorderColor is set here. Only the border
            // style matches what SetVisibleErrorState restores.
            if (c is UltraDateTimeEditor) {
                (c as UltraDateTimeEditor).Font = VESFont;
                (c as UltraDateTimeEditor).UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
                (c as UltraDateTimeEditor).BorderStyle = Infragistics.Win.UIElementBorderStyle.FixedDarkInset;
                (c as UltraDateTimeEditor).ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            }
            // The top title uses ColorSplitt, and the axis titles, labels and lines use DimGray.
            if (c is UltraChart) {
                (c as UltraChart).BackColor = Settings.Default.ColorInputArea;
                (c as UltraChart).BorderStyle = BorderStyle.None;
                var tmp = (c as UltraChart);
                tmp.TitleTop.Font = VESFont;
                tmp.TitleTop.FontColor = Settings.Default.ColorSplitt;
                tmp.TitleLeft.Font = VESFont;
                tmp.TitleLeft.FontColor = Color.DimGray;
                tmp.TitleBottom.Font = VESFont;
                tmp.TitleBottom.FontColor = Color.DimGray;
                // ColorBegin and ColorEnd are the same colour, so the colour model produces only
                // ColorSplitt.
                tmp.ColorModel.ColorBegin = Settings.Default.ColorSplitt;
                tmp.ColorModel.ColorEnd = Settings.Default.ColorSplitt;
                tmp.Axis.X.Labels.Font = VESFont;
                tmp.Axis.Y.Labels.Font = VESFont;
                tmp.Axis.X.Labels.FontColor = Color.DimGray;
                tmp.Axis.Y.Labels.FontColor = Color.DimGray;
                tmp.Axis.X.LineColor = Color.DimGray;
                tmp.Axis.Y.LineColor = Color.DimGray;
            }
            // Height is fixed to 21. The border style and colour are the same as the text
            // editor's, so SetVisibleErrorState handles both alike.
            if (c is UltraNumericEditor) {
                (c as UltraNumericEditor).Height = 21;
                (c as UltraNumericEditor).Font = VESFont;
                var tmp = (c as UltraNumericEditor);
                tmp.Appearance.TextHAlign = Infragistics.Win.HAlign.Right;
                tmp.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
                tmp.BorderStyle = Infragistics.Win.UIElementBorderStyle.FixedDarkInset;
                tmp.Appearance.BorderColor = Settings.Default.ColorTxtBorder;
                // The mask display includes literals and the prompt character.
                tmp.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiteralsAndPromptChar;
            }
            // The selected node uses the same blue highlight as the grids.
            if (c is UltraTree) {
                (c as UltraTree).BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
                (c as UltraTree).UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
                (c as UltraTree).Font = VESFont;
                var tmp = (c as UltraTree);
                tmp.Override.BorderStyleNode = Infragistics.Win.UIElementBorderStyle.Solid;
                tmp.Override.SelectedNodeAppearance.BackColor = Settings.Default.ColorSelectionBlue;
                tmp.Override.SelectedNodeAppearance.ForeColor = Color.Black;
                tmp.DisplayStyle = UltraTreeDisplayStyle.WindowsVista;
            }
            // Only the OS themes and the solid border are set for picture boxes.
            if (c is UltraPictureBox) {
                (c as UltraPictureBox).UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
                (c as UltraPictureBox).BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            }

            // Recursion is depth first, with the parent styled before its children. For example, a
            // Panel is set to White, a group box inside it copies White, and a CheckBox in that
            // group box also copies White.
            foreach (Control child in c.Controls) {
                ConfigureControl(child);
            }
        }

        /// <summary>
        /// Setzt die Dropdown-Control Breite auf den entsprechenden Textlängenwert.
        /// Achtung! Der Combobox muss Text übergeben worden sein, damit die Methode funktioniert.
        /// </summary>
        /// <param name="combo">Beeinflusste Combobox</param>
        public static void SetComboboxWidth(ComboBox combo) {
            // If there are no items, the method returns and DropDownWidth is left unchanged.
            if (combo.Items.Count == 0)
                return;

            int maxWidth = 0;
            // CreateGraphics needs the combo's window handle. The using block disposes the
            // Graphics object after measuring.
            using (System.Drawing.Graphics graphics = combo.CreateGraphics()) {
                foreach (var s in combo.Items) {
                    // Only string items are measured. If there are only non-string items, maxWidth
                    // stays 0 and the drop-down falls back to combo.Width.
                    if (!(s is String)) continue;
                    // MeasureString returns a SizeF, which is converted to a whole-pixel Size
                    // before its width is compared.
                    int tmp = (int)graphics.MeasureString((String)s, combo.Font).ToSize().Width;
                    maxWidth = (tmp > maxWidth) ? tmp : maxWidth;
                }
            }
            // Adds 20 pixels of padding. Example: the widest item is 130 and the combo is 120
            // wide, giving 150. If the widest item is 80, the result is 100, which is less than
            // 120, so the drop-down stays 120 wide.
            maxWidth = maxWidth + 20;
            combo.DropDownWidth = (maxWidth > combo.Width) ? maxWidth : combo.Width;
        }
    }
}
