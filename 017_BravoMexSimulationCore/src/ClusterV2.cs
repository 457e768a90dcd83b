/*
 * Simulates a battery cluster behind one or more inverters in two phases for each time step,
 * switched by `loop`. In phase 0 it waits for the requested cluster current and the cluster
 * voltage. It then picks the charge strategy and the protection tier, limits the current through
 * the overload timer or the charge regulation, and publishes the battery power and the strategy.
 * In phase 1 it waits for the new SOC and the actual battery power, turns that power back into a
 * cluster current through the efficiency factor saved in phase 0, and books the losses. Initialise
 * must run first, because it builds the interpolation, both SOC_Steuerung objects and the strategy
 * parameter object. Strategy state lives in StateVariables and is copied into that object at the
 * start of every call and back at the end.
 */
using System;
using BravoMex.Infrastructure.Shared;

namespace BravoMex.Simulation.Core
{
    /// <summary>
    /// Diese Komponente simuliert einen Batterie-Cluster, die Ausregelung von Eingangsleistung und Ausgangsleistung unter Berücksichtigung eines Generators sowie die Auswahl der Ladestrategie.
    /// Inputs: I_Cluster_SOLL, U_Cluster, U_Batt, SOC, PBatMax, PBat
    /// Outputs: P_Batt, I_Cluster_Ist, Ladestrategie, SOC, Batterieverluste
    /// </summary>
    public class ClusterV2 : Component
    {
        // Parameters
        public ParameterArray<double> EfficiencyCurve_Y;
        /// <summary>
        /// The two arrays form the efficiency curve. X is the current per inverter as a fraction of
        /// Imax, computed as |I| / AnzahlWR / Imax. Y is the efficiency factor that power is
        /// multiplied or divided by.
        /// </summary>
        public ParameterArray<double> EfficiencyCurve_X;
        public Parameter<double> P_StandBy;
        public Parameter<double> P_OhneLast;
        /// <summary>
        /// This is a divisor in every per-inverter figure. Zero turns those doubles into infinity
        /// or NaN instead of throwing.
        /// </summary>
        public Parameter<double> AnzahlWR;
        /// <summary>
        /// Imax is the continuous current limit per inverter. Imax30 is the limit allowed for the
        /// first 30 minutes after an overload starts.
        /// </summary>
        public Parameter<double> Imax;
        public Parameter<double> Imax30;
        /// <summary>
        /// Given in minutes. The recovery window after an overload ends at trigger time +
        /// (Erholungszeit + 30) * 60 seconds.
        /// </summary>
        public Parameter<double> Erholungszeit;
        /// <summary>
        /// Initialise passes the smaller of each T1/T2 pair first to SOC_Steuerung. The threshold
        /// pair built from the SOCStufe value always stays with T1.
        /// </summary>
        public Parameter<int> T1Stufe1;
        public Parameter<int> T2Stufe1;
        public Parameter<int> T1Stufe2;
        public Parameter<int> T2Stufe2;
        public Parameter<double> SOCStufe1;
        public Parameter<double> SOCStufe2;
        /// <summary>
        /// When SOC falls to or below SOCStufe3, the cluster is shut off and the simulation is
        /// stopped.
        /// </summary>
        public Parameter<double> SOCStufe3;
        public Parameter<bool> GeneratorVorhanden;
        public Parameter<double> KpBatterie;
        public Parameter<double> ILadeMax;
        public Parameter<double> ZyklusFull;
        public Parameter<double> ZyklusEqual;
        public Parameter<double> TLadeBoost;
        public Parameter<double> TLadeFull;
        public Parameter<double> TLadeEqual;
        public Parameter<double> SOCMin;
        public Parameter<double> SOCFloatStart;
        public Parameter<double> SOCBoostStart;
        public Parameter<double> SOCBoostEnd;
        public Parameter<double> SOCFullEnd;
        public Parameter<double> SOCEqualEnd;

        // Variables
        private LinearInterpolation interpolation;
        /// <summary>
        /// PruefeBattschonbetrieb checks stage 2 before stage 1, so stage 2 wins when both report
        /// true.
        /// </summary>
        private SOC_Steuerung SOC_Steuerung_Stufe_1;
        private SOC_Steuerung SOC_Steuerung_Stufe_2;
        /// <summary>
        /// Simulation time of the last two-hour check made while in protection tier 2.
        /// </summary>
        public StateVariable<double> Stufe2LastCheck;
        /// <summary>
        /// Simulation time at which the current overload phase began. All overload and recovery
        /// windows are measured from it.
        /// </summary>
        public StateVariable<double> UeberlastTrigger;
        /// <summary>
        /// Holds the requested cluster current from phase 0 so that phase 1 can snap the actual
        /// current to it.
        /// </summary>
        private double i_soll;
        /// <summary>
        /// Efficiency factor at the operating point found in phase 0. Phase 1 uses it to convert
        /// battery power into cluster power.
        /// </summary>
        private double KpA;
        /// <summary>
        /// Cast to ModusLaderegelung for the strategy library. It starts at 3, and 3 selects the
        /// direct path in AusregelungLadeleistung. Values 4, 5, 6 and 7 get special handling in
        /// this file.
        /// </summary>
        public StateVariable<int> ladestrategie;
        /// <summary>
        /// Overload state. 0 is normal, 1 is overload within the first 30 minutes, and 2 is the
        /// reduced-limit recovery window.
        /// </summary>
        public StateVariable<int> BattWRBetrieb;
        /// <summary>
        /// Protection tier from 0 to 3, set by PruefeBattschonbetrieb. Any value other than 0
        /// bypasses the strategy logic.
        /// </summary>
        public StateVariable<int> Battschonbetrieb;
        public StateVariable<double> SOC;
        /// <summary>
        /// These four state variables are mirrored into ladestrategieParameter by ParametersToClass
        /// and written back by ParametersFromClass.
        /// </summary>
        public StateVariable<double> SummeLadeZeit;
        public StateVariable<double> SOCBeiSpannungsLadeEnde;
        public StateVariable<double> FullEnde;
        public StateVariable<double> EqualizingEnde;
        public StateVariable<double> KumulierteEntladungbeiFloat;
        public StateVariable<bool> SwitchedToEntladen;
        public StateVariable<bool> EntladungNachU0UnterbrechungMehrAls1Prozent;
        public StateVariable<string> Meldungen;
        public NoticeStateVariable LadestrategieLogger;

        // I/O
        public AveragePort OutPbatt;
        public Port<double> InUbatt;
        public AveragePort InIcluster_soll;
        public AveragePort OutIcluster_ist;
        public Port<double> OutSOC;
        public Port<double> InSOC;
        public Port<double> InUcluster;
        /// <summary>
        /// Its previous value is read back in phase 0 to test whether the last strategy was a
        /// maintenance charge.
        /// </summary>
        public Port<int> OutLoadStrategy;
        public AveragePort InPBat;
        public AveragePort InPMaxBat;
        public SumPort E_BatterieVerluste;

        // Internal
        private LadestrategieParameter ladestrategieParameter;

        /// <summary>
        /// Creates all ports, state variables and parameters. Parameter values are not read here,
        /// only in Initialise and later.
        /// </summary>
        public ClusterV2(string name, SimulationInfo info) : base(name, info)
        {
            InUbatt = new Port<double>(this, nameof(InUbatt), info, Contexts.Voltage, PortClassification.Input);
            InIcluster_soll = new AveragePort(this, nameof(InIcluster_soll), info, Contexts.Current, PortClassification.Input);
            InSOC = new Port<double>(this, nameof(InSOC), info, Contexts.SOC, PortClassification.Input);
            InUcluster = new Port<double>(this, nameof(InUcluster), info, Contexts.Voltage, PortClassification.Input);
            InPBat = new AveragePort(this, nameof(InPBat), info, Contexts.Power, PortClassification.Input);
            InPMaxBat = new AveragePort(this, nameof(InPMaxBat), info, Contexts.Power, PortClassification.Input);

            OutPbatt = new AveragePort(this, nameof(OutPbatt), info, Contexts.Power, PortClassification.Output);
            OutIcluster_ist = new AveragePort(this, nameof(OutIcluster_ist), info, Contexts.Current, PortClassification.Output);
            OutSOC = new Port<double>(this, nameof(OutSOC), info, Contexts.SOC, PortClassification.Output);
            OutLoadStrategy = new Port<int>(this, nameof(OutLoadStrategy), info, Contexts.YesNo, PortClassification.Output);
            E_BatterieVerluste = new SumPort(this, nameof(E_BatterieVerluste), info, Contexts.Energy, PortClassification.Output);

            ladestrategie = new StateVariable<int>(this, nameof(ladestrategie), info);
            BattWRBetrieb = new StateVariable<int>(this, nameof(BattWRBetrieb), info);
            Battschonbetrieb = new StateVariable<int>(this, nameof(Battschonbetrieb), info);
            Meldungen = new StateVariable<string>(this, nameof(Meldungen), info);
            LadestrategieLogger = new NoticeStateVariable(this, nameof(LadestrategieLogger), info, Contexts.Notice);

            SOC = new StateVariable<double>(this, nameof(SOC), info);
            UeberlastTrigger = new StateVariable<double>(this, nameof(UeberlastTrigger), info);
            Stufe2LastCheck = new StateVariable<double>(this, nameof(Stufe2LastCheck), info);
            SummeLadeZeit = new StateVariable<double>(this, nameof(SummeLadeZeit), info);
            SOCBeiSpannungsLadeEnde = new StateVariable<double>(this, nameof(SOCBeiSpannungsLadeEnde), info);
            FullEnde = new StateVariable<double>(this, nameof(FullEnde), info);
            EqualizingEnde = new StateVariable<double>(this, nameof(EqualizingEnde), info);
            KumulierteEntladungbeiFloat = new StateVariable<double>(this, nameof(KumulierteEntladungbeiFloat), info);
            SwitchedToEntladen = new StateVariable<bool>(this, nameof(SwitchedToEntladen), info);
            EntladungNachU0UnterbrechungMehrAls1Prozent = new StateVariable<bool>(this, nameof(EntladungNachU0UnterbrechungMehrAls1Prozent), info);

            EfficiencyCurve_Y = new ParameterArray<double>(this, nameof(EfficiencyCurve_Y), Contexts.Factor0To1);
            EfficiencyCurve_X = new ParameterArray<double>(this, nameof(EfficiencyCurve_X), Contexts.Factor0To1);
            AnzahlWR = new Parameter<double>(this, nameof(AnzahlWR), Contexts.NumberOf);
            Imax = new Parameter<double>(this, nameof(Imax), Contexts.Current);
            Imax30 = new Parameter<double>(this, nameof(Imax30), Contexts.Current);
            Erholungszeit = new Parameter<double>(this, nameof(Erholungszeit), Contexts.MinuteTime);
            P_StandBy = new Parameter<double>(this, nameof(P_StandBy), Contexts.Power);
            P_OhneLast = new Parameter<double>(this, nameof(P_OhneLast), Contexts.Power);
            T1Stufe1 = new Parameter<int>(this, nameof(T1Stufe1), Contexts.Time);
            T2Stufe1 = new Parameter<int>(this, nameof(T2Stufe1), Contexts.Time);
            T1Stufe2 = new Parameter<int>(this, nameof(T1Stufe2), Contexts.Time);
            T2Stufe2 = new Parameter<int>(this, nameof(T2Stufe2), Contexts.Time);
            SOCStufe1 = new Parameter<double>(this, nameof(SOCStufe1), Contexts.Factor0To1);
            SOCStufe2 = new Parameter<double>(this, nameof(SOCStufe2), Contexts.Factor0To1);
            SOCStufe3 = new Parameter<double>(this, nameof(SOCStufe3), Contexts.Factor0To1);
            GeneratorVorhanden = new Parameter<bool>(this, nameof(GeneratorVorhanden), Contexts.YesNoDefaultYes);
            ILadeMax = new Parameter<double>(this, nameof(ILadeMax), Contexts.Current);
            ZyklusFull = new Parameter<double>(this, nameof(ZyklusFull), Contexts.DayTime);
            ZyklusEqual = new Parameter<double>(this, nameof(ZyklusEqual), Contexts.DayTime);
            TLadeBoost = new Parameter<double>(this, nameof(TLadeBoost), Contexts.Time);
            TLadeFull = new Parameter<double>(this, nameof(TLadeFull), Contexts.Time);
            TLadeEqual = new Parameter<double>(this, nameof(TLadeEqual), Contexts.Time);
            SOCMin = new Parameter<double>(this, nameof(SOCMin), Contexts.SOC);
            SOCFloatStart = new Parameter<double>(this, nameof(SOCFloatStart), Contexts.SOC);
            SOCBoostStart = new Parameter<double>(this, nameof(SOCBoostStart), Contexts.SOC);
            SOCBoostEnd = new Parameter<double>(this, nameof(SOCBoostEnd), Contexts.SOC);
            SOCFullEnd = new Parameter<double>(this, nameof(SOCFullEnd), Contexts.SOC);
            SOCEqualEnd = new Parameter<double>(this, nameof(SOCEqualEnd), Contexts.SOC);
            KpBatterie = new Parameter<double>(this, nameof(KpBatterie));
        }

        public override void Initialise()
        {
            base.Initialise();

            // Needs at least one curve point. If the first point has both X and Y at or below
            // zero, Y[0] becomes 0.1, so near-zero currents never give an efficiency of zero,
            // which is later used as a divisor.
            if (EfficiencyCurve_X.Value[0] <= 0 && EfficiencyCurve_Y.Value[0] <= 0)
            {
                EfficiencyCurve_Y.Value[0] = 0.1;
            }

            interpolation = new LinearInterpolation(EfficiencyCurve_X.Value, EfficiencyCurve_Y.Value);

            // Ladestrategie erstzmal auf schwimmend stehen lassen
            ladestrategie.Value = 3;

            BattWRBetrieb.Value = 0;

            Battschonbetrieb.Value = 0;

            // Seeds the stored SOC from the output port's previous value, so the first step starts
            // from that SOC.
            SOC.Value = OutSOC.OldValue;

            // When T1 > T2, the times swap places and the two threshold pairs swap with them. The
            // first pair differs by 0.05 around SOCStufe1, and the second is 0.05 and 0.
            if (T1Stufe1.Value > T2Stufe1.Value)
            {
                SOC_Steuerung_Stufe_1 = new SOC_Steuerung(T2Stufe1.Value, T1Stufe1.Value, 0.05, 0, SOCStufe1.Value + 0.05, SOCStufe1.Value, info);
            }
            else
            {
                SOC_Steuerung_Stufe_1 = new SOC_Steuerung(T1Stufe1.Value, T2Stufe1.Value, (SOCStufe1.Value + 0.05), SOCStufe1.Value, 0.05, 0, info);
            }

            if (T1Stufe2.Value > T2Stufe2.Value)
            {
                SOC_Steuerung_Stufe_2 = new SOC_Steuerung(T2Stufe2.Value, T1Stufe2.Value, 0.05, 0, (SOCStufe2.Value + 0.05), SOCStufe2.Value, info);
            }
            else
            {
                SOC_Steuerung_Stufe_2 = new SOC_Steuerung(T1Stufe2.Value, T2Stufe2.Value, (SOCStufe2.Value + 0.05), SOCStufe2.Value, 0.05, 0, info);
            }

            // Copies the fixed strategy settings once. The Sv_ state fields are filled at every
            // step by ParametersToClass.
            ladestrategieParameter = new LadestrategieParameter
            {
                ZyklusFull = ZyklusFull.Value,
                ZyklusEqual = ZyklusEqual.Value,
                TLadeBoost = TLadeBoost.Value,
                TLadeFull = TLadeFull.Value,
                TLadeEqual = TLadeEqual.Value,
                SOCMin = SOCMin.Value,
                SOCFloatStart = SOCFloatStart.Value,
                SOCBoostStart = SOCBoostStart.Value,
                SOCBoostEnd = SOCBoostEnd.Value,
                SOCFullEnd = SOCFullEnd.Value,
                SOCEqualEnd = SOCEqualEnd.Value,
            };
        }

        /// <summary>
        /// Returns the battery-side current, which callers here ignore. The cluster current goes
        /// out through AusgangsleistungBatt and the battery current through i_ist_battseite.
        /// Example for strategy 3 with i_soll = -20 A, 48 V, 2 inverters and Imax = 20: power is
        /// -960 W, the fraction is 0.5, and an efficiency of 0.9 gives -864 W, which is -18 A at 48
        /// V on the battery.
        /// </summary>
        internal double AusregelungLadeleistung(double i_soll, out double AusgangsleistungBatt, out double i_ist_battseite, 
            double InUbatt_OldValue, double inUCluster)
        {
            double ca;

            // The per-inverter fraction works out to i_soll / AnzahlWR / Imax, because the cluster
            // voltage cancels.
            double PB_soll_ges = i_soll * inUCluster;
            double I_soll_je_WR = PB_soll_ges / AnzahlWR.Value / (Imax.Value * inUCluster);
            double PB_max = PB_soll_ges * interpolation.GetY(Math.Abs(I_soll_je_WR));

            double PB_max_minus_P_StandBy = PB_max / InUbatt_OldValue;

            //Falls Laden
            if (ladestrategie.Value == 3)
            {
                ca = PB_max_minus_P_StandBy;
                i_ist_battseite = ca;
                AusgangsleistungBatt = i_soll;
            }
            //Falls Entladung
            else
            {
                if (ladestrategie.Value != 7)
                {
                    //Einmal pro Zeitschritt addieren
                    ladestrategieParameter.Sv_SummeLadeZeit = ladestrategieParameter.Sv_SummeLadeZeit + info.StepSize;
                }

                // In other strategies, the strategy library supplies the battery current. That
                // current is turned into battery power and then into a cluster current by dividing
                // by the efficiency.
                ca = Ladestrategien.GetLadeStrom((ModusLaderegelung)ladestrategie.Value, ILadeMax.Value, KpBatterie.Value, OutSOC.OldValue, ladestrategieParameter, info.StepSize);

                i_ist_battseite = ca;
                PB_max = i_ist_battseite * InUbatt_OldValue;
                I_soll_je_WR = PB_max / AnzahlWR.Value / (Imax.Value * inUCluster);
                PB_soll_ges = PB_max * (1.0 / interpolation.GetY(Math.Abs(I_soll_je_WR)));
                AusgangsleistungBatt = PB_soll_ges / inUCluster;
            }

            //Maximaler Ladestrom nicht größer wie 0 
            if (AusgangsleistungBatt > 0)
            {
                // A positive cluster current is clamped to zero, and so is the battery current.
                AusgangsleistungBatt = 0;
                i_ist_battseite = 0;
            }
            //Für den Fall dass Entladung
            else if (i_soll < 0)
            {
                //Falls Batteriestrom größer Wechselrichterstrom
                if (-AusgangsleistungBatt > -i_soll)
                {
                    // For a negative request, the magnitude is capped to |i_soll|. For example,
                    // -15 A with i_soll = -10 A becomes -10 A, and the battery current is then
                    // recomputed through the efficiency.
                    AusgangsleistungBatt = i_soll;
                }

                I_soll_je_WR = AusgangsleistungBatt / AnzahlWR.Value / Imax.Value;
                PB_soll_ges = AusgangsleistungBatt * inUCluster;
                PB_max = PB_soll_ges * interpolation.GetY(Math.Abs(I_soll_je_WR));
                i_ist_battseite = PB_max / InUbatt_OldValue;
            }

            // The battery current has a floor of -ILadeMax * AnzahlWR, for example -60 A with 30 A
            // and 2 inverters. The cluster current is rebuilt from that floor.
            if (i_ist_battseite < -ILadeMax.Value * AnzahlWR.Value)
            {
                i_ist_battseite = -ILadeMax.Value * AnzahlWR.Value;
                PB_max = i_ist_battseite * InUbatt_OldValue;
                I_soll_je_WR = PB_max / AnzahlWR.Value / (Imax.Value * inUCluster);
                PB_soll_ges = PB_max * (1.0 / interpolation.GetY(Math.Abs(I_soll_je_WR)));
                AusgangsleistungBatt = PB_soll_ges / inUCluster;
            }

            return ca;
        }

        /// <summary>
        /// Overload state machine. A demand above Imax per inverter starts state 1, which allows up
        /// to Imax30 for 1800 s. State 2 then holds the limit at Imax until trigger +
        /// (Erholungszeit + 30) * 60 s, for example 5400 s with a 60-minute recovery.
        /// TnaechsteSimStepBerechnung is the time to the next boundary, and unterbrechen is set
        /// when the current step is longer than that. Only demands above Imax count as overload.
        /// </summary>
        private void Ueberlastbetrieb(double i_soll_gesamt, out double iLadeentladeBatt, out double PleistungBatt, double InUbatt_OldValue, double inUCluster, out bool unterbrechen, out double TnaechsteSimStepBerechnung)
        {
            double i_soll = 0;
            double i_soll_wr = i_soll_gesamt / AnzahlWR.Value;
            unterbrechen = false;
            TnaechsteSimStepBerechnung = 0;
            double _imax = Imax.Value;
            double _imax30 = Imax30.Value;
            // A current limit taken from the maximum battery power, for example 2400 W / 48 V = 50
            // A. With ILadeMax = 40 A, _p becomes 40. A non-positive result falls back to
            // ILadeMax.
            double MaxInputP = (InPMaxBat.OldValue / InUbatt_OldValue);
            double _p;
            if (MaxInputP > 0d)
            {
                _p = Math.Min(MaxInputP, ILadeMax.Value);
            }
            else
            {
                _p = ILadeMax.Value;
            }

            //Batteriestrom darf nicht größer wie maximaler Wechselrichterstrom
            if (BattWRBetrieb.Value != 0 && info.SimulationTime > UeberlastTrigger.Value + ((Erholungszeit.Value + 30) * 60))
            {
                BattWRBetrieb.Value = 0;
            }

            if (BattWRBetrieb.Value == 0)
            {
                if (i_soll_wr > _imax)
                {
                    BattWRBetrieb.Value = 1;
                    UeberlastTrigger.Value = info.SimulationTime;
                    i_soll = Math.Min(i_soll_wr, _imax30);
                    TnaechsteSimStepBerechnung = 30 * 60;
                    if (info.StepSize > TnaechsteSimStepBerechnung)
                    {
                        unterbrechen = true;
                    }
                }
                else
                {
                    i_soll = i_soll_wr;
                }
            }
            else if (BattWRBetrieb.Value == 1)
            {
                // Inside the first 30 minutes, if demand drops to Imax or below, the state moves
                // straight to recovery (2). The windows stay anchored at the original trigger.
                if (info.SimulationTime < UeberlastTrigger.Value + 30 * 60)
                {
                    if (i_soll_wr > _imax)
                    {
                        i_soll = Math.Min(i_soll_wr, _imax30);
                    }
                    else
                    {
                        i_soll = i_soll_wr;
                        BattWRBetrieb.Value = 2;
                    }
                }
                else
                {
                    BattWRBetrieb.Value = 2;

                    if (i_soll_wr > _imax)
                    {
                        i_soll = _imax;
                        TnaechsteSimStepBerechnung = UeberlastTrigger.Value + ((Erholungszeit.Value + 30) * 60) -
                                                     info.SimulationTime;
                        if (info.StepSize > TnaechsteSimStepBerechnung)
                        {
                            unterbrechen = true;
                        }
                    }
                    else
                    {
                        i_soll = i_soll_wr;
                    }
                }
            }
            else if (BattWRBetrieb.Value == 2)
            {
                if (info.SimulationTime < UeberlastTrigger.Value + ((Erholungszeit.Value + 30) * 60))
                {
                    if (i_soll_wr > _imax)
                    {
                        i_soll = _imax;
                        TnaechsteSimStepBerechnung = UeberlastTrigger.Value + ((Erholungszeit.Value + 30) * 60) -
                                                     info.SimulationTime;
                        if (info.StepSize > TnaechsteSimStepBerechnung)
                        {
                            unterbrechen = true;
                        }
                    }
                    else
                    {
                        i_soll = i_soll_wr;
                    }
                }
                else
                {
                    // After recovery, a demand that is still above Imax starts a fresh overload
                    // with a new trigger time. Otherwise the state returns to normal.
                    if (i_soll_wr > _imax)
                    {
                        BattWRBetrieb.Value = 1;
                        UeberlastTrigger.Value = info.SimulationTime;
                        i_soll = Math.Min(i_soll_wr, _imax30);
                        TnaechsteSimStepBerechnung = 30 * 60;
                        if (info.StepSize > TnaechsteSimStepBerechnung)
                        {
                            unterbrechen = true;
                        }
                    }
                    else
                    {
                        BattWRBetrieb.Value = 0;
                        i_soll = i_soll_wr;
                    }
                }
            }

            // A stored SOC of exactly zero forces a cluster current of zero.
            if (SOC.Value != 0)
            {
                iLadeentladeBatt = i_soll * AnzahlWR.Value;
            }
            else
            {
                iLadeentladeBatt = 0;
            }

            double i_soll_je_WR = iLadeentladeBatt / AnzahlWR.Value / _imax;
            double pb_soll_ges = iLadeentladeBatt * inUCluster;
            double interpolationValue = interpolation.GetY(i_soll_je_WR);
            // The battery-side current is cluster power divided by the efficiency, then divided by
            // the battery voltage.
            double PB_max = pb_soll_ges / interpolationValue;
            PleistungBatt = PB_max / InUbatt_OldValue;

            // The battery current per inverter is capped at _p. For example, 100 A over 2
            // inverters is 50 A against a 40 A limit, so it becomes 80 A, and the cluster current
            // is recomputed as 80 A * Ubatt * efficiency / Ucluster.
            if (PleistungBatt / AnzahlWR.Value > _p)
            {
                PleistungBatt = _p * AnzahlWR.Value;
                PB_max = PleistungBatt * InUbatt_OldValue;
                pb_soll_ges = PB_max * interpolationValue;
                iLadeentladeBatt = pb_soll_ges / inUCluster;
            }
        }

        /// <summary>
        /// Selects the tier with the most severe first. Tier 3 (SOC ≤ SOCStufe3) sets the current
        /// to zero and returns true so the simulation stops. Tiers 2 and 1 draw the standby power
        /// as current. Tier 0 draws the no-load power. _p is a current, power divided by battery
        /// voltage. Only tier 3 returns true.
        /// </summary>
        private bool PruefeBattschonbetrieb(out double _p, double InUbatt_OldValue)
        {
            bool SOCNuztbarUnterschritten = false;
            if ((SOC.Value <= SOCStufe3.Value))
            {
                Battschonbetrieb.Value = 3;
                _p = 0;
                SOCNuztbarUnterschritten = true;
                Meldungen.Value = Strings._3;
            }
            else if (SOC_Steuerung_Stufe_2.Check(SOC.Value))
            {
                Battschonbetrieb.Value = 2;
                _p = P_StandBy.Value / InUbatt_OldValue;
            }
            else if (SOC_Steuerung_Stufe_1.Check(SOC.Value))
            {
                Battschonbetrieb.Value = 1;
                _p = P_StandBy.Value / InUbatt_OldValue;
            }
            else
            {
                Battschonbetrieb.Value = 0;
                _p = P_OhneLast.Value / InUbatt_OldValue;
            }

            return SOCNuztbarUnterschritten;
        }

        /// <summary>
        /// Phase 0 and phase 1 alternate through `loop`. A missing input returns Waiting without
        /// changing `loop` or any state, so the next call retries. Skipping the write-back at the
        /// end loses nothing in that case.
        /// </summary>
        public override SimulationStatus SimulateTimeStep(ref double? requestedStepSize, ref double? requestedNextStepSize)
        {
            /// <summary>
            /// Declares the current SimulationStatus
            /// </summary>
            /// <var name="status">The current SimulationStatus of the simulation</var>
            var status = SimulationStatus.Waiting;

            bool socNutzbarUnterschritten = false;
            bool reduceStepSize = false;

            double i_ist_batt = 0;
            double i_cluster_ist = 0;

            double maxTimeStep = 0;

            ParametersToClass(ladestrategieParameter);
            
            switch (loop)
            {
                case 0:
                    // WAIT FOR INPUT
                    if (!InIcluster_soll.NewValueAvailable || !InUcluster.NewValueAvailable)
                    {
                        return status;
                    }

                    // Stored in the field so that phase 1 can compare the actual current against
                    // it.
                    i_soll = InIcluster_soll.NewValue;

                    Meldungen.Value = string.Empty;

                    double UCluster = InUcluster.NewValue;

                    // Battery voltage comes from the previous value and is not awaited like the
                    // cluster inputs.
                    double UBatt_Battcom = InUbatt.OldValue;

                    // The strategy and current logic run only in tier 0. Otherwise the cluster
                    // current is zero, and the tier is only re-evaluated.
                    if (Battschonbetrieb.Value == 0)
                    {
                        //Ladestrategie
                        ladestrategie.Value = (int)Ladestrategien.GetLadestrategieOffgrid((ModusLaderegelung)ladestrategie.Value, SOC.Value, InSOC.OldValue,
                                                                SwitchedToEntladen.Value, ladestrategieParameter, info.SimulationTime);

                        //nur beim ersten Mal initialisieren
                        if (i_soll < 0)
                        {
                            // A negative request clears the flag, so the next non-negative step
                            // runs the one-time updates below again.
                            SwitchedToEntladen.Value = false;
                        }

                        if (i_soll >= 0)
                        {
                            // With a generator, this branch runs only if the previous output
                            // strategy was not a maintenance charge. Without a generator, it
                            // always runs. Otherwise AusregelungLadeleistung regulates the
                            // current.
                            if (!Ladestrategien.IsPflegeLadung((ModusLaderegelung)OutLoadStrategy.OldValue) && GeneratorVorhanden.Value
                                || !GeneratorVorhanden.Value)
                            {
                                if (!SwitchedToEntladen.Value)
                                {
                                    //Nur beim ersten Mal aktualisieren
                                    if (ladestrategie.Value == 5 || ladestrategie.Value == 6)
                                    {
                                        // On the first such step, strategies 5 and 6 record the
                                        // current SOC, and strategy 4 resets the accumulated
                                        // charge time.
                                        ladestrategieParameter.Sv_SocBeiSpannungsLadeEnde = SOC.Value;
                                    }

                                    if (ladestrategie.Value == 4)
                                    {
                                        ladestrategieParameter.Sv_SummeLadeZeit = 0;
                                    }

                                    SwitchedToEntladen.Value = true;
                                }

                                //Batterieschonbetrieb aktiv? => dann Abschaltung des Clusters
                                socNutzbarUnterschritten = PruefeBattschonbetrieb(out i_ist_batt, UBatt_Battcom);

                                // The overload logic overwrites the standby or no-load current
                                // that PruefeBattschonbetrieb wrote into i_ist_batt. With zero
                                // demand or a nonzero tier, that current stays and the cluster
                                // current is zero.
                                if (Battschonbetrieb.Value == 0 && i_soll != 0)
                                {
                                    //Überlastbetrieb
                                    Ueberlastbetrieb(i_soll, out i_cluster_ist, out i_ist_batt, UBatt_Battcom, UCluster, out reduceStepSize, out double TimeStep);
                                    maxTimeStep = TimeStep;
                                }
                                else
                                {
                                    i_cluster_ist = 0;
                                }
                                // Adds the difference between OutSOC's previous value and the
                                // stored SOC to the cumulative discharge.
                                ladestrategieParameter.Sv_KumulierteEntladungbeiFloat = ladestrategieParameter.Sv_KumulierteEntladungbeiFloat + (OutSOC.OldValue - SOC.Value);
                            }
                            else
                            {
                                //Pflege Ladestrom = 0
                                if (i_soll == 0)
                                {
                                    i_cluster_ist = 0;
                                    i_ist_batt = 0;
                                }
                                else
                                {
                                    // The method's cluster output fills i_cluster_ist and its
                                    // battery output fills i_ist_batt. The return value is
                                    // discarded.
                                    AusregelungLadeleistung(i_soll, out i_cluster_ist, out i_ist_batt, UBatt_Battcom, UCluster);
                                }
                            }
                        }
                        else
                        {
                            if (i_soll == 0)
                            {
                                i_cluster_ist = 0;
                                i_ist_batt = 0;
                            }
                            else
                            {
                                AusregelungLadeleistung(i_soll, out i_cluster_ist, out i_ist_batt, UBatt_Battcom, UCluster);
                            }
                        }

                        // Only the tier 0 path updates the logger, and it writes the strategy
                        // number as text.
                        LadestrategieLogger.Value = ladestrategie.Value.ToString();
                    }
                    else
                    {
                        i_cluster_ist = 0;
                        socNutzbarUnterschritten = PruefeBattschonbetrieb(out i_ist_batt, UBatt_Battcom);
                        if (Battschonbetrieb.Value == 2)
                        {
                            // In tier 2, once every 7200 s since the last check, a negative
                            // request clears the tier to 0, so the next step takes the normal path
                            // again.
                            if (info.SimulationTime - Stufe2LastCheck.Value>= 2 * 3600)
                            {
                                Stufe2LastCheck.Value = info.SimulationTime;
                                if (i_soll < 0)
                                {
                                    Battschonbetrieb.Value = 0;
                                }
                            }
                        }
                    }

                    // Efficiency at this step's cluster current per inverter, kept for phase 1. At
                    // 20 A with 2 inverters and Imax = 20 A, the curve is read at 0.5.
                    KpA = interpolation.GetY(Math.Abs(i_cluster_ist) / AnzahlWR.Value / Imax.Value);

                    // The published battery power has the opposite sign of the battery current.
                    OutPbatt.NewValue = -i_ist_batt * UBatt_Battcom;
                    OutLoadStrategy.NewValue = ladestrategie.Value;
                    
                    loop = loop + 1;

                    //StopSimulation oder später wieder ausführen
                    if (socNutzbarUnterschritten)
                    {
                        status = SimulationStatus.StopSimulation;
                    }
                    else if (reduceStepSize)
                    {
                        requestedStepSize = maxTimeStep;
                        status = SimulationStatus.RequestTimeStepReductionInStep;
                    }
                    else
                    {
                        status = SimulationStatus.Step;
                    }

                    break;
                case 1:
                    if (!InSOC.NewValueAvailable || !InPBat.NewValueAvailable)
                    {
                        return status;
                    }

                    double pBat = InPBat.NewValue;

                    double _pi;

                    // Battery power becomes cluster power. A positive value is divided by the
                    // efficiency and a negative one is multiplied: with 0.9, 900 W becomes 1000 W
                    // and -900 W becomes -810 W. At 50 V, 1000 W then gives -20 A.
                    _pi = (pBat > 0) ? (pBat / KpA) : (pBat * KpA);

                    i_cluster_ist = -_pi / InUcluster.NewValue;

                    // A result within 0.01 A of the request is snapped to the request.
                    if (Math.Abs(i_cluster_ist - i_soll) < 0.01)
                    {
                        i_cluster_ist = i_soll;
                    }

                    OutIcluster_ist.NewValue = i_cluster_ist;
                    SOC.Value = InSOC.NewValue;
                    OutSOC.NewValue = InSOC.NewValue;
                    // Loss energy is the difference in magnitude between battery and cluster power
                    // times the step size. For example, 1000 W against 900 W over 60 s gives 6000.
                    double v_pi = Math.Abs(Math.Abs(InPBat.NewValue) - Math.Abs(_pi));
                    E_BatterieVerluste.NewValue = v_pi * info.StepSize;

                    // Resets to phase 0 so the next time step starts by waiting for new cluster
                    // inputs.
                    loop = 0;
                    status = SimulationStatus.Success;

                    break;
            }

            // Writes the strategy state changed during this call back into the state variables.
            ParametersFromClass(ladestrategieParameter);

            return status;
        }
        /// <summary>
        /// ParametersToClass and ParametersFromClass must stay symmetric. A field copied in one and
        /// not the other would either be lost between steps or overwrite the state with stale data.
        /// </summary>
        private void ParametersToClass(LadestrategieParameter lp)
        {
            lp.Sv_SummeLadeZeit = SummeLadeZeit.Value;
            lp.Sv_KumulierteEntladungbeiFloat = KumulierteEntladungbeiFloat.Value;
            lp.Sv_SocBeiSpannungsLadeEnde = SOCBeiSpannungsLadeEnde.Value;
            lp.Sv_EntladungNachU0UnterbrechungMehrAls1Prozent = EntladungNachU0UnterbrechungMehrAls1Prozent.Value;
        }
        private void ParametersFromClass(LadestrategieParameter lp)
        {
            SummeLadeZeit.Value = lp.Sv_SummeLadeZeit;
            KumulierteEntladungbeiFloat.Value = lp.Sv_KumulierteEntladungbeiFloat;
            SOCBeiSpannungsLadeEnde.Value = lp.Sv_SocBeiSpannungsLadeEnde;
            EntladungNachU0UnterbrechungMehrAls1Prozent.Value = lp.Sv_EntladungNachU0UnterbrechungMehrAls1Prozent;
        }
    }
}
