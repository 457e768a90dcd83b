/*
 * Tests of the project model's jobs on a small model from NewModel. They cover the XML round trip
 * and the check for unsaved changes, range rules with their messages, seasonal performance by
 * VDI4650Berechnungen, the fulfilment of GEG and EWärmeG, and the economic results. The simulation
 * results these jobs read are set by hand on TSolSimulationOutput, so every expected figure can be
 * traced in a comment. NewModel also sets the German UI culture on the running thread, and the
 * message texts compared come from that culture's resources.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Deklarationen;
using QuareTix.GeoTSol.Models;
using Xunit;

namespace GeoTSol.Tests.Models
{
    public class ModelJobsTests
    {
        /// <summary>
        /// Celsius to kelvin: the model stores temperatures in kelvin, as the hot-water test shows
        /// by reading 15 °C back as 288.15.
        /// </summary>
        const double K0 = 273.15;

        // A brine heat pump on boreholes, heat pump alone, no hot water: every section in memory.
        static Model NewModel()
        {
            // The UI culture is changed for the whole thread, not only this model, and stays set
            // for later tests on that thread.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
            // Two measured points at 0 °C brine: 35 °C flow with COP 9000 / 2000 = 4.5 and 55 °C
            // flow with 8000 / 2800 ≈ 2.86. The brine pump's 100 feeds the pump factor f5 in the
            // VDI test.
            var wp = new FbWaermepumpe { ProductClass = FbProductClass.SoleWasserWaermepumpe, SolepumpeElLeistung = 100 };
            wp.Pruefpunkte.Add(Pruefpunkt(35, 9000, 2000));
            wp.Pruefpunkte.Add(Pruefpunkt(55, 8000, 2800));
            var model = new Model
            {
                ProjektdatenInfo = new ProjektdatenInfo(),
                WpAnlageInfo = new WpAnlageInfo { ID = "WPA 1", Werte = new WpAnlage() },
                HeizungInfo = new HeizungInfo(),
                WaermepumpeInfo = new WpSoleWasserInfo { Werte = wp },
                WaermequelleInfo = new ErdwaermesondeInfo(),
                WirtschaftlichkeitInfo = new WirtschaftlichkeitInfo(),
                MeteoInfo = new MeteoInfo(),
                Speicher = new Speicher(),
                TarifeInfo = new TarifeInfo(),
                GesetzeInfo = new GesetzeInfo(),
                PhotovoltaikInfo = new PhotovoltaikInfo(),
            };
            model.WpAnlageInfo.Werte.Betriebsweise = WpBetriebsweise.Monovalent;
            // A non-empty weather string, so the model starts with weather data; the test without
            // weather data sets it to null.
            model.MeteoInfo.Werte.MeteoDatenBase64 = "bWV0ZW8=";
            return model;
        }

        // Brine 0 °C, measured at full load; part and over load as the product database scales them.
        static FbPruefpunkt Pruefpunkt(int senke, double heizen, double antrieb)
        {
            // The part and over load points are scaled from this full-load point with the class's
            // standard coefficient and its minimum and maximum load shares.
            var nenn = new WpLeistungspunkt { P_Heizen = heizen, P_Antrieb = antrieb, Auslastung = 1 };
            return new FbPruefpunkt { T_InQuelleCelsius = 0, T_OutSenkeCelsius = senke, Nenn = nenn,
                Min = nenn.Skalieren(FbWaermepumpe.STANDARD_CD, FbWaermepumpe.MIN_LEISTUNG),
                Max = nenn.Skalieren(FbWaermepumpe.STANDARD_CD, FbWaermepumpe.MAX_LEISTUNG) };
        }

        /// <summary>The model written as the project file's XML and read back.</summary>
        static Model SavedAndReadBack(Model model)
        {
            // The whole model goes through one XmlSerializer into a string and back. Any property
            // the serializer skips or cannot restore then shows up as a difference in IsUnsaved.
            var serializer = new XmlSerializer(typeof(Model));
            var text = new StringWriter();
            serializer.Serialize(text, model);
            return (Model)serializer.Deserialize(new StringReader(text.ToString()));
        }

        [Fact]
        public void DefaultModelSavedAsXmlReadsBackEqual()
        {
            var model = NewModel();
            var loaded = SavedAndReadBack(model);

            // Right after the round trip nothing may differ; raising the heating load of the
            // loaded copy by 1000 must be seen as an unsaved change.
            Assert.False(model.IsUnsaved(loaded));
            loaded.HeizungInfo.Werte.Heizlast += 1000;
            Assert.True(model.IsUnsaved(loaded));
        }

        [Fact]
        public void HotWaterAmbientTemperatureEnteredInCelsiusReadsBackFromXml()
        {
            var model = NewModel();
            model.TrinkWarmwasserInfo = new TrinkWarmwasserInfo();
            // The value is entered as the user string "15" in the user unit °C and stored in
            // kelvin. It must read back as 288.15 and leave the model unchanged against its copy.
            model.TrinkWarmwasserInfo.T_Umgebung.SetUserValue("15");
            var loaded = SavedAndReadBack(model);

            Assert.Equal(K0 + 15, loaded.TrinkWarmwasserInfo.Werte.T_Umgebung, 9);
            Assert.False(model.IsUnsaved(loaded));
        }

        [Fact]
        public void OutOfRangeValueGivesThePageMessage()
        {
            var model = NewModel();
            model.TrinkWarmwasserInfo = new TrinkWarmwasserInfo();
            // 96 °C is one degree above the 95 °C limit named in the message. Check must add
            // exactly one message, for page 4, with the limit in °C.
            model.TrinkWarmwasserInfo.Werte.T_soll = K0 + 96;
            var messages = new List<StatusMessage>();

            model.TrinkWarmwasserInfo.Check(messages);

            var expected = string.Format(QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_TrinkWarmwasserSolltemperaturWarmwasserKleinerGleich, 95.0, "°C");
            var message = Assert.Single(messages);
            Assert.Equal(expected, message.Text);
            Assert.Equal(4, message.PageId);

            // a tank of volume 0 fails the first comparison of its rule: the program's text, not the validation library's
            var tank = new List<StatusMessage>();
            // A tank checked on its own, outside the model.
            new SpeicherValidator { Candidate = new FbSpeicher { Volumen = 0 } }.Check(tank);
            Assert.Equal(QuareTix.GeoTSol.Deklarationen.Properties.Resources.ResourceManager.GetString("RS_Seite8Meldung1"), tank[0].Text);
        }

        [Fact]
        public void DefaultSectionsPassTheirRangeRules()
        {
            var model = NewModel();
            model.TrinkWarmwasserInfo = new TrinkWarmwasserInfo();
            var messages = new List<StatusMessage>();

            model.HeizungInfo.Check(messages);
            model.WaermequelleInfo.Check(messages);
            model.TrinkWarmwasserInfo.Check(messages);
            model.WirtschaftlichkeitInfo.Check(messages);

            // Fresh sections with default values must raise no message; comparing the texts makes
            // a failure show which messages came up.
            Assert.Empty(messages.Select(m => m.Text));
        }

        [Fact]
        public void Vdi4650SeasonalPerformanceOfBrineHeatPump()
        {
            var model = NewModel();
            var heizung = model.HeizungInfo.Werte;
            // All heating goes to the low-temperature circuit at 35/28 °C, a 7 K spread, and the
            // lowest brine inlet of 0 °C matches the test points' source.
            heizung.AnteilNT = 1;
            heizung.TVorlaufNT = K0 + 35; heizung.TRuecklaufNT = K0 + 28;
            model.TSolSimulationOutput.MainInfo.ThetaScInMin = K0 + 0;

            var vdi = new VDI4650Berechnungen(new VDI4650Eingaben(model));
            vdi.Calculate();

            // COP 9000/2000 = 4.5; part load below full load, so variable speed: source 0 °C /
            // flow 35 °C f1 = 1.177; spread 7 K against 5 K in the test f3 = 1.02; pumps
            // f5 = 1 + 100/2000 = 1.05.
            Assert.Equal(4.5 * 1.177 * 1.02 / 1.05, vdi.JAZ_gesamt, 6);
        }

        [Fact]
        public void GegAndEWaermeGFulfilment()
        {
            var model = NewModel();
            model.WpAnlageInfo.Werte.Betriebsweise = WpBetriebsweise.MonoenergetischParallel;
            var output = model.TSolSimulationOutput;
            output.EnergieTWW.YearlyValue = 3000;
            output.EnergieHKNT.YearlyValue = 9000;
            output.EnergieGeliefertVonWP.YearlyValue = 9000;

            // The second argument is the seasonal performance factor: 3.95 is under the 4.0
            // required, so JAZausreichend is false although fulfilment is 1.5.
            var geg = new BerechnungenGEG(model, 3.95);
            // 2 x 9000 / 12000; boreholes without hot water need a JAZ of 4.0.
            Assert.Equal(1.5, geg.ErfuellungsgradGesamt, 9);
            Assert.False(geg.JAZausreichend);

            var bw = new BerechnungenEWaermeGBaWu(model, 4.0);
            // (4 - 3) / 4 x 9000 = 2250 of 12000, 15 % counting as full.
            Assert.Equal(2250, bw.AnrechenbareEnergie, 9);
            Assert.Equal(2250.0 / 12000 / 0.15, bw.ErfuellungsgradGesamt, 9);
        }

        [Fact]
        public void EconomicsOfTwoYears()
        {
            var model = NewModel();
            var w = model.WirtschaftlichkeitInfo;
            w.Werte.Lebensdauer = 2;
            w.Werte.Zinsfuss = 0;
            w.Werte.Wiederanlagezins = 0.5;
            w.Werte.Preissteigerungsrate = 0;
            w.Werte.PreissteigerungStrom = 0;
            // Investments count net of subsidy: 9000 - 2000 for the heat pump system against 6000
            // for the comparison system.
            Finanzierung wp = w.FinanzierungWPSystem.Werte, alt = w.FinanzierungVergleichsSystem.Werte, pv = w.FinanzierungSolarSystem.Werte;
            wp.GesamtInvestitionen = 9000; wp.Foerderung = 2000; wp.BetriebskostenProJahr = 100;
            alt.GesamtInvestitionen = 6000; alt.Foerderung = 0; alt.BetriebskostenProJahr = 200;
            pv.GesamtInvestitionen = 0; pv.Foerderung = 0; pv.BetriebskostenProJahr = 0;
            var v = w.VergleichsSystem.Werte;
            v.Brennstoffpreis = 0.1; v.Anlagenaufwandszahl = 1.2; v.PreissteigerungBrennstoff = 0;
            // A single tariff, so all 3000 of heat pump electricity is priced at 0.3.
            model.TarifeInfo.Werte.MitHochNiedertarif = false;
            model.TarifeInfo.Werte.StrompreisHochtarif = 0.3;
            model.TSolSimulationOutput.EnergieWpElek.YearlyValue = 3000;
            model.TSolSimulationOutput.EnergieGeliefertVonWP.YearlyValue = 12000;

            var e = new WirtschaftlichkeitErgebnisse(model);
            e.Calculate();

            // Each year the heat pump costs 100 + 0.3 x 3000 = 1000, the comparison system
            // 200 + 0.1 x 1.2 x 12000 = 1640: 640 saved, 640 x 1.5 + 640 = 1600 after two years
            // against 7000 - 6000 = 1000 more invested.
            Assert.Equal(new[] { 0, -1000.0, -1000.0 }, e.CashflowWpSystem);
            Assert.Equal(1600, e.EndSaldo(), 9);
            // Surplus 600 = end balance 1600 less the 1000 of extra investment.
            Assert.Equal(600, e.Ueberschuss, 9);
            // Over two years the end value is set against the extra investment: (1600 /
            // 1000)^(1/2) - 1.
            Assert.Equal(System.Math.Sqrt(1.6) - 1, e.MIRR, 9);
            Assert.Equal(1600, e.EndBankkonto(), 9);
            // No interest: 2 x 640 saved less 1000 invested.
            Assert.Equal(280, e.Kapitalwert(), 9);
        }

        [Fact]
        public void BoilerFuelOfTheHeatPumpSystemRisesAtTheFuelRate()
        {
            var model = NewModel();
            var w = model.WirtschaftlichkeitInfo;
            w.Werte.Lebensdauer = 2;
            w.Werte.Zinsfuss = 0;
            w.Werte.Preissteigerungsrate = 0;
            w.Werte.PreissteigerungStrom = 0;
            // With zero running costs the cash flow holds only the boiler fuel of the heat pump
            // system, priced by the comparison system's fuel price and fuel rise.
            w.FinanzierungWPSystem.Werte.BetriebskostenProJahr = 0;
            var v = w.VergleichsSystem.Werte;
            v.Brennstoffpreis = 0.1; v.PreissteigerungBrennstoff = 0.5;
            model.TSolSimulationOutput.EnergieKesselBrennstoff.YearlyValue = 1000;

            var e = new WirtschaftlichkeitErgebnisse(model);
            e.Calculate();

            // 0.1 x 1000 = 100 of fuel in the first year, 50 % more in the second; electricity
            // does not rise.
            Assert.Equal(new[] { 0, -100.0, -150.0 }, e.CashflowWpSystem);
        }

        [Fact]
        public void Vdi4650WithCollectorAndWithoutHotWater()
        {
            var model = NewModel();
            var heizung = model.HeizungInfo.Werte;
            heizung.AnteilNT = 1;
            heizung.TVorlaufNT = K0 + 35; heizung.TRuecklaufNT = K0 + 28;
            model.TSolSimulationOutput.MainInfo.ThetaScInMin = K0 + 0;
            // A collector and a solar share of 20 % of heating make Calculate fill
            // JAZ_gesamt_solar; there is no hot water, so heating alone decides it.
            model.TSolSimulationOutput.MainInfo.DeckungHzg = 0.2;
            model.WpAnlageInfo.HasCollector = true;

            var vdi = new VDI4650Berechnungen(new VDI4650Eingaben(model));
            vdi.Calculate();

            // The heat pump covers all heating: the overall value is the heating value with the
            // solar share, 20 % charged at 2 %.
            double jazHzg = 4.5 * 1.177 * 1.02 / 1.05;
            // jazHzg ≈ 5.145, so the expected value is 5.145 / (0.8 + 0.02 × 0.2 × 5.145) ≈ 5.145
            // / 0.8206 ≈ 6.27.
            Assert.Equal(jazHzg / (1 - 0.2 + 0.02 * 0.2 * jazHzg), vdi.JAZ_gesamt_solar, 6);
        }

        [Fact]
        public void NewProjectWithoutWeatherDataEqualsItsSavedCopy()
        {
            var model = NewModel();
            // Without weather data the copy must still count as saved and its simulation results
            // as valid, so a null weather string has to compare equal to null.
            model.MeteoInfo.Werte.MeteoDatenBase64 = null;

            var saved = model.Copy();

            Assert.False(model.IsUnsaved(saved));
            Assert.True(model.HasValidSimulationResults(saved));
        }

        [Fact]
        public void FieldChecksAfterSavingSeeTheEditedValues()
        {
            var model = NewModel();
            // saving keeps a copy of the model to tell unsaved changes
            var saved = model.Copy();
            // Each edit breaks one field rule: negative price, load, investment and fuel price,
            // and a specific extraction of 10.
            model.TarifeInfo.Werte.StrompreisHochtarif = -1;
            model.HeizungInfo.Werte.Heizlast = -1;
            ((ErdwaermesondeInfo)model.WaermequelleInfo).Werte.SpezEntzugsleistung = 10;
            model.WirtschaftlichkeitInfo.FinanzierungWPSystem.Werte.GesamtInvestitionen = -1;
            model.WirtschaftlichkeitInfo.VergleichsSystem.Werte.Brennstoffpreis = -1;

            // The validators must read the live model and not values caught when the copy was
            // made, while the saved copy's own check still passes.
            Assert.False(model.TarifeInfo.Validator.CheckStrompreisTag());
            Assert.False(model.HeizungInfo.Validator.CheckHeizlast());
            Assert.False(((ErdwaermesondeInfo)model.WaermequelleInfo).Validator.CheckSpezEntzugsleistung());
            Assert.False(model.WirtschaftlichkeitInfo.FinanzierungWPSystem.Validator.CheckGesamtInvestitionen());
            Assert.False(model.WirtschaftlichkeitInfo.VergleichsSystem.Validator.CheckBrennstoffPreis());
            Assert.True(saved.TarifeInfo.Validator.CheckStrompreisTag());
        }

        [Fact]
        public void FieldChecksAfterALanguageChange()
        {
            var model = NewModel();

            // After Retranslate each validator reached through the model must still pass on the
            // default values.
            model.Retranslate();

            Assert.True(model.Validator.CheckLeistungZusatzheizer());
            Assert.True(model.TarifeInfo.Validator.CheckStrompreisTag());
            Assert.True(model.HeizungInfo.Validator.CheckHeizlast());
            Assert.True(((ErdwaermesondeInfo)model.WaermequelleInfo).Validator.CheckSpezEntzugsleistung());
            Assert.True(model.WirtschaftlichkeitInfo.Validator.CheckZinsfuss());
            Assert.True(model.WirtschaftlichkeitInfo.FinanzierungWPSystem.Validator.CheckGesamtInvestitionen());
            Assert.True(model.PhotovoltaikInfo.Validator.CheckAusrichtung());
        }
    }
}
