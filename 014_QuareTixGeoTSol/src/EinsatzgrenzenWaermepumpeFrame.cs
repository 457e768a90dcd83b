/*
 * Binds an editor frame to a presenter. Properties and get/set methods map strings, unit labels
 * and validity flags onto the designer's editors, and edits are reported back to the presenter.
 * The indexed limit fields are found by name: "_pTEinsatzgr" or "_pTVerfahren" plus a number from
 * 1 to 6. _numGrenzen chooses how many of these columns (4 to 6) are active, and the columns above
 * that count are disabled. SetPresenter must run before EventsAllowed becomes true, because the
 * handlers call _presenter without a null check.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTree;
using QuareTix.GeoTSol.Deklarationen;
using Infragistics.Win.Misc;

namespace QuareTix.GeoTSol
{
    public partial class EinsatzgrenzenWaermepumpeFrame : ProductFrame, IEinsatzgrenzenWaermepumpeFrame
    {
        /// <summary>
        /// Assigned only by SetPresenter and used by every event handler below.
        /// </summary>
        private EinsatzgrenzenWaermepumpeFramePresenter _presenter;

        private bool OldEditable;

        public EinsatzgrenzenWaermepumpeFrame()
        {
            InitializeComponent();

            Text = Deklarationen.Properties.Resources.RS_WaermepumpeEinsatzbereich;

            // Sicherheitshalber alles wieder "leeren", da sonst Dummytexte angezeigt werden
            _pTEinsatzgr1.Text = String.Empty;
            _pTEinsatzgr2.Text = String.Empty;
            _pTEinsatzgr3.Text = String.Empty;
            _pTEinsatzgr4.Text = String.Empty;
            _pTEinsatzgr5.Text = String.Empty;
            _pTEinsatzgr6.Text = String.Empty;

            _pTVerfahren1.Text = String.Empty;
            _pTVerfahren2.Text = String.Empty;
            _pTVerfahren3.Text = String.Empty;
            _pTVerfahren4.Text = String.Empty;
            _pTVerfahren5.Text = String.Empty;
            _pTVerfahren6.Text = String.Empty;

            // The test button appears only in debug mode, and its handler asks the presenter to
            // generate and redisplay data.
            _Testbutton.Visible = DebugMode.IsActive;

            GuiConfigurator.ConfigureParentWithChildren(this);
        }

        public void SetPresenter(EinsatzgrenzenWaermepumpeFramePresenter presenter)
        {
            _presenter = presenter;
        }

        public string VpNennQuelle
        {
            get { return _pVpNennQuelle.Text; }
            set { _pVpNennQuelle.Text = value; }
        }

        public string VpNennQuelle_Unit
        {
            get { return _lblVpNennQuelle.Text; }
            set { _lblVpNennQuelle.Text = value; }
        }

        /// <summary>
        /// Write-only: the presenter pushes a validation result, and GuiConfigurator shows it as an
        /// error state on the matching editor.
        /// </summary>
        public bool VpNennQuelle_Valid
        {
            set { GuiConfigurator.SetVisibleErrorState(_pVpNennQuelle, value); }
        }

        public string VpMinSenke
        {
            get { return _pVpMinSenke.Text; }
            set { _pVpMinSenke.Text = value; }
        }

        public string VpMinSenke_Unit
        {
            get { return _lblVpMinSenke.Text; }
            set { _lblVpMinSenke.Text = value; }
        }

        public bool VpMinSenke_Valid
        {
            set { GuiConfigurator.SetVisibleErrorState(_pVpMinSenke, value); }
        }

        public string VpNennSenke
        {
            get { return _pVpNennSenke.Text; }
            set { _pVpNennSenke.Text = value; }
        }

        public string VpNennSenke_Unit
        {
            get { return _lblVpNennSenke.Text; }
            set { _lblVpNennSenke.Text = value; }
        }

        public bool VpNennSenke_Valid
        {
            set { GuiConfigurator.SetVisibleErrorState(_pVpNennSenke, value); }
        }

        public string VpMaxSenke
        {
            get { return _pVpMaxSenke.Text; }
            set { _pVpMaxSenke.Text = value; }
        }

        public string VpMaxSenke_Unit
        {
            get { return _lblVpMaxSenke.Text; }
            set { _lblVpMaxSenke.Text = value; }
        }

        public bool VpMaxSenke_Valid
        {
            set { GuiConfigurator.SetVisibleErrorState(_pVpMaxSenke, value); }
        }

        public bool EinsatzTemperaturenValid
        {
            set { GuiConfigurator.SetVisibleErrorState(_lblEinsatzTemperaturen, value); }
        }

        /// <summary>
        /// The getter casts _numGrenzen.Value, which the designer limits to 4 through 6. Assigning
        /// Value raises ValueChanged, which notifies the presenter only while EventsAllowed is
        /// true.
        /// </summary>
        public int NrEinsatzgrenzen
        {
            get { return (int)_numGrenzen.Value; }
            set
            {
                _numGrenzen.Value = value;

                // Hier muss leider von Hand gearbeitet werden, damit 
                // Eingaben nicht "weg" sind.
                for (int i = 5; i < (value + 1); i++)
                {
                    bool enabled = _numGrenzen.Enabled;
                    SetEinsatzgrenzenQEnabled(i, enabled);
                    SetEinsatzgrenzenSEnabled(i, enabled);
                }

                for (int i = (value + 1); i <= 6; i++)
                {
                    // Disable
                    SetEinsatzgrenzenQEnabled(i, false);
                    SetEinsatzgrenzenSEnabled(i, false);
                }
            }
        }

        /// <summary>
        /// Controls.Find searches the whole control tree by name. Indexing [0] throws
        /// IndexOutOfRangeException when c is outside 1 to 6, because no control with that name
        /// exists.
        /// </summary>
        private void SetEinsatzgrenzenQEnabled(int c, bool d) { this.Controls.Find("_pTEinsatzgr" + c.ToString(),true)[0].Enabled = d; }
        private void SetEinsatzgrenzenSEnabled(int c, bool d) { this.Controls.Find("_pTVerfahren" + c.ToString(), true)[0].Enabled = d; }

        /// <summary>
        /// nr is the column of _tableEinsatzgrenzen (1 to 6). It uses the same name lookup, so an
        /// out-of-range nr fails in the same way.
        /// </summary>
        public void SetTGrenzQuelle(int nr, string wert) { this.Controls.Find("_pTEinsatzgr" + nr.ToString(), true)[0].Text = wert; }
        public string GetTGrenzQuelle(int nr) => this.Controls.Find("_pTEinsatzgr" + nr.ToString(), true)[0].Text;
        public void SetTGrenzQuelle_Valid(int nr, bool valid) { GuiConfigurator.SetVisibleErrorState(this.Controls.Find("_pTEinsatzgr" + nr.ToString(), true)[0], valid); }

        /// <summary>
        /// These mirror the Quelle methods but use the "_pTVerfahren" row of the table.
        /// </summary>
        public void SetTGrenzSenke(int nr, string wert) { this.Controls.Find("_pTVerfahren" + nr.ToString(), true)[0].Text = wert; }
        public string GetTGrenzSenke(int nr) => this.Controls.Find("_pTVerfahren" + nr.ToString(), true)[0].Text;
        public void SetTGrenzSenke_Valid(int nr, bool valid) { GuiConfigurator.SetVisibleErrorState(this.Controls.Find("_pTVerfahren" + nr.ToString(), true)[0], valid); }

        /// <summary>
        /// Enables or disables every editor, including columns 5 and 6, whatever NrEinsatzgrenzen
        /// is. After enabling, the columns above the current count stay enabled until
        /// NrEinsatzgrenzen is set again.
        /// </summary>
        public override bool Editable
        {
            set
            {
                _pVpMaxSenke.Enabled = value;
                _pVpMinSenke.Enabled = value;
                _pVpNennQuelle.Enabled = value;
                _pVpNennSenke.Enabled = value;

                _pTEinsatzgr1.Enabled = value;
                _pTEinsatzgr2.Enabled = value;
                _pTEinsatzgr3.Enabled = value;
                _pTEinsatzgr4.Enabled = value;
                _pTEinsatzgr5.Enabled = value;
                _pTEinsatzgr6.Enabled = value;

                _pTVerfahren1.Enabled = value;
                _pTVerfahren2.Enabled = value;
                _pTVerfahren3.Enabled = value;
                _pTVerfahren4.Enabled = value;
                _pTVerfahren5.Enabled = value;
                _pTVerfahren6.Enabled = value;

                _btnTestTabledefault.Enabled = value;
                _numGrenzen.Enabled = value;

                OldEditable = value;
            }
        }

        /// <summary>
        /// Wired to Leave on every editor, so the presenter is notified when focus leaves a field,
        /// not on each keystroke.
        /// </summary>
        private void DataChanged(object sender, EventArgs e)
        {
            // Nur wenn Daten auch wirklich initialisiert sind
            if (EventsAllowed)
                _presenter.DataChanged();
        }

        /// <summary>
        /// Enter is turned into a Tab keystroke. This moves focus onward, and the Leave event then
        /// fires DataChanged for the field that was just edited.
        /// </summary>
        private void _pUndTabelleXYZ_KeyUp(object sender, KeyEventArgs e)
        {
            if (!EventsAllowed)
                return;

            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// This handler has no EventsAllowed check and always asks the presenter for default
        /// limits.
        /// </summary>
        private void _btnTestTabledefault_Click(object sender, EventArgs e)
        {
            _presenter.SetDefaultEinsatzgrenzen();
        }

        private void _numGrenzen_ValueChanged(object sender, EventArgs e)
        {
            if (EventsAllowed)
                _presenter.DataChanged();
        }

        /// <summary>
        /// Generation runs first, so ShowProduct then displays the newly generated values.
        /// </summary>
        private void _Testbutton_Click(object sender, EventArgs e)
        {
            _presenter.VolumenstroemeGenerierenRequest();
            _presenter.ShowProduct();
        }
    }
}
