/*
 * Models a DC charge controller between the PV input and a battery bank in a stepped simulation.
 * Each time step runs as a phase machine driven by the inherited loop counter. Phase 0 derives the
 * total PV DC power. It then chooses a charging mode and battery power through Ladestrategien and
 * applies the DC-DC efficiency curve. Phase 1 reconciles that power with the battery's reply on
 * InPBatt and passes an adjusted MPP curve or test power downstream. The last phase turns the
 * result into currents and energy outputs and resets the counter; fields such as BatteryPower,
 * EtaDcDc and oldPBatt carry values between phases and steps.
 */
using System;
using System.Linq;
using Latino;
using BravoMex.Infrastructure.Shared;

namespace BravoMex.Simulation.Core
{
    /// <summary>
    /// SimulateTimeStep returns Waiting until the inputs of the current phase arrive and Step
    /// between phases, so it is called repeatedly within one time step until it returns Success.
    /// </summary>
    public class DCLaderegler : Component
    {
        #region Ports

        /// <summary>
        /// Per-inverter DC current read in the final phase and corrected by the battery current
        /// before it is written to OutIDC.
        /// </summary>
        public Port<double> InIDC;
        /// <summary>
        /// DC voltage used in the final phase to turn battery power into a current; zero or below
        /// means no correction on the coupled path and is replaced by MPPTVoltage on the uncoupled
        /// path.
        /// </summary>
        public Port<double> InUDC;
        /// <summary>
        /// Per-inverter test power, used as PV power when no generator is coupled; its arrival
        /// alone, without a curve, also releases phase 0.
        /// </summary>
        public Port<double> InPDCTest;
        /// <summary>
        /// MPP curve with voltages in xWerte and per-inverter currents in yWerte; the product of a
        /// point's pair is its power, and the largest product is taken as the rated PV power.
        /// </summary>
        public Port<LinearInterpolation> InKennlinie;

        /// <summary>
        /// KW
        /// </summary>
        public Port<double> InPLoad;

        /// <summary>
        /// Only the previous value is read, so the mode decision uses the state of charge from the
        /// last completed step.
        /// </summary>
        public Port<double> SOC;

        /// <summary>
        /// Only its previous value is passed to Ladestrategien.GetBatteryPower.
        /// </summary>
        public Port<double> CBatt;

        /// <summary>
        /// Battery power actually accepted or delivered in reply to OutPBatt; phase 1 waits for it
        /// and uses it to correct BatteryPower.
        /// </summary>
        public Port<double> InPBatt;

        /// <summary>
        /// Begrenzung der resultierenden DC Leistung von AC Abregelung
        /// </summary>
        public Port<double> InPDCmaxACAbregelung;

        /// <summary>
        /// Number of inverters; every per-inverter value divides by it, so it must be positive.
        /// </summary>
        public Port<int> InAnzahlWR;

        /// <summary>
        /// Minimum per-inverter DC power; phase 1 sets battery power to zero when the corrected
        /// per-inverter discharge falls below it.
        /// </summary>
        public Port<double> InPDcStartWR;

        /// <summary>
        /// Maximum DC power on the inverter side; discharging is reduced so PV power minus battery
        /// power stays within it.
        /// </summary>
        public Port<double> InPDcMaxWR;

        public Port<double> OutUDC;

        public Port<double> OutIDC;

        public Port<double> OutPDCTest;

        /// <summary>
        /// Adjusted MPP curve, sent only when the generator is coupled, with the battery current
        /// folded into each current value.
        /// </summary>
        public Port<LinearInterpolation> OutKennlinie;

        /// <summary>
        /// Power handed to the battery after converter efficiency: BatteryPower times EtaDcDc when
        /// charging, divided by it when discharging.
        /// </summary>
        public Port<double> OutPBatt;

        /// <summary>
        /// AC curtailment limit passed on with the battery's per-inverter share added, on the
        /// uncoupled path only.
        /// </summary>
        public Port<double> OutPDCmaxACAbregelung;

        public Port<double> E_PVInBatterie;

        /// <summary>
        /// kWh
        /// </summary>
        public Port<double> E_PV;

        /// <summary>
        /// kWh
        /// </summary>
        public Port<double> E_BatterieZuLast;

        /// <summary>
        /// Converter loss energy of the step, computed as loss power times step size.
        /// </summary>
        public SumPort E_BatterieVerluste;

        #endregion


        #region Parameter

        /// <summary>
        /// Copied into isPVGeneratorGekoppelt at the start of every step; it selects which phases
        /// and ports are used.
        /// </summary>
        public Parameter<bool> IsPVGeneratorGekoppelt;

        /// <summary>
        /// V
        /// </summary>
        public Parameter<double> MPPTVoltage;

        /// <summary>
        /// KW
        /// Ladestrom bei Netznennspannung
        /// </summary>
        public Parameter<double> PChargeMax;

        /// <summary>
        /// kW
        /// Entladestrom bei Netznennspannung
        /// </summary>
        public Parameter<double> PDischargeMax;

        /// <summary>
        /// kW
        /// </summary>
        public Parameter<double> PNominal;

        /// <summary>
        /// kW
        /// Einspeiseleistung bei der der WR bei MPP operiert
        /// </summary>
        public Parameter<double> PDCStartPVInverter;

        /// <summary>
        /// Load fractions, meaning per-inverter battery power over PNominal, used as the x-values
        /// of the efficiency spline built in Initialise.
        /// </summary>
        public ParameterArray<double> AuslastungX;

        /// <summary>
        /// Efficiency values paired index by index with AuslastungX.
        /// </summary>
        public ParameterArray<double> WirkungsgradY;

        public Parameter<double> ZyklusFull;

        public Parameter<double> ZyklusEqual;

        /// <summary>
        /// h
        /// </summary>
        public Parameter<double> TLadeBoost;

        /// <summary>
        /// h
        /// </summary>
        public Parameter<double> TLadeFull;

        /// <summary>
        /// h
        /// </summary>
        public Parameter<double> TLadeEqual;

        /// <summary>
        /// Floored at 0.05 when copied into the charging strategy parameters.
        /// </summary>
        public Parameter<double> SOCMin;

        public Parameter<double> SOCFloatStart;

        public Parameter<double> SOCBoostStart;

        public Parameter<double> SOCBoostEnd;

        public Parameter<double> SOCFullEnd;

        public Parameter<double> SOCEqualEnd;

        public Parameter<double> AnzahlZellenBatteriebankSeriell;

        /// <summary>
        /// hängt davon ab ob Battery-Block count auf AllParalell oder Bank steht
        /// </summary>
        public Parameter<double> AnzahlBatterienParallel;

        #endregion


        #region StateVariablen

        /// <summary>
        /// Charging mode of the last step stored as an integer; phase 0 casts it back as the
        /// starting mode, and the final phase checks it for U0 charging.
        /// </summary>
        public StateVariable<int> ModusLaderegelungNumerisch;

        /// <summary>
        /// Converter efficiency from the spline; phase 0 keeps it at 0.000001 or above because
        /// OutPBatt and BatteryPower divide by it.
        /// </summary>
        public StateVariable<double> EtaDcDc;

        #endregion


        #region private Attribute

        /// <summary>
        /// Gibt an ob PV an Batterie gekoppelt ist. 
        /// Der Laderegler ist zuständig um DCDC-Wandler oder PV-Platzierung im Batteriestrom zu Berücksichtigen.
        /// Bei IsPVGeneratorGekoppelt == true wird der PV-Strom an den DCDC-Wandler angelegt.
        /// </summary>
        private bool isPVGeneratorGekoppelt;

        /// <summary>
        /// Wenn noch kein Genrator angelegt -> nimmt PTestLeistung
        /// </summary>
        private bool isPvGeneratorAbsent;

        /// <summary>
        /// Last adjusted curve; it starts as a single zero point and is replaced in phase 1
        /// whenever the generator is coupled.
        /// </summary>
        private LinearInterpolation OutKennlinienParameter;

        /// <summary>
        /// Ladestrategieparameter berechnet aus Parametern des Ladereglers
        /// </summary>
        private LadestrategieParameter ladeStrategieParameter;

        /// <summary>
        /// Efficiency over load fraction, built once in Initialise.
        /// </summary>
        private Spline splineWirkungsgrad;

        /// <summary>
        /// Total battery power of all inverters for the current step; positive values take the
        /// charging branch and negative values the discharging branch, carried from phase 0 to the
        /// energy outputs.
        /// </summary>
        private double BatteryPower;

        /// <summary>
        /// BatteryPower at the end of phase 0; phase 1 keeps it when the corrected value differs by
        /// less than 1 %.
        /// </summary>
        private double oldPBatt;

        /// <summary>
        /// Set in phase 1 when the battery's reply deviates by more than 0.15 % from a planned
        /// discharge. The next step's phase 0 then zeroes a discharge, while a charge clears the
        /// flag.
        /// </summary>
        private bool calculateDynamicEta;

        /// <summary>
        /// The y-value of the curve point with the largest power, kept for inspection only.
        /// </summary>
        private double uDCInKennlinie;

        #endregion

        public DCLaderegler(string name, SimulationInfo info) : base(name, info)
        {
            // Gives the field a one-point zero curve before phase 1 first replaces it.
            OutKennlinienParameter = new LinearInterpolation(new double[1], new double[1]);

            this.InUDC = new Port<double>(this, Strings.DCLaderegler_DCLaderegler_V_LADE_BATTA_DES_WECHSELRICHTERS, info, Contexts.Voltage, PortClassification.Input);
            this.InIDC = new Port<double>(this, Strings.DCLaderegler_DCLaderegler_LADE_BATTERIESTROM_VON_SOL, info, Contexts.Current, PortClassification.Input);
            this.InPDCTest = new Port<double>(this, Strings.DCLaderegler_DCLaderegler_P_SET_JEDER_DC_KREIS_SO, info, Contexts.Power, PortClassification.Input);
            this.InKennlinie = new Port<LinearInterpolation>(this, Strings.DCLaderegler_DCLaderegler_KENNLINIE_DER_WR_MPP_SEMANTIK_IN, info, Contexts.Unspecific, PortClassification.Input);
            this.InPLoad = new Port<double>(this, Strings.DCLaderegler_DCLaderegler_MAX_V_LEISTUNGSBEDARF_VON, info, Contexts.Power, PortClassification.Input);
            this.SOC = new Port<double>(this, Strings.DCLaderegler_DCLaderegler_STATE_OF_CHARGE_DER_BATTER, info, Contexts.SOC, PortClassification.Input);
            this.CBatt = new Port<double>(this, Strings.DCLaderegler_DCLaderegler_CAPACITANCE_OF_BATTERY, info, Contexts.Capacitance, PortClassification.Input);
            this.InPBatt = new Port<double>(this, Strings.DCLaderegler_DCLaderegler_INPBATT, info, Contexts.Power, PortClassification.Input);
            this.InPDCmaxACAbregelung = new Port<double>(this, Strings.DCLaderegler_DCLaderegler_PMAX_V_INCOMING_FROM_AC_AB, info, Contexts.Power, PortClassification.Input);
            this.InAnzahlWR = new Port<int>(this, Strings.DCLaderegler_DCLaderegler_ANZAHL_WECHSELRICHTER, info, Contexts.NumberOf, PortClassification.Input);
            this.InPDcStartWR = new Port<double>(this, Strings.DCLaderegler_DCLaderegler_P_DC_START_WR, info, Contexts.Power, PortClassification.Input);
            this.InPDcMaxWR = new Port<double>(this, Strings.DCLaderegler_DCLaderegler_P_MAX_WR, info, Contexts.Power, PortClassification.Input);

            this.OutUDC = new Port<double>(this, Strings.DCLaderegler_DCLaderegler_V_SPANNUNG_BATTERIE, info, Contexts.Voltage, PortClassification.Output);
            this.OutIDC = new Port<double>(this, Strings.DCLaderegler_DCLaderegler_LUNG_BATTERIE_V_ETA_STROM, info, Contexts.Current, PortClassification.Output);
            this.OutPDCTest = new Port<double>(this, Strings.DCLaderegler_DCLaderegler_E_SET_JEDER_DC_KREIS, info, Contexts.Power, PortClassification.Output);
            this.OutKennlinie = new Port<LinearInterpolation>(this, Strings.DCLaderegler_DCLaderegler_KENNLINIE_DER_WR_MPP_SEMANTIK_IN_2, info, Contexts.Unspecific, PortClassification.Output);
            this.OutPBatt = new Port<double>(this, Strings.DCLaderegler_DCLaderegler_P_BATT, info, Contexts.Power, PortClassification.Output);
            this.OutPDCmaxACAbregelung = new Port<double>(this, Strings.DCLaderegler_DCLaderegler_PMAX_V_RESULTING_FOR_AC_AB, info, Contexts.Power, PortClassification.Output);

            this.E_PV = new Port<double>(this, Strings.DCLaderegler_DCLaderegler_E_PV, info, Contexts.Power, PortClassification.Output);
            this.E_PVInBatterie = new Port<double>(this, Strings.DCLaderegler_DCLaderegler_E_PV_IN_BATTERIE, info, Contexts.Power, PortClassification.Output);
            this.E_BatterieZuLast = new Port<double>(this, Strings.DCLaderegler_DCLaderegler_E_BATTERIE_AUF_LAST, info, Contexts.Power, PortClassification.Output);
            this.E_BatterieVerluste = new SumPort(this, Strings.DCLaderegler_DCLaderegler_E_BATTERIE_VERLUSTE, info, Contexts.Energy, PortClassification.Output);

            this.IsPVGeneratorGekoppelt = new Parameter<bool>(this, Strings.DCLaderegler_DCLaderegler_WERT_IST_PV_GENERATOR_GEKOPPELT, Contexts.YesNoDefaultYes);
            this.MPPTVoltage = new Parameter<double>(this, Strings.DCLaderegler_DCLaderegler_MPPTVOLTAGE, Contexts.Voltage);
            this.PChargeMax = new Parameter<double>(this, Strings.DCLaderegler_DCLaderegler_P_MAX_LADEN, Contexts.Power);
            this.PDischargeMax = new Parameter<double>(this, Strings.DCLaderegler_DCLaderegler_P_MAX_ENTLADEN, Contexts.Power);
            this.PNominal = new Parameter<double>(this, Strings.DCLaderegler_DCLaderegler_P_NENN_DES_WR, Contexts.Power);
            this.PDCStartPVInverter = new Parameter<double>(this, Strings.DCLaderegler_DCLaderegler_PDCSTARTPVINVERTER, Contexts.Power);
            this.AuslastungX   = new ParameterArray<double>(this, Strings.DCLaderegler_DCLaderegler_AUSLASTUNG_WIRKUNGSGRAD_KURVE_X_WERTE, Contexts.Factor0To1);
            this.WirkungsgradY = new ParameterArray<double>(this, Strings.DCLaderegler_DCLaderegler_AUSLASTUNG_WIRKUNGSGRAD_KURVE_Y_WERTE, Contexts.Factor0To1);

            this.ZyklusFull = new Parameter<double>(this, Strings.DCLaderegler_DCLaderegler_ABLADEZYKLUS_FULL, Contexts.DayTime);
            this.ZyklusEqual = new Parameter<double>(this, Strings.DCLaderegler_DCLaderegler_ABLADEZYKLUS_EQUAL, Contexts.DayTime);
            this.TLadeBoost = new Parameter<double>(this, Strings.DCLaderegler_DCLaderegler_T_DAUER_BOOST_LADUNG, Contexts.Time);
            this.TLadeFull = new Parameter<double>(this, Strings.DCLaderegler_DCLaderegler_T_DAUER_FULL_LADUNG, Contexts.Time);
            this.TLadeEqual = new Parameter<double>(this, Strings.DCLaderegler_DCLaderegler_T_DAUER_EQUAL_LADUNG, Contexts.Time);
            this.SOCMin = new Parameter<double>(this, Strings.DCLaderegler_DCLaderegler_SOC_MIN, Contexts.SOC);
            this.SOCFloatStart = new Parameter<double>(this, Strings.DCLaderegler_DCLaderegler_SOC_FLOAT_CHARGE_START, Contexts.SOC);
            this.SOCBoostStart = new Parameter<double>(this, Strings.DCLaderegler_DCLaderegler_SOC_BOOST_START, Contexts.SOC);
            this.SOCBoostEnd = new Parameter<double>(this, Strings.DCLaderegler_DCLaderegler_SOC_BOOST_CHARGE_END, Contexts.SOC);
            this.SOCFullEnd = new Parameter<double>(this, Strings.DCLaderegler_DCLaderegler_SOC_FULL_CHARGE_END, Contexts.SOC);
            this.SOCEqualEnd = new Parameter<double>(this, Strings.DCLaderegler_DCLaderegler_SOC_EQUAL_CHARGE_END, Contexts.SOC);
            this.AnzahlZellenBatteriebankSeriell = new Parameter<double>(this, Strings.DCLaderegler_DCLaderegler_ANZAHL_ZELLEN_BATTERIEBANK_SER, Contexts.NumberOf);
            this.AnzahlBatterienParallel = new Parameter<double>(this, Strings.DCLaderegler_DCLaderegler_ANZAHL_PARALLELE_BATTERIEBANKEN, Contexts.NumberOf);

            this.ModusLaderegelungNumerisch = new StateVariable<int>(this, Strings.DCLaderegler_DCLaderegler_MODUSLADEREGELUNGNUMERISCH, info);

            this.EtaDcDc = new StateVariable<double>(this, Strings.DCLaderegler_DCLaderegler_ETADCDC, info);
        }

        #region interface Component

        public override void Initialise()
        {
            // Base initialisation runs first; the strategy parameters copy the parameter values
            // once here for the whole run.
            base.Initialise();

            // AuslastungX and WirkungsgradY are used as paired x and y arrays, so they need
            // matching lengths.
            this.splineWirkungsgrad = new Spline(this.AuslastungX.Value, this.WirkungsgradY.Value);

            // One object lives for the whole run, so its Sv_SummeLadeZeit accumulates charging
            // time across steps; SOCMin is floored, turning a configured 0.02 into 0.05.
            this.ladeStrategieParameter = new LadestrategieParameter
            {
                ZyklusFull = this.ZyklusFull.Value,
                ZyklusEqual = this.ZyklusEqual.Value,
                TLadeBoost = this.TLadeBoost.Value,
                TLadeFull = this.TLadeFull.Value,
                TLadeEqual = this.TLadeEqual.Value,

                SOCMin = Math.Max(0.05, this.SOCMin.Value),
                SOCFloatStart = this.SOCFloatStart.Value,
                SOCBoostStart = this.SOCBoostStart.Value,
                SOCBoostEnd = this.SOCBoostEnd.Value,
                SOCFullEnd = this.SOCFullEnd.Value,
                SOCEqualEnd = this.SOCEqualEnd.Value,
                PChargeMax = this.PChargeMax.Value,
                PDischargeMax = this.PDischargeMax.Value,

                NumberOfBatteriesInSeries = this.AnzahlZellenBatteriebankSeriell.Value,
                NumberOfBatteriesParallel = this.AnzahlBatterienParallel.Value
            };
        }

        public override SimulationStatus SimulateTimeStep(ref Double? requestedStepSize, ref Double? requestedNextStepSize)
        {

            // Phase 0 computes PV power, chooses the charging mode and battery power, and sends
            // OutPBatt.
            if (loop == 0)
            {
                // Either the curve or the test power is enough to start, but load and inverter
                // count are both required.
                if (!this.InKennlinie.NewValueAvailable && !this.InPDCTest.NewValueAvailable)
                    return SimulationStatus.Waiting;
                if (!this.InPLoad.NewValueAvailable || !this.InAnzahlWR.NewValueAvailable)
                    return SimulationStatus.Waiting;

                double adcPower;
                {
                    // The two flags are always opposites, so exactly one of the coupled or absent
                    // paths runs in the later phases.
                    this.isPVGeneratorGekoppelt = this.IsPVGeneratorGekoppelt.Value;
                    this.isPvGeneratorAbsent = !this.isPVGeneratorGekoppelt;

                    //PV-Power berechnen - Differenzierung Kennlinie(PVModelling) bzw. PTestLeistung(Keine PV-Modelling vorhanden)
                    //kennlinienNennleistung - Max. Leistung der gesamten WR-Anlage aus LeistungsKennlinie(PVModelling).
                    double kennlinieNennleistung = 0;

                    if (this.isPVGeneratorGekoppelt)
                    {
                        // Rated PV power per inverter is the largest voltage-current product;
                        // points (300, 5) and (400, 4) give 1500 and 1600, so 1600 is taken.
                        for (int i = 0; i < this.InKennlinie.NewValue.xWerte.Length; i++)
                        {
                            double Pdc = this.InKennlinie.NewValue.xWerte[i] * this.InKennlinie.NewValue.yWerte[i];
                            if (Pdc > kennlinieNennleistung)
                            {
                                kennlinieNennleistung = Pdc;

                                //Debug data
                                this.uDCInKennlinie = this.InKennlinie.NewValue.yWerte[i];
                            }
                        }
                    }

                    //bei isPVGeneratorAbsent werden PV-Power über InPDCTest ermittelt
                    if (this.isPvGeneratorAbsent)
                        kennlinieNennleistung = this.InPDCTest.NewValue;

                    // Per-inverter power scaled up to the whole plant.
                    adcPower = kennlinieNennleistung * this.InAnzahlWR.NewValue;
                    //PV-Power berechnen - Ende
                }

                // The mode follows from the previous mode, last SOC, PV power, load and simulation
                // time.
                ModusLaderegelung modusLaderegelung = Ladestrategien.GetModusLaderegelung(
                    (ModusLaderegelung)this.ModusLaderegelungNumerisch.Value, this.SOC.OldValue, adcPower, this.InPLoad.NewValue,
                    this.ladeStrategieParameter, this.info.SimulationTime);

                this.BatteryPower = Ladestrategien.GetBatteryPower(
                    modusLaderegelung, adcPower, this.InPLoad.NewValue, this.SOC.OldValue, this.CBatt.OldValue,
                    this.ladeStrategieParameter, this.info.StepSize);

                // In Boost, a requested charge above the PV power makes the mode and power be
                // recomputed starting from EntladenNormal instead.
                if (modusLaderegelung == ModusLaderegelung.Boost)
                {
                    if (this.BatteryPower > adcPower)
                    {
                        modusLaderegelung = Ladestrategien.GetModusLaderegelung(
                            ModusLaderegelung.EntladenNormal, this.SOC.OldValue, adcPower, this.InPLoad.NewValue,
                            this.ladeStrategieParameter, this.info.SimulationTime);

                        this.BatteryPower = Ladestrategien.GetBatteryPower(
                            modusLaderegelung, adcPower, this.InPLoad.NewValue, this.SOC.OldValue,
                            this.CBatt.OldValue, this.ladeStrategieParameter, this.info.StepSize);
                    }
                }

                {
                    // Dead band for discharging modes: PV 0.5 and battery -0.3 give a net of 0.8,
                    // which against a start power of 1.0 sets battery power to 0.
                    if (Math.Abs(-this.BatteryPower + adcPower) <= this.PDCStartPVInverter.Value)
                    {
                        if (modusLaderegelung == ModusLaderegelung.EntladenNormal || modusLaderegelung == ModusLaderegelung.EntladenZehrung)
                            this.BatteryPower = 0;
                    }
                }


                //Bei Equal,Full & Boost  darf die Batterieleistung die PV Leistung nicht übersteigen
                if ((modusLaderegelung == ModusLaderegelung.Equal)
                    || (modusLaderegelung == ModusLaderegelung.Full)
                    || (modusLaderegelung == ModusLaderegelung.Boost))
                {
                    // Charging modes may store at most the PV power.
                    if (this.BatteryPower > adcPower)
                        this.BatteryPower = adcPower;
                }

                //Leistung bei Entladung reduzieren, wenn WR Nennleistung überschritten wird.
                if (modusLaderegelung == ModusLaderegelung.EntladenNormal
                    || modusLaderegelung == ModusLaderegelung.EntladenZehrung)
                {
                    // Example: PV 3, battery -4 and a maximum of 5 give a net of 7, so battery
                    // power becomes -(5 - 3) = -2 and the net equals 5.
                    double NenndcLeistung = InPDcMaxWR.NewValue;
                    if ((adcPower - this.BatteryPower) > NenndcLeistung)
                        this.BatteryPower = -(NenndcLeistung - adcPower);
                }

                // The stored mode becomes the starting mode for the next step's decision.
                this.ModusLaderegelungNumerisch.Value = ((int)modusLaderegelung);

                // Load fraction is the absolute battery power per inverter over nominal power; -6
                // over 2 inverters with PNominal 5 gives 0.6.
                this.EtaDcDc.Value = splineWirkungsgrad.GetY(Math.Abs(this.BatteryPower / this.InAnzahlWR.NewValue) / this.PNominal.Value);

                // Div/0 Starrt abfange
                if (this.EtaDcDc.Value <= 0) this.EtaDcDc.Value = 0.000001;

                // Charging loses power in the converter, so the battery receives BatteryPower
                // times eta, while discharging must draw BatteryPower divided by eta.
                if (this.BatteryPower > 0)
                {
                    calculateDynamicEta = false;
                    this.OutPBatt.NewValue = this.BatteryPower * this.EtaDcDc.Value;
                }

                else
                {
                    // A deviation flagged in the previous step's phase 1 suppresses this step's
                    // discharge.
                    if (calculateDynamicEta)
                        this.BatteryPower = 0;

                    this.OutPBatt.NewValue = this.BatteryPower / this.EtaDcDc.Value;
                }

                // PV energy of the step, computed as power times step size.
                this.E_PV.NewValue = adcPower * this.info.StepSize;

                // for numerical stability
                this.oldPBatt = this.BatteryPower;

                // The next call continues with phase 1.
                loop++;
                return SimulationStatus.Step;
            }
            else if (loop == 1)
            {
                // Warten zur iterativen PVModelling Berechnung
                if (!this.InPBatt.NewValueAvailable)
                    return SimulationStatus.Waiting;

                // Battery Power über ETA korrigieren
                if (InPBatt.NewValue >= 0)
                {
                    // Inverse of phase 0's charging formula: the accepted charge divided by eta
                    // gives the PV-side power.
                    this.BatteryPower = InPBatt.NewValue / this.EtaDcDc.Value;
                }
                else
                {
                    // Compares the delivered discharge times eta with the planned BatteryPower;
                    // above 0.15 % relative deviation, the efficiency is recomputed from the
                    // battery's actual power.
                    if (Math.Abs((InPBatt.NewValue * this.EtaDcDc.Value - this.BatteryPower) / this.BatteryPower) > 0.0015)
                    {
                        calculateDynamicEta = true;
                        // Battery power per inverter, used as the load fraction input and compared
                        // with InPDcStartWR.
                        var iWR = InPBatt.NewValue / this.InAnzahlWR.NewValue;

                        this.EtaDcDc.Value = this.splineWirkungsgrad.GetY(Math.Abs(iWR) / this.PNominal.Value);

                        // fix for P_Batt > 0 && P_Batt < 10W 
                        if (Math.Abs(iWR * this.EtaDcDc.Value) < this.InPDcStartWR.NewValue)
                            this.BatteryPower = 0;
                        else
                            this.BatteryPower = InPBatt.NewValue * this.EtaDcDc.Value;
                    }
                    else
                    {
                        this.BatteryPower = InPBatt.NewValue * this.EtaDcDc.Value;
                    }
                }

                // Damping: old -2.00 and new -2.01 give |0.995 - 1| = 0.005, below 0.01, so -2.00
                // is kept.
                if (Math.Abs(oldPBatt / this.BatteryPower - 1) < 0.01)
                    this.BatteryPower = oldPBatt;

                if (this.isPVGeneratorGekoppelt)
                {
                    //InPDCTest liefert eine einzelne Leistung
                    //InPDCTest Ströme teilen sich auf alle WR auf
                    //OutPDCTest liefert einzelne Leistung
                    //OutPDCTest Strom muss sich aufgrund des Verlusts von DC-DC ändern

                    //Calculation of iteration
                    double[] xWerteOrg = this.InKennlinie.NewValue.xWerte;

                    //if the inverter is off
                    if (xWerteOrg.Length == 1 && xWerteOrg[0] == 0 && this.BatteryPower < 0)
                    {
                        // Inverter off, shown as a single zero-voltage point, while discharging:
                        // the curve becomes one point at MPPTVoltage carrying the battery's
                        // per-inverter current.
                        this.OutKennlinienParameter = new LinearInterpolation(
                            new double[] { this.MPPTVoltage.Value },
                            new double[] { (-this.BatteryPower / this.MPPTVoltage.Value) / InAnzahlWR.NewValue }
                        );
                    }
                    else
                    {
                        // Each current shifts by -BatteryPower / voltage per inverter; a discharge
                        // of -2 at voltage 400 with 2 inverters adds 0.0025, charging subtracts,
                        // and zero-voltage points stay unchanged.
                        double[] yWerteAdapt = new double[xWerteOrg.Length];
                        for (int i = 0; i < xWerteOrg.Length; i++)
                        {
                            double PDCVerlust = (xWerteOrg[i] > 0) ? (-BatteryPower / xWerteOrg[i]) : 0;
                            yWerteAdapt[i] = this.InKennlinie.NewValue.yWerte[i] + (PDCVerlust / this.InAnzahlWR.NewValue);
                        }

                        this.OutKennlinienParameter = new LinearInterpolation(xWerteOrg, yWerteAdapt);
                    }

                    this.OutKennlinie.NewValue = this.OutKennlinienParameter;

                }

                if (this.isPvGeneratorAbsent)
                {
                    // Test power per inverter minus the battery's share, so discharging raises the
                    // power passed on.
                    this.OutPDCTest.NewValue = this.InPDCTest.NewValue - this.BatteryPower / this.InAnzahlWR.NewValue;
                }

                // The next call continues with phase 2.
                loop++;
                return SimulationStatus.Step;
            }
            else if (loop == 2)
            {
                // On the coupled path, phase 2 is the last phase.
                if (this.isPVGeneratorGekoppelt)
                {
                    if (!this.InIDC.NewValueAvailable || !this.InUDC.NewValueAvailable)
                        return SimulationStatus.Waiting;

                    double iDC0 = this.InIDC.NewValue;//Max Strom von PV
                    double uDC0 = this.InUDC.NewValue;//Batteriespannung
                    // Battery power expressed as a current at the present DC voltage; zero or
                    // negative voltage gives no correction.
                    double iDCVerlust = (uDC0 > 0) ? (this.BatteryPower / uDC0) : 0;
                    double iDC1 = iDC0 + iDCVerlust / this.InAnzahlWR.NewValue;//Summe aus PV-Strom und DCDC-Verlust

                    //1. Check
                    LinearInterpolation inKennlienParameter = (LinearInterpolation)this.InKennlinie.NewValue;
                    // The corrected current may not exceed the current of the input curve's first
                    // point.
                    if (iDC1 > inKennlienParameter.yWerte[0])
                    {
                        iDC1 = inKennlienParameter.yWerte[0];
                    }

                    // If the curve's current at the present voltage is within 0.1 % of the result,
                    // the curve value is used instead.
                    double iDCTemp = inKennlienParameter.GetY(uDC0);
                    double iDCTempA = this.OutKennlinienParameter.GetY(uDC0);

                    if (Math.Abs(iDCTemp / iDC1 - 1) < 0.001)
                        iDC1 = iDCTemp;

                    this.OutIDC.NewValue = iDC1;//Gesamtstrom an Batterie

                    // Split by direction of the battery current, so at most one of the two outputs
                    // is non-zero.
                    this.E_PVInBatterie.NewValue = (iDCVerlust > 0) ? -this.BatteryPower : 0;
                    this.E_BatterieZuLast.NewValue = (iDCVerlust < 0) ? -this.BatteryPower : 0;

                    // Loss comes from the charge power when charging and from the battery's
                    // reported power otherwise; charging 2 at eta 0.95 gives 0.1.
                    double BatteriePowerLoss = this.BatteryPower > 0 ? this.BatteryPower * (1 - this.EtaDcDc.Value) : -this.InPBatt.NewValue * (1 - this.EtaDcDc.Value);

                    this.E_BatterieVerluste.NewValue = BatteriePowerLoss * this.info.StepSize;

                    // Time spent in U0 charging modes is summed into the shared strategy
                    // parameters.
                    if (Ladestrategien.IsU0Ladung((ModusLaderegelung)this.ModusLaderegelungNumerisch.Value))
                        this.ladeStrategieParameter.Sv_SummeLadeZeit += this.info.StepSize;

                    // Resets the counter so the next time step starts again at phase 0.
                    loop = 0;

                    return SimulationStatus.Success;
                }
                else if (this.isPvGeneratorAbsent)
                {
                    // On the uncoupled path, phase 2 forwards the AC curtailment limit and phase 3
                    // follows.
                    if (!this.InPDCmaxACAbregelung.NewValueAvailable)
                        return SimulationStatus.Waiting;

                    this.OutPDCmaxACAbregelung.NewValue = this.InPDCmaxACAbregelung.NewValue + (this.BatteryPower / this.InAnzahlWR.NewValue);

                    loop++;
                    return SimulationStatus.Step;
                }

            }
            else if (loop == 3)
            {
                if (this.isPvGeneratorAbsent)
                {
                    if (!this.InIDC.NewValueAvailable || !this.InUDC.NewValueAvailable)
                        return SimulationStatus.Waiting;

                    // Falls back to MPPTVoltage when no positive DC voltage is supplied.
                    double Voltage = (this.InUDC.NewValue > 0) ? this.InUDC.NewValue : this.MPPTVoltage.Value;
                    double iDCVerlust = BatteryPower / Voltage;

                    this.OutUDC.NewValue = Voltage;
                    // Per-inverter current reduced by the battery current, so discharging
                    // increases it.
                    this.OutIDC.NewValue = this.InIDC.NewValue - iDCVerlust / this.InAnzahlWR.NewValue;

                    this.E_PVInBatterie.NewValue = (BatteryPower > 0) ? -BatteryPower : 0;
                    this.E_BatterieZuLast.NewValue = (BatteryPower < 0) ? -BatteryPower : 0;

                    double BatteriePowerLoss = this.BatteryPower > 0 ? this.BatteryPower * (1 - this.EtaDcDc.Value) : -this.InPBatt.NewValue * (1 - this.EtaDcDc.Value);

                    this.E_BatterieVerluste.NewValue = BatteriePowerLoss * this.info.StepSize;

                    if (Ladestrategien.IsU0Ladung((ModusLaderegelung)this.ModusLaderegelungNumerisch.Value))
                        ladeStrategieParameter.Sv_SummeLadeZeit += this.info.StepSize;

                    // Phase 3 ends the step and resets the counter.
                    loop = 0;
                    return SimulationStatus.Success;
                }
            }

            // Reached only when a phase has nothing to do, such as phase 3 with a coupled
            // generator.
            return SimulationStatus.Success;
        }

        #endregion

    }
}
