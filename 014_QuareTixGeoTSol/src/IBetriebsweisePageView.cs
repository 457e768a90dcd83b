/*
 * Contract for the operating-mode page, driven by a BetriebsweisePagePresenter attached through
 * SetPresenter. Temperatures and the backup-heater power are editable. Each one comes as a get/set
 * text, a get/set unit text and a write-only validity flag, so the presenter can push a validation
 * result into the view but can never read it back.
 */
using System.Windows.Forms;
using QuareTix.GeoTSol;
using QuareTix.GeoTSol.Deklarationen;
using QuareTix.GeoTSol.Models;

namespace QuareTix.GeoTSol {
    interface IBetriebsweisePageView : IAbstractPageView {
        void SetPresenter(BetriebsweisePagePresenter p);
        WpBetriebsweise Betriebsweise { get;set; }
        string TempZusatzheizungEin { get; set; }
        string TempZusatzheizungEin_Unit { get; set; }
        bool TempZusatzheizungEin_Valid { set; }
        string TempWpAusMitHeizstab { get; set; }
        string TempWpAusMitHeizstab_Unit { get; set; }
        bool TempWpAusMitHeizstab_Valid { set; }
        string TempKesselEin { get; set; }
        string TempKesselEin_Unit { get; set; }
        bool TempKesselEin_Valid { set; }
        string TempWpAusMitKessel { get; set; }
        string TempWpAusMitKessel_Unit { get; set; }
        bool TempWpAusMitKessel_Valid { set; }
        string LeistungZusatzheizer { get; set; }
        string LeistungZusatzheizer_Unit { get; set; }
        bool LeistungZusatzheizer_Valid { set; }
        bool BivalenzpunktVisible { set; }

        /// <summary>
        /// Everything from here on is write-only, so the page can show these values but the
        /// presenter never reads them from the view.
        /// </summary>
        string Normaussentemperatur { set; }
        string Heizlast { set; }
        string Heizlast_Unit { set; }
        string Vorlauftemperatur { set; }

        bool VorschlagBivalenzpunktVorhanden { set; }
        string Bivalenzpunkt { set; }
    }
}
