/*
 * Compares a heat-pump system and its solar part against a comparison system, using yearly
 * simulation output, tariffs and financing data read from a Model in the constructor. The annuity
 * methods turn present values of investment, consumption, operating cost and feed-in revenue into
 * yearly amounts, heat prices and a net present value. Calculate builds a year-by-year view
 * instead: cash flows, a cumulative balance, MIRR, surplus and a bank-account series. MIRR,
 * Ueberschuss, EndSaldo and EndBankkonto only hold results after Calculate has run, and each call
 * clears and rebuilds the four lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuareTix.GeoTSol.Models
{
    public class WirtschaftlichkeitErgebnisse
    {
        /// <summary>
        /// Set during Calculate, and 0 unless the final cumulative balance exceeds a positive net
        /// extra investment.
        /// </summary>
        public double MIRR { get; private set; }
        public double Ueberschuss { get; private set; }

        /// <summary>
        /// Index 0 is a placeholder 0 and index i holds year i, so after Calculate each cash-flow
        /// list has Lebensdauer + 1 entries.
        /// </summary>
        public List<double> CashflowWpSystem { get; private set; }
        public List<double> CashflowVergleichssystem { get; private set; }
        /// <summary>
        /// Holds the cumulative difference of the heat-pump system minus the comparison system. The
        /// balance earns reinvestment interest only while it is positive.
        /// </summary>
        public List<double> SaldoKumuliert { get; private set; }
        /// <summary>
        /// Starts with RestInvestition and grows at MIRR each year.
        /// </summary>
        public List<double> Bankkonto { get; private set; }

        readonly Finanzierung _finanzierungWP, _finanzierungAlt, _finanzierungPV;
        readonly TSolSimulationOutput _output;
        readonly Tarife _strompreis;
        readonly Vergleichssystem _vergleichssystem;
        readonly Wirtschaftlichkeit _wirtschaftlichkeit;

        public WirtschaftlichkeitErgebnisse(Model model)
        {
            _finanzierungWP = model.WirtschaftlichkeitInfo.FinanzierungWPSystem.Werte;
            _finanzierungAlt = model.WirtschaftlichkeitInfo.FinanzierungVergleichsSystem.Werte;
            _finanzierungPV = model.WirtschaftlichkeitInfo.FinanzierungSolarSystem.Werte;
            _output = model.TSolSimulationOutput;
            _strompreis = model.TarifeInfo.Werte;
            _vergleichssystem = model.WirtschaftlichkeitInfo.VergleichsSystem.Werte;
            _wirtschaftlichkeit = model.WirtschaftlichkeitInfo.Werte;

            CashflowVergleichssystem = new List<double>();
            CashflowWpSystem = new List<double>();
            SaldoKumuliert = new List<double>();
            Bankkonto = new List<double>();
        }

        /// <summary>
        /// The net investment (investment minus subsidy) of the heat-pump part and the solar part
        /// is spread over the lifetime by the annuity factor.
        /// </summary>
        public double AnnuitaetInvestitionWpSystem() => AnnuitaetsFaktor() * (_finanzierungWP.GesamtInvestitionen - _finanzierungWP.Foerderung + _finanzierungPV.GesamtInvestitionen - _finanzierungPV.Foerderung);

        /// <summary>
        /// Operating costs escalate at Preissteigerungsrate over the lifetime; they are discounted
        /// to a present value, then annualized.
        /// </summary>
        public double AnnuitaetBetriebskostenWpSystem() => AnnuitaetsFaktor() * BarwertBetrieb() * _finanzierungWP.BetriebskostenProJahr;

        /// <summary>
        /// Divides the yearly cost annuities minus the revenue annuity by the total generated
        /// energy. It returns 0 when that energy is below 0.001, which avoids dividing by almost
        /// zero.
        /// </summary>
        public double WaermepreisWpSystem()
        {
            double cashFlow = -AnnuitaetVerguetungenWpSystem() + AnnuitaetInvestitionWpSystem() + AnnuitaetVerbrauchskostenWpSystem() + AnnuitaetBetriebskostenWpSystem();
            if (ErzeugerEnergienGesamt() < 0.001)
            {
                return 0;
            }
            return cashFlow / ErzeugerEnergienGesamt();
        }

        /// <summary>
        /// Each remuneration stream is discounted over its own duration and adjustment rate, not
        /// over the lifetime.
        /// </summary>
        public double AnnuitaetVerguetungenWpSystem() => AnnuitaetsFaktor() * (BarwertWp() * EinspeiseverguetungWp() + BarwertSolar() * EinspeiseverguetungSolarsystem());

        public double AnnuitaetVerguetungenVergleichsSystem() => AnnuitaetsFaktor() * BarwertAlt() * EinspeiseverguetungVergleichsSystem();

        public double AnnuitaetInvestitionVergleichssystem() => AnnuitaetsFaktor() * (_finanzierungAlt.GesamtInvestitionen - _finanzierungAlt.Foerderung);

        /// <summary>
        /// Electricity is charged at tariff prices escalating with PreissteigerungStrom, pump
        /// electricity escalates with the general rate, and boiler fuel escalates with the fuel
        /// rate.
        /// </summary>
        public double AnnuitaetVerbrauchskostenWpSystem() => AnnuitaetsFaktor() * (BarwertStrom() * EnergieSystemTarif() + BarwertBetrieb() * HilfsstromSoleSole() + BarwertBrennstoff() * BrennstoffWpSystem());

        /// <summary>
        /// Fuel cost is Brennstoffpreis × Anlagenaufwandszahl × the heat-pump system's total
        /// generated energy, so the comparison system is costed for the same heat output.
        /// </summary>
        public double AnnuitaetVerbrauchskostenVergleichssystem() => AnnuitaetsFaktor() * BarwertBrennstoff() * Brennstoffverbrauch();

        public double AnnuitaetBetriebskostenVergleichssystem() => AnnuitaetsFaktor() * BarwertBetrieb() * _finanzierungAlt.BetriebskostenProJahr;

        public double WaermepreisVergleichssystem()
        {
            double cashFlow = -AnnuitaetVerguetungenVergleichsSystem() + AnnuitaetInvestitionVergleichssystem() + AnnuitaetBetriebskostenVergleichssystem() + AnnuitaetVerbrauchskostenVergleichssystem();
            if (ErzeugerEnergienGesamt() < 0.001)
            {
                return 0;
            }
            return cashFlow / ErzeugerEnergienGesamt();
        }

        #region Erlöse

        /// <summary>
        /// The energy quantity is the user value when flagged, otherwise the simulated yearly
        /// heat-pump energy, and it is multiplied by the amount per unit.
        /// </summary>
        private double EinspeiseverguetungWp()
        {
            double param = _finanzierungWP.VerguetungenEnergieUserDefined ?
                _finanzierungWP.VerguetungenEnergie :
                _output.EnergieGeliefertVonWP.YearlyValue;

            return param * _finanzierungWP.VerguetungenBetrag;
        }

        /// <summary>
        /// When not user defined, this also falls back to the heat pump's simulated energy,
        /// EnergieGeliefertVonWP.
        /// </summary>
        private double EinspeiseverguetungVergleichsSystem()
        {
            double param = _finanzierungAlt.VerguetungenEnergieUserDefined ?
                _finanzierungAlt.VerguetungenEnergie :
                _output.EnergieGeliefertVonWP.YearlyValue;

            return param * _finanzierungAlt.VerguetungenBetrag;
        }

        private double EinspeiseverguetungSolarsystem()
        {
            double param = _finanzierungPV.VerguetungenEnergieUserDefined ?
                _finanzierungPV.VerguetungenEnergie :
                _output.EnergieGeliefertSolarsystem.YearlyValue;

            return param * _finanzierungPV.VerguetungenBetrag;
        }
        #endregion Erlöse

        #region Erzeugung/Verbrauch
        /// <summary>
        /// Solar, heat-pump and auxiliary-heater energy count as regenerative, and the boiler
        /// energy is added to form the total used as a denominator throughout.
        /// </summary>
        public double ErzeugerEnergienRegenerativ() => _output.EnergieGeliefertSolarsystem.YearlyValue + _output.EnergieGeliefertVonWP.YearlyValue + _output.EnergieZusatzheizer.YearlyValue;
        public double ErzeugerEnergienKessel() => _output.EnergieKessel.YearlyValue;
        public double ErzeugerEnergienGesamt() => ErzeugerEnergienRegenerativ() + ErzeugerEnergienKessel();
        private double Brennstoffverbrauch() => _vergleichssystem.Brennstoffpreis * _vergleichssystem.Anlagenaufwandszahl * ErzeugerEnergienGesamt();
        private double BrennstoffWpSystem() => _vergleichssystem.Brennstoffpreis * _output.EnergieKesselBrennstoff.YearlyValue;
        /// <summary>
        /// This pump electricity is priced at Wirtschaftlichkeit.Strompreis, not at the Tarife
        /// prices.
        /// </summary>
        private double HilfsstromSoleSole() => (_output.EnergieSolarkreisPumpe.YearlyValue + _output.Quellenpumpen.YearlyValue) * _wirtschaftlichkeit.Strompreis;

        /// <summary>
        /// With dual tariff, the _Tarif share is charged at the low price and the rest at the high
        /// price. For example, 3000 kWh with 1000 kWh in the tariff window at 0.20 and 0.30 gives
        /// 1000×0.20 + 2000×0.30 = 800. Without dual tariff, all energy is charged at the high
        /// price.
        /// </summary>
        private double EnergieSystemTarif()
        {
            double energieSystem;

            if (_strompreis.MitHochNiedertarif)
            {
                energieSystem =
                    _output.EnergieWpElek_Tarif.YearlyValue * _strompreis.StrompreisNiedertarif
                    + (_output.EnergieWpElek.YearlyValue - _output.EnergieWpElek_Tarif.YearlyValue) * _strompreis.StrompreisHochtarif
                    + _output.EnergieZusatzheizer_Tarif.YearlyValue * _strompreis.StrompreisNiedertarif
                    + (_output.EnergieZusatzheizer.YearlyValue - _output.EnergieZusatzheizer_Tarif.YearlyValue) * _strompreis.StrompreisHochtarif;
            }
            else
            {
                energieSystem =
                    _output.EnergieWpElek.YearlyValue * _strompreis.StrompreisHochtarif
                    + _output.EnergieZusatzheizer.YearlyValue * _strompreis.StrompreisHochtarif;
            }
            return energieSystem;
        }
        #endregion Erzeugung/Verbrauch

        /// <summary>
        /// Gives the present value of a yearly payment of 1 that grows at preissteigerung from year
        /// 2 on and is discounted at zins over jahre years. At 5 % interest, 0 % growth and 2 years
        /// it returns (1 - 1.05^-2)/0.05 ≈ 1.859 = 1/1.05 + 1/1.05².
        /// </summary>
        public static double Barwertfaktor(double zins, double preissteigerung, double jahre)
        {
            double zinsfuss = 1 + zins;
            double jahre_Double = jahre;
            double preissteigerung1 = 1 + preissteigerung;

            // When both rates are nearly equal, the general formula becomes 0/0, and its limit is
            // jahre/zinsfuss; for example, 20 years at 3 % gives 20/1.03 ≈ 19.42.
            if (Math.Abs(zinsfuss - preissteigerung1) < 0.001)
            {
                return jahre_Double / zinsfuss;
            }

            return (1.0 - Math.Pow(preissteigerung1 / zinsfuss, jahre_Double)) / (zinsfuss - preissteigerung1);
        }

        private double BarwertWp() => Barwertfaktor(_wirtschaftlichkeit.Zinsfuss, _finanzierungWP.VerguetungenAnpassung, _finanzierungWP.VerguetungenDauer);
        private double BarwertAlt() => Barwertfaktor(_wirtschaftlichkeit.Zinsfuss, _finanzierungAlt.VerguetungenAnpassung, _finanzierungAlt.VerguetungenDauer);
        private double BarwertSolar() => Barwertfaktor(_wirtschaftlichkeit.Zinsfuss, _finanzierungPV.VerguetungenAnpassung, _finanzierungPV.VerguetungenDauer);
        private double BarwertBetrieb() => Barwertfaktor(_wirtschaftlichkeit.Zinsfuss, _wirtschaftlichkeit.Preissteigerungsrate, _wirtschaftlichkeit.Lebensdauer);
        private double BarwertBrennstoff() => Barwertfaktor(_wirtschaftlichkeit.Zinsfuss, _vergleichssystem.PreissteigerungBrennstoff, _wirtschaftlichkeit.Lebensdauer);
        private double BarwertStrom() => Barwertfaktor(_wirtschaftlichkeit.Zinsfuss, _wirtschaftlichkeit.PreissteigerungStrom, _wirtschaftlichkeit.Lebensdauer);

        /// <summary>
        /// Computes the capital recovery factor i/(1 - (1+i)^-n); at 5 % over 20 years this is
        /// 0.05/(1 - 0.3769) ≈ 0.0802. For an interest rate near zero it falls back to 1/n.
        /// </summary>
        public double AnnuitaetsFaktor()
        {
            double zinsfuss = 1 + _wirtschaftlichkeit.Zinsfuss;
            double jahre_Double = _wirtschaftlichkeit.Lebensdauer;

            if (Math.Abs(zinsfuss - 1) < 0.001)
            {
                return 1.0 / jahre_Double;
            }

            return (zinsfuss - 1) / (1 - Math.Pow(zinsfuss, -jahre_Double));
        }

        /// <summary>
        /// Divides the electricity and boiler fuel put in by the total heat generated, and returns
        /// 0 when nothing is generated.
        /// </summary>
        public double AnlagenaufwandszahlWp()
        {
            if (ErzeugerEnergienGesamt() < 0.001)
            {
                return 0;
            }

            return (_output.EnergieWpElek.YearlyValue
                + _output.EnergieZusatzheizer.YearlyValue
                + _output.Quellenpumpen.YearlyValue
                + _output.EnergieSolarkreisPumpe.YearlyValue
                + _output.EnergieKesselBrennstoff.YearlyValue)
                / ErzeugerEnergienGesamt();
        }

        /// <summary>
        /// The order is required here. Cash flows fill SaldoKumuliert, MIRR and Ueberschuss read
        /// its last entry, and Bankkonto compounds at MIRR. The leading zeros make index i-1 valid
        /// in year 1; Bankkonto gets its first entry from BankkontoSimulation.
        /// </summary>
        public void Calculate()
        {
            SaldoKumuliert.Clear();
            CashflowWpSystem.Clear();
            CashflowVergleichssystem.Clear();
            Bankkonto.Clear();

            SaldoKumuliert.Add(0);
            CashflowWpSystem.Add(0);
            CashflowVergleichssystem.Add(0);

            CashflowAufstellen();
            MIRRBerechnen();
            UeberschussBerechnen();
            BankkontoSimulation();
        }

        private void BankkontoSimulation()
        {
            // The final value is RestInvestition×(1+MIRR)^Lebensdauer, which equals EndSaldo
            // whenever MIRR is positive.
            Bankkonto.Add(RestInvestition());

            for (int i = 1; i <= _wirtschaftlichkeit.Lebensdauer; i++)
            {
                double curr_kontoStand = Bankkonto.Last() * (1 + MIRR);
                Bankkonto.Add(curr_kontoStand);
            }
        }

        /// <summary>
        /// Year-1 amounts are computed once and escalated after each year. Revenues are booked only
        /// within their own duration and grow at their own adjustment rate; the pump electricity
        /// inside betriebskosten grows at the general rate.
        /// </summary>
        private void CashflowAufstellen()
        {
            double brennstoffpreis = EnergieSystemTarif();
            double brennstoffWpSystem = BrennstoffWpSystem();
            double brennstoffpreisVergleichsSystem = Brennstoffverbrauch();
            double betriebskosten = HilfsstromSoleSole() + _finanzierungWP.BetriebskostenProJahr;
            double betriebskostenVergleichssystem = _finanzierungAlt.BetriebskostenProJahr;

            double einspeiseverguetungSolarsystem = EinspeiseverguetungSolarsystem();
            double einspeiseverguetungWp = EinspeiseverguetungWp();
            double einspeiseverguetungVergleichsSystem = EinspeiseverguetungVergleichsSystem();

            for (int i = 1; i <= _wirtschaftlichkeit.Lebensdauer; i++)
            {
                #region Zahlungsreihen aufstellen

                // Costs enter as negative values and remuneration as positive values.
                double cashflowSystem = -(betriebskosten + brennstoffpreis + brennstoffWpSystem);
                double cashflowVergleichsSystem = -(betriebskostenVergleichssystem + brennstoffpreisVergleichsSystem);

                if (i <= _finanzierungPV.VerguetungenDauer)
                {
                    cashflowSystem += einspeiseverguetungSolarsystem;
                    einspeiseverguetungSolarsystem *= (1 + _finanzierungPV.VerguetungenAnpassung);
                }

                if (i <= _finanzierungWP.VerguetungenDauer)
                {
                    cashflowSystem += einspeiseverguetungWp;
                    einspeiseverguetungWp *= (1 + _finanzierungWP.VerguetungenAnpassung);
                }

                if (i <= _finanzierungAlt.VerguetungenDauer)
                {
                    cashflowVergleichsSystem += einspeiseverguetungVergleichsSystem;
                    einspeiseverguetungVergleichsSystem *= (1 + _finanzierungAlt.VerguetungenAnpassung);
                }

                CashflowWpSystem.Add(cashflowSystem);
                CashflowVergleichssystem.Add(cashflowVergleichsSystem);

                // This value is positive when the heat-pump system does better than the comparison
                // system in this year.
                double cashflow_curr = cashflowSystem - cashflowVergleichsSystem;
                // Interest is paid only on a positive balance. A balance of 1000 at 2 % with a
                // yearly flow of 300 becomes 1000×1.02 + 300 = 1320, while a balance of -500
                // simply becomes -200.
                if (SaldoKumuliert[i - 1] > 0)
                {
                    SaldoKumuliert.Add(SaldoKumuliert[i - 1] * (1 + _wirtschaftlichkeit.Wiederanlagezins) + cashflow_curr);
                }
                else
                {
                    SaldoKumuliert.Add(SaldoKumuliert[i - 1] + cashflow_curr);
                }
                #endregion Zahlungsreihen aufstellen

                // Escalation comes after booking, so year 1 uses the unescalated amounts.
                brennstoffpreis *= (1 + _wirtschaftlichkeit.PreissteigerungStrom);
                brennstoffWpSystem *= (1 + _vergleichssystem.PreissteigerungBrennstoff);
                brennstoffpreisVergleichsSystem *= (1 + _vergleichssystem.PreissteigerungBrennstoff);
                betriebskosten *= (1 + _wirtschaftlichkeit.Preissteigerungsrate);
                betriebskostenVergleichssystem *= (1 + _wirtschaftlichkeit.Preissteigerungsrate);
            }
        }

        private void MIRRBerechnen()
        {
            double endSaldo = EndSaldo();
            double restInvestition = RestInvestition();

            // The rate is the one at which RestInvestition grows into EndSaldo over the lifetime;
            // for example, 4000 growing to 6000 over 20 years gives 1.5^(1/20) - 1 ≈ 2.05 %.
            if (endSaldo > restInvestition && restInvestition > 0)
            {
                MIRR = Math.Pow(endSaldo / restInvestition, 1.0 / _wirtschaftlichkeit.Lebensdauer) - 1;
            }
            else
                MIRR = 0;
        }

        public double EndSaldo() => SaldoKumuliert.Last();
        public double EndBankkonto() => Bankkonto.Last();

        /// <summary>
        /// Gives the heat-pump net investment minus the comparison net investment, plus the solar
        /// net investment, which is the extra money tied up by the heat-pump system.
        /// </summary>
        public double RestInvestition() => _finanzierungWP.GesamtInvestitionen - _finanzierungWP.Foerderung - (_finanzierungAlt.GesamtInvestitionen - _finanzierungAlt.Foerderung) + (_finanzierungPV.GesamtInvestitionen - _finanzierungPV.Foerderung);

        /// <summary>
        /// Reads the last SaldoKumuliert entry, so it must run after CashflowAufstellen.
        /// </summary>
        private void UeberschussBerechnen() => Ueberschuss = EndSaldo() - RestInvestition();

        /// <summary>
        /// Negates each system's cost annuities net of revenue, takes their difference, and divides
        /// by the annuity factor to turn that yearly amount back into a present value.
        /// </summary>
        public double Kapitalwert()
        {
            double cf_system = -(-AnnuitaetVerguetungenWpSystem() + AnnuitaetBetriebskostenWpSystem() + AnnuitaetInvestitionWpSystem() + AnnuitaetVerbrauchskostenWpSystem());
            double cf_systemVergleich = -(-AnnuitaetVerguetungenVergleichsSystem() + AnnuitaetBetriebskostenVergleichssystem() + AnnuitaetInvestitionVergleichssystem() + AnnuitaetVerbrauchskostenVergleichssystem());
            double kw = (cf_system - cf_systemVergleich) / AnnuitaetsFaktor();
            return kw;
        }
    }
}
