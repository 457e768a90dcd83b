/*
 * Models a heat pump that covers a storage tank's per-step heat demand, limited to a rated thermal
 * power. It reports the heat supplied, the electricity drawn and the coefficient of performance
 * (COP). Initialise builds a COP table over the drain-minus-ambient temperature difference, plus a
 * scaling constant. SimulateTimeStep takes the COP from the table inside the table's range and
 * from a temperature-ratio formula outside it. Outputs are zeroed when the ambient temperature is
 * outside the source limits, during a daily blocking period, or when demand is not positive.
 */
using System.Linq;

namespace BravoMex.Simulation.Core
{
    public class HeatPump : Component
    {
        public Port<double> InTAmbient;
        public Port<double> InEHeatDemandStorageTank;

        public SumPort OutEHeat;
        public SumPort OutEElec;
        public Port<double> OutCop;

        public Parameter<double> RatedThermalPower;
        public Parameter<double> TemperatureSourceMin;
        public Parameter<double> TemperatureSourceMax;

        public Parameter<double> CopA10W35;
        public Parameter<double> CopA7W35;
        public Parameter<double> CopA2W35;
        public Parameter<double> CopA_7W35;
        public Parameter<bool> IsHeatPumpModePvOptimised;

        public Parameter<double> TemperatureSourceAtRatedPower;
        public Parameter<double> TemperatureDrainAtRatedPower;

        public Parameter<bool> HasBlockingPeriod;
        /// <summary>
        /// Only the first this-many blocking periods are checked. Values above 3 act like 3, and 0
        /// disables all of them even when HasBlockingPeriod is set.
        /// </summary>
        public Parameter<int> NumberOfBlockingPeriods;
        public Parameter<double> BlockingPeriod1Start;
        public Parameter<double> BlockingPeriod1End;
        public Parameter<double> BlockingPeriod2Start;
        public Parameter<double> BlockingPeriod2End;
        public Parameter<double> BlockingPeriod3Start;
        public Parameter<double> BlockingPeriod3End;

        public StateVariable<double> Cop;
        public StateVariable<int> counterTAmbientAboveSourceMax;
        public StateVariable<int> counterWithinBoundaries;
        public StateVariable<int> counterOutOfLowerBoundary;
        public StateVariable<int> counterOutOfUpperBoundary;

        public HeatPump(string name, SimulationInfo info) : base(name, info)
        {
            InTAmbient = new Port<double>(this, nameof(InTAmbient), info, Contexts.Temperature, PortClassification.Input);
            InEHeatDemandStorageTank = new Port<double>(this, nameof(InEHeatDemandStorageTank), info, Contexts.Energy, PortClassification.Input);

            OutEHeat = new SumPort(this, nameof(OutEHeat), info, Contexts.Energy, PortClassification.Output);
            OutEElec = new SumPort(this, nameof(OutEElec), info, Contexts.Energy, PortClassification.Output);
            OutCop = new Port<double>(this, nameof(OutCop), info, Contexts.Unspecific, PortClassification.Output);

            RatedThermalPower = new Parameter<double>(this, nameof(RatedThermalPower), Contexts.Power, 9000);
            TemperatureSourceMin = new Parameter<double>(this, nameof(TemperatureSourceMin), Contexts.Temperature, -20 + 273.15);
            TemperatureSourceMax = new Parameter<double>(this, nameof(TemperatureSourceMax), Contexts.Temperature, +35 + 273.15);

            CopA10W35 = new Parameter<double>(this, nameof(CopA10W35), Contexts.NumberOf, 4.88);
            CopA7W35 = new Parameter<double>(this, nameof(CopA7W35), Contexts.NumberOf, 4.53);
            CopA2W35 = new Parameter<double>(this, nameof(CopA2W35), Contexts.NumberOf, 3.72);
            CopA_7W35 = new Parameter<double>(this, nameof(CopA_7W35), Contexts.NumberOf, 2.88);
            IsHeatPumpModePvOptimised = new Parameter<bool>(this, nameof(IsHeatPumpModePvOptimised), Contexts.YesNo, false);

            TemperatureSourceAtRatedPower = new Parameter<double>(this, nameof(TemperatureSourceAtRatedPower), Contexts.Temperature, +2 + 273.15);
            TemperatureDrainAtRatedPower = new Parameter<double>(this, nameof(TemperatureDrainAtRatedPower), Contexts.Temperature, +35 + 273.15);
            HasBlockingPeriod = new Parameter<bool>(this, nameof(HasBlockingPeriod), Contexts.YesNo);
            NumberOfBlockingPeriods = new Parameter<int>(this, nameof(NumberOfBlockingPeriods), Contexts.NumberOf, 1);
            BlockingPeriod1Start = new Parameter<double>(this, nameof(BlockingPeriod1Start), Contexts.Time);
            BlockingPeriod1End = new Parameter<double>(this, nameof(BlockingPeriod1End), Contexts.Time);
            BlockingPeriod2Start = new Parameter<double>(this, nameof(BlockingPeriod2Start), Contexts.Time);
            BlockingPeriod2End = new Parameter<double>(this, nameof(BlockingPeriod2End), Contexts.Time);
            BlockingPeriod3Start = new Parameter<double>(this, nameof(BlockingPeriod3Start), Contexts.Time);
            BlockingPeriod3End = new Parameter<double>(this, nameof(BlockingPeriod3End), Contexts.Time);

            Cop = new StateVariable<double>(this, nameof(Cop), info, Contexts.Unspecific);
            counterTAmbientAboveSourceMax = new StateVariable<int>(this, nameof(counterTAmbientAboveSourceMax), info, Contexts.Unspecific);
            counterWithinBoundaries = new StateVariable<int>(this, nameof(counterWithinBoundaries), info, Contexts.Unspecific);
            counterOutOfLowerBoundary = new StateVariable<int>(this, nameof(counterOutOfLowerBoundary), info, Contexts.Unspecific);
            counterOutOfUpperBoundary = new StateVariable<int>(this, nameof(counterOutOfUpperBoundary), info, Contexts.Unspecific);
        }

        #region calculations
        private double copCalcCon;
        private double heatPower;
        private double energyHeat;
        private LinearInterpolation copCalc;
        private double tdiffMin;
        private double tdiffMax;

        public override void Initialise()
        {
            base.Initialise();

            // This makes CalcCopDynamic return exactly CopA2W35 at the rated source and drain
            // temperatures. At other temperatures the result scales with the ratio of the Tkel
            // values.
            copCalcCon = CopA2W35.Value / Tkel(TemperatureSourceAtRatedPower.Value, TemperatureDrainAtRatedPower.Value);

            // x holds drain-minus-ambient differences and y holds the COP for each. Differences 0
            // to 20 get multiples of CopA10W35, from 1.3 down to 1.12, while 25, 28, 33 and 42 map
            // to the four rated COP parameters. With the default drain of 308.15, an ambient of
            // 275.15 gives a difference of 33 and so a COP of CopA2W35, 3.72.
            var x = new double[] { 0, +10, +15, +20, +25, +28, +33, +42 };
            var y = new double[] { 1.3 * CopA10W35.Value, 1.25 * CopA10W35.Value, 1.20 * CopA10W35.Value, 1.12 * CopA10W35.Value, CopA10W35.Value, CopA7W35.Value, CopA2W35.Value, CopA_7W35.Value };
            copCalc = new LinearInterpolation(x, y);

            // These bounds are 0 and 42; differences outside them go to CalcCopDynamic.
            tdiffMin = x.Min();
            tdiffMax = x.Max();
         }

        public override SimulationStatus SimulateTimeStep(ref double? requestedStepSize, ref double? requestedNextStepSize)
        {
            // Both inputs must be new for this step; otherwise nothing is written.
            if (!InTAmbient.NewValueAvailable || !InEHeatDemandStorageTank.NewValueAvailable)
            {
                return SimulationStatus.Waiting;
            }

            // if inAmbient is below source minimum or geater than source maximum
            if (InTAmbient.NewValue < TemperatureSourceMin.Value || InTAmbient.NewValue > TemperatureSourceMax.Value)
            {
                return OutHeatIsEqualToZeroSuccess();
            }

            if (HasBlockingPeriod.Value)
            {
                // Seconds into the simulated day. A period matches when start ≤ time < end, so a
                // period whose start is not below its end never blocks.
                var timeOfDay = info.SimulationTime % (60.0 * 60.0 * 24.0);
                if (NumberOfBlockingPeriods.Value > 0 &&
                    timeOfDay >= BlockingPeriod1Start.Value &&
                    timeOfDay < BlockingPeriod1End.Value)
                {
                    return OutHeatIsEqualToZeroSuccess();
                }

                if (NumberOfBlockingPeriods.Value > 1 &&
                    timeOfDay >= BlockingPeriod2Start.Value &&
                    timeOfDay < BlockingPeriod2End.Value)
                {
                    return OutHeatIsEqualToZeroSuccess();
                }

                if (NumberOfBlockingPeriods.Value > 2 &&
                    timeOfDay >= BlockingPeriod3Start.Value &&
                    timeOfDay < BlockingPeriod3End.Value)
                {
                    return OutHeatIsEqualToZeroSuccess();
                }
            }

            // Zero or negative demand gives zero outputs and leaves Cop at its previous value.
            if (InEHeatDemandStorageTank.NewValue > 0)
            {
                double tdiff = TemperatureDrainAtRatedPower.Value - InTAmbient.NewValue;
                // Any difference sent to CalcCopDynamic is below 0 or above 42, so it is never
                // exactly zero there.
                if (tdiff > tdiffMax || tdiff < tdiffMin)
                {
                    Cop.Value = CalcCopDynamic(InTAmbient.NewValue, TemperatureDrainAtRatedPower.Value);
                }
                else
                {
                    Cop.Value = copCalc.GetY(tdiff);
                }

                // Demand becomes power clipped at RatedThermalPower. With a 3600 s step,
                // 36,000,000 J is 10000 W, clipped to 9000 W, giving 32,400,000 J of heat. At a
                // COP of 3.72 the electricity is 9000/3.72 ≈ 2419 W, about 8,710,000 J.
                var heatPowerWanted = InEHeatDemandStorageTank.NewValue / info.StepSize;
                heatPower = heatPowerWanted > RatedThermalPower.Value ? RatedThermalPower.Value : heatPowerWanted;
                energyHeat = heatPower * info.StepSize;

                OutEHeat.NewValue = energyHeat;
                var powerElec = heatPower / Cop.Value;
                OutEElec.NewValue = powerElec * info.StepSize;
                OutCop.NewValue = Cop.Value;
            }
            else
            {
                SetOutHeatToZero();
            }

            return SimulationStatus.Success;
        }

        private SimulationStatus OutHeatIsEqualToZeroSuccess()
        {
            SetOutHeatToZero();
            return SimulationStatus.Success;
        }
        private void SetOutHeatToZero()
        {
            OutEHeat.NewValue = 0.0;
            OutEElec.NewValue = 0.0;
            // While idle, OutCop reports CopA2W35 rather than zero.
            OutCop.NewValue = CopA2W35.Value;
        }

        /// <summary>
        /// Scales the Tkel ratio by copCalcCon relative to the rated operating point.
        /// </summary>
        private double CalcCopDynamic(double Tamb, double Tdrain)
        {
            return Tkel(Tamb, Tdrain) * copCalcCon;
        }

        /// <summary>
        /// Returns (Tdrain + 273.15) divided by (Tdrain − Tamb). The ratio grows as the two
        /// temperatures approach.
        /// </summary>
        private double Tkel(double Tamb, double Tdrain)
        {
            return (Tdrain + 273.15) / (Tdrain - Tamb);
        }
        #endregion calculations
    }
}
