/*
 * Shows a tabbed about window: general program and contact information, a system tab listing file
 * versions, and a registration tab for choosing between local and network licensing. The view only
 * displays and forwards. The presenter pushes text, images and license data in through the
 * write-only IAboutBoxView properties and RefreshRegistrierungsInfos. User actions go to presenter
 * methods, some static and some on the instance given to SetPresenter. A counter mutes the
 * checkbox handler while the view writes license data itself, and a flag set by SetPage can lock
 * the tab control onto one page.
 */
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTabs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using QuareTix.GeoTSol.Deklarationen;
using Resources = QuareTix.GeoTSol.Deklarationen.Properties.Resources;
using Settings = QuareTix.GeoTSol.Properties.Settings;

namespace QuareTix.GeoTSol
{
    /// <summary>
    ///     Zeigt das Fenster mit den Programminformationen.
    /// </summary>
    public class AboutBoxView : Form, IAboutBoxView
    {
        /// <summary>
        /// Zählt Events die das Umschalten der Tabs control verursachen.
        /// </summary>
        private int ereignisBlockade;

        #region Felder

        /// <summary>
        /// Set only by SetPresenter; the handlers that call instance methods on it throw while it
        /// is still null, so SetPresenter must run before the form is used.
        /// </summary>
        private AboutBoxPresenter presenter;
        /// <summary>
        /// Read by ultraTabControl_ActiveTabChanging to cancel tab switches; SetPage is the only
        /// place that changes it after construction.
        /// </summary>
        private bool seitenwechselErlaubt;

        #endregion

        #region Konstruktoren

        /// <summary>
        ///     Initialisiert eine neue Instanz der AboutBoxView-Klasse.
        /// </summary>
        public AboutBoxView()
        {
            // Controls must exist before GuiConfigurator walks them, and the colour and font
            // assignments below come after it so they apply last.
            InitializeComponent();
            GuiConfigurator.ConfigureParentWithChildren(this);
            // Starts at zero so event handlers run, and with tab switching allowed until SetPage
            // says otherwise.
            ereignisBlockade = 0;
            seitenwechselErlaubt = true;

            rdbInformationen.BackColor = Settings.Default.ColorBack;
            rdbInformationen.ForeColor = Color.Black;
            lblProgrammName.ForeColor = Settings.Default.ColorHeaderText;
            lblProgrammName.Font = GuiConfigurator.BoldFont;

            txtNetworkLicenseServerUrl.TextAlign = HorizontalAlignment.Left;
        }

        #endregion

        /// <summary>
        /// Prüft ob eine Ereignissbehandlung durchgeführt werden darf.
        /// </summary>
        private bool EreignisbehandlungErlaubt
        {
            // Any nonzero count, in either direction, makes the guarded handlers return early.
            get { return ereignisBlockade == 0; }
        }

        /// <summary>
        /// Blockt eine Ereignisbehandlung.
        /// </summary>
        /// <param name="blockieren">
        /// true, wenn die Behandlung verhindert werden soll, sonst false.
        /// </param>
        private void BlockiereEreignissbehandlung(bool blockieren)
        {
            // Passing false raises the counter and passing true lowers it;
            // RefreshRegistrierungsInfos calls false first and true last, so a full refresh leaves
            // the count where it started.
            if (blockieren)
                ereignisBlockade--;
            else ereignisBlockade++;
        }

        /// <summary>
        ///     Setzt den Presenter.
        /// </summary>
        /// <param name="presenter">Der Presenter.</param>
        public void SetPresenter(AboutBoxPresenter presenter)
        {
            this.presenter = presenter;
        }


        /// <summary>
        /// Setzt die sichtbare Seite.
        /// </summary>
        /// <param name="page">Die Seite, die präsentiert werden soll.</param>
        /// <param name="pageChangeAllowed">Wenn true, kann auf andere Seiten gewechselt werden.</param>
        public void SetPage(AboutBoxSeite page, bool pageChangeAllowed)
        {
            // Must be true before the selection below, or a lock left by an earlier call with
            // false would cancel this programmatic switch as well.
            seitenwechselErlaubt = true;
            // Every value other than Registrieren lands on the general tab; this method never
            // selects the system tab.
            if (page == AboutBoxSeite.Registrieren)
            {
                ultraTabControl.SelectedTab = tabRegistrieren.Tab;
            }
            else
            {
                ultraTabControl.SelectedTab = tabGeneral.Tab;
            }

            // Set after the tab is selected. ActiveTabChanging reads this flag, so the selection
            // above always goes through and only later changes are governed by it.
            seitenwechselErlaubt = pageChangeAllowed;
        }

        /// <summary>
        /// Schließt das Fenster.
        /// </summary>
        private void btnSchliessen_Click(object c, EventArgs d)
        {
            // Closing raises FormClosing, which hands control to
            // presenter.AboutBoxView_FormClosing.
            Close();
        }

        private void btnLizenzvertrag_Click(object c, EventArgs d)
        {
            // Static presenter call, so it works even before SetPresenter has been called.
            AboutBoxPresenter.ShowLizenzvertrag();
        }

        /// <summary>
        /// Clickhandler für die Schaltfläche zum Ändern der Registrierung.
        /// </summary>
        private void btnRegistrierungAendern_Click(object c, EventArgs d)
        {
            // Reachable only in local mode, because LizenzEditierbarkeitAnpassen disables this
            // button while the network checkbox is ticked.
            presenter.RegistrierungAendern();
        }

        /// <summary>
        ///     Clickhandler für das ctlFirmenLogo Steuerelement.
        /// </summary>
        private void ctlFirmenLogo_Click(object c, EventArgs d)
        {
            // Static call like the licence and link handlers; it needs no presenter instance.
            AboutBoxPresenter.LogoClicked();
        }


        /// <summary>
        /// Lädt die Registerkarte, wenn sie angezeigt wird.
        /// </summary>
        /// <param name="s">Das Ereignissendende.</param>
        /// <param name="e">Die Ereignissargumente.</param>
        private void AboutBoxView_Load(object s, EventArgs e)
        {
            // Manuelles ausblenden des Schatten
            ctlFirmenLogo.Appearance.BorderColor = Color.Transparent;
            ctlFirmenLogo.BorderStyle = UIElementBorderStyle.None;
            // Together with the two lines above this turns the logo into a flat image on a white
            // background, replacing the rounded border set in the designer.
            pnlFirmenLogo.BackColor = Color.White;

            // Underlined and coloured below so the two labels read as links; the designer already
            // gives them a hand cursor.
            lblMail.Font = new Font(GuiConfigurator.VESFont, FontStyle.Underline);
            lblWebLink.Font = new Font(GuiConfigurator.VESFont, FontStyle.Underline);

            lblMail.ForeColor = Settings.Default.ColorDarkBlue;
            lblWebLink.ForeColor = Settings.Default.ColorDarkBlue;
        }

        /// <summary>
        /// Öffnet das Mailprogramm mit der angeklickten Adresse.
        /// </summary>
        /// <param name="s">Das Ereignissendende.</param>
        /// <param name="e">Die Ereignissargumente.</param>
        private void lblMail_Click(object s, EventArgs e)
        {
            // The prefix makes the support address open in the mail program rather than as a web
            // address.
            AboutBoxPresenter.LinkClicked("MAILTO:" + Resources.RS_SupportInfoEmailAdress);
        }

        /// <summary>
        /// Öffnet den Link im Browser.
        /// </summary>
        /// <param name="s">Das Ereignissendende.</param>
        /// <param name="e">Die Ereignissargumente.</param>
        private void lblWebLink_Click(object s, EventArgs e)
        {
            // The resource holds only the host part, so the scheme is added here before the
            // presenter opens it.
            AboutBoxPresenter.LinkClicked("https://" + Resources.RS_URLGardazo);
        }



        /// <summary>
        /// Sendet eine Mail mit den aktuellen Systeminformationen.
        /// </summary>
        /// <param name="s">Das Ereignissendende.</param>
        /// <param name="e">Die Ereignissargumente.</param>
        private void UltraButton1_Click(object s, EventArgs e)
        {
            // Static, like the other link handlers; it uses no state of this form.
            AboutBoxPresenter.SendMailWithSystemInformation();
        }

        /// <summary>
        /// Aktualisiert alle Lizenzinformationen.
        /// </summary>
        /// <param name="lizenzierung">Die Lizenzinformation.</param>
        public void RefreshRegistrierungsInfos(Lizenzierung lizenzierung)
        {
            // Raises the counter so the CheckedChanged event fired by the next line returns early
            // instead of calling presenter.ChangeNetworkLicenseEnabled.
            BlockiereEreignissbehandlung(false);

            // The mode is read from Lizenzierung itself, not from the passed instance, while the
            // URL below comes from the instance.
            chkNetworkLicenseEnabled.Checked = Lizenzierung.NetworkLicenseEnabled;
            txtNetworkLicenseServerUrl.Text = lizenzierung.NetworkLicenseServerUrl;

            lblNetworkLicenseEnabled.Text = String.Empty;
            // Runs after the checkbox is set, so the enabled state of both groups matches the mode
            // just loaded.
            LizenzEditierbarkeitAnpassen();
            // Resets the values to "-" first, so any field the code below doesn't fill keeps that
            // placeholder.
            LizenzielleLabelsAnpassen();

            if (Lizenzierung.NetworkLicenseEnabled)
            {
                // In network mode only the status label is filled: approval text for a network
                // licence, empty for any other type, and the local fields stay "-".
                if (lizenzierung.Lizenz == Lizenztyp.Netzwerk)
                {
                    lblNetworkLicenseEnabled.Text = Resources.RS_DasProgrammIstFreigeschaltet;
                }
                else
                {
                    lblNetworkLicenseEnabled.Text = String.Empty;
                }
            }
            else
            {
                // Only in local mode is the licence fetched and shown by type.
                lizenzierung.GetLizenz(false);

                AktualisiereLizenzInformationen(lizenzierung);
            }

            // Lowers the counter again so user clicks on the checkbox reach the presenter once
            // more.
            BlockiereEreignissbehandlung(true);
        }

        /// <summary>
        /// Aktualisiert die Lizenzinformationen.
        /// </summary>
        /// <param name="c">Die Lizenzinformationen.</param>
        private void AktualisiereLizenzInformationen(Lizenzierung c)
        {
            // Types not listed here leave the "-" placeholders; Testversion fills only status and
            // days, so serial and user stay "-".
            switch (c.Lizenz)
            {
                case Lizenztyp.Zeitversion:
                    lblLizenzstatus.Text = Resources.RS_Zeitversion;
                    lblSeriennummer.Text = c.Info.Registration.Serial;
                    lblWartungOderTage.Text = Resources.RS_VerbleibendeTage.Dp();
                    lblWartungBisOderTage.Text = c.Info.RemainingDays.ToString();
                    lblNutzer.Text = c.Info.Registration.UserName;
                    // Appends the company after a comma, for example user "U" and company "C" give
                    // "U, C"; an empty or null company leaves just the user name.
                    if (!string.IsNullOrEmpty(c.Info.Registration.Company))
                        lblNutzer.Text += ", " + c.Info.Registration.Company;
                    break;

                case Lizenztyp.Vollversion:
                    lblLizenzstatus.Text = Resources.RS_DasProgrammIstFreigeschaltet;
                    lblSeriennummer.Text = c.Info.Registration.Serial;
                    lblWartungOderTage.Text = Resources.RS_WartungBis.Dp();

                    // Zero or negative days show the expiry text; otherwise the end date is today
                    // plus the remaining days, so 30 gives the date 30 days from now, in
                    // day-month-year format.
                    if (c.Info.RemainingDays <= 0)
                    {
                        lblWartungBisOderTage.Text = Resources.RS_WartungAbgelaufen;
                    }
                    else

                        lblWartungBisOderTage.Text = DateTime.Now.AddDays(c.Info.RemainingDays).ToString(
                            DateTimeHelper.DayMonthYearFormatPattern());

                    lblNutzer.Text = c.Info.Registration.UserName;
                    if (!string.IsNullOrEmpty(c.Info.Registration.Company))
                        lblNutzer.Text += ", " + c.Info.Registration.Company;

                    break;

                case Lizenztyp.Testversion:
                    lblLizenzstatus.Text = Resources.RS_Testversion;
                    lblWartungOderTage.Text = Resources.RS_VerbleibendeTage.Dp();
                    lblWartungBisOderTage.Text = c.Info.RemainingDays.ToString();
                    break;
            }
        }

        /// <summary>
        /// Aktualisiert die Textfelder auf keine Lizenz (leere Felder).
        /// </summary>
        private void LizenzielleLabelsAnpassen()
        {
            // The label naming the last row is not reset here, so it keeps whatever text it showed
            // before.
            lblLizenzstatus.Text = @"-";
            lblSeriennummer.Text = @"-";
            lblNutzer.Text = @"-";
            lblWartungBisOderTage.Text = @"-";
        }

        /// <summary>
        /// Passt die Editierbarkeit der Felder auf der Seite je nach ausgewähltem Lizenzmodus an.
        /// </summary>
        private void LizenzEditierbarkeitAnpassen()
        {
            // The checkbox splits the page: network URL and connect button work only when ticked,
            // the local group and the change button only when not, so one side is always disabled.
            txtNetworkLicenseServerUrl.Enabled = chkNetworkLicenseEnabled.Checked;
            btnNetworkLicenseServerVerbinden.Enabled = chkNetworkLicenseEnabled.Checked;

            gbLokaleLicenseEditierbar.Enabled = !chkNetworkLicenseEnabled.Checked;
            btnRegistrierungAendern.Enabled = !chkNetworkLicenseEnabled.Checked;
        }

        /// <summary>
        /// Schaltet die Änderung der Licenceng im lokalen Lizenzmodus frei
        /// und wechselt die Anzeige zwischen lokaler und Netwerk-Lizenz.
        /// </summary>
        private void rbkNetworkLicenseEnabled_CheckedChanged(object c, EventArgs d)
        {
            // Skips the presenter while RefreshRegistrierungsInfos sets the checkbox itself, so
            // only user clicks report a mode change.
            if (!EreignisbehandlungErlaubt)
                return;

            presenter.ChangeNetworkLicenseEnabled();
        }

        /// <summary>
        /// Clickhandler für die Schaltfläche des Netzwerk-Lizenzservers.
        /// </summary>
        private void btnNetworkLicenseServerVerbinden_Click(object c, EventArgs d)
        {
            // The connect button is only enabled while the network checkbox is ticked, so this
            // runs only in network mode.
            presenter.SaveConfigFile();
            presenter.RefreshLicenseInformation();
        }

        /// <summary>
        /// Meldet eine Änderung der Adresse des Netzwerk-Lizenzservers.
        /// </summary>
        private void txtNetworkLicenseServerUrl_TextChanged(object c, EventArgs d)
        {
            // Unlike the checkbox handler, this one does not check the event counter, so it also
            // runs when RefreshRegistrierungsInfos writes the URL.
            presenter.ChangeNetworkLicenseServerUrl();
        }

        /// <summary>
        /// Überprüft beim Schließen der Anwendung, ob zumindest eine Testlizenz gültig
        /// ist (bei zeitbegrenzter Version), ansonsten soll das Programm nicht geschlossen werden können.
        /// </summary>
        /// <param name="c">Das auslösende Ereignis.</param>
        /// <param name="d">Das Ereignis selbst.</param>
        private void AboutBoxView_FormClosing(object c, FormClosingEventArgs d)
        {
            // Fires on every close, whether it comes from the close button or the window frame.
            presenter.AboutBoxView_FormClosing();
        }


        /// <summary>
        /// Verhindert ungültigen Kartenwechseln.
        /// </summary>
        /// <param name="c">Das auslösende Steuerelement.</param>
        /// <param name="d">Das Ereignis selbst.</param>
        private void ultraTabControl_ActiveTabChanging(object c, ActiveTabChangingEventArgs d)
        {
            // Seitenwechsle nicht erlaubt
            d.Cancel = !seitenwechselErlaubt;
        }

        #region IView Member

        /// <summary>
        /// The properties in this region are write-only for the presenter, except the two network
        /// licence getters it reads back.
        /// </summary>
        public string ProgrammName
        {
            set { lblProgrammName.Text = value; }
        }

        public Bitmap ProgrammIcon
        {
            set { pictureBoxIconProgram.Image = value; }
        }

        public Bitmap Firmenlogo
        {
            set
            {
                // Layout is suspended while the image and column width change, then resumed once
                // with both in place.
                tableLayoutPanel2.SuspendLayout();
                // Keeps the logo's aspect ratio at the control's height: a 300×100 logo has ratio
                // 3.0, so at a height of 50 the width becomes 150.
                var breitenVerhaeltnis = (double)value.Width / value.Height;

                var breite = (int)(ctlFirmenLogo.Height * breitenVerhaeltnis);
                // Draws a resized copy instead of showing the original, so the control shows the
                // logo at exactly the computed size.
                var scaled = new Bitmap(breite, ctlFirmenLogo.Height);
                using (var g = Graphics.FromImage(scaled))
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.DrawImage(value, 0, 0, breite, ctlFirmenLogo.Height);
                }
                ctlFirmenLogo.Image = scaled;

                // The logo panel spans columns 1 to 3, so column 3 gets what is left after the
                // fixed columns 1 and 2: with the designer widths of 40 and 20, a 150-pixel logo
                // gives 90.
                tableLayoutPanel2.ColumnStyles[3].Width = breite - tableLayoutPanel2.ColumnStyles[2].Width -
                                                          tableLayoutPanel2.ColumnStyles[1].Width;
                tableLayoutPanel2.ResumeLayout(true);
            }
        }

        public string Copyright
        {
            set { lblUrheberrechte.Text = value; }
        }

        public string Betriebssystem
        {
            set { lblBetriebssystem.Text = value; }
        }

        public string DotNetVersion
        {
            set { lblDotNetVersion.Text = value; }
        }

        public IDictionary<string, string> DateiInfos
        {
            set
            {
                // Each pair becomes one row, key in the first column and value in the second; rows
                // are appended without clearing, so setting this twice lists the entries twice.
                foreach (KeyValuePair<string, string> infos in value)
                {
                    var item = new ListViewItem {Text = infos.Key};
                    item.SubItems.Add(infos.Value);
                    lvwAnwendungsverzeichnis.Items.Add(item);
                }

                // ListView Spaltenbreiten anpassen.
                lvwAnwendungsverzeichnis.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
                // After sizing both columns to their content, the second column is stretched to
                // fill the rest: a 400-pixel client area with a 120-pixel first column gives 280.
                lvwAnwendungsverzeichnis.Columns[1].Width = lvwAnwendungsverzeichnis.ClientRectangle.Width -
                                                            lvwAnwendungsverzeichnis.Columns[0].Width;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the network license is enabled.
        /// </summary>
        bool IAboutBoxView.NetworkLicenseEnabled =>
            chkNetworkLicenseEnabled.Checked;

        /// <summary>
        /// Read back by the presenter, so it returns whatever is currently typed, saved or not.
        /// </summary>
        public string NetworkLicenseServerUrl =>
            txtNetworkLicenseServerUrl.Text;

        #endregion

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Never assigned in InitializeComponent, so Dispose skips it while it is null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnAbbrechen;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.Panel pnlButtons;
        private Infragistics.Win.Misc.UltraButton btnSchliessen;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tabGeneral;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tabSystem;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tabRegistrieren;
        private System.Windows.Forms.PictureBox pictureBoxIconProgram;
        private System.Windows.Forms.Label lblUrheberrechte;
        private System.Windows.Forms.Label lblProgrammName;
        private Infragistics.Win.Misc.UltraButton btnLizenzvertrag;
        private Infragistics.Win.UltraWinEditors.UltraPictureBox ctlFirmenLogo;
        private System.Windows.Forms.ListView lvwAnwendungsverzeichnis;
        private System.Windows.Forms.ColumnHeader colDatei;
        private System.Windows.Forms.ColumnHeader colVersion;
        private System.Windows.Forms.Label lblKontaktBeschriftung1;
        private System.Windows.Forms.Label lblKontaktBeschriftung2;
        private System.Windows.Forms.Label lblKontaktBeschriftung3;
        private System.Windows.Forms.Label lblKontaktBeschriftung4;
        private System.Windows.Forms.Label lblKontakt1;
        private System.Windows.Forms.Label lblKontakt2;
        private System.Windows.Forms.Label lblMail;
        private System.Windows.Forms.Label lblWebLink;
        private System.Windows.Forms.Panel pnlFirmenLogo;
        private Infragistics.Win.Misc.UltraLabel rdbInformationen;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSystem;
        private System.Windows.Forms.Label lblBetriebssystemBeschriftung;
        private System.Windows.Forms.Label lblBetriebssystem;
        private System.Windows.Forms.Label lblDotNetVersion;
        private System.Windows.Forms.Label lblDotNetVersionBeschriftung;
        private Infragistics.Win.Misc.UltraButton btnSystemInformationenSenden;
        private System.Windows.Forms.GroupBox gbNetzwerkLizenz;
        private System.Windows.Forms.Label lblNetworkLicenseEnabled;
        private Infragistics.Win.Misc.UltraButton btnNetworkLicenseServerVerbinden;
        private System.Windows.Forms.TextBox txtNetworkLicenseServerUrl;
        private System.Windows.Forms.Label lblNetworkLicenseServerUrl;
        private System.Windows.Forms.CheckBox chkNetworkLicenseEnabled;
        private System.Windows.Forms.GroupBox gbLokaleLicenseEditierbar;
        private Infragistics.Win.Misc.UltraButton btnRegistrierungAendern;
        private System.Windows.Forms.Label lblLizenzstatus;
        private System.Windows.Forms.Label lblLizenzstatusBeschriftung;
        private System.Windows.Forms.Label lblSeriennummer;
        private System.Windows.Forms.Label lblNutzer;
        private System.Windows.Forms.Label lblSeriennummerBeschriftung;
        private System.Windows.Forms.Label lblNutzerBeschriftung;
        private System.Windows.Forms.Label lblWartungBisOderTage;
        private System.Windows.Forms.Label lblWartungOderTage;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">true, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls false.</param>
        protected override void Dispose(bool disposing)
        {
            // The controls created in InitializeComponent are released by base.Dispose through the
            // form's control tree.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the three tabs in the order general, system, registration; layout and sizes come
        /// from the localized resources, and the handlers for tab changes, closing and loading are
        /// wired at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutBoxView));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.tabGeneral = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBoxIconProgram = new System.Windows.Forms.PictureBox();
            this.lblUrheberrechte = new System.Windows.Forms.Label();
            this.btnLizenzvertrag = new Infragistics.Win.Misc.UltraButton();
            this.lblKontaktBeschriftung1 = new System.Windows.Forms.Label();
            this.lblProgrammName = new System.Windows.Forms.Label();
            this.lblKontaktBeschriftung2 = new System.Windows.Forms.Label();
            this.lblKontaktBeschriftung3 = new System.Windows.Forms.Label();
            this.lblKontaktBeschriftung4 = new System.Windows.Forms.Label();
            this.lblKontakt1 = new System.Windows.Forms.Label();
            this.lblKontakt2 = new System.Windows.Forms.Label();
            this.lblMail = new System.Windows.Forms.Label();
            this.lblWebLink = new System.Windows.Forms.Label();
            this.pnlFirmenLogo = new System.Windows.Forms.Panel();
            this.ctlFirmenLogo = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this.rdbInformationen = new Infragistics.Win.Misc.UltraLabel();
            this.tabSystem = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tableLayoutPanelSystem = new System.Windows.Forms.TableLayoutPanel();
            this.btnSystemInformationenSenden = new Infragistics.Win.Misc.UltraButton();
            this.lblDotNetVersion = new System.Windows.Forms.Label();
            this.lblDotNetVersionBeschriftung = new System.Windows.Forms.Label();
            this.lblBetriebssystemBeschriftung = new System.Windows.Forms.Label();
            this.lblBetriebssystem = new System.Windows.Forms.Label();
            this.lvwAnwendungsverzeichnis = new System.Windows.Forms.ListView();
            this.colDatei = new System.Windows.Forms.ColumnHeader();
            this.colVersion = new System.Windows.Forms.ColumnHeader();
            this.tabRegistrieren = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gbNetzwerkLizenz = new System.Windows.Forms.GroupBox();
            this.lblNetworkLicenseEnabled = new System.Windows.Forms.Label();
            this.btnNetworkLicenseServerVerbinden = new Infragistics.Win.Misc.UltraButton();
            this.txtNetworkLicenseServerUrl = new System.Windows.Forms.TextBox();
            this.lblNetworkLicenseServerUrl = new System.Windows.Forms.Label();
            this.chkNetworkLicenseEnabled = new System.Windows.Forms.CheckBox();
            this.gbLokaleLicenseEditierbar = new System.Windows.Forms.GroupBox();
            this.lblWartungBisOderTage = new System.Windows.Forms.Label();
            this.lblWartungOderTage = new System.Windows.Forms.Label();
            this.btnRegistrierungAendern = new Infragistics.Win.Misc.UltraButton();
            this.lblLizenzstatus = new System.Windows.Forms.Label();
            this.lblLizenzstatusBeschriftung = new System.Windows.Forms.Label();
            this.lblSeriennummer = new System.Windows.Forms.Label();
            this.lblNutzer = new System.Windows.Forms.Label();
            this.lblSeriennummerBeschriftung = new System.Windows.Forms.Label();
            this.lblNutzerBeschriftung = new System.Windows.Forms.Label();
            this.btnAbbrechen = new System.Windows.Forms.Button();
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnSchliessen = new Infragistics.Win.Misc.UltraButton();
            this.ultraTabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.tabGeneral.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIconProgram)).BeginInit();
            this.pnlFirmenLogo.SuspendLayout();
            this.tabSystem.SuspendLayout();
            this.tableLayoutPanelSystem.SuspendLayout();
            this.tabRegistrieren.SuspendLayout();
            this.gbNetzwerkLizenz.SuspendLayout();
            this.gbLokaleLicenseEditierbar.SuspendLayout();
            this.tableLayoutPanelMain.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl)).BeginInit();
            this.ultraTabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.tabGeneral, "tabGeneral");
            this.tabGeneral.Name = "tabGeneral";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            // margin, icon, two columns under the logo (the logo setter sizes 1-3), rest
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.pictureBoxIconProgram, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblUrheberrechte, 1, 11);
            this.tableLayoutPanel2.Controls.Add(this.btnLizenzvertrag, 4, 9);
            this.tableLayoutPanel2.Controls.Add(this.lblKontaktBeschriftung1, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.lblProgrammName, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblKontaktBeschriftung2, 1, 5);
            this.tableLayoutPanel2.Controls.Add(this.lblKontaktBeschriftung3, 1, 6);
            this.tableLayoutPanel2.Controls.Add(this.lblKontaktBeschriftung4, 1, 7);
            this.tableLayoutPanel2.Controls.Add(this.lblKontakt1, 3, 4);
            this.tableLayoutPanel2.Controls.Add(this.lblKontakt2, 3, 5);
            this.tableLayoutPanel2.Controls.Add(this.lblMail, 3, 6);
            this.tableLayoutPanel2.Controls.Add(this.lblWebLink, 3, 7);
            this.tableLayoutPanel2.Controls.Add(this.pnlFirmenLogo, 1, 9);
            this.tableLayoutPanel2.Controls.Add(this.rdbInformationen, 1, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // pictureBoxIconProgram
            // 
            resources.ApplyResources(this.pictureBoxIconProgram, "pictureBoxIconProgram");
            this.pictureBoxIconProgram.Name = "pictureBoxIconProgram";
            this.pictureBoxIconProgram.TabStop = false;
            // 
            // lblUrheberrechte
            // 
            resources.ApplyResources(this.lblUrheberrechte, "lblUrheberrechte");
            this.tableLayoutPanel2.SetColumnSpan(this.lblUrheberrechte, 4);
            this.lblUrheberrechte.Name = "lblUrheberrechte";
            // 
            // btnLizenzvertrag
            // 
            resources.ApplyResources(this.btnLizenzvertrag, "btnLizenzvertrag");
            this.btnLizenzvertrag.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button;
            this.btnLizenzvertrag.Name = "btnLizenzvertrag";
            this.btnLizenzvertrag.Click += new System.EventHandler(this.btnLizenzvertrag_Click);
            // 
            // lblKontaktBeschriftung1
            // 
            resources.ApplyResources(this.lblKontaktBeschriftung1, "lblKontaktBeschriftung1");
            this.tableLayoutPanel2.SetColumnSpan(this.lblKontaktBeschriftung1, 2);
            this.lblKontaktBeschriftung1.Name = "lblKontaktBeschriftung1";
            // 
            // lblProgrammName
            // 
            resources.ApplyResources(this.lblProgrammName, "lblProgrammName");
            this.tableLayoutPanel2.SetColumnSpan(this.lblProgrammName, 3);
            this.lblProgrammName.Name = "lblProgrammName";
            // 
            // lblKontaktBeschriftung2
            // 
            resources.ApplyResources(this.lblKontaktBeschriftung2, "lblKontaktBeschriftung2");
            this.tableLayoutPanel2.SetColumnSpan(this.lblKontaktBeschriftung2, 2);
            this.lblKontaktBeschriftung2.Name = "lblKontaktBeschriftung2";
            // 
            // lblKontaktBeschriftung3
            // 
            resources.ApplyResources(this.lblKontaktBeschriftung3, "lblKontaktBeschriftung3");
            this.tableLayoutPanel2.SetColumnSpan(this.lblKontaktBeschriftung3, 2);
            this.lblKontaktBeschriftung3.Name = "lblKontaktBeschriftung3";
            // 
            // lblKontaktBeschriftung4
            // 
            resources.ApplyResources(this.lblKontaktBeschriftung4, "lblKontaktBeschriftung4");
            this.tableLayoutPanel2.SetColumnSpan(this.lblKontaktBeschriftung4, 2);
            this.lblKontaktBeschriftung4.Name = "lblKontaktBeschriftung4";
            // 
            // lblKontakt1
            // 
            resources.ApplyResources(this.lblKontakt1, "lblKontakt1");
            this.tableLayoutPanel2.SetColumnSpan(this.lblKontakt1, 2);
            this.lblKontakt1.Name = "lblKontakt1";
            // 
            // lblKontakt2
            // 
            resources.ApplyResources(this.lblKontakt2, "lblKontakt2");
            this.tableLayoutPanel2.SetColumnSpan(this.lblKontakt2, 2);
            this.lblKontakt2.Name = "lblKontakt2";
            // 
            // lblMail
            // 
            resources.ApplyResources(this.lblMail, "lblMail");
            this.tableLayoutPanel2.SetColumnSpan(this.lblMail, 2);
            this.lblMail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblMail.Name = "lblMail";
            this.lblMail.Click += new System.EventHandler(this.lblMail_Click);
            // 
            // lblWebLink
            // 
            resources.ApplyResources(this.lblWebLink, "lblWebLink");
            this.tableLayoutPanel2.SetColumnSpan(this.lblWebLink, 2);
            this.lblWebLink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblWebLink.Name = "lblWebLink";
            this.lblWebLink.Click += new System.EventHandler(this.lblWebLink_Click);
            // 
            // pnlFirmenLogo
            // 
            resources.ApplyResources(this.pnlFirmenLogo, "pnlFirmenLogo");
            this.tableLayoutPanel2.SetColumnSpan(this.pnlFirmenLogo, 3);
            this.pnlFirmenLogo.Controls.Add(this.ctlFirmenLogo);
            this.pnlFirmenLogo.Name = "pnlFirmenLogo";
            // 
            // ctlFirmenLogo
            // 
            appearance1.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.ctlFirmenLogo.Appearance = appearance1;
            this.ctlFirmenLogo.BorderShadowColor = System.Drawing.Color.Empty;
            this.ctlFirmenLogo.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4Thick;
            this.ctlFirmenLogo.CausesValidation = false;
            this.ctlFirmenLogo.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.ctlFirmenLogo, "ctlFirmenLogo");
            this.ctlFirmenLogo.Name = "ctlFirmenLogo";
            this.ctlFirmenLogo.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ctlFirmenLogo.Click += new System.EventHandler(this.ctlFirmenLogo_Click);
            // 
            // rdbInformationen
            // 
            resources.ApplyResources(this.rdbInformationen, "rdbInformationen");
            this.tableLayoutPanel2.SetColumnSpan(this.rdbInformationen, 4);
            this.rdbInformationen.Name = "rdbInformationen";
            // 
            // tabSystem
            // 
            this.tabSystem.Controls.Add(this.tableLayoutPanelSystem);
            this.tabSystem.Controls.Add(this.lvwAnwendungsverzeichnis);
            resources.ApplyResources(this.tabSystem, "tabSystem");
            this.tabSystem.Name = "tabSystem";
            // 
            // tableLayoutPanelSystem
            // 
            resources.ApplyResources(this.tableLayoutPanelSystem, "tableLayoutPanelSystem");
            this.tableLayoutPanelSystem.Controls.Add(this.btnSystemInformationenSenden, 1, 2);
            this.tableLayoutPanelSystem.Controls.Add(this.lblDotNetVersion, 1, 1);
            this.tableLayoutPanelSystem.Controls.Add(this.lblDotNetVersionBeschriftung, 0, 1);
            this.tableLayoutPanelSystem.Controls.Add(this.lblBetriebssystemBeschriftung, 0, 0);
            this.tableLayoutPanelSystem.Controls.Add(this.lblBetriebssystem, 1, 0);
            this.tableLayoutPanelSystem.Name = "tableLayoutPanelSystem";
            // 
            // btnSystemInformationenSenden
            // 
            resources.ApplyResources(this.btnSystemInformationenSenden, "btnSystemInformationenSenden");
            this.btnSystemInformationenSenden.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button;
            this.btnSystemInformationenSenden.Name = "btnSystemInformationenSenden";
            this.btnSystemInformationenSenden.Click += new System.EventHandler(this.UltraButton1_Click);
            // 
            // lblDotNetVersion
            // 
            resources.ApplyResources(this.lblDotNetVersion, "lblDotNetVersion");
            this.lblDotNetVersion.Name = "lblDotNetVersion";
            // 
            // lblDotNetVersionBeschriftung
            // 
            resources.ApplyResources(this.lblDotNetVersionBeschriftung, "lblDotNetVersionBeschriftung");
            this.lblDotNetVersionBeschriftung.Name = "lblDotNetVersionBeschriftung";
            // 
            // lblBetriebssystemBeschriftung
            // 
            resources.ApplyResources(this.lblBetriebssystemBeschriftung, "lblBetriebssystemBeschriftung");
            this.lblBetriebssystemBeschriftung.Name = "lblBetriebssystemBeschriftung";
            // 
            // lblBetriebssystem
            // 
            resources.ApplyResources(this.lblBetriebssystem, "lblBetriebssystem");
            this.lblBetriebssystem.Name = "lblBetriebssystem";
            // 
            // lvwAnwendungsverzeichnis
            // 
            resources.ApplyResources(this.lvwAnwendungsverzeichnis, "lvwAnwendungsverzeichnis");
            this.lvwAnwendungsverzeichnis.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvwAnwendungsverzeichnis.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colDatei,
            this.colVersion});
            this.lvwAnwendungsverzeichnis.FullRowSelect = true;
            this.lvwAnwendungsverzeichnis.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvwAnwendungsverzeichnis.HideSelection = false;
            this.lvwAnwendungsverzeichnis.Name = "lvwAnwendungsverzeichnis";
            this.lvwAnwendungsverzeichnis.TabStop = false;
            this.lvwAnwendungsverzeichnis.UseCompatibleStateImageBehavior = false;
            this.lvwAnwendungsverzeichnis.View = System.Windows.Forms.View.Details;
            // 
            // colDatei
            // 
            resources.ApplyResources(this.colDatei, "colDatei");
            // 
            // colVersion
            // 
            resources.ApplyResources(this.colVersion, "colVersion");
            // 
            // tabRegistrieren
            // 
            this.tabRegistrieren.Controls.Add(this.gbNetzwerkLizenz);
            this.tabRegistrieren.Controls.Add(this.gbLokaleLicenseEditierbar);
            resources.ApplyResources(this.tabRegistrieren, "tabRegistrieren");
            this.tabRegistrieren.Name = "tabRegistrieren";
            // 
            // gbNetzwerkLizenz
            // 
            resources.ApplyResources(this.gbNetzwerkLizenz, "gbNetzwerkLizenz");
            this.gbNetzwerkLizenz.Controls.Add(this.lblNetworkLicenseEnabled);
            this.gbNetzwerkLizenz.Controls.Add(this.btnNetworkLicenseServerVerbinden);
            this.gbNetzwerkLizenz.Controls.Add(this.txtNetworkLicenseServerUrl);
            this.gbNetzwerkLizenz.Controls.Add(this.lblNetworkLicenseServerUrl);
            this.gbNetzwerkLizenz.Controls.Add(this.chkNetworkLicenseEnabled);
            this.gbNetzwerkLizenz.Name = "gbNetzwerkLizenz";
            this.gbNetzwerkLizenz.TabStop = false;
            // 
            // lblNetworkLicenseEnabled
            // 
            resources.ApplyResources(this.lblNetworkLicenseEnabled, "lblNetworkLicenseEnabled");
            this.lblNetworkLicenseEnabled.Name = "lblNetworkLicenseEnabled";
            // 
            // btnNetworkLicenseServerVerbinden
            // 
            resources.ApplyResources(this.btnNetworkLicenseServerVerbinden, "btnNetworkLicenseServerVerbinden");
            this.btnNetworkLicenseServerVerbinden.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button;
            this.btnNetworkLicenseServerVerbinden.Name = "btnNetworkLicenseServerVerbinden";
            this.btnNetworkLicenseServerVerbinden.Click += new System.EventHandler(this.btnNetworkLicenseServerVerbinden_Click);
            // 
            // txtNetworkLicenseServerUrl
            // 
            resources.ApplyResources(this.txtNetworkLicenseServerUrl, "txtNetworkLicenseServerUrl");
            this.txtNetworkLicenseServerUrl.Name = "txtNetworkLicenseServerUrl";
            this.txtNetworkLicenseServerUrl.TextChanged += new System.EventHandler(this.txtNetworkLicenseServerUrl_TextChanged);
            // 
            // lblNetworkLicenseServerUrl
            // 
            resources.ApplyResources(this.lblNetworkLicenseServerUrl, "lblNetworkLicenseServerUrl");
            this.lblNetworkLicenseServerUrl.Name = "lblNetworkLicenseServerUrl";
            // 
            // chkNetworkLicenseEnabled
            // 
            resources.ApplyResources(this.chkNetworkLicenseEnabled, "chkNetworkLicenseEnabled");
            this.chkNetworkLicenseEnabled.Name = "chkNetworkLicenseEnabled";
            this.chkNetworkLicenseEnabled.UseVisualStyleBackColor = true;
            this.chkNetworkLicenseEnabled.CheckedChanged += new System.EventHandler(this.rbkNetworkLicenseEnabled_CheckedChanged);
            // 
            // gbLokaleLicenseEditierbar
            // 
            resources.ApplyResources(this.gbLokaleLicenseEditierbar, "gbLokaleLicenseEditierbar");
            this.gbLokaleLicenseEditierbar.Controls.Add(this.lblWartungBisOderTage);
            this.gbLokaleLicenseEditierbar.Controls.Add(this.lblWartungOderTage);
            this.gbLokaleLicenseEditierbar.Controls.Add(this.btnRegistrierungAendern);
            this.gbLokaleLicenseEditierbar.Controls.Add(this.lblLizenzstatus);
            this.gbLokaleLicenseEditierbar.Controls.Add(this.lblLizenzstatusBeschriftung);
            this.gbLokaleLicenseEditierbar.Controls.Add(this.lblSeriennummer);
            this.gbLokaleLicenseEditierbar.Controls.Add(this.lblNutzer);
            this.gbLokaleLicenseEditierbar.Controls.Add(this.lblSeriennummerBeschriftung);
            this.gbLokaleLicenseEditierbar.Controls.Add(this.lblNutzerBeschriftung);
            this.gbLokaleLicenseEditierbar.Name = "gbLokaleLicenseEditierbar";
            this.gbLokaleLicenseEditierbar.TabStop = false;
            // 
            // lblWartungBisOderTage
            // 
            resources.ApplyResources(this.lblWartungBisOderTage, "lblWartungBisOderTage");
            this.lblWartungBisOderTage.Name = "lblWartungBisOderTage";
            // 
            // lblWartungOderTage
            // 
            resources.ApplyResources(this.lblWartungOderTage, "lblWartungOderTage");
            this.lblWartungOderTage.Name = "lblWartungOderTage";
            // 
            // btnRegistrierungAendern
            // 
            resources.ApplyResources(this.btnRegistrierungAendern, "btnRegistrierungAendern");
            this.btnRegistrierungAendern.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button;
            this.btnRegistrierungAendern.Name = "btnRegistrierungAendern";
            this.btnRegistrierungAendern.Click += new System.EventHandler(this.btnRegistrierungAendern_Click);
            // 
            // lblLizenzstatus
            // 
            resources.ApplyResources(this.lblLizenzstatus, "lblLizenzstatus");
            this.lblLizenzstatus.Name = "lblLizenzstatus";
            // 
            // lblLizenzstatusBeschriftung
            // 
            resources.ApplyResources(this.lblLizenzstatusBeschriftung, "lblLizenzstatusBeschriftung");
            this.lblLizenzstatusBeschriftung.Name = "lblLizenzstatusBeschriftung";
            // 
            // lblSeriennummer
            // 
            resources.ApplyResources(this.lblSeriennummer, "lblSeriennummer");
            this.lblSeriennummer.Name = "lblSeriennummer";
            // 
            // lblNutzer
            // 
            resources.ApplyResources(this.lblNutzer, "lblNutzer");
            this.lblNutzer.Name = "lblNutzer";
            // 
            // lblSeriennummerBeschriftung
            // 
            resources.ApplyResources(this.lblSeriennummerBeschriftung, "lblSeriennummerBeschriftung");
            this.lblSeriennummerBeschriftung.Name = "lblSeriennummerBeschriftung";
            // 
            // lblNutzerBeschriftung
            // 
            resources.ApplyResources(this.lblNutzerBeschriftung, "lblNutzerBeschriftung");
            this.lblNutzerBeschriftung.Name = "lblNutzerBeschriftung";
            // 
            // btnAbbrechen
            // 
            resources.ApplyResources(this.btnAbbrechen, "btnAbbrechen");
            this.btnAbbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAbbrechen.Name = "btnAbbrechen";
            this.btnAbbrechen.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelMain
            // 
            resources.ApplyResources(this.tableLayoutPanelMain, "tableLayoutPanelMain");
            this.tableLayoutPanelMain.Controls.Add(this.pnlButtons, 0, 1);
            this.tableLayoutPanelMain.Controls.Add(this.ultraTabControl, 0, 0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnSchliessen);
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            this.pnlButtons.Name = "pnlButtons";
            // 
            // btnSchliessen
            // 
            resources.ApplyResources(this.btnSchliessen, "btnSchliessen");
            this.btnSchliessen.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button;
            this.btnSchliessen.Name = "btnSchliessen";
            this.btnSchliessen.Click += new System.EventHandler(this.btnSchliessen_Click);
            // 
            // ultraTabControl
            // 
            this.ultraTabControl.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControl.Controls.Add(this.tabGeneral);
            this.ultraTabControl.Controls.Add(this.tabSystem);
            this.ultraTabControl.Controls.Add(this.tabRegistrieren);
            resources.ApplyResources(this.ultraTabControl, "ultraTabControl");
            this.ultraTabControl.Name = "ultraTabControl";
            this.ultraTabControl.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControl.ShowPartialTabs = Infragistics.Win.DefaultableBoolean.False;
            this.ultraTabControl.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Office2007Ribbon;
            this.ultraTabControl.TabButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            this.ultraTabControl.TabLayoutStyle = Infragistics.Win.UltraWinTabs.TabLayoutStyle.SingleRowSizeToFit;
            ultraTab1.TabPage = this.tabGeneral;
            resources.ApplyResources(ultraTab1, "ultraTab1");
            ultraTab1.ForceApplyResources = "";
            ultraTab2.TabPage = this.tabSystem;
            resources.ApplyResources(ultraTab2, "ultraTab2");
            ultraTab2.ForceApplyResources = "";
            ultraTab3.TabPage = this.tabRegistrieren;
            resources.ApplyResources(ultraTab3, "ultraTab3");
            ultraTab3.ForceApplyResources = "";
            this.ultraTabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3});
            this.ultraTabControl.ActiveTabChanging += new Infragistics.Win.UltraWinTabControl.ActiveTabChangingEventHandler(this.ultraTabControl_ActiveTabChanging);
            // 
            // ultraTabSharedControlsPage1
            // 
            resources.ApplyResources(this.ultraTabSharedControlsPage1, "ultraTabSharedControlsPage1");
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            // 
            // AboutBoxView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanelMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBoxView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AboutBoxView_FormClosing);
            this.Load += new System.EventHandler(this.AboutBoxView_Load);
            this.tabGeneral.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIconProgram)).EndInit();
            this.pnlFirmenLogo.ResumeLayout(false);
            this.tabSystem.ResumeLayout(false);
            this.tableLayoutPanelSystem.ResumeLayout(false);
            this.tableLayoutPanelSystem.PerformLayout();
            this.tabRegistrieren.ResumeLayout(false);
            this.gbNetzwerkLizenz.ResumeLayout(false);
            this.gbNetzwerkLizenz.PerformLayout();
            this.gbLokaleLicenseEditierbar.ResumeLayout(false);
            this.gbLokaleLicenseEditierbar.PerformLayout();
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl)).EndInit();
            this.ultraTabControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
