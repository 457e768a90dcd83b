/*
 * Extension that maps each heat-pump operating mode to its localized resource string. Any value
 * without a case throws an ArgumentException whose resource message is formatted with that value.
 */
using System;
using QuareTix.GeoTSol.Deklarationen;

namespace QuareTix.GeoTSol.Models
{
    public static class LocalizedWpBetriebsweise
    {
        public static string Localized(this WpBetriebsweise betriebsweise)
        {
            switch (betriebsweise)
            {
                case WpBetriebsweise.Monovalent:
                    {
                        return Deklarationen.Properties.Resources.RS_BetriebsweiseMonovalent;
                    }
                case WpBetriebsweise.MonoenergetischParallel:
                    {
                        return Deklarationen.Properties.Resources.RS_BetriebsweiseMonoenergetischParallel;
                    }
                case WpBetriebsweise.MonoenergetischTeilparallel:
                    {
                        return Deklarationen.Properties.Resources.RS_BetriebsweiseMonoenergetischTeilparallel;
                    }
                case WpBetriebsweise.MonoenergetischAlternativ:
                    {
                        return Deklarationen.Properties.Resources.RS_BetriebsweiseMonoenergetischAlternativ;
                    }
                case WpBetriebsweise.BivalentAlternativ:
                    {
                        return Deklarationen.Properties.Resources.RS_BetriebsweiseBivalentAlternativ;
                    }
                case WpBetriebsweise.BivalentParallel:
                    {
                        return Deklarationen.Properties.Resources.RS_BetriebsweiseBivalentParallel;
                    }
                case WpBetriebsweise.BivalentTeilparallel:
                    {
                        return Deklarationen.Properties.Resources.RS_BetriebsweiseBivalentTeilparallel;
                    }
                default:
                    // A new WpBetriebsweise member needs its own case here, or it ends in this
                    // exception.
                    throw new ArgumentException(string.Format(Deklarationen.Properties.Resources.RS_InternerFehlerWertDesEnumsNichLokalisiert, betriebsweise));
            }
        }
    }
}
