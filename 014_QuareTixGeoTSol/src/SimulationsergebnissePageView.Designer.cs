namespace QuareTix.GeoTSol
{
    partial class SimulationsergebnissePageView
    {
        private void SyncCheckBox_CheckedChanged(object c, System.EventArgs d)
        {
            checkBoxKesselErfuelltGesetz.Checked = checkBoxMehrAlsZweiWohnungen.Checked;
            presenter.UpdateGesamtergebnis();
        }

        public void HideWaermegesetze(bool disabled)
        {
            if(disabled & this.tabControl1.TabPages.Contains(this.tabPageWaermegesetze))
            {
                this.tabControl1.TabPages.Remove(this.tabPageWaermegesetze);
                this.tabControl1.TabPages.Remove(this.tabPageBaWu);
            }
            else if(!disabled && !this.tabControl1.TabPages.Contains(this.tabPageWaermegesetze))
            {
                this.tabControl1.TabPages.Add(this.tabPageBaWu);
                this.tabControl1.TabPages.Add(this.tabPageWaermegesetze);
            }
        }

        public string LeistungsanteilNormaussentemperatur
        {
            get
            {
                return this.textBox1.Text;
            }
            set
            {
                this.textBox1.Text = value;
            }
        }

        public string LeistungsanteilNormaussentemperatur_Unit
        {
            get
            {
                return this.label77.Text;
            }
            set
            {
                this.label77.Text = value;
            }
        }

        public bool LeistungsanteilNormaussentemperatur_Valid
        {
            set
            {
                GuiConfigurator.SetVisibleErrorState(this.textBox1, value);
            }
        }

        public bool LeistungsanteilNormaussentemperaturIsEditable
        {
            set
            {
                this.textBox1.Enabled = value;
            }
        }

        private void Eingabe_Changed(object c, System.EventArgs d)
        {
            presenter.UpdateGesamtergebnis();
        }

        #region PV

        public string PhotovoltaikGelieferteEnergie
        {
            set
            {
                this.Label_PhotovoltaikGelieferteEnergie.Text = value;
            }
        }

        public string PhotovoltaikEigenverbrauch
        {
            set
            {
                this.Label_PhotovoltaikEigenverbrauch.Text = value;
                this.Label_ElektrischeEnergieGedecktDurchPV.Text = value;
            }
        }

        public string PhotovoltaikEigenverbrauchAnteil
        {
            set
            {
                this.Label_PhotovoltaikEigenverbrauchAnteil.Text = value;
                this.Label_ElektrischeEnergieGedecktDurchPVAnteil.Text = value;
            }
        }

        public string PhotovoltaikNetzeinspeisung
        {
            set
            {
                this.Label_PhotovoltaikNetzeinspeisung.Text = value;
            }
        }

        public string PhotovoltaikNetzeinspeisungAnteil
        {
            set
            {
                this.Label_PhotovoltaikNetzeinspeisungAnteil.Text = value;
            }
        }

        public string ElektrischeEnergieVerbrauchGesamt
        {
            set
            {
                this.Label_ElektrischeEnergieVerbrauchGesamt.Text = value;
            }
        }

        public string ElektrischeEnergieGedecktDurchPV
        {
            set
            {
                this.Label_ElektrischeEnergieGedecktDurchPV.Text = value;
            }
        }

        public string ElektrischeEnergieGedecktDurchPVAnteil
        {
            set
            {
                this.Label_ElektrischeEnergieGedecktDurchPVAnteil.Text = value;
            }
        }

        public string ElektrischeEnergieFremdbezug
        {
            set
            {
                this.Label_ElektrischeEnergieFremdbezug.Text = value;
            }
        }

        public string ElektrischeEnergieFremdbezugAnteil
        {
            set
            {
                this.Label_ElektrischeEnergieFremdbezugAnteil.Text = value;
            }
        }

        public string PhotovoltaikAutarkiegrad
        {
            set
            {
                this.Label_PhotovoltaikAutarkiegrad.Text = value;
            }
        }

        public string PvAnWaermepumpe
        {
            set
            {
                this.Label_PvAnWaermepumpe.Text = value;
            }
        }

        public string PvAnWaermepumpeAnteil
        {
            set
            {
                this.Label_PvAnWaermepumpeAnteil.Text = value;
            }
        }

        public string NetzAnWaermepumpe
        {
            set
            {
                this.Label_NetzAnWaermepumpe.Text = value;
            }
        }

        public string NetzAnWaermepumpeAnteil
        {
            set
            {
                this.Label_NetzAnWaermepumpeAnteil.Text = value;
            }
        }

        public string PvAnHeizstab
        {
            set
            {
                this.Label_PvAnHeizstab.Text = value;
            }
        }

        public string PvAnHeizstabAnteil
        {
            set
            {
                this.Label_PvAnHeizstabAnteil.Text = value;
            }
        }

        public string NetzAnHeizstab
        {
            set
            {
                this.Label_NetzAnHeizstab.Text = value;
            }
        }

        public string NetzAnHeizstabAnteil
        {
            set
            {
                this.Label_NetzAnHeizstabAnteil.Text = value;
            }
        }

        public string PvAnQuellenpumpen
        {
            set
            {
                this.Label_PvAnQuellenpumpen.Text = value;
            }
        }

        public string PvAnQuellenpumpenAnteil
        {
            set
            {
                this.Label_PvAnQuellenpumpenAnteil.Text = value;
            }
        }

        public string NetzAnQuellenpumpen
        {
            set
            {
                this.Label_NetzAnQuellenpumpen.Text = value;
            }
        }

        public string NetzAnQuellenpumpenAnteil
        {
            set
            {
                this.Label_NetzAnQuellenpumpenAnteil.Text = value;
            }
        }

        public string PvAnSolarkreispumpe
        {
            set
            {
                this.Label_PvAnSolarkreispumpe.Text = value;
            }
        }

        public string PvAnSolarkreispumpeAnteil
        {
            set
            {
                this.Label_PvAnSolarkreispumpeAnteil.Text = value;
            }
        }

        public string NetzAnSolarkreispumpe
        {
            set
            {
                this.Label_NetzAnSolarkreispumpe.Text = value;
            }
        }

        public string NetzAnSolarkreispumpeAnteil
        {
            set
            {
                this.Label_NetzAnSolarkreispumpeAnteil.Text = value;
            }
        }

        public bool MitPvFuerWaermepumpe
        {
            set
            {
                this.Label_MitPvFuerWaermepumpe.Visible = value;
            }
        }

        public bool MitPvFuerHeizstab
        {
            set
            {
                this.Label_MitPvFuerHeizstab.Visible = value;
            }
        }

        public bool MitPvFuerQuellenpumpe
        {
            set
            {
                this.Label_MitPvFuerQuellenpumpe.Visible = value;
            }
        }

        public bool MitPvFuerSolarkreispumpe
        {
            set
            {
                this.Label_MitPvFuerSolarkreispumpe.Visible = value;
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
