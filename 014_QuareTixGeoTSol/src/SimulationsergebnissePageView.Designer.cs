namespace QuareTix.GeoTSol
{
    partial class SimulationsergebnissePageView
    {
        private void SyncCheckBox_CheckedChanged(object c, System.EventArgs d)
        {
            gr10mHHXL3.Checked = Mbp0w4ctub.Checked;
            qRuEv2UotC.GixcN7di0t();
        }

        public void HideWaermegesetze(bool disabled)
        {
            if(disabled & this.SmMEyYZgsv.TabPages.Contains(this.di0EJ6uFuQ))
            {
                this.SmMEyYZgsv.TabPages.Remove(this.di0EJ6uFuQ);
                this.SmMEyYZgsv.TabPages.Remove(this.roTEZeuKjT);
            }
            else if(!disabled && !this.SmMEyYZgsv.TabPages.Contains(this.di0EJ6uFuQ))
            {
                this.SmMEyYZgsv.TabPages.Add(this.roTEZeuKjT);
                this.SmMEyYZgsv.TabPages.Add(this.di0EJ6uFuQ);
            }
        }

        public string LeistungsanteilNormaussentemperatur
        {
            get
            {
                return this.oKu0jXiuYu.Text;
            }
            set
            {
                this.oKu0jXiuYu.Text = value;
            }
        }

        public string LeistungsanteilNormaussentemperatur_Unit
        {
            get
            {
                return this.MjB0ylS6Wm.Text;
            }
            set
            {
                this.MjB0ylS6Wm.Text = value;
            }
        }

        public bool LeistungsanteilNormaussentemperatur_Valid
        {
            set
            {
                GuiConfigurator.SetVisibleErrorState(this.oKu0jXiuYu, value);
            }
        }

        public bool LeistungsanteilNormaussentemperaturIsEditable
        {
            set
            {
                this.oKu0jXiuYu.Enabled = value;
            }
        }

        private void Eingabe_Changed(object c, System.EventArgs d)
        {
            qRuEv2UotC.GixcN7di0t();
        }

        #region PV

        public string PhotovoltaikGelieferteEnergie
        {
            set
            {
                this.Ud70Mkae9d.Text = value;
            }
        }

        public string PhotovoltaikEigenverbrauch
        {
            set
            {
                this.t1J0GopxoC.Text = value;
                this.KR40ucZ5C7.Text = value;
            }
        }

        public string PhotovoltaikEigenverbrauchAnteil
        {
            set
            {
                this.xdy022Jd2f.Text = value;
                this.eCm0P9nuhE.Text = value;
            }
        }

        public string PhotovoltaikNetzeinspeisung
        {
            set
            {
                this.ESo0blJplB.Text = value;
            }
        }

        public string PhotovoltaikNetzeinspeisungAnteil
        {
            set
            {
                this.U9U0H5851W.Text = value;
            }
        }

        public string ElektrischeEnergieVerbrauchGesamt
        {
            set
            {
                this.jMH03qNdVT.Text = value;
            }
        }

        public string ElektrischeEnergieGedecktDurchPV
        {
            set
            {
                this.KR40ucZ5C7.Text = value;
            }
        }

        public string ElektrischeEnergieGedecktDurchPVAnteil
        {
            set
            {
                this.eCm0P9nuhE.Text = value;
            }
        }

        public string ElektrischeEnergieFremdbezug
        {
            set
            {
                this.wZC09xwIW6.Text = value;
            }
        }

        public string ElektrischeEnergieFremdbezugAnteil
        {
            set
            {
                this.tOx0lkNe6t.Text = value;
            }
        }

        public string PhotovoltaikAutarkiegrad
        {
            set
            {
                this.h9108o25r5.Text = value;
            }
        }

        public string PvAnWaermepumpe
        {
            set
            {
                this.MjBxNYWCrh.Text = value;
            }
        }

        public string PvAnWaermepumpeAnteil
        {
            set
            {
                this.NFBxcBIcSa.Text = value;
            }
        }

        public string NetzAnWaermepumpe
        {
            set
            {
                this.r7NxrGxxWo.Text = value;
            }
        }

        public string NetzAnWaermepumpeAnteil
        {
            set
            {
                this.DiCxUlWd0Z.Text = value;
            }
        }

        public string PvAnHeizstab
        {
            set
            {
                this.vqoxs0hrKA.Text = value;
            }
        }

        public string PvAnHeizstabAnteil
        {
            set
            {
                this.Cf1xAERixh.Text = value;
            }
        }

        public string NetzAnHeizstab
        {
            set
            {
                this.wKlxJ6ifXj.Text = value;
            }
        }

        public string NetzAnHeizstabAnteil
        {
            set
            {
                this.RYnx5Yig3d.Text = value;
            }
        }

        public string PvAnQuellenpumpen
        {
            set
            {
                this.pIRxfJbd41.Text = value;
            }
        }

        public string PvAnQuellenpumpenAnteil
        {
            set
            {
                this.tJrxew2LpZ.Text = value;
            }
        }

        public string NetzAnQuellenpumpen
        {
            set
            {
                this.glGxXWFfkv.Text = value;
            }
        }

        public string NetzAnQuellenpumpenAnteil
        {
            set
            {
                this.O4Mx1gaK7R.Text = value;
            }
        }

        public string PvAnSolarkreispumpe
        {
            set
            {
                this.LA3xmpEAld.Text = value;
            }
        }

        public string PvAnSolarkreispumpeAnteil
        {
            set
            {
                this.h7j0Tdrj0o.Text = value;
            }
        }

        public string NetzAnSolarkreispumpe
        {
            set
            {
                this.fZ50zXEEuf.Text = value;
            }
        }

        public string NetzAnSolarkreispumpeAnteil
        {
            set
            {
                this.sDl0BPWmuF.Text = value;
            }
        }

        public bool MitPvFuerWaermepumpe
        {
            set
            {
                this.oygxjRDUXT.Visible = value;
            }
        }

        public bool MitPvFuerHeizstab
        {
            set
            {
                this.qfOxOrftAX.Visible = value;
            }
        }

        public bool MitPvFuerQuellenpumpe
        {
            set
            {
                this.ap2xKploMD.Visible = value;
            }
        }

        public bool MitPvFuerSolarkreispumpe
        {
            set
            {
                this.Sg506ffRru.Visible = value;
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if(disposing && vvFEsYNRpf != null)
            {
                vvFEsYNRpf.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
