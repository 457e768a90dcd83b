/*
 * Turns ambient temperature and four facade radiation inputs into a heating energy per time step,
 * written to OutEHeat. Each step waits for all five inputs and pushes the ambient temperature into
 * a ring buffer. The mean of that buffer decides whether heating runs, and a daily schedule picks
 * nominal or night-lowered room temperature. QHeatingCorrelation reduces the nominal load by
 * radiation and internal gain, then scales it by the actual-to-nominal temperature difference
 * ratio and the step size. The night-lowering fields and the heat-gain parameters move forward one
 * day when a step lands exactly on their boundaries.
 */
using PVModelling.DiffuseModel;
using System.Linq;


namespace BravoMex.Simulation.Core
{
    public class ProfileGenerator : Component
    {
        /// <summary>
        /// InTAmbient is read twice per step: once into the buffered mean that gates heating, and
        /// once, unaveraged, in the heat-load formula.
        /// </summary>
        public Port<double> InTAmbient;
        public Port<double> InEGlobalNorth;
        public Port<double> InEGlobalEast;
        public Port<double> InEGlobalSouth;
        public Port<double> InEGlobalWest;
        /// <summary>
        /// Carries energy per step, not power, because QHeatingCorrelation multiplies by
        /// info.StepSize; the value is clamped at zero before it is written.
        /// </summary>
        public Port<double> OutEHeat;
        public Parameter<double> TRoomNominal;
        public Parameter<double> THeatingThreshold;
        public Parameter<string> TypeOfHeating;
        public Parameter<double> AreaEffective;
        public Parameter<double> GainOfHeatPerSquaremeter;
        /// <summary>
        /// Seconds of simulation time; the defaults 21600 and 79200 are 06:00 and 22:00 on the
        /// first day. EndTimeAdjusterGainOfHeat rewrites both values at run time, so after day one
        /// they no longer hold the configured numbers.
        /// </summary>
        public Parameter<double> SecondOfDayForGainOfHeatStart;
        public Parameter<double> SecondOfDayForGainOfHeatEnd;
        public Parameter<double> TAmbNominal;
        public Parameter<double> HeatingLoadAtNominalTemperature;
        /// <summary>
        /// Sets the length of the averaging window; with 6 h and a 60 s step the buffer holds 360
        /// readings.
        /// </summary>
        public Parameter<double> NumberOfHoursForAverageAmbientTemperature;
        /// <summary>
        /// When false, the night-lowering fields are never read or shifted, and every heating step
        /// uses TRoomNominal.
        /// </summary>
        public Parameter<bool> IsNightTemperatureLowered;
        public Parameter<double> DeltaTRoomNight;
        public Parameter<double> SecondOfDayForLowerTRoomStart;
        public Parameter<double> SecondOfDayForLowerTRoomEnd;
        /// <summary>
        /// Day numbers, converted to seconds and compared with absolute simulation time, not
        /// wrapped to a year; the defaults switch heating off from day 134 up to, but not
        /// including, day 284.
        /// </summary>
        public Parameter<double> HeatingInactiveStart;
        public Parameter<double> HeatingInactiveEnd;
        /// <summary>
        /// Written each step with the buffer mean; this value, not the instantaneous temperature,
        /// is compared with THeatingThreshold.
        /// </summary>
        public StateVariable<double> TAmbientMean;
        public StateVariable<int> CtrLowered;
        public StateVariable<int> CtrNormal;

        // Additional component-specific variables
        private double QHeating;
        /// <summary>
        /// Working copies of the lowering start and end times; they begin at the parameter values
        /// and grow by one day in Umhängen.
        /// </summary>
        private double TTempLoweredStart;
        private double TTempLoweredEnd;
        /// <summary>
        /// End of the current simulated day, 86400 s at first; a step landing exactly on it
        /// triggers the one-day shift.
        /// </summary>
        private double TTempLoweredAndReturned;
        /// <summary>
        /// Internal heat gain while the gain window is open: 5 W/m² × 100 m² = 500 W with the
        /// defaults.
        /// </summary>
        private double GainOfHeatStart;
        private double GainOfHeatEnd;
        /// <summary>
        /// Per-area radiation weights (0.05, 0.10, 0.07 × area) that multiply the east, south and
        /// west inputs; GainOfHeatEnd does the same for north with 0.02 × area.
        /// </summary>
        private double EKorrelationWand;
        private double EKorrelationDach;
        private double EKorrelationSud;
        /// <summary>
        /// Shares of the nominal heating load: Ost 0.2, West 0.25, HeatingLoad 0.3 and
        /// UnterKorrelationUeberEG 0.25, which add up to the full load.
        /// </summary>
        private double EKorrelationOst;
        private double EKorrelationWest;
        private double EKorrelationHeatingLoad;
        private double UnterKorrelationUeberEG;
        /// <summary>
        /// Holds recent ambient readings for TAmbientMean; it is created in Initialise from the
        /// window length and the step size.
        /// </summary>
        private CircularBuffer<double> mittlereTemperatur;


        /// <summary>
        /// Only registers ports, parameters and state variables with their contexts and defaults;
        /// all derived values are computed in Initialise, once parameter values are known.
        /// </summary>
        public ProfileGenerator(string name, SimulationInfo info) : base(name, info)
        {
            // The constructor requires the definition of all inputs, outpus, parameters and state variables
            InTAmbient = new Port<double>(this, "InTAmbient", info, Contexts.Temperature, PortClassification.Input);
            InEGlobalNorth = new Port<double>(this, "InEGlobalNorth", info, Contexts.RadiationEnergy, PortClassification.Input);
            InEGlobalEast = new Port<double>(this, "InEGlobalEast", info, Contexts.RadiationEnergy, PortClassification.Input);
            InEGlobalSouth = new Port<double>(this, "InEGlobalSouth", info, Contexts.RadiationEnergy, PortClassification.Input);
            InEGlobalWest = new Port<double>(this, "InEGlobalWest", info, Contexts.RadiationEnergy, PortClassification.Input);
            OutEHeat = new Port<double>(this, "OutEHeat", info, Contexts.Energy, PortClassification.Output);
            TRoomNominal = new Parameter<double>(this, "TRoomNominal", Contexts.Temperature, 293.15); //20°C
            THeatingThreshold = new Parameter<double>(this, "THeatingThreshold", Contexts.Temperature, 285.15); //12°C
            TypeOfHeating = new Parameter<string>(this, "TypeOfHeating", Contexts.Unspecific, "Manual");
            AreaEffective = new Parameter<double>(this, "AreaEffective", Contexts.Area, 100); //In m²
            GainOfHeatPerSquaremeter = new Parameter<double>(this, "GainOfHeatPerSquaremeter", Contexts.Power, 5); //In W/m²
            SecondOfDayForGainOfHeatStart = new Parameter<double>(this, "SecondOfDayForGainOfHeatStart", Contexts.Unspecific, 21600);
            SecondOfDayForGainOfHeatEnd = new Parameter<double>(this, "SecondOfDayForGainOfHeatEnd", Contexts.Unspecific, 79200);
            TAmbNominal = new Parameter<double>(this, "TAmbNominal", Contexts.Temperature, 259.15); //-14°C
            HeatingLoadAtNominalTemperature = new Parameter<double>(this, "HeatingLoadAtNominalTemperature", Contexts.Power, 1000); //In W
            NumberOfHoursForAverageAmbientTemperature = new Parameter<double>(this, "NumberOfHoursForAverageAmbientTemperature", Contexts.NumberOf, 6);
            IsNightTemperatureLowered = new Parameter<bool>(this, "IsNightTemperatureLowered", Contexts.YesNoDefaultYes);
            DeltaTRoomNight = new Parameter<double>(this, "DeltaTRoomNight", Contexts.TemperatureDifference, 4);
            SecondOfDayForLowerTRoomStart = new Parameter<double>(this, "SecondOfDayForLowerTRoomStart", Contexts.Unspecific, 79200);
            SecondOfDayForLowerTRoomEnd = new Parameter<double>(this, "SecondOfDayForLowerTRoomEnd", Contexts.Unspecific, 18000);
            HeatingInactiveStart = new Parameter<double>(this, "HeatingInactiveStart", Contexts.Unspecific, 134);
            HeatingInactiveEnd = new Parameter<double>(this, "HeatingInactiveEnd", Contexts.Unspecific, 284);
            TAmbientMean = new StateVariable<double>(this, "TAmbientMean", info, Contexts.Temperature);
            CtrLowered = new StateVariable<int>(this, "CtrLowered", info, Contexts.Unspecific);
            CtrNormal = new StateVariable<int>(this, "CtrNormal", info, Contexts.Unspecific);
        }

        public override void Initialise()
        {
            // The values of all parameters are available during initialisation. This is the place for pre-calculations.
            base.Initialise();
            TTempLoweredStart = SecondOfDayForLowerTRoomStart.Value;
            TTempLoweredEnd = SecondOfDayForLowerTRoomEnd.Value;
            // One day in seconds, so the first night phase runs from the lowering start until
            // midnight.
            TTempLoweredAndReturned = (60d * 60d * 24d);
            GainOfHeatStart = GainOfHeatPerSquaremeter.Value * AreaEffective.Value;
            GainOfHeatEnd = 0.02 * AreaEffective.Value;
            EKorrelationWand = 0.05 * AreaEffective.Value;
            EKorrelationDach = 0.10 * AreaEffective.Value;
            EKorrelationSud = 0.07 * AreaEffective.Value;
            EKorrelationOst = 0.2 * HeatingLoadAtNominalTemperature.Value;
            EKorrelationWest = 0.25 * HeatingLoadAtNominalTemperature.Value;
            EKorrelationHeatingLoad = 0.3 * HeatingLoadAtNominalTemperature.Value;
            UnterKorrelationUeberEG = 0.25 * HeatingLoadAtNominalTemperature.Value;
            // Capacity is the window in seconds divided by the step size, truncated by the int
            // cast; e.g. 3600 × 6 / 900 = 24 slots for a 15-minute step.
            mittlereTemperatur = new CircularBuffer<double>((int)(3600d * NumberOfHoursForAverageAmbientTemperature.Value / info.StepSize));
        }


        /// <summary>
        /// Returns Waiting until every input has a new value, then puts the step into one of three
        /// cases: inside the inactive day range, mean below the threshold, or otherwise. Only the
        /// middle case calls QHeatingCorrelation. The other two set zero but still advance the
        /// daily schedules, so those stay in step with simulation time.
        /// </summary>
        public override SimulationStatus SimulateTimeStep(ref double? requestedStepSize, ref double? requestedNextStepSize)
        {
            // Code for a new time step starts here. Check that all inputs are available, waits otherwise
            if (!InTAmbient.NewValueAvailable)
                return SimulationStatus.Waiting;
            if (!InEGlobalNorth.NewValueAvailable)
                return SimulationStatus.Waiting;
            if (!InEGlobalEast.NewValueAvailable)
                return SimulationStatus.Waiting;
            if (!InEGlobalSouth.NewValueAvailable)
                return SimulationStatus.Waiting;
            if (!InEGlobalWest.NewValueAvailable)
                return SimulationStatus.Waiting;

            //Calculation of the average temperature of the last hours. NumberOfHoursForAverageAmbientTemperature
            mittlereTemperatur.Add(InTAmbient.NewValue);
            // The reading is added before averaging, so the mean already includes this step.
            TAmbientMean.Value = mittlereTemperatur.Latest().Average();

            //Heating inactive in the inverval defined by the user   
            if ((info.SimulationTime >= (HeatingInactiveStart.Value * 24d * 60d * 60d)) 
                && (info.SimulationTime < (HeatingInactiveEnd.Value * 24d * 60d * 60d)))
            {
                QHeating = 0;
                // The night schedule is shifted even while heating is off; otherwise the stored
                // times would stay on a past day when heating resumes.
                if ((IsNightTemperatureLowered.Value) && (info.SimulationTime == TTempLoweredAndReturned))
                {
                    Umhängen();
                }

                // Advances the heat-gain window here, because QHeatingCorrelation, which otherwise
                // does it, is not called in this branch.
                if (info.SimulationTime == SecondOfDayForGainOfHeatEnd.Value)
                {
                    EndTimeAdjusterGainOfHeat();
                }
            }
            //Heating active  
            else if (TAmbientMean.Value < THeatingThreshold.Value)
            {
                if (IsNightTemperatureLowered.Value)
                {
                    // Before both the end and the start of the lowering, i.e. early morning (0 to
                    // 18000 s on day one with the defaults), the lowered temperature applies.
                    if ((info.SimulationTime < TTempLoweredEnd) && (info.SimulationTime < TTempLoweredStart))
                    {
                        QHeating = QHeatingCorrelation(true);
                    }
                    else if ((info.SimulationTime >= TTempLoweredEnd) && (info.SimulationTime < TTempLoweredStart))
                    {
                        // Transitional period to normal day temperataure
                        QHeating = QHeatingCorrelation(false);
                    }
                    else if ((info.SimulationTime >= TTempLoweredStart) && (info.SimulationTime < TTempLoweredAndReturned))
                    {
                        // Night time start phase
                        QHeating = QHeatingCorrelation(true);
                    }
                    else if (info.SimulationTime == TTempLoweredAndReturned)
                    {
                        // Exactly at the day boundary the step is still computed as lowered, and
                        // then all three times move one day ahead; e.g. 79200/18000/86400 become
                        // 165600/104400/172800.
                        QHeating = QHeatingCorrelation(true);
                        Umhängen();
                    }
                }
                else
                {
                    // No night lowering
                    QHeating = QHeatingCorrelation(false);
                }
            }
            //Heating inactive above threshold temperature.
            else
            {
                // Same shift as in the inactive-period branch, so the schedule keeps moving on
                // days without heating.
                if ((IsNightTemperatureLowered.Value) && (info.SimulationTime == TTempLoweredAndReturned))
                {
                    Umhängen();
                }
                QHeating = 0;
                if (info.SimulationTime == SecondOfDayForGainOfHeatEnd.Value)
                {
                    EndTimeAdjusterGainOfHeat();
                }
            }

            // Negative values arise when the ambient is warmer than the room target, or when the
            // gain exceeds the radiation-reduced load, e.g. 200 W load minus 500 W gain.
            if (QHeating < 0)
                QHeating = 0;
                
            OutEHeat.NewValue = QHeating;
            return SimulationStatus.Success;
        }

        // Calculation of the heat demand for night or normal room temperature
        private double QHeatingCorrelation(bool nightDegreeSwitch = false
                                          )
        {
            double model;
            // Night target with the defaults: 293.15 − 4 = 289.15 K.
            double roomtemp = nightDegreeSwitch ? TRoomNominal.Value - DeltaTRoomNight.Value : TRoomNominal.Value;


            double GainOfHeat = 0; //Neutrale Belegung der Variable GainOfHeat

            // Compares absolute seconds with the parameter values, which move one day at each
            // window end, so the window repeats daily.
            if ((info.SimulationTime >= SecondOfDayForGainOfHeatStart.Value) && (info.SimulationTime < SecondOfDayForGainOfHeatEnd.Value)) 
            {
                GainOfHeat = GainOfHeatStart; // Tagesgang Gain of Heat, wenn im Zeitraum
            }

            // Moves the window on when the step at its end time falls in the heating branch; the
            // other branches make the same call directly.
            if (info.SimulationTime == SecondOfDayForGainOfHeatEnd.Value)
            {
                EndTimeAdjusterGainOfHeat();
            }


            //Berechnen des Gesamtwärmebedarf: QGesamt
            
            double QGesamt =0;
            
            //Korrelation der Wärmeabfuhr in Bezug auf Heizlast
            if ((InEGlobalNorth.NewValue > 0) || (InEGlobalEast.NewValue > 0) || (InEGlobalSouth.NewValue > 0) || (InEGlobalWest.NewValue > 0))
            {
            // Each of the four terms subtracts a weighted radiation input from its share of the
            // load and floors at zero; e.g. a north input of 2 with area 100 gives 2 × 2 = 4,
            // leaving 200 − 4 = 196 W.
            double QdachKorr = (InEGlobalNorth.NewValue * GainOfHeatEnd) > EKorrelationOst ? 0d : EKorrelationOst - (InEGlobalNorth.NewValue * GainOfHeatEnd);
            double QwestKorr = (InEGlobalEast.NewValue * EKorrelationWand) > EKorrelationWest ? 0d : EKorrelationWest - (InEGlobalEast.NewValue * EKorrelationWand);
            double QsudKorr = (InEGlobalSouth.NewValue * EKorrelationDach) > EKorrelationHeatingLoad ? 0d : EKorrelationHeatingLoad - (InEGlobalSouth.NewValue * EKorrelationDach);
            double QdgKorr = (InEGlobalWest.NewValue * EKorrelationSud) > UnterKorrelationUeberEG ? 0d : UnterKorrelationUeberEG - (InEGlobalWest.NewValue * EKorrelationSud);
            QGesamt = QdachKorr + QwestKorr + QsudKorr + QdgKorr;
            }
            else
            {
                // With no radiation, the full nominal load is used, the same total as the four
                // shares with zero radiation.
                QGesamt = HeatingLoadAtNominalTemperature.Value;
            } 

            // Qleistung * (TRaum - TAussen) / (TRaumNenn-TAussenNenn) * schrittweite
            model = (((QGesamt-(GainOfHeat)) * (roomtemp - InTAmbient.NewValue)) / (TRoomNominal.Value - TAmbNominal.Value)) * info.StepSize;

            // Worked case with the defaults: (1000 − 500) × (293.15 − 273.15) / (293.15 − 259.15)
            // ≈ 294.1 W; a 60 s step gives about 17647.
            return model;
        }  //Ende QHeatingKorrelation



        // Shifts the times of the night lowering by one day
        private void Umhängen() 
        {
            // Only the working copies move; the SecondOfDayForLowerTRoom parameters keep their
            // configured values.
            TTempLoweredStart += (60d * 60d * 24d);
            TTempLoweredEnd += (60d * 60d * 24d);
            TTempLoweredAndReturned += (60d * 60d * 24d);

        }

        private void EndTimeAdjusterGainOfHeat()
        {
            // Writes back into the parameters themselves, so the configured start and end are
            // replaced after the first shift.
            SecondOfDayForGainOfHeatStart.Value += (60d * 60d * 24d);
            SecondOfDayForGainOfHeatEnd.Value += (60d * 60d * 24d);
        }



    }
}
