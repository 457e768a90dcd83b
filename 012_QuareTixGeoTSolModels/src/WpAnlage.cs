/*
 * Holds the heat-pump operating settings: operating mode, switch temperatures for the extra
 * heater, boiler and heat pump, and the heat pump's share of output at the design outdoor
 * temperature. Copy is a MemberwiseClone, which gives an independent copy because every field is
 * an enum or a double.
 */
using QuareTix.GeoTSol.Deklarationen;

namespace QuareTix.GeoTSol.Models
{
    public class WpAnlage : IModelCopyable<WpAnlage>
    {
        private WpBetriebsweise betriebsweise;
	    private double tempZusatzheizungAusUeber;
	    private double tempKesselAusUeber;
	    private double tempWpAusUnterMitHeizstab;
	    private double tempWpAusUnterMitKessel;
	    private double wpLeistungsanteilBeiNormaussentemp;
	
	    public WpBetriebsweise Betriebsweise {
		    get{ return betriebsweise; }
		    set{ betriebsweise = value; }
	    }

        public double TempZusatzheizungAusUeber
        {
            get { return tempZusatzheizungAusUeber; }
            set { tempZusatzheizungAusUeber = value; }
        }
    	
	    public double TempKesselAusUeber {
		    get{ return tempKesselAusUeber; }
		    set{ tempKesselAusUeber = value; }
	    }
	    public double TempWpAusUnterMitHeizstab {
		    get{ return tempWpAusUnterMitHeizstab; }
		    set{ tempWpAusUnterMitHeizstab = value; }
	    }

        public double TempWpAusUnterMitKessel {
            get { return tempWpAusUnterMitKessel; }
            set { tempWpAusUnterMitKessel = value; }
        }

        public double WpLeistungsanteilBeiNormaussentemp
        {
            get { return wpLeistungsanteilBeiNormaussentemp; }
            set { wpLeistungsanteilBeiNormaussentemp = value; }
        }

        public WpAnlage() 
        {
            // Read as kelvin, 268.15 and 258.15 are -5 °C and -15 °C.
            TempZusatzheizungAusUeber = 268.15;
            TempKesselAusUeber = 268.15;
            TempWpAusUnterMitHeizstab = 258.15;
            TempWpAusUnterMitKessel = 258.15;
            WpLeistungsanteilBeiNormaussentemp = 0.70;
            // These defaults are what AbstractAnlagenRepository.CreateAnlage uses when it is
            // passed null values.
            Betriebsweise = WpBetriebsweise.Monovalent;
        }
        
        public WpAnlage Copy() { return (WpAnlage)this.MemberwiseClone(); }
    }
}
