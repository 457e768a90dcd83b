/*
 * Main application window that acts as the passive view in a presenter pattern: menu clicks,
 * drag-and-drop, closing and help requests are forwarded to a MainPresenter set through
 * SetPresenter, while the presenter pushes state back through the public setters and Add/Show
 * methods. The form hosts pages, a status panel, a status bar and navigation buttons in nested
 * split containers. Two pieces of state are shared: eventsEnabled gates the language-menu handler
 * so programmatic check changes are ignored, and helpTopicId is the help target used when help is
 * requested. SetPresenter must be called before the form loads, since Load and most handlers
 * dereference the presenter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using QuareTix.GeoTSol.Deklarationen.Properties;
using Protection;
using static Protection.StringTable;

namespace QuareTix.GeoTSol
{
    internal class MainForm : Form, IMainView, IWin32Window
    {
        /// <summary>
        /// Shell API that shortens a path to fit cchMax characters, counting the terminating null,
        /// by replacing middle parts with an ellipsis and writing the result into pszOut.
        /// </summary>
        [DllImport("shlwapi.dll", CharSet = CharSet.Auto)]
        private static extern bool PathCompactPathEx([Out] StringBuilder pszOut, string pszSrc, int cchMax, int dwFlags);

        /// <summary>
        /// Every message still reaches base.WndProc, so default handling is kept; the presenter is
        /// only notified in addition.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // Reacts only to message 26 whose LParam carries a string equal to a string-table
            // entry; the zero check keeps PtrToStringAuto from reading a null pointer.
            if (m.Msg == 26 && m.LParam != IntPtr.Zero && Marshal.PtrToStringAuto(m.LParam) == GetString(-1160848540 ^ -1160883086))
            {
                presenter.SystemSettingsChanged();
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Builds the controls, then overrides their colors: the container backgrounds take the
        /// ColorSplitt setting, so gaps between panels show in that color, while the page area
        /// stays white.
        /// </summary>
        public MainForm()
        {
            ProtectionRuntime.Initialize();
            InitializeComponent();
            GuiConfigurator.ConfigureParentWithChildren(this);
            ShowIcon = true;
            ShowInTaskbar = true;
            tableLayoutPanel.BackColor = Properties.Settings.Default.ColorSplitt;
            contentPanel.BackColor = Properties.Settings.Default.ColorSplitt;
            pageSplitContainer.Panel1.BackColor = Color.White;
            horizontalSplitContainer.BackColor = Properties.Settings.Default.ColorSplitt;
            pageSplitContainer.BackColor = Properties.Settings.Default.ColorSplitt;
            neuMenuItem.Image = Resources.neu;
            oeffnenMenuItem.Image = Resources.oeffnen;
            speichernMenuItem.Image = Resources.Speichern;
            // The maintenance-mode entry is only shown when DebugMode is active.
            wartungsmodusMenuItem.Visible = DebugMode.IsActive;
        }

        public void SetPresenter(MainPresenter mainPresenter)
        {
            presenter = mainPresenter;
        }

        /// <summary>
        /// While suspended, SpracheMenuItem_CheckedChanged ignores check changes, such as those
        /// SetLanguage makes. The flag starts false, so language events are ignored until
        /// ResumeEvents is called.
        /// </summary>
        public void SuspendEvents()
        {
            eventsEnabled = false;
        }

        public void ResumeEvents()
        {
            eventsEnabled = true;
        }

        /// <summary>
        /// Checks the item whose Tag equals the language code and unchecks all others; these
        /// assignments raise CheckedChanged on each item.
        /// </summary>
        public void SetLanguage(Localization localization)
        {
            foreach (ToolStripMenuItem toolStripMenuItem in spracheMenuItem.DropDownItems)
            {
                toolStripMenuItem.Checked = (string)toolStripMenuItem.Tag == localization.TwoLetterCode;
            }
        }

        public void SetDatabaseMaintenanceMode(bool active)
        {
            wartungsmodusMenuItem.Checked = active;
        }

        /// <summary>
        /// Only one page is shown at a time, because the page panel is cleared first. The page's
        /// own events are suspended while it is docked and focused, so those steps do not fire its
        /// handlers.
        /// </summary>
        public void ShowPage(IAbstractPageView page)
        {
            pageSplitContainer.Panel1.Controls.Clear();
            pageSplitContainer.Panel1.Controls.Add(page.Display);
            page.SuspendEvents();
            page.Display.Dock = DockStyle.Fill;
            page.SetFocusedControl();
            page.ResumeEvents();
        }

        private void BeendenMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        public void SetMainFormText(string text)
        {
            Text = text;
        }

        /// <summary>
        /// Rebuilds the recent-projects block in the file menu. The block sits right after an
        /// anchor item and ends with a separator; both are looked up by name. An existing block is
        /// removed first, then, if the list is not empty, a new separator and one item per path are
        /// inserted.
        /// </summary>
        public void SetLetzteProjekte(List<string> projekte)
        {
            ToolStripItem toolStripItem = dateiMenuItem.DropDownItems[GetString(-789249609 ^ -789213547)];
            ToolStripItem toolStripItem2 = dateiMenuItem.DropDownItems[GetString(458099230 ^ 458130764)];
            if (toolStripItem2 != null)
            {
                // Counts the items between anchor and separator; e.g. anchor at index 5 and
                // separator at 9 gives 3, each removed from index 6 in turn.
                int num = dateiMenuItem.DropDownItems.IndexOf(toolStripItem2) - dateiMenuItem.DropDownItems.IndexOf(toolStripItem) - 1;
                for (int i = 0; i < num; i++)
                {
                    dateiMenuItem.DropDownItems.RemoveAt(dateiMenuItem.DropDownItems.IndexOf(toolStripItem) + 1);
                }
                dateiMenuItem.DropDownItems.Remove(toolStripItem2);
            }
            if (projekte.Count == 0)
            {
                return;
            }
            // The separator gets a fixed name so the next call can find and remove the block.
            toolStripItem2 = new ToolStripSeparator();
            toolStripItem2.Name = GetString(-984945944 ^ -984980038);
            dateiMenuItem.DropDownItems.Insert(dateiMenuItem.DropDownItems.IndexOf(toolStripItem) + 1, toolStripItem2);
            // Each item is inserted directly after the anchor, so going backwards leaves them in
            // list order: for three paths the result is anchor, p0, p1, p2, separator.
            for (int j = projekte.Count - 1; j >= 0; j--)
            {
                StringBuilder stringBuilder = new StringBuilder(1024);
                // Name and tooltip keep the full path, which the click handler passes to the
                // presenter; only the displayed text is shortened.
                ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem
                {
                    Name = projekte[j]
                };
                toolStripMenuItem.Click += LetztesProjektMenuItem_Click;
                toolStripMenuItem.ToolTipText = projekte[j];
                // A limit of 80 keeps the visible text to at most 79 characters; the
                // 1024-character buffer is larger than that.
                PathCompactPathEx(stringBuilder, projekte[j], 80, 0);
                toolStripMenuItem.Text = stringBuilder.ToString();
                dateiMenuItem.DropDownItems.Insert(dateiMenuItem.DropDownItems.IndexOf(toolStripItem) + 1, toolStripMenuItem);
            }
        }

        private void LetztesProjektMenuItem_Click(object sender, EventArgs e)
        {
            presenter.LoadLetztesProjektRequest(((ToolStripMenuItem)sender).Name);
        }

        /// <summary>
        /// The getter is private: other code can set the topic, but only the form reads it, when
        /// help is requested.
        /// </summary>
        public string HelpTopicID
        {
            private get
            {
                return helpTopicId;
            }
            set
            {
                helpTopicId = value;
            }
        }

        public bool CheckForUpdatesEnabled
        {
            set
            {
                internetUpdateMenuItem.Enabled = value;
            }
        }

        public void Translate()
        {
            TranslateMenuItems(menuStrip.Items, new ComponentResourceManager(GetType()));
        }

        /// <summary>
        /// Applies localized resources to each menu item by its Name and recurses into drop-downs.
        /// OfType skips separators and other non-menu items, which are left untranslated.
        /// </summary>
        private static void TranslateMenuItems(ToolStripItemCollection items, ComponentResourceManager resources)
        {
            foreach (ToolStripMenuItem toolStripMenuItem in items.OfType<ToolStripMenuItem>())
            {
                resources.ApplyResources(toolStripMenuItem, toolStripMenuItem.Name);
                TranslateMenuItems(toolStripMenuItem.DropDownItems, resources);
            }
        }

        public int HorizontalSplitterDistance
        {
            get
            {
                return horizontalSplitContainer.SplitterDistance;
            }
            set
            {
                horizontalSplitContainer.SplitterDistance = value;
            }
        }

        public int MinHorizontalSplitterDistance
        {
            get
            {
                // Returns the width of the container's MinimumSize, not a SplitContainer minimum
                // panel setting.
                return horizontalSplitContainer.MinimumSize.Width;
            }
        }

        /// <summary>
        /// Closing goes ahead only when the presenter returns true; otherwise it is cancelled.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = !presenter.ViewClosingRequest();
        }

        /// <summary>
        /// The status panel fills Panel2 of the horizontal split, which is the fixed panel, so it
        /// keeps its size when the window is resized.
        /// </summary>
        public void AddStatusPanel(StatusPanelView statusPanel)
        {
            horizontalSplitContainer.Panel2.Controls.Add(statusPanel);
            statusPanel.Dock = DockStyle.Fill;
        }

        public void AddNavigationButtons(NavigationButtons navigationButtons)
        {
            navigationPanel.Controls.Add(navigationButtons);
        }

        public void AddStatusBar(StatusBarView statusBar)
        {
            pageSplitContainer.Panel2.Controls.Add(statusBar);
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            presenter.ViewOpeningRequest();
        }

        private void NeuMenuItem_Click(object sender, EventArgs e)
        {
            presenter.NewProjectRequest();
        }

        private void OeffnenMenuItem_Click(object sender, EventArgs e)
        {
            presenter.LoadProjectRequest();
        }

        private void SpeichernMenuItem_Click(object sender, EventArgs e)
        {
            presenter.SaveProjectRequest();
        }

        private void SpeichernUnterMenuItem_Click(object sender, EventArgs e)
        {
            presenter.SaveProjectAsRequest();
        }

        private void InfoMenuItem_Click(object sender, EventArgs e)
        {
            presenter.ShowAboutboxRequest();
        }

        private void BenutzereinstellungenMenuItem_Click(object sender, EventArgs e)
        {
            presenter.ShowOptions(OptionenSeite.Benutzereinstellungen);
        }

        private void InternetUpdateOptionenMenuItem_Click(object sender, EventArgs e)
        {
            presenter.ShowOptions(OptionenSeite.InternetUpdate);
        }

        private void VerzeichnisseMenuItem_Click(object sender, EventArgs e)
        {
            presenter.ShowOptions(OptionenSeite.Verzeichnisse);
        }

        private void ProjektberichtMenuItem_Click(object sender, EventArgs e)
        {
            presenter.ShowOptions(OptionenSeite.Projektbericht);
        }

        private void InternetUpdateMenuItem_Click(object sender, EventArgs e)
        {
            MainPresenter.StartInternetUpdate();
        }

        private void WaermepumpenMenuItem_Click(object sender, EventArgs e)
        {
            presenter.ShowWaermepumpenRequest();
        }

        private void KollektorenMenuItem_Click(object sender, EventArgs e)
        {
            presenter.ShowKollektorenRequest();
        }

        private void DateiMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            presenter.DateiMenuDropDownRequest();
        }

        private void ShopMenuItem_Click(object sender, EventArgs e)
        {
            UrlHelper.OpenShopPage(Resources.RS_ProgrammGruppeFuerWebLink);
        }

        private void HomepageMenuItem_Click(object sender, EventArgs e)
        {
            UrlHelper.OpenHomePage();
        }

        private void RegistrierungMenuItem_Click(object sender, EventArgs e)
        {
            presenter.RunRegistrationRequest();
        }

        private void HilfeThemenMenuItem_Click(object sender, EventArgs e)
        {
            HelpStarter.ShowHelp(HelpIDs.GetUrl(GetString(2129191167 ^ 1330376233 ^ 832799058)));
        }

        /// <summary>
        /// Ignored while events are suspended. A click cannot leave the chosen item unchecked: it
        /// is set back to true at once, and that assignment raises this handler again. A check
        /// change that arrives as true forwards the item's language code to the presenter.
        /// </summary>
        private void SpracheMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            if (!eventsEnabled)
            {
                return;
            }
            ToolStripMenuItem toolStripMenuItem = (ToolStripMenuItem)sender;
            if (!toolStripMenuItem.Checked)
            {
                toolStripMenuItem.Checked = true;
                return;
            }
            presenter.ChangeLanguageRequest((string)toolStripMenuItem.Tag);
        }

        /// <summary>
        /// Replaces the language items with one per localization, tagged with its two-letter code;
        /// SetLanguage and the CheckedChanged handler both rely on that tag.
        /// </summary>
        public void SetLanguageMenu(IEnumerable<Localization> localizations)
        {
            spracheMenuItem.DropDownItems.Clear();
            foreach (Localization localization in localizations)
            {
                ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem(localization.NameInLandessprache)
                {
                    Tag = localization.TwoLetterCode,
                    CheckOnClick = true
                };
                toolStripMenuItem.CheckedChanged += SpracheMenuItem_CheckedChanged;
                spracheMenuItem.DropDownItems.Add(toolStripMenuItem);
            }
        }

        /// <summary>
        /// Only the first dropped file is passed to the presenter; any others are ignored.
        /// </summary>
        private void MainForm_DragDrop(object sender, DragEventArgs e)
        {
            string fileName = ((string[])e.Data.GetData(DataFormats.FileDrop)).FirstOrDefault<string>();
            presenter.LoadProjectRequest(fileName);
        }

        /// <summary>
        /// Only file drops get the Copy effect; for other data the effect is left unchanged, so the
        /// form does not accept them.
        /// </summary>
        private void MainForm_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        private void MainForm_HelpRequested(object sender, HelpEventArgs e)
        {
            HelpStarter.ShowHelp(HelpTopicID);
        }

        private void ExportPvSolMenuItem_Click(object sender, EventArgs e)
        {
            presenter.ExportToPVsolRequest();
        }

        private void KesselMenuItem_Click(object sender, EventArgs e)
        {
            presenter.ShowKesselRequest();
        }

        private void ReleaseNotesMenuItem_Click(object sender, EventArgs e)
        {
            UrlHelper.OpenReleaseNotesPage();
        }

        private void WartungsmodusMenuItem_Click(object sender, EventArgs e)
        {
            presenter.DEBUG_DatabaseMaintenanceModeChangedRequest();
        }

        private void TrackingMenuItem_Click(object sender, EventArgs e)
        {
            presenter.ShowOptions(OptionenSeite.Tracking);
        }

        private void SpeicherMenuItem_Click(object sender, EventArgs e)
        {
            presenter.ShowSpeicherRequest();
        }

        /// <summary>
        /// components is disposed only during explicit disposal, not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the menu tree and the nested layout in designer style. Layout is suspended while
        /// controls are created, named and localized through the resource manager, and resumed at
        /// the end. The form is nested as menu strip, table layout, content panel, horizontal split
        /// (page split above, fixed status panel below), with the page split holding the page and
        /// the status bar.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
            menuStrip = new MenuStrip();
            dateiMenuItem = new ToolStripMenuItem();
            neuMenuItem = new ToolStripMenuItem();
            separator1 = new ToolStripSeparator();
            oeffnenMenuItem = new ToolStripMenuItem();
            separator2 = new ToolStripSeparator();
            speichernMenuItem = new ToolStripMenuItem();
            speichernUnterMenuItem = new ToolStripMenuItem();
            separator3 = new ToolStripSeparator();
            exportPvSolMenuItem = new ToolStripMenuItem();
            separator4 = new ToolStripSeparator();
            beendenMenuItem = new ToolStripMenuItem();
            datenbankenMenuItem = new ToolStripMenuItem();
            wartungsmodusMenuItem = new ToolStripMenuItem();
            waermepumpenMenuItem = new ToolStripMenuItem();
            kollektorenMenuItem = new ToolStripMenuItem();
            kesselMenuItem = new ToolStripMenuItem();
            speicherMenuItem = new ToolStripMenuItem();
            optionenMenuItem = new ToolStripMenuItem();
            benutzereinstellungenMenuItem = new ToolStripMenuItem();
            internetUpdateOptionenMenuItem = new ToolStripMenuItem();
            verzeichnisseMenuItem = new ToolStripMenuItem();
            trackingMenuItem = new ToolStripMenuItem();
            spracheMenuItem = new ToolStripMenuItem();
            hilfeMenuItem = new ToolStripMenuItem();
            hilfeThemenMenuItem = new ToolStripMenuItem();
            separator5 = new ToolStripSeparator();
            internetUpdateMenuItem = new ToolStripMenuItem();
            internetMenuItem = new ToolStripMenuItem();
            shopMenuItem = new ToolStripMenuItem();
            homepageMenuItem = new ToolStripMenuItem();
            releaseNotesMenuItem = new ToolStripMenuItem();
            separator6 = new ToolStripSeparator();
            registrierungMenuItem = new ToolStripMenuItem();
            infoMenuItem = new ToolStripMenuItem();
            navigationPanel = new Panel();
            tableLayoutPanel = new DoubleBufferedTableLayoutPanel();
            contentPanel = new Panel();
            horizontalSplitContainer = new SplitContainer();
            pageSplitContainer = new SplitContainer();
            menuStrip.SuspendLayout();
            tableLayoutPanel.SuspendLayout();
            contentPanel.SuspendLayout();
            ((ISupportInitialize)horizontalSplitContainer).BeginInit();
            horizontalSplitContainer.Panel1.SuspendLayout();
            horizontalSplitContainer.SuspendLayout();
            ((ISupportInitialize)pageSplitContainer).BeginInit();
            pageSplitContainer.SuspendLayout();
            SuspendLayout();

            menuStrip.AccessibleRole = AccessibleRole.MenuBar;
            menuStrip.BackColor = Color.Chocolate;
            menuStrip.Items.AddRange(new ToolStripItem[] { dateiMenuItem, datenbankenMenuItem, optionenMenuItem, spracheMenuItem, hilfeMenuItem });
            resources.ApplyResources(menuStrip, GetString(140460583 ^ 140496315));
            menuStrip.Name = GetString(-869117730 ^ -993588612 ^ 150328638);

            dateiMenuItem.DropDownItems.AddRange(new ToolStripItem[] { neuMenuItem, separator1, oeffnenMenuItem, separator2, speichernMenuItem, speichernUnterMenuItem, separator3, exportPvSolMenuItem, separator4, beendenMenuItem });
            dateiMenuItem.Name = GetString(unchecked(1199089813 + -1222870227) ^ -23745530);
            resources.ApplyResources(dateiMenuItem, GetString(1820466123 ^ 1820496911));
            dateiMenuItem.Tag = GetString(unchecked(44541027 + -1643503125) ^ -1598994028);
            dateiMenuItem.DropDownOpening += DateiMenuItem_DropDownOpening;

            resources.ApplyResources(neuMenuItem, GetString(-1732800809 ^ -1732837057));
            neuMenuItem.Name = GetString(1452673943 ^ 1452704895);
            neuMenuItem.Tag = "";
            neuMenuItem.Click += NeuMenuItem_Click;

            separator1.Name = GetString(unchecked(-916304888 + -1836335730) ^ 1542335616);
            resources.ApplyResources(separator1, GetString(unchecked(-991332052 + 962361807) ^ -28977171));
            separator1.Tag = "";

            resources.ApplyResources(oeffnenMenuItem, GetString(unchecked(-1138995649 - 1996446890) ^ 1159487923));
            oeffnenMenuItem.Name = GetString(-1868420984 ^ -1868384082);
            oeffnenMenuItem.Tag = "";
            oeffnenMenuItem.Click += OeffnenMenuItem_Click;

            separator2.Name = GetString(356702725 ^ 356665965);
            resources.ApplyResources(separator2, GetString(885784750 ^ 885821638));
            separator2.Tag = "";

            resources.ApplyResources(speichernMenuItem, GetString(~1061408333 ^ -1061379808));
            speichernMenuItem.Name = GetString(1378937808 ^ 1378908994);
            speichernMenuItem.Tag = "";
            speichernMenuItem.Click += SpeichernMenuItem_Click;

            speichernUnterMenuItem.Name = GetString(-1591203675 ^ -1591166851);
            resources.ApplyResources(speichernUnterMenuItem, GetString(1996144049 << 3 ^ -1210745520));
            speichernUnterMenuItem.Tag = "";
            speichernUnterMenuItem.Click += SpeichernUnterMenuItem_Click;

            separator3.Name = GetString(~-1458085355 ^ 1458048194);
            resources.ApplyResources(separator3, GetString(2045480616 ^ 2045452160));

            exportPvSolMenuItem.Name = GetString(-429273114 ^ 97467764 ^ -475634752);
            resources.ApplyResources(exportPvSolMenuItem, GetString(685209005 ^ 685237503));
            exportPvSolMenuItem.Click += ExportPvSolMenuItem_Click;

            separator4.Name = GetString(-967526082 >> 6 ^ -15082042);
            resources.ApplyResources(separator4, GetString(-172365568 ^ -172399070));
            separator4.Tag = "";

            beendenMenuItem.Name = GetString(1874134305 ^ 1874170967);
            resources.ApplyResources(beendenMenuItem, GetString(unchecked(-759138775 - -1717440727) ^ 958273142));
            beendenMenuItem.Tag = "";
            beendenMenuItem.Click += BeendenMenuItem_Click;

            datenbankenMenuItem.DropDownItems.AddRange(new ToolStripItem[] { wartungsmodusMenuItem, waermepumpenMenuItem, kollektorenMenuItem, kesselMenuItem, speicherMenuItem });
            datenbankenMenuItem.Name = GetString(1780019351 >> 1 ^ 890038753);
            resources.ApplyResources(datenbankenMenuItem, GetString(1452673943 ^ 1452710461));
            datenbankenMenuItem.Tag = GetString(-1425675515 ^ -1425704247);

            wartungsmodusMenuItem.Name = GetString(-172365568 ^ -172394278);
            resources.ApplyResources(wartungsmodusMenuItem, GetString(50834239 ^ 1560760271 ^ 1577088298));
            wartungsmodusMenuItem.Click += WartungsmodusMenuItem_Click;

            waermepumpenMenuItem.Name = GetString(1212562035 ^ 1212590189);
            resources.ApplyResources(waermepumpenMenuItem, GetString(unchecked(1207935010 - -2002901917) ^ -1084102239));
            waermepumpenMenuItem.Click += WaermepumpenMenuItem_Click;

            kollektorenMenuItem.Name = GetString(unchecked(-991332052 + 962361807) ^ -29007699);
            resources.ApplyResources(kollektorenMenuItem, GetString(unchecked(-991332052 + 962361807) ^ -29007699));
            kollektorenMenuItem.Click += KollektorenMenuItem_Click;

            kesselMenuItem.Name = GetString(-1512170653 << 6 ^ 2005289548);
            resources.ApplyResources(kesselMenuItem, GetString(-1368647472 ^ -1368618404));
            kesselMenuItem.Click += KesselMenuItem_Click;

            speicherMenuItem.Name = GetString(-2094777536 << 5 ^ 1686633144);
            resources.ApplyResources(speicherMenuItem, GetString(1780019351 >> 1 ^ 890039027));
            speicherMenuItem.Click += SpeicherMenuItem_Click;

            optionenMenuItem.DropDownItems.AddRange(new ToolStripItem[] { benutzereinstellungenMenuItem, internetUpdateOptionenMenuItem, verzeichnisseMenuItem, trackingMenuItem });
            optionenMenuItem.Name = GetString(776971460 << 6 ^ -1813404696);
            resources.ApplyResources(optionenMenuItem, GetString(1086403216 ^ 1086431352));
            optionenMenuItem.Tag = GetString(1154074534 ^ 1154045090);

            benutzereinstellungenMenuItem.Name = GetString(-736817031 ^ -1870040662 ^ 1151136449);
            resources.ApplyResources(benutzereinstellungenMenuItem, GetString(1740711180 ^ 1740748318));
            benutzereinstellungenMenuItem.Click += BenutzereinstellungenMenuItem_Click;

            internetUpdateOptionenMenuItem.Name = GetString(-1512170653 << 6 ^ 2005289974);
            resources.ApplyResources(internetUpdateOptionenMenuItem, GetString(-1827826196 << 1 ^ 639351022));
            internetUpdateOptionenMenuItem.Click += InternetUpdateOptionenMenuItem_Click;

            verzeichnisseMenuItem.Name = GetString(unchecked(-759138775 - -1717440727) ^ 958272614);
            resources.ApplyResources(verzeichnisseMenuItem, GetString(832342482 ^ 832314036));
            verzeichnisseMenuItem.Click += VerzeichnisseMenuItem_Click;

            trackingMenuItem.Name = GetString(487912220 ^ 487874690);
            resources.ApplyResources(trackingMenuItem, GetString(627058891 ^ 627096405));
            trackingMenuItem.Click += TrackingMenuItem_Click;

            spracheMenuItem.CheckOnClick = true;
            spracheMenuItem.Name = GetString(unchecked(1337418139 + 201820927) ^ 1539211092);
            resources.ApplyResources(spracheMenuItem, GetString(1545897929 ^ 1545868295));

            hilfeMenuItem.DropDownItems.AddRange(new ToolStripItem[] { hilfeThemenMenuItem, separator5, internetUpdateMenuItem, internetMenuItem, separator6, registrierungMenuItem, infoMenuItem });
            hilfeMenuItem.Name = GetString(1419211140 >> 1 ^ 709569728);
            resources.ApplyResources(hilfeMenuItem, GetString(1836338317 ^ 1836374159));
            hilfeMenuItem.Tag = GetString(-1595126957 ^ -1595089077);

            resources.ApplyResources(hilfeThemenMenuItem, GetString(1660425700 ^ 1660453314));
            hilfeThemenMenuItem.Name = GetString(-1226435277 ^ -1226407659);
            hilfeThemenMenuItem.Click += HilfeThemenMenuItem_Click;

            separator5.Name = GetString(1819441591 ^ 1819471345);
            resources.ApplyResources(separator5, GetString(-1510806276 ^ -1510836038));

            internetUpdateMenuItem.Name = GetString(-1732800809 ^ -1732830553);
            resources.ApplyResources(internetUpdateMenuItem, GetString(2129191167 ^ 1330376233 ^ 832805542));
            internetUpdateMenuItem.Click += InternetUpdateMenuItem_Click;

            internetMenuItem.DropDownItems.AddRange(new ToolStripItem[] { shopMenuItem, homepageMenuItem, releaseNotesMenuItem });
            internetMenuItem.Name = GetString(885784750 ^ 885822520);
            resources.ApplyResources(internetMenuItem, GetString(1401446452 ^ 1401484450));

            shopMenuItem.Name = GetString(-1327741188 ^ -1327705540);
            resources.ApplyResources(shopMenuItem, GetString(1889524928 ^ -794917389 ^ -1610494477));
            shopMenuItem.Click += ShopMenuItem_Click;

            homepageMenuItem.Name = GetString(-984945944 ^ -984973770);
            resources.ApplyResources(homepageMenuItem, GetString(unchecked(-634507461 - -889982269) ^ 255502502));
            homepageMenuItem.Click += HomepageMenuItem_Click;

            releaseNotesMenuItem.Name = GetString(1740711180 ^ 1740746756);
            resources.ApplyResources(releaseNotesMenuItem, GetString(-429273114 ^ 97467764 ^ -475633766));
            releaseNotesMenuItem.Click += ReleaseNotesMenuItem_Click;

            separator6.Name = GetString(352428439 ^ -1018597514 ^ -699900973);
            resources.ApplyResources(separator6, GetString(2129191167 ^ 1330376233 ^ 832805860));

            registrierungMenuItem.Name = GetString(-1280969919 ^ 2002782252 ^ -993694159);
            resources.ApplyResources(registrierungMenuItem, GetString(1048678520 ^ 1498320647 ^ 1741654563));
            registrierungMenuItem.Click += RegistrierungMenuItem_Click;

            infoMenuItem.Name = GetString(-401081548 ^ -401117516);
            resources.ApplyResources(infoMenuItem, GetString(-188089173 ^ -188126933));
            infoMenuItem.Click += InfoMenuItem_Click;

            resources.ApplyResources(navigationPanel, GetString(-984945944 ^ -984973446));
            navigationPanel.Name = GetString(1083693912 >> 1 ^ 541816894);

            resources.ApplyResources(tableLayoutPanel, GetString(~-61736002 ^ 61772271));
            tableLayoutPanel.Controls.Add(contentPanel, 0, 1);
            tableLayoutPanel.Name = GetString(unchecked(-759138775 - -1717440727) ^ 958272174);
            tableLayoutPanel.SetColumnSpan(contentPanel, 2);

            contentPanel.Controls.Add(horizontalSplitContainer);
            resources.ApplyResources(contentPanel, GetString(2053534590 << 4 ^ -1503157700));
            contentPanel.Name = GetString(715255821 ^ -16530174 ^ -710762285);

            resources.ApplyResources(horizontalSplitContainer, GetString(-2094777536 << 5 ^ 1686633966));
            horizontalSplitContainer.FixedPanel = FixedPanel.Panel2;
            horizontalSplitContainer.Name = GetString(-1160848540 ^ -1160884598);
            horizontalSplitContainer.Panel1.Controls.Add(pageSplitContainer);

            resources.ApplyResources(pageSplitContainer, GetString(unchecked(-515169743 - -490901164) ^ -24303921));
            pageSplitContainer.Name = GetString(1168120159 ^ 1168150349);

            AllowDrop = true;
            AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, GetString(-701564140 ^ -1267411255 ^ 1650076001));
            Controls.Add(navigationPanel);
            Controls.Add(tableLayoutPanel);
            Controls.Add(menuStrip);
            DoubleBuffered = true;
            Name = GetString(~-150201663 ^ 150172428);
            SizeGripStyle = SizeGripStyle.Hide;
            FormClosing += MainForm_FormClosing;
            Load += MainForm_Load;
            DragDrop += MainForm_DragDrop;
            DragEnter += MainForm_DragEnter;
            HelpRequested += MainForm_HelpRequested;
            menuStrip.ResumeLayout(false);
            menuStrip.PerformLayout();
            tableLayoutPanel.ResumeLayout(false);
            contentPanel.ResumeLayout(false);
            horizontalSplitContainer.Panel1.ResumeLayout(false);
            ((ISupportInitialize)horizontalSplitContainer).EndInit();
            horizontalSplitContainer.ResumeLayout(false);
            ((ISupportInitialize)pageSplitContainer).EndInit();
            pageSplitContainer.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Receives every user request; set through SetPresenter and not checked for null.
        /// </summary>
        private MainPresenter presenter;

        /// <summary>
        /// Controls whether language-menu check changes reach the presenter; toggled by
        /// SuspendEvents and ResumeEvents.
        /// </summary>
        private bool eventsEnabled;

        /// <summary>
        /// Backs HelpTopicID and is passed to HelpStarter when help is requested; null until it is
        /// set.
        /// </summary>
        private string helpTopicId;

        private IContainer components;
        private MenuStrip menuStrip;
        private ToolStripMenuItem dateiMenuItem;
        private ToolStripMenuItem neuMenuItem;
        private ToolStripMenuItem oeffnenMenuItem;
        private ToolStripSeparator separator1;
        private ToolStripMenuItem speichernMenuItem;
        private ToolStripMenuItem speichernUnterMenuItem;
        private ToolStripSeparator separator2;
        private ToolStripMenuItem beendenMenuItem;
        private ToolStripMenuItem datenbankenMenuItem;
        private ToolStripMenuItem waermepumpenMenuItem;
        private ToolStripMenuItem kollektorenMenuItem;
        private ToolStripMenuItem optionenMenuItem;
        private ToolStripMenuItem benutzereinstellungenMenuItem;
        private ToolStripMenuItem internetUpdateOptionenMenuItem;
        private ToolStripMenuItem verzeichnisseMenuItem;
        private ToolStripMenuItem hilfeMenuItem;
        private ToolStripMenuItem hilfeThemenMenuItem;
        private ToolStripSeparator separator5;
        private ToolStripMenuItem internetUpdateMenuItem;
        private ToolStripMenuItem internetMenuItem;
        private ToolStripMenuItem shopMenuItem;
        private ToolStripMenuItem homepageMenuItem;
        private ToolStripSeparator separator6;
        private ToolStripMenuItem infoMenuItem;
        /// <summary>
        /// Public, unlike the other controls, so code outside the form can reach the panel that
        /// holds the navigation buttons.
        /// </summary>
        public Panel navigationPanel;
        private DoubleBufferedTableLayoutPanel tableLayoutPanel;
        private Panel contentPanel;
        private ToolStripSeparator separator4;
        private ToolStripMenuItem registrierungMenuItem;
        private ToolStripMenuItem spracheMenuItem;
        private SplitContainer horizontalSplitContainer;
        private SplitContainer pageSplitContainer;
        private ToolStripMenuItem exportPvSolMenuItem;
        private ToolStripSeparator separator3;
        private ToolStripMenuItem kesselMenuItem;
        private ToolStripMenuItem releaseNotesMenuItem;
        private ToolStripMenuItem wartungsmodusMenuItem;
        private ToolStripMenuItem trackingMenuItem;
        private ToolStripMenuItem speicherMenuItem;
    }
}
