/*
 * Checks a heat-pump Model and collects warnings: two FluentValidation rules bound the auxiliary
 * heater power, and Check adds further warnings as StatusMessage entries. Candidate must be set
 * before CheckLeistungZusatzheizer or Check is called, because both read it and neither takes the
 * model as a parameter. Check always runs the heater rules first. It then runs the borehole sizing
 * check only for borehole heat sources, and the hot-water temperature check only when hot-water
 * data exists.
 */
using FluentValidation;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Deklarationen;
using QuareTix.Common.UnitConversion;

namespace QuareTix.GeoTSol.Models
{
    public class ModelValidator : ModelItemValidator<Model>, IModelCheckable
    {
        public Model Candidate { private get; set; }

        public ModelValidator()
        {
            // Passes whenever the plant runs monovalent or bivalent; in any other mode the heater
            // power, compared as an SI value, must be above 0.
            this.RuleFor(m => m.WaermepumpeInfo.LeistungZusatzheizer)
                .Must((m, WaermepumpeInfo) => 
                m.WpAnlageInfo.Werte.Betriebsweise == WpBetriebsweise.Monovalent ||
                        m.WpAnlageInfo.IsBivalent ||
                        m.WaermepumpeInfo.LeistungZusatzheizer.GetValue() > UnitConvert.ToSIvalue(0.0, Quantity.Leistung))
                .WithMessage(string.Format(Deklarationen.Properties.Resources.RS_ModelMonoenergBetriebsweiseHeizstabLeistungGroesserAls, 0));

            // Same exemption as the rule above; otherwise the power must not exceed 1000 as
            // converted by ToSIvalue into SI, so the two rules together accept the range (0,
            // 1000].
            this.RuleFor(m => m.WaermepumpeInfo.LeistungZusatzheizer)
                .Must((m, WaermepumpeInfo) =>
                m.WpAnlageInfo.Werte.Betriebsweise == WpBetriebsweise.Monovalent ||
                        m.WpAnlageInfo.IsBivalent ||
                        m.WaermepumpeInfo.LeistungZusatzheizer.GetValue() <= UnitConvert.ToSIvalue(1000.0, Quantity.Leistung))
                .WithMessage(string.Format(Deklarationen.Properties.Resources.RS_ModelMonoenergBetriebsweiseHeizstabLeistungKleinerGleich, 1000));
        }

        public bool CheckLeistungZusatzheizer()
        {
            return CheckValue(Candidate, m => m.WaermepumpeInfo.LeistungZusatzheizer, null);
        }

        public void Check(List<StatusMessage> messages)
        {
            CheckValue(Candidate, m => m.WaermepumpeInfo.LeistungZusatzheizer,
                    messages,
                    7);

            // Only borehole sources get the sizing check, since CheckOptimalbelegung casts the
            // heat source to ErdwaermesondeInfo.
            if (Candidate.WaermequelleInfo.QuellenTyp == WaermequellenTyp.Erdwaermesonden)
            {
                CheckOptimalbelegung(messages);
            }

            if (Candidate.TrinkWarmwasserInfo != null)
            {
                CheckWWT(messages);
            }
        }

        private void CheckWWT(List<StatusMessage> messages)
        {
            // When WarmwasserMitWPoderSolar is false, the hot-water set point is not checked
            // against the heat pump's limits and no warning is produced.
            if (!Candidate.WpAnlageInfo.WarmwasserMitWPoderSolar)
            {
                return;
            }

            // Takes the highest sink temperature limit over all operating-limit entries, subtracts
            // an 8 K margin and adds 273.15 to move from °C to kelvin, so it can be compared with
            // the SI set point; a highest limit of 60 gives 325.15.
            var maxEinsatzgrenze = Candidate.WaermepumpeInfo.WpWerte.Einsatzgrenzen.Max(x => x.T_GrenzSenke) - 8 + 273.15;

            if (Candidate.TrinkWarmwasserInfo.T_soll.GetValue() > maxEinsatzgrenze)
            {
                string maxTemp;
                string einheitMaxTemp;

                string fbMaxTemp;

                string einheitFbMaxTemp;

                // Both limits are formatted for the message, the raw limit (60 in the example) and
                // the limit with margin (52), each with zero decimals in the user's temperature
                // unit and culture.
                UnitConvert.ToUserValueAndUnitWithDecimalPlaces(Candidate.WaermepumpeInfo.WpWerte.Einsatzgrenzen.Max(x => x.T_GrenzSenke) + 273.15, Quantity.Temperatur,0 , out maxTemp, out einheitMaxTemp, CultureInfo.CurrentCulture);
                UnitConvert.ToUserValueAndUnitWithDecimalPlaces(maxEinsatzgrenze, Quantity.Temperatur, 0, out fbMaxTemp, out einheitFbMaxTemp, CultureInfo.CurrentCulture);


                messages.Add(new StatusMessage()
                {
                    PageId = 4,
                    Category = MessageCategory.Warning,
                    Source = MessageSource.Model,
                    Text = string.Format(Deklarationen.Properties.Resources.RS_TWWTemperaturImMonovalentenBetriebKleinerAls, maxTemp, einheitMaxTemp, fbMaxTemp, einheitFbMaxTemp)
                });
            }
        }

        private void CheckOptimalbelegung(List<StatusMessage> messages)
        {
            var wq = (Candidate.WaermequelleInfo as ErdwaermesondeInfo);

            // Computes the required total drilling length as rated cooling capacity divided by
            // specific extraction capacity, e.g. 10000 / 50 = 200.
            double berechneteBohrmeterForKaelteleistung = Candidate.WaermepumpeInfo.KaelteNennleistung.GetValue() / wq.Werte.SpezEntzugsleistung;

            double vorhandeneBohrmeter = wq.Werte.AnzahlBohrungen * wq.Werte.Bohrtiefe;

            // Gives the relative shortfall against the required length: with 200 required and 2 ×
            // 70 = 140 drilled, (200 − 140) / 200 = 0.3; a surplus makes it negative.
            double abweichung = (berechneteBohrmeterForKaelteleistung - vorhandeneBohrmeter) / berechneteBohrmeterForKaelteleistung;

            // Deviations within ±20 %, bounds included, give no message; 0.3 reports
            // under-dimensioned with 30, and −0.25 reports over-dimensioned with 25 through
            // Math.Abs.
            if (abweichung > 0.2)
            {
                messages.Add(new StatusMessage()
                {
                    PageId = 6,
                    Category = MessageCategory.Warning,
                    Text = string.Format(Deklarationen.Properties.Resources.RS_ModelSondengesamtlaengeUnterdimensioniert, vorhandeneBohrmeter, abweichung * 100)
                });
            }
            else if(abweichung < -0.2) 
            {
                messages.Add(new StatusMessage()
                {
                    PageId = 6,
                    Category = MessageCategory.Warning,
                    Text = string.Format(Deklarationen.Properties.Resources.RS_ModelSondengesamtlaengeUeberdimensioniert, vorhandeneBohrmeter, Math.Abs(abweichung * 100))
                });
            }
        }

        /// <summary>
        /// The validator itself reports -1, while the messages built here set their own PageId, 4
        /// for hot water and 6 for the boreholes.
        /// </summary>
        protected override int _pageId
        {
            get { return -1; }
        }
    }
}
