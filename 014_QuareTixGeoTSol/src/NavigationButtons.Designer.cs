namespace QuareTix.GeoTSol
{
    partial class NavigationButtons
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Erstellt die Steuerelemente und ihr Layout.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NavigationButtons));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            this.toolTipControl = new System.Windows.Forms.ToolTip(this.components);
            this.panelButtons = new System.Windows.Forms.Panel();
            this.BTN_Photovoltaik = new Infragistics.Win.Misc.UltraButton();
            this.panelLogo = new System.Windows.Forms.Panel();
            this.BTN_Betriebsweise = new Infragistics.Win.Misc.UltraButton();
            this.BTN_Projektbericht = new Infragistics.Win.Misc.UltraButton();
            this.BTN_GraphViewer = new Infragistics.Win.Misc.UltraButton();
            this.btnPrevious = new Infragistics.Win.Misc.UltraButton();
            this.btnNext = new Infragistics.Win.Misc.UltraButton();
            this.BTN_Startseite = new Infragistics.Win.Misc.UltraButton();
            this.BTN_Projektdaten = new Infragistics.Win.Misc.UltraButton();
            this.BTN_Anlagenauswahl = new Infragistics.Win.Misc.UltraButton();
            this.BTN_Heizung = new Infragistics.Win.Misc.UltraButton();
            this.BTN_Trinkwarmwasser = new Infragistics.Win.Misc.UltraButton();
            this.BTN_Waermepumpe = new Infragistics.Win.Misc.UltraButton();
            this.BTN_Waermequelle = new Infragistics.Win.Misc.UltraButton();
            this.BTN_Speicher = new Infragistics.Win.Misc.UltraButton();
            this.BTN_Kollektor = new Infragistics.Win.Misc.UltraButton();
            this.BTN_Simulationsergebnisse = new Infragistics.Win.Misc.UltraButton();
            this.BTN_Wirtschaftlichkeit = new Infragistics.Win.Misc.UltraButton();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelButtons
            // 
            resources.ApplyResources(this.panelButtons, "panelButtons");
            this.panelButtons.Controls.Add(this.BTN_Photovoltaik);
            this.panelButtons.Controls.Add(this.BTN_Betriebsweise);
            this.panelButtons.Controls.Add(this.BTN_Projektbericht);
            this.panelButtons.Controls.Add(this.BTN_GraphViewer);
            this.panelButtons.Controls.Add(this.btnPrevious);
            this.panelButtons.Controls.Add(this.btnNext);
            this.panelButtons.Controls.Add(this.BTN_Startseite);
            this.panelButtons.Controls.Add(this.BTN_Projektdaten);
            this.panelButtons.Controls.Add(this.BTN_Anlagenauswahl);
            this.panelButtons.Controls.Add(this.BTN_Heizung);
            this.panelButtons.Controls.Add(this.BTN_Trinkwarmwasser);
            this.panelButtons.Controls.Add(this.BTN_Waermepumpe);
            this.panelButtons.Controls.Add(this.BTN_Waermequelle);
            this.panelButtons.Controls.Add(this.BTN_Speicher);
            this.panelButtons.Controls.Add(this.BTN_Kollektor);
            this.panelButtons.Controls.Add(this.BTN_Simulationsergebnisse);
            this.panelButtons.Controls.Add(this.BTN_Wirtschaftlichkeit);
            this.panelButtons.Name = "panelButtons";
            // 
            // BTN_Photovoltaik
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            appearance1.BackColor2 = System.Drawing.Color.Transparent;
            appearance1.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            appearance1.Image = resources.GetObject("appearance1.Image");
            appearance1.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "FontData|Image|";
            this.BTN_Photovoltaik.Appearance = appearance1;
            this.BTN_Photovoltaik.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            this.BTN_Photovoltaik.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance2.BorderColor = System.Drawing.Color.Transparent;
            appearance2.Image = resources.GetObject("appearance2.Image");
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            resources.ApplyResources(appearance2, "appearance2");
            appearance2.ForceApplyResources = "FontData|Image|";
            this.BTN_Photovoltaik.HotTrackAppearance = appearance2;
            this.BTN_Photovoltaik.ImageSize = new System.Drawing.Size(41, 41);
            resources.ApplyResources(this.BTN_Photovoltaik, "BTN_Photovoltaik");
            this.BTN_Photovoltaik.Name = "BTN_Photovoltaik";
            appearance3.BorderColor = System.Drawing.Color.Transparent;
            appearance3.Image = resources.GetObject("appearance3.Image");
            resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
            resources.ApplyResources(appearance3, "appearance3");
            appearance3.ForceApplyResources = "FontData|Image|";
            this.BTN_Photovoltaik.PressedAppearance = appearance3;
            this.BTN_Photovoltaik.ShowFocusRect = false;
            this.BTN_Photovoltaik.ShowOutline = false;
            this.BTN_Photovoltaik.TabStop = false;
            this.BTN_Photovoltaik.Tag = "10";
            this.BTN_Photovoltaik.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.BTN_Photovoltaik.Click += new System.EventHandler(this.PosClick);
            // 
            // panelLogo
            // 
            this.panelLogo.BackgroundImage = global::QuareTix.GeoTSol.Properties.Resources.kopfzeile_logo_geotsol;
            resources.ApplyResources(this.panelLogo, "panelLogo");
            this.panelLogo.Name = "panelLogo";
            // 
            // BTN_Betriebsweise
            // 
            appearance4.BackColor = System.Drawing.Color.Transparent;
            appearance4.BackColor2 = System.Drawing.Color.Transparent;
            appearance4.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            appearance4.Image = resources.GetObject("appearance4.Image");
            appearance4.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
            resources.ApplyResources(appearance4, "appearance4");
            appearance4.ForceApplyResources = "FontData|Image|";
            this.BTN_Betriebsweise.Appearance = appearance4;
            this.BTN_Betriebsweise.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            this.BTN_Betriebsweise.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance5.BorderColor = System.Drawing.Color.Transparent;
            appearance5.Image = resources.GetObject("appearance5.Image");
            resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
            resources.ApplyResources(appearance5, "appearance5");
            appearance5.ForceApplyResources = "FontData|Image|";
            this.BTN_Betriebsweise.HotTrackAppearance = appearance5;
            this.BTN_Betriebsweise.ImageSize = new System.Drawing.Size(41, 41);
            resources.ApplyResources(this.BTN_Betriebsweise, "BTN_Betriebsweise");
            this.BTN_Betriebsweise.Name = "BTN_Betriebsweise";
            appearance6.BorderColor = System.Drawing.Color.Transparent;
            appearance6.Image = resources.GetObject("appearance6.Image");
            resources.ApplyResources(appearance6.FontData, "appearance6.FontData");
            resources.ApplyResources(appearance6, "appearance6");
            appearance6.ForceApplyResources = "FontData|Image|";
            this.BTN_Betriebsweise.PressedAppearance = appearance6;
            this.BTN_Betriebsweise.ShowFocusRect = false;
            this.BTN_Betriebsweise.ShowOutline = false;
            this.BTN_Betriebsweise.TabStop = false;
            this.BTN_Betriebsweise.Tag = "7";
            this.BTN_Betriebsweise.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.BTN_Betriebsweise.Click += new System.EventHandler(this.PosClick);
            // 
            // BTN_Projektbericht
            // 
            appearance7.BackColor = System.Drawing.Color.Transparent;
            appearance7.BackColor2 = System.Drawing.Color.Transparent;
            appearance7.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            appearance7.Image = resources.GetObject("appearance7.Image");
            appearance7.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            resources.ApplyResources(appearance7.FontData, "appearance7.FontData");
            resources.ApplyResources(appearance7, "appearance7");
            appearance7.ForceApplyResources = "FontData|Image|";
            this.BTN_Projektbericht.Appearance = appearance7;
            this.BTN_Projektbericht.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            this.BTN_Projektbericht.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance8.BorderColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance8.FontData, "appearance8.FontData");
            resources.ApplyResources(appearance8, "appearance8");
            appearance8.ForceApplyResources = "FontData|";
            this.BTN_Projektbericht.HotTrackAppearance = appearance8;
            this.BTN_Projektbericht.ImageSize = new System.Drawing.Size(41, 41);
            resources.ApplyResources(this.BTN_Projektbericht, "BTN_Projektbericht");
            this.BTN_Projektbericht.Name = "BTN_Projektbericht";
            appearance9.BorderColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance9.FontData, "appearance9.FontData");
            resources.ApplyResources(appearance9, "appearance9");
            appearance9.ForceApplyResources = "FontData|";
            this.BTN_Projektbericht.PressedAppearance = appearance9;
            this.BTN_Projektbericht.ShowFocusRect = false;
            this.BTN_Projektbericht.ShowOutline = false;
            this.BTN_Projektbericht.TabStop = false;
            this.BTN_Projektbericht.Tag = "14";
            this.BTN_Projektbericht.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.BTN_Projektbericht.Click += new System.EventHandler(this.PosClick);
            // 
            // BTN_GraphViewer
            // 
            appearance10.BackColor = System.Drawing.Color.Transparent;
            appearance10.BackColor2 = System.Drawing.Color.Transparent;
            appearance10.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            appearance10.Image = resources.GetObject("appearance10.Image");
            appearance10.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            resources.ApplyResources(appearance10.FontData, "appearance10.FontData");
            resources.ApplyResources(appearance10, "appearance10");
            appearance10.ForceApplyResources = "FontData|Image|";
            this.BTN_GraphViewer.Appearance = appearance10;
            this.BTN_GraphViewer.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            this.BTN_GraphViewer.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance11.BorderColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance11.FontData, "appearance11.FontData");
            resources.ApplyResources(appearance11, "appearance11");
            appearance11.ForceApplyResources = "FontData|";
            this.BTN_GraphViewer.HotTrackAppearance = appearance11;
            this.BTN_GraphViewer.ImageSize = new System.Drawing.Size(41, 41);
            resources.ApplyResources(this.BTN_GraphViewer, "BTN_GraphViewer");
            this.BTN_GraphViewer.Name = "BTN_GraphViewer";
            appearance12.BorderColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance12.FontData, "appearance12.FontData");
            resources.ApplyResources(appearance12, "appearance12");
            appearance12.ForceApplyResources = "FontData|";
            this.BTN_GraphViewer.PressedAppearance = appearance12;
            this.BTN_GraphViewer.ShowFocusRect = false;
            this.BTN_GraphViewer.ShowOutline = false;
            this.BTN_GraphViewer.TabStop = false;
            this.BTN_GraphViewer.Tag = "13";
            this.BTN_GraphViewer.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.BTN_GraphViewer.Click += new System.EventHandler(this.PosClick);
            // 
            // btnPrevious
            // 
            appearance13.BackColor = System.Drawing.Color.Transparent;
            appearance13.BackColor2 = System.Drawing.Color.Transparent;
            appearance13.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            appearance13.Image = resources.GetObject("appearance13.Image");
            appearance13.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            resources.ApplyResources(appearance13.FontData, "appearance13.FontData");
            resources.ApplyResources(appearance13, "appearance13");
            appearance13.ForceApplyResources = "FontData|Image|";
            this.btnPrevious.Appearance = appearance13;
            this.btnPrevious.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            this.btnPrevious.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance14.BorderColor = System.Drawing.Color.Transparent;
            appearance14.Image = resources.GetObject("appearance14.Image");
            resources.ApplyResources(appearance14.FontData, "appearance14.FontData");
            resources.ApplyResources(appearance14, "appearance14");
            appearance14.ForceApplyResources = "FontData|Image|";
            this.btnPrevious.HotTrackAppearance = appearance14;
            this.btnPrevious.ImageSize = new System.Drawing.Size(23, 23);
            resources.ApplyResources(this.btnPrevious, "btnPrevious");
            this.btnPrevious.Name = "btnPrevious";
            appearance15.BorderColor = System.Drawing.Color.Transparent;
            appearance15.Image = resources.GetObject("appearance15.Image");
            resources.ApplyResources(appearance15.FontData, "appearance15.FontData");
            resources.ApplyResources(appearance15, "appearance15");
            appearance15.ForceApplyResources = "FontData|Image|";
            this.btnPrevious.PressedAppearance = appearance15;
            this.btnPrevious.ShowFocusRect = false;
            this.btnPrevious.ShowOutline = false;
            this.btnPrevious.TabStop = false;
            this.btnPrevious.Tag = "previous";
            this.btnPrevious.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnPrevious.Click += new System.EventHandler(this.ButtonPreviousClick);
            // 
            // btnNext
            // 
            appearance16.BackColor = System.Drawing.Color.Transparent;
            appearance16.Image = resources.GetObject("appearance16.Image");
            appearance16.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            resources.ApplyResources(appearance16.FontData, "appearance16.FontData");
            resources.ApplyResources(appearance16, "appearance16");
            appearance16.ForceApplyResources = "FontData|Image|";
            this.btnNext.Appearance = appearance16;
            this.btnNext.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            this.btnNext.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance17.BorderColor = System.Drawing.Color.Transparent;
            appearance17.Image = resources.GetObject("appearance17.Image");
            resources.ApplyResources(appearance17.FontData, "appearance17.FontData");
            resources.ApplyResources(appearance17, "appearance17");
            appearance17.ForceApplyResources = "FontData|Image|";
            this.btnNext.HotTrackAppearance = appearance17;
            this.btnNext.ImageSize = new System.Drawing.Size(23, 23);
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.Name = "btnNext";
            appearance18.BorderColor = System.Drawing.Color.Transparent;
            appearance18.Image = resources.GetObject("appearance18.Image");
            resources.ApplyResources(appearance18.FontData, "appearance18.FontData");
            resources.ApplyResources(appearance18, "appearance18");
            appearance18.ForceApplyResources = "FontData|Image|";
            this.btnNext.PressedAppearance = appearance18;
            this.btnNext.ShowFocusRect = false;
            this.btnNext.ShowOutline = false;
            this.btnNext.TabStop = false;
            this.btnNext.Tag = "next";
            this.btnNext.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnNext.Click += new System.EventHandler(this.BTN_Next_Click);
            // 
            // BTN_Startseite
            // 
            appearance19.BackColor = System.Drawing.Color.Transparent;
            appearance19.BackColor2 = System.Drawing.Color.Transparent;
            appearance19.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            appearance19.Image = resources.GetObject("appearance19.Image");
            appearance19.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            resources.ApplyResources(appearance19.FontData, "appearance19.FontData");
            resources.ApplyResources(appearance19, "appearance19");
            appearance19.ForceApplyResources = "FontData|Image|";
            this.BTN_Startseite.Appearance = appearance19;
            this.BTN_Startseite.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            this.BTN_Startseite.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance20.BorderColor = System.Drawing.Color.Transparent;
            appearance20.Image = resources.GetObject("appearance20.Image");
            resources.ApplyResources(appearance20.FontData, "appearance20.FontData");
            resources.ApplyResources(appearance20, "appearance20");
            appearance20.ForceApplyResources = "FontData|Image|";
            this.BTN_Startseite.HotTrackAppearance = appearance20;
            this.BTN_Startseite.ImageSize = new System.Drawing.Size(41, 41);
            resources.ApplyResources(this.BTN_Startseite, "BTN_Startseite");
            this.BTN_Startseite.Name = "BTN_Startseite";
            appearance21.BorderColor = System.Drawing.Color.Transparent;
            appearance21.Image = resources.GetObject("appearance21.Image");
            resources.ApplyResources(appearance21.FontData, "appearance21.FontData");
            resources.ApplyResources(appearance21, "appearance21");
            appearance21.ForceApplyResources = "FontData|Image|";
            this.BTN_Startseite.PressedAppearance = appearance21;
            this.BTN_Startseite.ShowFocusRect = false;
            this.BTN_Startseite.ShowOutline = false;
            this.BTN_Startseite.TabStop = false;
            this.BTN_Startseite.Tag = "0";
            this.BTN_Startseite.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.BTN_Startseite.Click += new System.EventHandler(this.PosClick);
            // 
            // BTN_Projektdaten
            // 
            appearance22.BackColor = System.Drawing.Color.Transparent;
            appearance22.BackColor2 = System.Drawing.Color.Transparent;
            appearance22.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            appearance22.Image = resources.GetObject("appearance22.Image");
            appearance22.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            resources.ApplyResources(appearance22.FontData, "appearance22.FontData");
            resources.ApplyResources(appearance22, "appearance22");
            appearance22.ForceApplyResources = "FontData|Image|";
            this.BTN_Projektdaten.Appearance = appearance22;
            this.BTN_Projektdaten.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            this.BTN_Projektdaten.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance23.BorderColor = System.Drawing.Color.Transparent;
            appearance23.Image = resources.GetObject("appearance23.Image");
            resources.ApplyResources(appearance23.FontData, "appearance23.FontData");
            resources.ApplyResources(appearance23, "appearance23");
            appearance23.ForceApplyResources = "FontData|Image|";
            this.BTN_Projektdaten.HotTrackAppearance = appearance23;
            this.BTN_Projektdaten.ImageSize = new System.Drawing.Size(41, 41);
            resources.ApplyResources(this.BTN_Projektdaten, "BTN_Projektdaten");
            this.BTN_Projektdaten.Name = "BTN_Projektdaten";
            appearance24.BorderColor = System.Drawing.Color.Transparent;
            appearance24.Image = resources.GetObject("appearance24.Image");
            resources.ApplyResources(appearance24.FontData, "appearance24.FontData");
            resources.ApplyResources(appearance24, "appearance24");
            appearance24.ForceApplyResources = "FontData|Image|";
            this.BTN_Projektdaten.PressedAppearance = appearance24;
            this.BTN_Projektdaten.ShowFocusRect = false;
            this.BTN_Projektdaten.ShowOutline = false;
            this.BTN_Projektdaten.TabStop = false;
            this.BTN_Projektdaten.Tag = "1";
            this.BTN_Projektdaten.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.BTN_Projektdaten.Click += new System.EventHandler(this.PosClick);
            // 
            // BTN_Anlagenauswahl
            // 
            appearance25.BackColor = System.Drawing.Color.Transparent;
            appearance25.BackColor2 = System.Drawing.Color.Transparent;
            appearance25.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            appearance25.Image = resources.GetObject("appearance25.Image");
            appearance25.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            resources.ApplyResources(appearance25.FontData, "appearance25.FontData");
            resources.ApplyResources(appearance25, "appearance25");
            appearance25.ForceApplyResources = "FontData|Image|";
            this.BTN_Anlagenauswahl.Appearance = appearance25;
            this.BTN_Anlagenauswahl.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            this.BTN_Anlagenauswahl.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance26.BorderColor = System.Drawing.Color.Transparent;
            appearance26.Image = resources.GetObject("appearance26.Image");
            resources.ApplyResources(appearance26.FontData, "appearance26.FontData");
            resources.ApplyResources(appearance26, "appearance26");
            appearance26.ForceApplyResources = "FontData|Image|";
            this.BTN_Anlagenauswahl.HotTrackAppearance = appearance26;
            this.BTN_Anlagenauswahl.ImageSize = new System.Drawing.Size(41, 41);
            resources.ApplyResources(this.BTN_Anlagenauswahl, "BTN_Anlagenauswahl");
            this.BTN_Anlagenauswahl.Name = "BTN_Anlagenauswahl";
            appearance27.BorderColor = System.Drawing.Color.Transparent;
            appearance27.Image = resources.GetObject("appearance27.Image");
            resources.ApplyResources(appearance27.FontData, "appearance27.FontData");
            resources.ApplyResources(appearance27, "appearance27");
            appearance27.ForceApplyResources = "FontData|Image|";
            this.BTN_Anlagenauswahl.PressedAppearance = appearance27;
            this.BTN_Anlagenauswahl.ShowFocusRect = false;
            this.BTN_Anlagenauswahl.ShowOutline = false;
            this.BTN_Anlagenauswahl.TabStop = false;
            this.BTN_Anlagenauswahl.Tag = "2";
            this.BTN_Anlagenauswahl.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.BTN_Anlagenauswahl.Click += new System.EventHandler(this.PosClick);
            // 
            // BTN_Heizung
            // 
            appearance28.BackColor = System.Drawing.Color.Transparent;
            appearance28.BackColor2 = System.Drawing.Color.Transparent;
            appearance28.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            appearance28.Image = resources.GetObject("appearance28.Image");
            appearance28.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            resources.ApplyResources(appearance28.FontData, "appearance28.FontData");
            resources.ApplyResources(appearance28, "appearance28");
            appearance28.ForceApplyResources = "FontData|Image|";
            this.BTN_Heizung.Appearance = appearance28;
            this.BTN_Heizung.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            this.BTN_Heizung.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance29.BorderColor = System.Drawing.Color.Transparent;
            appearance29.Image = resources.GetObject("appearance29.Image");
            resources.ApplyResources(appearance29.FontData, "appearance29.FontData");
            resources.ApplyResources(appearance29, "appearance29");
            appearance29.ForceApplyResources = "FontData|Image|";
            this.BTN_Heizung.HotTrackAppearance = appearance29;
            this.BTN_Heizung.ImageSize = new System.Drawing.Size(41, 41);
            resources.ApplyResources(this.BTN_Heizung, "BTN_Heizung");
            this.BTN_Heizung.Name = "BTN_Heizung";
            appearance30.BorderColor = System.Drawing.Color.Transparent;
            appearance30.Image = resources.GetObject("appearance30.Image");
            resources.ApplyResources(appearance30.FontData, "appearance30.FontData");
            resources.ApplyResources(appearance30, "appearance30");
            appearance30.ForceApplyResources = "FontData|Image|";
            this.BTN_Heizung.PressedAppearance = appearance30;
            this.BTN_Heizung.ShowFocusRect = false;
            this.BTN_Heizung.ShowOutline = false;
            this.BTN_Heizung.TabStop = false;
            this.BTN_Heizung.Tag = "3";
            this.BTN_Heizung.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.BTN_Heizung.Click += new System.EventHandler(this.PosClick);
            // 
            // BTN_Trinkwarmwasser
            // 
            appearance31.BackColor = System.Drawing.Color.Transparent;
            appearance31.BackColor2 = System.Drawing.Color.Transparent;
            appearance31.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            appearance31.Image = resources.GetObject("appearance31.Image");
            appearance31.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            resources.ApplyResources(appearance31.FontData, "appearance31.FontData");
            resources.ApplyResources(appearance31, "appearance31");
            appearance31.ForceApplyResources = "FontData|Image|";
            this.BTN_Trinkwarmwasser.Appearance = appearance31;
            this.BTN_Trinkwarmwasser.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            this.BTN_Trinkwarmwasser.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance32.BorderColor = System.Drawing.Color.Transparent;
            appearance32.Image = resources.GetObject("appearance32.Image");
            resources.ApplyResources(appearance32.FontData, "appearance32.FontData");
            resources.ApplyResources(appearance32, "appearance32");
            appearance32.ForceApplyResources = "FontData|Image|";
            this.BTN_Trinkwarmwasser.HotTrackAppearance = appearance32;
            this.BTN_Trinkwarmwasser.ImageSize = new System.Drawing.Size(41, 41);
            resources.ApplyResources(this.BTN_Trinkwarmwasser, "BTN_Trinkwarmwasser");
            this.BTN_Trinkwarmwasser.Name = "BTN_Trinkwarmwasser";
            appearance33.BorderColor = System.Drawing.Color.Transparent;
            appearance33.Image = resources.GetObject("appearance33.Image");
            resources.ApplyResources(appearance33.FontData, "appearance33.FontData");
            resources.ApplyResources(appearance33, "appearance33");
            appearance33.ForceApplyResources = "FontData|Image|";
            this.BTN_Trinkwarmwasser.PressedAppearance = appearance33;
            this.BTN_Trinkwarmwasser.ShowFocusRect = false;
            this.BTN_Trinkwarmwasser.ShowOutline = false;
            this.BTN_Trinkwarmwasser.TabStop = false;
            this.BTN_Trinkwarmwasser.Tag = "4";
            this.BTN_Trinkwarmwasser.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.BTN_Trinkwarmwasser.Click += new System.EventHandler(this.PosClick);
            // 
            // BTN_Waermepumpe
            // 
            appearance34.BackColor = System.Drawing.Color.Transparent;
            appearance34.BackColor2 = System.Drawing.Color.Transparent;
            appearance34.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            appearance34.Image = resources.GetObject("appearance34.Image");
            appearance34.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            resources.ApplyResources(appearance34.FontData, "appearance34.FontData");
            resources.ApplyResources(appearance34, "appearance34");
            appearance34.ForceApplyResources = "FontData|Image|";
            this.BTN_Waermepumpe.Appearance = appearance34;
            this.BTN_Waermepumpe.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            this.BTN_Waermepumpe.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance35.BorderColor = System.Drawing.Color.Transparent;
            appearance35.Image = resources.GetObject("appearance35.Image");
            resources.ApplyResources(appearance35.FontData, "appearance35.FontData");
            resources.ApplyResources(appearance35, "appearance35");
            appearance35.ForceApplyResources = "FontData|Image|";
            this.BTN_Waermepumpe.HotTrackAppearance = appearance35;
            this.BTN_Waermepumpe.ImageSize = new System.Drawing.Size(41, 41);
            resources.ApplyResources(this.BTN_Waermepumpe, "BTN_Waermepumpe");
            this.BTN_Waermepumpe.Name = "BTN_Waermepumpe";
            appearance36.BorderColor = System.Drawing.Color.Transparent;
            appearance36.Image = resources.GetObject("appearance36.Image");
            resources.ApplyResources(appearance36.FontData, "appearance36.FontData");
            resources.ApplyResources(appearance36, "appearance36");
            appearance36.ForceApplyResources = "FontData|Image|";
            this.BTN_Waermepumpe.PressedAppearance = appearance36;
            this.BTN_Waermepumpe.ShowFocusRect = false;
            this.BTN_Waermepumpe.ShowOutline = false;
            this.BTN_Waermepumpe.TabStop = false;
            this.BTN_Waermepumpe.Tag = "5";
            this.BTN_Waermepumpe.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.BTN_Waermepumpe.Click += new System.EventHandler(this.PosClick);
            // 
            // BTN_Waermequelle
            // 
            appearance37.BackColor = System.Drawing.Color.Transparent;
            appearance37.BackColor2 = System.Drawing.Color.Transparent;
            appearance37.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            appearance37.Image = resources.GetObject("appearance37.Image");
            appearance37.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            resources.ApplyResources(appearance37.FontData, "appearance37.FontData");
            resources.ApplyResources(appearance37, "appearance37");
            appearance37.ForceApplyResources = "FontData|Image|";
            this.BTN_Waermequelle.Appearance = appearance37;
            this.BTN_Waermequelle.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            this.BTN_Waermequelle.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance38.BorderColor = System.Drawing.Color.Transparent;
            appearance38.Image = resources.GetObject("appearance38.Image");
            resources.ApplyResources(appearance38.FontData, "appearance38.FontData");
            resources.ApplyResources(appearance38, "appearance38");
            appearance38.ForceApplyResources = "FontData|Image|";
            this.BTN_Waermequelle.HotTrackAppearance = appearance38;
            this.BTN_Waermequelle.ImageSize = new System.Drawing.Size(41, 41);
            resources.ApplyResources(this.BTN_Waermequelle, "BTN_Waermequelle");
            this.BTN_Waermequelle.Name = "BTN_Waermequelle";
            appearance39.BorderColor = System.Drawing.Color.Transparent;
            appearance39.Image = resources.GetObject("appearance39.Image");
            resources.ApplyResources(appearance39.FontData, "appearance39.FontData");
            resources.ApplyResources(appearance39, "appearance39");
            appearance39.ForceApplyResources = "FontData|Image|";
            this.BTN_Waermequelle.PressedAppearance = appearance39;
            this.BTN_Waermequelle.ShowFocusRect = false;
            this.BTN_Waermequelle.ShowOutline = false;
            this.BTN_Waermequelle.TabStop = false;
            this.BTN_Waermequelle.Tag = "6";
            this.BTN_Waermequelle.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.BTN_Waermequelle.Click += new System.EventHandler(this.PosClick);
            // 
            // BTN_Speicher
            // 
            appearance40.BackColor = System.Drawing.Color.Transparent;
            appearance40.BackColor2 = System.Drawing.Color.Transparent;
            appearance40.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            appearance40.Image = resources.GetObject("appearance40.Image");
            appearance40.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            resources.ApplyResources(appearance40.FontData, "appearance40.FontData");
            resources.ApplyResources(appearance40, "appearance40");
            appearance40.ForceApplyResources = "FontData|Image|";
            this.BTN_Speicher.Appearance = appearance40;
            this.BTN_Speicher.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            this.BTN_Speicher.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance41.BorderColor = System.Drawing.Color.Transparent;
            appearance41.Image = resources.GetObject("appearance41.Image");
            resources.ApplyResources(appearance41.FontData, "appearance41.FontData");
            resources.ApplyResources(appearance41, "appearance41");
            appearance41.ForceApplyResources = "FontData|Image|";
            this.BTN_Speicher.HotTrackAppearance = appearance41;
            this.BTN_Speicher.ImageSize = new System.Drawing.Size(41, 41);
            resources.ApplyResources(this.BTN_Speicher, "BTN_Speicher");
            this.BTN_Speicher.Name = "BTN_Speicher";
            appearance42.BorderColor = System.Drawing.Color.Transparent;
            appearance42.Image = resources.GetObject("appearance42.Image");
            resources.ApplyResources(appearance42.FontData, "appearance42.FontData");
            resources.ApplyResources(appearance42, "appearance42");
            appearance42.ForceApplyResources = "FontData|Image|";
            this.BTN_Speicher.PressedAppearance = appearance42;
            this.BTN_Speicher.ShowFocusRect = false;
            this.BTN_Speicher.ShowOutline = false;
            this.BTN_Speicher.TabStop = false;
            this.BTN_Speicher.Tag = "8";
            this.BTN_Speicher.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.BTN_Speicher.Click += new System.EventHandler(this.PosClick);
            // 
            // BTN_Kollektor
            // 
            appearance43.BackColor = System.Drawing.Color.Transparent;
            appearance43.BackColor2 = System.Drawing.Color.Transparent;
            appearance43.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            appearance43.Image = resources.GetObject("appearance43.Image");
            appearance43.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            resources.ApplyResources(appearance43.FontData, "appearance43.FontData");
            resources.ApplyResources(appearance43, "appearance43");
            appearance43.ForceApplyResources = "FontData|Image|";
            this.BTN_Kollektor.Appearance = appearance43;
            this.BTN_Kollektor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            this.BTN_Kollektor.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance44.BorderColor = System.Drawing.Color.Transparent;
            appearance44.Image = resources.GetObject("appearance44.Image");
            resources.ApplyResources(appearance44.FontData, "appearance44.FontData");
            resources.ApplyResources(appearance44, "appearance44");
            appearance44.ForceApplyResources = "FontData|Image|";
            this.BTN_Kollektor.HotTrackAppearance = appearance44;
            this.BTN_Kollektor.ImageSize = new System.Drawing.Size(41, 41);
            resources.ApplyResources(this.BTN_Kollektor, "BTN_Kollektor");
            this.BTN_Kollektor.Name = "BTN_Kollektor";
            appearance45.BorderColor = System.Drawing.Color.Transparent;
            appearance45.Image = resources.GetObject("appearance45.Image");
            resources.ApplyResources(appearance45.FontData, "appearance45.FontData");
            resources.ApplyResources(appearance45, "appearance45");
            appearance45.ForceApplyResources = "FontData|Image|";
            this.BTN_Kollektor.PressedAppearance = appearance45;
            this.BTN_Kollektor.ShowFocusRect = false;
            this.BTN_Kollektor.ShowOutline = false;
            this.BTN_Kollektor.TabStop = false;
            this.BTN_Kollektor.Tag = "9";
            this.BTN_Kollektor.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.BTN_Kollektor.Click += new System.EventHandler(this.PosClick);
            // 
            // BTN_Simulationsergebnisse
            // 
            appearance46.BackColor = System.Drawing.Color.Transparent;
            appearance46.BackColor2 = System.Drawing.Color.Transparent;
            appearance46.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            appearance46.Image = resources.GetObject("appearance46.Image");
            appearance46.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            resources.ApplyResources(appearance46.FontData, "appearance46.FontData");
            resources.ApplyResources(appearance46, "appearance46");
            appearance46.ForceApplyResources = "FontData|Image|";
            this.BTN_Simulationsergebnisse.Appearance = appearance46;
            this.BTN_Simulationsergebnisse.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            this.BTN_Simulationsergebnisse.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance47.BorderColor = System.Drawing.Color.Transparent;
            appearance47.Image = resources.GetObject("appearance47.Image");
            resources.ApplyResources(appearance47.FontData, "appearance47.FontData");
            resources.ApplyResources(appearance47, "appearance47");
            appearance47.ForceApplyResources = "FontData|Image|";
            this.BTN_Simulationsergebnisse.HotTrackAppearance = appearance47;
            this.BTN_Simulationsergebnisse.ImageSize = new System.Drawing.Size(41, 41);
            resources.ApplyResources(this.BTN_Simulationsergebnisse, "BTN_Simulationsergebnisse");
            this.BTN_Simulationsergebnisse.Name = "BTN_Simulationsergebnisse";
            appearance48.BorderColor = System.Drawing.Color.Transparent;
            appearance48.Image = resources.GetObject("appearance48.Image");
            resources.ApplyResources(appearance48.FontData, "appearance48.FontData");
            resources.ApplyResources(appearance48, "appearance48");
            appearance48.ForceApplyResources = "FontData|Image|";
            this.BTN_Simulationsergebnisse.PressedAppearance = appearance48;
            this.BTN_Simulationsergebnisse.ShowFocusRect = false;
            this.BTN_Simulationsergebnisse.ShowOutline = false;
            this.BTN_Simulationsergebnisse.TabStop = false;
            this.BTN_Simulationsergebnisse.Tag = "11";
            this.BTN_Simulationsergebnisse.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.BTN_Simulationsergebnisse.Click += new System.EventHandler(this.PosClick);
            // 
            // BTN_Wirtschaftlichkeit
            // 
            appearance49.BackColor = System.Drawing.Color.Transparent;
            appearance49.BackColor2 = System.Drawing.Color.Transparent;
            appearance49.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            appearance49.Image = resources.GetObject("appearance49.Image");
            appearance49.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            resources.ApplyResources(appearance49.FontData, "appearance49.FontData");
            resources.ApplyResources(appearance49, "appearance49");
            appearance49.ForceApplyResources = "FontData|Image|";
            this.BTN_Wirtschaftlichkeit.Appearance = appearance49;
            this.BTN_Wirtschaftlichkeit.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            this.BTN_Wirtschaftlichkeit.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance50.BorderColor = System.Drawing.Color.Transparent;
            appearance50.Image = resources.GetObject("appearance50.Image");
            resources.ApplyResources(appearance50.FontData, "appearance50.FontData");
            resources.ApplyResources(appearance50, "appearance50");
            appearance50.ForceApplyResources = "FontData|Image|";
            this.BTN_Wirtschaftlichkeit.HotTrackAppearance = appearance50;
            this.BTN_Wirtschaftlichkeit.ImageSize = new System.Drawing.Size(41, 41);
            resources.ApplyResources(this.BTN_Wirtschaftlichkeit, "BTN_Wirtschaftlichkeit");
            this.BTN_Wirtschaftlichkeit.Name = "BTN_Wirtschaftlichkeit";
            appearance51.BorderColor = System.Drawing.Color.Transparent;
            appearance51.Image = resources.GetObject("appearance51.Image");
            resources.ApplyResources(appearance51.FontData, "appearance51.FontData");
            resources.ApplyResources(appearance51, "appearance51");
            appearance51.ForceApplyResources = "FontData|Image|";
            this.BTN_Wirtschaftlichkeit.PressedAppearance = appearance51;
            this.BTN_Wirtschaftlichkeit.ShowFocusRect = false;
            this.BTN_Wirtschaftlichkeit.ShowOutline = false;
            this.BTN_Wirtschaftlichkeit.TabStop = false;
            this.BTN_Wirtschaftlichkeit.Tag = "12";
            this.BTN_Wirtschaftlichkeit.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.BTN_Wirtschaftlichkeit.Click += new System.EventHandler(this.PosClick);
            // 
            // NavigationButtons
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.panelLogo);
            this.Name = "NavigationButtons";
            resources.ApplyResources(this, "$this");
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panelLogo;
        private System.Windows.Forms.Panel panelButtons;
        private Infragistics.Win.Misc.UltraButton btnPrevious;
        protected internal Infragistics.Win.Misc.UltraButton btnNext;
        protected internal Infragistics.Win.Misc.UltraButton BTN_Startseite;
        protected internal Infragistics.Win.Misc.UltraButton BTN_Projektdaten;
        protected internal Infragistics.Win.Misc.UltraButton BTN_Simulationsergebnisse;
        protected internal Infragistics.Win.Misc.UltraButton BTN_Anlagenauswahl;
        protected internal Infragistics.Win.Misc.UltraButton BTN_Wirtschaftlichkeit;
        protected internal Infragistics.Win.Misc.UltraButton BTN_Heizung;
        protected internal Infragistics.Win.Misc.UltraButton BTN_Kollektor;
        protected internal Infragistics.Win.Misc.UltraButton BTN_Trinkwarmwasser;
        protected internal Infragistics.Win.Misc.UltraButton BTN_Speicher;
        protected internal Infragistics.Win.Misc.UltraButton BTN_Waermequelle;
        protected internal Infragistics.Win.Misc.UltraButton BTN_Waermepumpe;
        private System.Windows.Forms.ToolTip toolTipControl;
        protected internal Infragistics.Win.Misc.UltraButton BTN_GraphViewer;
        protected internal Infragistics.Win.Misc.UltraButton BTN_Betriebsweise;
        protected internal Infragistics.Win.Misc.UltraButton BTN_Photovoltaik;
        protected internal Infragistics.Win.Misc.UltraButton BTN_Projektbericht;
    }
}
