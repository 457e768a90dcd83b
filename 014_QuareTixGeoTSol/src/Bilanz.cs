/*
 * Checks the yearly energy balance of a simulation result and, when energy in and energy out
 * differ by more than 0.1 percent of the input, shows both sides in kWh. TestAndShowMessage gets
 * the relative deviation from ComputeTestValue, which compares six supply terms against six
 * consumption and loss terms read from the model's TSolSimulationOutput. ShowMessage reads the
 * same yearly values again, converts each with SEC_TO_KWH and formats them with resource strings
 * into one debug message box. ShowMessage is public, so callers can also show the breakdown
 * without the threshold check.
 */
namespace QuareTix.GeoTSol
{
    using System;
    using System.Text;
    using System.Windows.Forms;
    using Models;
    using Deklarationen;
    
    public static class Bilanz
    {
        /// <summary>
        /// Every yearly value is divided by this before display, e.g. 7.2e9 becomes 2000; 3.6e6 is
        /// the number of watt-seconds in one kWh.
        /// </summary>
        private const double SEC_TO_KWH = 3.6e+06;

        public static void TestAndShowMessage(Model model)
        {
            var test = ComputeTestValue(model);
            // 0.001 means 0.1 percent: in 1000 and out 998.5 give 0.0015, so the message appears.
            // If both totals are zero the quotient is NaN, the comparison is false and nothing is
            // shown.
            if (test > 0.001)
            {
                ShowMessage(model);
            }
        }

        private static double ComputeTestValue(Model c)
        {
            // The absolute difference is divided by the input total, so the result is relative to
            // supply. ComputeTotalEnergyIn is evaluated twice.
            return Math.Abs(ComputeTotalEnergyIn(c) - ComputeTotalEnergyOut(c)) / ComputeTotalEnergyIn(c);
        }

        private static double ComputeTotalEnergyIn(Model c)
        {
            var d = c.TSolSimulationOutput;
            // Supply side: six yearly terms, counting the losses of both solar storages as input.
            return d.EnergieGeliefertVonWP.YearlyValue + d.EnergieKessel.YearlyValue +
                d.EnergieGeliefertSolarsystem.YearlyValue + d.EnergieZusatzheizer.YearlyValue +
                d.VerlusteErsterSpeicherSolar.YearlyValue + d.VerlusteZweiterSpeicherSolar.YearlyValue;
        }

        private static double ComputeTotalEnergyOut(Model c)
        {
            var d = c.TSolSimulationOutput;
            // Demand side: six yearly terms, three uses plus circulation and both storage losses.
            return d.EnergieHKHT.YearlyValue + d.EnergieHKNT.YearlyValue + d.EnergieTWW.YearlyValue +
                d.VerlusteZirkulation.YearlyValue + d.VerlusteErsterSpeicher.YearlyValue + d.VerlusteZweiterSpeicher.YearlyValue;
        }


        public static void ShowMessage(Model model)
        {
            var sb = new StringBuilder();
            var o = model.TSolSimulationOutput;

            sb.AppendLine(string.Format(Properties.Resources.RS_WpEnergieAufWW, 
                o.EnergieGeliefertVonWP.YearlyValue / SEC_TO_KWH));
            sb.AppendLine(string.Format(Properties.Resources.RS_KesselEnergieAufHK,
                o.EnergieKessel.YearlyValue / SEC_TO_KWH));
            sb.AppendLine(string.Format(Properties.Resources.RS_SolarEnergieAufWW,
                o.EnergieGeliefertSolarsystem.YearlyValue / SEC_TO_KWH));
            sb.AppendLine(string.Format(Properties.Resources.RS_ZusatzheizerEnergieAufHK,
                o.EnergieZusatzheizer.YearlyValue / SEC_TO_KWH));
            // Both solar storage losses are summed and shown as one line.
            sb.AppendLine(string.Format(Properties.Resources.RS_VerlusteSolarspeicher,
                (o.VerlusteErsterSpeicherSolar.YearlyValue + o.VerlusteZweiterSpeicherSolar.YearlyValue) / SEC_TO_KWH));
            sb.AppendLine("----------------------");
            sb.AppendLine(string.Format(Properties.Resources.RS_EnergieInGesamt, ComputeTotalEnergyIn(model) / SEC_TO_KWH));
            sb.AppendLine();
            sb.AppendLine(string.Format(Properties.Resources.RS_EnergieHeizkreis, o.EnergieHKHT.YearlyValue / SEC_TO_KWH));
            sb.AppendLine(string.Format(Properties.Resources.RS_EnergieHeizkreisNachtbetrieb, o.EnergieHKNT.YearlyValue / SEC_TO_KWH));
            sb.AppendLine(string.Format(Properties.Resources.RS_EnergieTrinkwarmwasser, o.EnergieTWW.YearlyValue / SEC_TO_KWH));
            sb.AppendLine(string.Format(Properties.Resources.RS_EnergieZirkulationsverlust, o.VerlusteZirkulation.YearlyValue / SEC_TO_KWH));
            sb.AppendLine(string.Format(Properties.Resources.RS_EnergieHKSpeicherverluste, o.VerlusteErsterSpeicher.YearlyValue / SEC_TO_KWH));
            sb.AppendLine(string.Format(Properties.Resources.RS_SolarspeicherverlusteWW, o.VerlusteZweiterSpeicher.YearlyValue / SEC_TO_KWH));
            sb.AppendLine("----------------------");
            sb.AppendLine(string.Format(Properties.Resources.RS_EnergieInGesamt,
                ComputeTotalEnergyOut(model) / SEC_TO_KWH));
            sb.AppendLine();
            // The relative deviation times 100 gives percent, e.g. 0.0015 is shown as 0.15.
            sb.AppendLine(string.Format(Properties.Resources.RS_GesamtRelativerwertInPercent, ComputeTestValue(model) * 100d));

            // Shown through ShowDebug with only an OK button and no icon.
            SimpleMessageBox.ShowDebug(sb.ToString(), Deklarationen.Properties.Resources.RS_EnergieEnergiebilanz, 
                MessageBoxButtons.OK, MessageBoxIcon.None);
        }
    }
}
