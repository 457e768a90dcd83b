/*
 * Simulates one battery system per time step in two passes, chosen by the Loop counter. Pass 0
 * takes the charge-control mode and DC battery power from Ladestrategien, optionally adjusted for
 * an electric car. It then looks up an AC/DC efficiency from a curve and writes the AC-side power
 * to OutP_batt. Pass 1 waits for InP_batt, converts it back to DC and splits the energy among
 * grid, PV, load and battery into per-step state variables. Initialise must run before
 * SimulateTimeStep or GetPBattDcForNextStep, since it builds the efficiency curve and the strategy
 * parameter object that both read.
 */
using System;
using System.Linq;

namespace BravoMex.Simulation.Core
{
    public class BatterySystem : SubComponent
    {
        /// <summary>
        /// Handed to the charge strategy as PDischargeMax.
        /// </summary>
        public Parameter<double> P_entmax;

        /// <summary>
        /// Handed to the charge strategy as PChargeMax, and also caps the external battery system's
        /// power in the car paths.
        /// </summary>
        public Parameter<double> P_ladmax;

        /// <summary>
        /// in W
        /// </summary>
        public Parameter<double> P_Nenn;

        /// <summary>
        /// Leistungswerte bezogen auf P_Nenn für Wirkungsgradkurve 
        /// </summary>
        public ParameterArray<double> EfficiencyCurve_X;

        /// <summary>
        /// Wirkungsgradwerte für Wirkungsgradkurve 
        /// </summary>
        public ParameterArray<double> EfficiencyCurve_Y;



        #region Regelzeiten

        /// <summary>
        /// Zeitabstand der Ladezyklen zwischen Float Laden und Boost Laden in Hours
        /// </summary>
        public Parameter<double> ZyklusFull;

        /// <summary>
        /// Zeitabstand der Ladezyklen zwischen Float Laden und Equalizing Laden in Hours
        /// </summary>
        public Parameter<double> ZyklusEqual;

        /// <summary>
        /// Zeit wie lange die Boost Ladung maximal dauert in Hours
        /// </summary>
        public Parameter<double> TLadeBoost;
        /// <summary>
        /// Zeit wie lange die Full Ladung maximal dauert in Hours
        /// </summary>
        public Parameter<double> TLadeFull;
        /// <summary>
        /// Zeit wie lange die Equalizing Ladung maximal dauert in Hours
        /// </summary>
        public Parameter<double> TLadeEqual;
        # endregion Regelzeiten

        # region SOCs

        /// <summary>
        /// 0..1
        /// </summary>
        public Parameter<double> SOCMin;

        /// <summary>
        /// 0..1
        /// </summary>
        public Parameter<double> SOCFloatStart;

        /// <summary>
        /// 0..1
        /// </summary>
        public Parameter<double> SOCBoostStart;
        /// <summary>
        /// 0..1
        /// </summary>
        public Parameter<double> SOCBoostEnd;
        /// <summary>
        /// 0..1
        /// </summary>
        public Parameter<double> SOCFullEnd;
        /// <summary>
        /// 0..1
        /// </summary>
        public Parameter<double> SOCEqualEnd;

        #endregion SOCs

        #region Batteriebank
        /// <summary>
        /// Kept as a double and handed to the strategy as NumberOfBatteriesInSeries.
        /// </summary>
        public Parameter<double> AnzahlZellenBatteriebankSeriell;
        /// <summary>
        /// Handed to the strategy as NumberOfBatteriesParallel.
        /// </summary>
        public Parameter<double> AnzahlBatterienParallel;

        # endregion

        /// <summary>
        /// Can the battery discharge for consumers, e.g. during evening
        /// if the battery is not primarily used as a PV storage.
        /// </summary>
        public Parameter<bool> CanDischarge;

        /// <summary>
        /// This flag, the PV-friendly flag and SocMinBeforeCarAbsence are read only in the
        /// electric-car paths, where they go to GetECarBatteryPower.
        /// </summary>
        public Parameter<bool> HasToRechargeToSocMin;
        public Parameter<bool> IsChargingBehaviourPVFriendly;
        public Parameter<double> SocMinBeforeCarAbsence;

        # region Inputs

        ///<summary>
        /// SOC Eingang
        ///</summary>
        public Port<double> SOC;

        ///<summary>
        /// Kapazität Eingang
        ///</summary>
        public Port<double> CBatt;

        /// <summary>
        /// Read only together with CBatt, to size the car's energy once.
        /// </summary>
        public Port<double> UBatt;

        /// <summary>
        /// Leistung Ausgang
        /// </summary>
        public Port<double> OutP_batt;

        ///<summary>
        /// Sollleistung Eingang
        ///</summary>
        public Port<double> InP_batt;

        public Port<double> InPMaxNext;

        /// <summary>
        /// Read through NewValue and passed to GetECarBatteryPower as the car's current
        /// availability.
        /// </summary>
        public Port<bool> InIsNowAvailable;
        /// <summary>
        /// Read through NewValue and passed to GetECarBatteryPower as the time of the next
        /// availability change.
        /// </summary>
        public Port<double> InNextTimeCarAvailabilitySwitches;

        #endregion Inputs

        # region Outputs

        #endregion Outputs

        #region Internals

        /// <summary>
        /// Built in Initialise, with relative power (|P| / P_Nenn) as X and efficiency as Y.
        /// </summary>
        private LinearInterpolation eta_ACDC_KurveAC;

        /// <summary>
        /// Set in pass 0 and reused in pass 1 to turn InP_batt back into DC power and to compute
        /// losses. Pass 1 therefore depends on pass 0 of the same step.
        /// </summary>
        public StateVariable<double> EtaACDC_Aktuell;

        public StateVariable<string> RegelzustandText;

        /// <summary>
        /// Holds a ModusLaderegelung as an int. It is read at the start of each call as the
        /// previous mode, written in pass 0, and in pass 1 it selects how energy is split.
        /// </summary>
        public StateVariable<int> RegelzustandNum;

        public StateVariable<double> SOCBeiSpannungsLadeEnde;
        /// <summary>
        /// Mirrors ladestrategieParameter.Sv_SummeLadeZeit, which grows by stepSize in every pass 1
        /// that ends in a U0 charging mode.
        /// </summary>
        public StateVariable<double> SummeLadeZeit;

        public StateVariable<double> FullEnde;
        public StateVariable<double> EqualizingEnde;
        /// <summary>
        /// Pass counter: 0 selects pass 0 and 1 selects pass 1. Any other value returns Success
        /// without doing anything.
        /// </summary>
        public StateVariable<int> Loop;

        /// <summary>
        /// Null until Initialise runs, so every method that reads it needs Initialise first.
        /// </summary>
        private LadestrategieParameter ladestrategieParameter;


        /// <summary>
        /// Zero means the car energy has not been sized yet. It is set once to CBatt × UBatt ×
        /// 3600; for example, 50 and 400 give 72,000,000.
        /// </summary>
        private double E_MaxToChargeForECar = 0;



        # region Energiebilanz

        /// <summary>
        /// In Wh/Step
        /// </summary>
        public StateVariable<double> E_NetzZuLast;

        /// <summary>
        /// In Wh/Step
        /// </summary>
        public StateVariable<double> E_NetzZuBatterie;

        /// <summary>
        /// In Wh/Step
        /// </summary>
        public StateVariable<double> E_NetzZuPV;

        /// <summary>
        /// In Wh/Step
        /// </summary>
        public StateVariable<double> E_BatterieZuLast;

        /// <summary>
        /// In Wh/Step
        /// </summary>
        public StateVariable<double> E_BatterieZuNetz;

        /// <summary>
        /// In Wh/Step
        /// </summary>
        public StateVariable<double> E_PVzuLast;

        /// <summary>
        /// In Wh/Step
        /// </summary>
        public StateVariable<double> E_PVInBatterie;

        /// <summary>
        /// In Wh/Step
        /// </summary>
        public StateVariable<double> E_PVInsNetz;
        /// <summary>
        /// In Wh/Step
        /// </summary>
        public StateVariable<double> E_PVEigenverbrauch;
        /// <summary>
        /// In Wh/Step
        /// </summary>
        public StateVariable<double> E_BatterieVerluste;

        #endregion Energiebilanz

        #endregion Internals

        /// <summary>
        /// Parameters are registered under their bare names. Ports and state variables are
        /// registered as name + "." + suffix on the parent's info.
        /// </summary>
        public BatterySystem(Component parent, string name) : base(parent, name)
        {

            // Lists BatterySystemMaster as the component type that uses this class.
            this.TypesOfComponentThatUseThisClass.Add(typeof(BatterySystemMaster));
            this.P_entmax = new Parameter<double>(this, "P_entmax", Contexts.Power);
            this.P_ladmax = new Parameter<double>(this, "P_ladmax", Contexts.Power);
            this.P_Nenn = new Parameter<double>(this, "P_Nenn", Contexts.Power);
            this.EfficiencyCurve_X = new ParameterArray<double>(this, "EfficiencyCurve_X", Contexts.Factor0To1);
            this.EfficiencyCurve_Y = new ParameterArray<double>(this, "EfficiencyCurve_Y", Contexts.Factor0To1);
            this.ZyklusFull = new Parameter<double>(this, "ZyklusFull", Contexts.DayTime);
            this.ZyklusEqual = new Parameter<double>(this, "ZyklusEqual", Contexts.DayTime);
            this.TLadeBoost = new Parameter<double>(this, "TLadeBoost", Contexts.Time);
            this.TLadeFull = new Parameter<double>(this, "TLadeFull", Contexts.Time);
            this.TLadeEqual = new Parameter<double>(this, "TLadeEqual", Contexts.Time);
            this.SOCMin = new Parameter<double>(this, "SOCMin", Contexts.SOC);
            this.SOCFloatStart = new Parameter<double>(this, "SOCFloatStart", Contexts.SOC);
            this.SOCBoostStart = new Parameter<double>(this, "SOCBoostStart", Contexts.SOC);
            this.SOCBoostEnd = new Parameter<double>(this, "SOCBoostEnd", Contexts.SOC);
            this.SOCFullEnd = new Parameter<double>(this, "SOCFullEnd", Contexts.SOC);
            this.SOCEqualEnd = new Parameter<double>(this, "SOCEqualEnd", Contexts.SOC);
            this.AnzahlZellenBatteriebankSeriell = new Parameter<double>(this, "AnzahlZellenBatteriebankSeriell", Contexts.NumberOf);
            this.AnzahlBatterienParallel = new Parameter<double>(this, "AnzahlBatterienParallel", Contexts.NumberOf);
            // Unlike the other flags, its context is YesNoDefaultYes.
            this.CanDischarge = new Parameter<bool>(this, nameof(CanDischarge), Contexts.YesNoDefaultYes);
            this.HasToRechargeToSocMin = new Parameter<bool>(this, nameof(HasToRechargeToSocMin), Contexts.YesNo);
            this.IsChargingBehaviourPVFriendly = new Parameter<bool>(this, nameof(IsChargingBehaviourPVFriendly), Contexts.YesNo);
            this.SocMinBeforeCarAbsence = new Parameter<double>(this, nameof(SocMinBeforeCarAbsence), Contexts.Factor0To1);
            this.SOC = new Port<double>(this, name + "." + "SOC", parent.Info, Contexts.SOC, PortClassification.Input);
            this.CBatt = new Port<double>(this, name + "." + "CBatt", parent.Info, Contexts.Capacitance, PortClassification.Input);
            this.UBatt = new Port<double>(this, name + "." + "UBatt", parent.Info, Contexts.Voltage, PortClassification.Input);
            this.InP_batt = new Port<double>(this, name + "." + "InP_batt", parent.Info, Contexts.Power, PortClassification.Input);
            this.InPMaxNext = new Port<double>(this, name + "." + "InPMaxNext", parent.Info, Contexts.Power, PortClassification.Input);
            this.InIsNowAvailable = new Port<bool>(this, name + "." + "InIsNowAvailable", parent.Info, Contexts.YesNo, PortClassification.Input);
            this.InNextTimeCarAvailabilitySwitches = new Port<double>(this, name + "." + "InNextTimeCarAvailabilitySwitches", parent.Info, Contexts.Time, PortClassification.Input);
            this.OutP_batt = new Port<double>(this, name + "." + "OutP_batt", parent.Info, Contexts.Power, PortClassification.Output);
            this.EtaACDC_Aktuell = new StateVariable<double>(this, name + "." + "EtaACDC_Aktuell", parent.Info);
            this.RegelzustandText = new StateVariable<string>(this, name + "." + "RegelzustandText", parent.Info);
            this.RegelzustandNum = new StateVariable<int>(this, name + "." + "RegelzustandNum", parent.Info);
            this.SOCBeiSpannungsLadeEnde = new StateVariable<double>(this, name + "." + "SOCBeiSpannungsLadeEnde", parent.Info);
            this.SummeLadeZeit = new StateVariable<double>(this, name + "." + "SummeLadeZeit", parent.Info);
            this.FullEnde = new StateVariable<double>(this, name + "." + "FullEnde", parent.Info);
            this.EqualizingEnde = new StateVariable<double>(this, name + "." + "EqualizingEnde", parent.Info);
            this.Loop = new StateVariable<int>(this, name + "." + "Loop", parent.Info);

            // These energy-balance values are overwritten in every pass 1. They are not summed
            // here.
            this.E_NetzZuLast = new StateVariable<double>(this, name + "." + "E_NetzZuLast", parent.Info);
            this.E_NetzZuBatterie = new StateVariable<double>(this, name + "." + "E_NetzZuBatterie", parent.Info);
            this.E_NetzZuPV = new StateVariable<double>(this, name + "." + "E_NetzZuPV", parent.Info);
            this.E_BatterieZuLast = new StateVariable<double>(this, name + "." + "E_BatterieZuLast", parent.Info);
            this.E_BatterieZuNetz = new StateVariable<double>(this, name + "." + "E_BatterieZuNetz", parent.Info);
            this.E_PVzuLast = new StateVariable<double>(this, name + "." + "E_PVzuLast", parent.Info);
            this.E_PVInBatterie = new StateVariable<double>(this, name + "." + "E_PVInBatterie", parent.Info);
            this.E_PVInsNetz = new StateVariable<double>(this, name + "." + "E_PVInsNetz", parent.Info);
            this.E_PVEigenverbrauch = new StateVariable<double>(this, name + "." + "E_PVEigenverbrauch", parent.Info);
            this.E_BatterieVerluste = new StateVariable<double>(this, name + "." + "E_BatterieVerluste", parent.Info);
        }

        /// <summary>
        /// Copies the stored charge time into the strategy object, for example to restore it. Call
        /// it after Initialise, because Initialise replaces that object and does not set
        /// Sv_SummeLadeZeit.
        /// </summary>
        public void SetSummeLadezeitFromStatevariable()
        {
            this.ladestrategieParameter.Sv_SummeLadeZeit = this.SummeLadeZeit.Value;
        }

        /// <summary>
        /// Copies the strategy's accumulated charge time back into the state variable. It runs
        /// after both passes.
        /// </summary>
        private void UpdateSummeLadezeitToStatevariable()
        {
            this.SummeLadeZeit.Value = this.ladestrategieParameter.Sv_SummeLadeZeit;
        }



        /// <summary>
        /// Takes a snapshot of the parameter values. Later parameter changes reach the simulation
        /// only if this is called again.
        /// </summary>
        public void Initialise()
        {
            // EfficiencyCurve_X and EfficiencyCurve_Y are read as paired X and Y points.
            this.eta_ACDC_KurveAC = new LinearInterpolation(this.EfficiencyCurve_X.Value, EfficiencyCurve_Y.Value);

            // Maps the parameters to the strategy's names: P_ladmax becomes PChargeMax, P_entmax
            // becomes PDischargeMax, and the two bank counts become series and parallel counts.
            this.ladestrategieParameter = new LadestrategieParameter
            {

                ZyklusFull = this.ZyklusFull.Value,
                ZyklusEqual = this.ZyklusEqual.Value,
                TLadeBoost = this.TLadeBoost.Value,
                TLadeFull = this.TLadeFull.Value,
                TLadeEqual = this.TLadeEqual.Value,
                SOCMin = this.SOCMin.Value,
                SOCFloatStart = this.SOCFloatStart.Value,
                SOCBoostStart = this.SOCBoostStart.Value,
                SOCBoostEnd = this.SOCBoostEnd.Value,
                SOCFullEnd = this.SOCFullEnd.Value,
                SOCEqualEnd = this.SOCEqualEnd.Value,
                PChargeMax = this.P_ladmax.Value,
                PDischargeMax = this.P_entmax.Value,
                NumberOfBatteriesInSeries = this.AnzahlZellenBatteriebankSeriell.Value,
                NumberOfBatteriesParallel = this.AnzahlBatterienParallel.Value
            };
        }

        /// <summary>
        /// The caller repeats this per step. It returns Step after pass 0, Waiting in pass 1 until
        /// InP_batt has a new value, and Success after pass 1. pv and last are power values that
        /// later become energies through stepSize.
        /// </summary>
        public SimulationStatus SimulateTimeStep(bool isElektroAuto, bool isCarAndHasExternalBatteryStorage, 
            bool isExternalBatteryStorageDCCoupled,
            double pv, double last, 
            double inPBattNextExternalBatterySystemOldValue, 
            double simulationTime, double stepSize)
        {
            var modusOldTimeStep = (ModusLaderegelung) this.RegelzustandNum.Value;

            // Runs only while the car energy is still zero and both CBatt and UBatt have new
            // values. If the product is zero, it is tried again on later calls.
            if (isElektroAuto && E_MaxToChargeForECar == 0 && this.CBatt.NewValueAvailable && this.UBatt.NewValueAvailable)
            {
                this.E_MaxToChargeForECar = this.CBatt.NewValue * this.UBatt.NewValue * 3600;
            }

            switch (Loop.Value)
            {
                case 0:
                    // The new mode is derived from the previous mode, the previous SOC, pv, last
                    // and the simulation time.
                    ModusLaderegelung modusTimeStep = Ladestrategien.GetModusLaderegelung(modusOldTimeStep, this.SOC.OldValue, pv, last, this.ladestrategieParameter, simulationTime);
                
                    // By the convention stated in pass 1, a positive pBattDC means discharge.
                    double pBattDC = Ladestrategien.GetBatteryPower(modusTimeStep, pv, last, this.SOC.OldValue, this.CBatt.OldValue, this.ladestrategieParameter, stepSize);

                    if(isElektroAuto)
                    {
                        double inPBattExternalBatterySystemPossibleMax = 0;
                        if (isCarAndHasExternalBatteryStorage)
                        {
                            // The external system's power is capped at P_ladmax; for example, an
                            // old value of 5000 with P_ladmax 3000 gives 3000. Without external
                            // storage the cap stays 0.
                            inPBattExternalBatterySystemPossibleMax = Math.Min(inPBattNextExternalBatterySystemOldValue, this.P_ladmax.Value);
                        }
                        // This call may change modusTimeStep through ref, so the mode saved below
                        // can be a car mode rather than the one from GetModusLaderegelung.
                        pBattDC = Ladestrategien.GetECarBatteryPower(pBattDC, pv, ref modusTimeStep, this.ladestrategieParameter, this.InIsNowAvailable.NewValue, CanDischarge.Value, HasToRechargeToSocMin.Value, IsChargingBehaviourPVFriendly.Value,
                                this.SOC.OldValue, simulationTime,
                                InNextTimeCarAvailabilitySwitches.NewValue,
                                this.E_MaxToChargeForECar, SocMinBeforeCarAbsence.Value, inPBattExternalBatterySystemPossibleMax, 
                                isExternalBatteryStorageDCCoupled);
                    }

                    this.RegelzustandNum.Value = (int)modusTimeStep;
                    this.UpdateSummeLadezeitToStatevariable();
                    // The efficiency is looked up at relative power. For example, pBattDC −2000
                    // with P_Nenn 4000 gives |−2000| / 4000 = 0.5.
                    this.EtaACDC_Aktuell.Value = this.eta_ACDC_KurveAC.GetY(Math.Abs(pBattDC) / this.P_Nenn.Value);



                    // Discharge loses energy toward the AC side: 1000 × 0.9 gives 900. Charging
                    // needs more AC power: −1000 / 0.9 gives −1111.1. A value of 0 goes to the
                    // else branch and stays 0.
                    if (pBattDC > 0)
                    {
                        this.OutP_batt.NewValue = pBattDC * this.EtaACDC_Aktuell.Value; ;
                    }
                    else
                    {
                        this.OutP_batt.NewValue = pBattDC / this.EtaACDC_Aktuell.Value; ;
                    }
                    // Advancing Loop and returning Step lets other components compute InP_batt
                    // before pass 1.
                    this.Loop.Value++;
                    return SimulationStatus.Step;



                case 1:
                    if (!this.InP_batt.NewValueAvailable)
                        return SimulationStatus.Waiting;
                    // Undoes pass 0's conversion using the efficiency stored there: 900 / 0.9
                    // gives 1000, and −1111.1 × 0.9 gives −1000. The branch depends on the sign of
                    // InP_batt.
                    if (this.InP_batt.NewValue > 0)
                    {
                        pBattDC = this.InP_batt.NewValue / this.EtaACDC_Aktuell.Value;
                    }
                    else
                    {
                        pBattDC = this.InP_batt.NewValue * this.EtaACDC_Aktuell.Value;
                    }

                    //Batterie=Leistung) -> positiv = Entladen, negativ Laden
                    double E_BatterieZuLastLoc = 0;
                    // These locals hold power values. They become per-step energies only when
                    // multiplied by stepSize below.
                    double E_NetzZuBatterieLoc = 0;
                    double E_NetzZuLastLoc = 0;
                    double E_PVInsNetzLoc = 0;
                    double PV_particular = 0;
                    double E_NetzZuPVLoc = 0;
                    double E_PVzuLastLoc = 0;
                    // RegelzustandNum now holds the mode written in pass 0 of this step.
                    switch (this.RegelzustandNum.Value)
                    {
                        case (int)ModusLaderegelung.FullAusschalten:
                            PV_particular = pBattDC;
                            // PV surplus is subtracted from pBattDC. A positive result is moved to
                            // grid-to-battery and export is cleared. For example, pBattDC 500, pv
                            // 1200 and last 1000 give 500 − 200 = 300.
                            E_PVInsNetzLoc = pBattDC - (pv - last);
                            if (E_PVInsNetzLoc > 0)
                            {
                                E_NetzZuBatterieLoc = E_PVInsNetzLoc;
                                E_PVInsNetzLoc = 0;
                            }
                            E_PVzuLastLoc = last;
                            break;
                        case (int)ModusLaderegelung.BoostAusschalten:
                            PV_particular = pBattDC;
                            // Export is kept negative. For example, pv 3000, last 1000 and pBattDC
                            // 500 give −1500, which is reported at the export line as 1500.
                            E_PVInsNetzLoc = -(pv - last - pBattDC);
                            E_PVzuLastLoc = last;
                            break;
                        case (int)ModusLaderegelung.Boost:
                            E_BatterieZuLastLoc = pBattDC;
                            // Grid-to-load is pBattDC − pv + last. PV-to-load is clamped below at
                            // 0.
                            E_NetzZuLastLoc = pBattDC - (pv - last);
                            E_PVzuLastLoc = pv;
                            if (E_PVzuLastLoc < 0)
                            {
                                E_PVzuLastLoc = 0;
                            }
                            break;
                        case (int)ModusLaderegelung.Float:
                            E_BatterieZuLastLoc = pBattDC;
                            E_NetzZuLastLoc = last + pBattDC - pv;
                            E_PVzuLastLoc = pv;
                            if (E_PVzuLastLoc < 0)
                            {
                                E_PVzuLastLoc = 0;
                            }
                            break;
                        // For example, pv 3000, pBattDC 2000 and last 1500 give PV into battery
                        // 2000, grid to battery 0, PV to load 1000, export 0 and grid to load 500.
                        case (int)ModusLaderegelung.ECarPV_Boost:
                            if (pv > 0)
                            {
                                PV_particular = Math.Min(pv, pBattDC);
                                E_NetzZuBatterieLoc = Math.Max(0, pBattDC - (pv));
                                E_PVzuLastLoc = Math.Max(0, Math.Min(pv - PV_particular, last));
                                E_PVInsNetzLoc = Math.Max(0, pv - PV_particular - E_PVzuLastLoc);
                                E_PVInsNetzLoc = -E_PVInsNetzLoc;
                                E_NetzZuLastLoc = last - E_PVzuLastLoc;
                            }
                            else
                            {
                                // With no positive PV, the grid supplies the whole battery power.
                                // Grid-to-load also covers any negative pv.
                                E_NetzZuBatterieLoc = pBattDC;
                                PV_particular = 0;
                                E_NetzZuLastLoc = last - pv;
                            }
                            break;
                        case (int)ModusLaderegelung.ECarNetz_Boost:
                            E_NetzZuBatterieLoc = pBattDC;
                            // For example, pv 3000 and last 1000 give PV-to-load 1000, export
                            // −2000 and grid-to-load 0. pv −50 gives grid-to-load last + 50.
                            E_PVzuLastLoc = Math.Max(0, Math.Min(pv, last));
                            E_PVInsNetzLoc = Math.Min(0, -(pv - E_PVzuLastLoc));
                            E_NetzZuLastLoc = last - E_PVzuLastLoc - Math.Min(0, pv);
                            break;

                        default:
                            // Negative pv is treated as an extra load on the grid, and the grid
                            // supplies the battery.
                            if (pv < 0)
                            {
                                E_NetzZuLastLoc = last - pv;
                                E_NetzZuBatterieLoc = pBattDC;
                            }
                            else
                            {
                                // PV covers the battery first, then the load, and the rest is
                                // exported (stored negative). For example, pBattDC 800, pv 2000
                                // and last 500 give PV into battery 800, PV to load 500, grid to
                                // load 0 and export −700.
                                PV_particular = Math.Min(pBattDC, pv);
                                E_NetzZuBatterieLoc = pBattDC - PV_particular;
                                double pv_rest = pv - PV_particular;
                                E_PVzuLastLoc = Math.Min(last, pv_rest);
                                E_NetzZuLastLoc = last - E_PVzuLastLoc;

                                E_PVInsNetzLoc = -(pv_rest - E_PVzuLastLoc);
                            }
                            break;
                    }
                    // A negative grid-to-load is cleared when pv is below it. For example, −200
                    // with pv −300 becomes 0. With pv 100 it stays −200 and is reported as
                    // battery-to-grid.
                    if(E_NetzZuLastLoc<0 && pv<E_NetzZuLastLoc)
                    {
                        E_NetzZuLastLoc = 0;
                    }

                    // Only a positive grid draw counts here. stepSize turns power into energy per
                    // step.
                    this.E_NetzZuLast.Value = Math.Max(0, E_NetzZuLastLoc) * stepSize;
                    this.E_BatterieZuLast.Value = -E_BatterieZuLastLoc * stepSize;

                    // A negative grid-to-load is reported as battery-to-grid, so −200 becomes 200.
                    double E_BatterieZuNetzLoc = -Math.Min(0, E_NetzZuLastLoc);
                    this.E_BatterieZuNetz.Value = E_BatterieZuNetzLoc * stepSize;

                    this.E_PVzuLast.Value = Math.Max(0, E_PVzuLastLoc) * stepSize;
                    // A negative PV-to-load is reported as grid-to-PV.
                    E_NetzZuPVLoc = -Math.Min(0, E_PVzuLastLoc);
                    this.E_NetzZuPV.Value = E_NetzZuPVLoc * stepSize;
                    this.E_PVInBatterie.Value = PV_particular * stepSize;

                    // Export is kept negative in the locals, so it is negated here and any
                    // positive rest is dropped.
                    this.E_PVInsNetz.Value = Math.Max(0, -E_PVInsNetzLoc) * stepSize;
                    this.E_NetzZuBatterie.Value = E_NetzZuBatterieLoc * stepSize;

                    // Self-consumption adds PV into the battery to any positive PV-to-load.
                    this.E_PVEigenverbrauch.Value = (PV_particular + Math.Max(0, E_PVzuLastLoc)) * stepSize;

                    double E_BatterieVerlusteLoc = 0;
                    // Positive DC power gives losses on the DC side: 1000 × (1 − 0.9) = 100.
                    // Otherwise the AC input is used: −(−1111.1) × 0.1 = 111.1.
                    if (pBattDC > 0)
                    {
                        E_BatterieVerlusteLoc = pBattDC * (1 - EtaACDC_Aktuell.Value);
                    }
                    else
                    {
                        E_BatterieVerlusteLoc = -this.InP_batt.NewValue * (1 - EtaACDC_Aktuell.Value);
                    }

                    this.E_BatterieVerluste.Value = E_BatterieVerlusteLoc * stepSize;

                    // Charge time grows only in modes that IsU0Ladung accepts.
                    if (Ladestrategien.IsU0Ladung((ModusLaderegelung)this.RegelzustandNum.Value))
                    {
                        this.ladestrategieParameter.Sv_SummeLadeZeit += stepSize;
                    }


                    this.UpdateSummeLadezeitToStatevariable();
                    // Resetting Loop makes the next call start pass 0 of the next step.
                    this.Loop.Value = 0;
                    return SimulationStatus.Success;
                default:
                    return SimulationStatus.Success;
            }
        }


        /// <summary>
        /// Asks the electric-car strategy for a DC power with pBattDC and pv both set to 0. It uses
        /// the previous mode and the same external-storage cap as SimulateTimeStep.
        /// </summary>
        public double GetPBattDcForNextStep(bool isCarAndHasExternalBatteryStorage, bool isExternalBatteryStorageDCCoupled, 
            double simulationTime, double inPBattNextExternalBatterySystemOldValue)
        {
            double inPBattExternalBatterySystemPossibleMax = 0;
            if (isCarAndHasExternalBatteryStorage)
            {
                inPBattExternalBatterySystemPossibleMax = Math.Min(inPBattNextExternalBatterySystemOldValue, this.P_ladmax.Value);
            }

            // Kept in a local, so any mode change made through ref is dropped and RegelzustandNum
            // stays unchanged.
            var modusOldTimeStep = (ModusLaderegelung)this.RegelzustandNum.Value;

            return Ladestrategien.GetECarBatteryPower(0, 0, ref modusOldTimeStep, this.ladestrategieParameter, 
                                this.InIsNowAvailable.NewValue, CanDischarge.Value, HasToRechargeToSocMin.Value, IsChargingBehaviourPVFriendly.Value, 
                                this.SOC.OldValue, simulationTime,
                                InNextTimeCarAvailabilitySwitches.NewValue,
                                this.E_MaxToChargeForECar, SocMinBeforeCarAbsence.Value, 
                                inPBattExternalBatterySystemPossibleMax, isExternalBatteryStorageDCCoupled);
        }
    }
}
