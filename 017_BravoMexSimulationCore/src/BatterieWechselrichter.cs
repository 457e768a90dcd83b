/*
 * BatterieWechselrichter turns a current setpoint and the system voltage into a battery power
 * demand, then turns the battery's answer back into an actual current. SimulateTimeStep runs as a
 * two-pass state machine on the inherited loop counter: pass 0 needs the setpoint and voltage, and
 * pass 1 needs the battery's power and state of charge. A pass whose inputs are not yet available
 * returns Waiting and keeps its phase, so the same pass runs again later. Because loop is saved
 * and restored by the base backup methods, a reset also returns the converter to the right phase.
 */
namespace BravoMex.Simulation.Core
{
    public class BatterieWechselrichter : Component
    {
        /// <summary>
        /// Umrichtung von Gleichstrom in Wechselstrom
        /// </summary>
        public Port<double> InUSystem;
        public AveragePort InIsoll;
        public Port<double> InUbatt;
        public Port<double> InSOC;
        public AveragePort InPBat;                              //ElektrischeLeistung aus Batterie Richtung Wechselrichter
        public AveragePort InPMaxBat;                              //ElektrischeLeistung aus Batterie Richtung Wechselrichter
        public AveragePort OutPbatt;
        public AveragePort OutIist;
        public Port<double> OutSOC;
        public Port<int> OutLoadStrategy;

        public ParameterArray<double> AuslastungX;
        public ParameterArray<double> WirkungsgradY;

        public BatterieWechselrichter(string name, SimulationInfo info) : base(name, info)
        {
            InUSystem = new Port<double>(this, nameof(InUSystem), info, Contexts.Voltage, PortClassification.Input);
            InIsoll = new AveragePort(this, nameof(InIsoll), info, Contexts.Current, PortClassification.Input);
            InUbatt = new Port<double>(this, nameof(InUbatt), info, Contexts.Voltage, PortClassification.Input);
            InSOC = new Port<double>(this, nameof(InSOC), info, Contexts.SOC, PortClassification.Input);
            InPBat = new AveragePort(this, nameof(InPBat), info, Contexts.Power, PortClassification.Input);
            InPMaxBat = new AveragePort(this, nameof(InPMaxBat), info, Contexts.Power, PortClassification.Input);
            OutPbatt = new AveragePort(this, nameof(OutPbatt), info, Contexts.Power, PortClassification.Output);
            OutIist = new AveragePort(this, nameof(OutIist), info, Contexts.Current, PortClassification.Output);
            OutSOC = new Port<double>(this, nameof(OutSOC), info, Contexts.SOC, PortClassification.Output);
            OutLoadStrategy = new Port<int>(this, nameof(OutLoadStrategy), info, Contexts.IndikatorNumber, PortClassification.Output);

            AuslastungX = new ParameterArray<double>(this, nameof(AuslastungX), Contexts.Factor0To1);
            WirkungsgradY = new ParameterArray<double>(this, nameof(WirkungsgradY), Contexts.Factor0To1);
        }

        /// <summary>
        /// Waiting leaves loop unchanged, Step asks for another call after advancing to phase 1,
        /// and Success ends the exchange with loop back at 0.
        /// </summary>
        public override SimulationStatus SimulateTimeStep(ref double? requestedStepSize, ref double? requestedNextStepSize)
        {
            switch (loop)
            {
                case 0:
                    // Both inputs must be fresh, because the power is their product.
                    if (InIsoll.NewValueAvailable == false || InUSystem.NewValueAvailable == false)
                    {
                        return SimulationStatus.Waiting;
                    }
                    // Power is setpoint current times system voltage, for example 10 A at 48 V
                    // gives a 480 W demand on OutPbatt.
                    double newValuePBatt = InIsoll.NewValue * InUSystem.NewValue;
                    OutPbatt.NewValue = newValuePBatt;
                    // Advancing before returning Step makes the next call wait for the battery's
                    // reply instead of recomputing the demand.
                    loop++;

                    return SimulationStatus.Step;
                case 1:
                    // InUSystem is not checked again here; the value that phase 0 required is
                    // reused.
                    if (InSOC.NewValueAvailable == false || InPBat.NewValueAvailable == false)
                    {
                        return SimulationStatus.Waiting;
                    }

                    // Actual current is battery power divided by system voltage, for example 480 W
                    // at 48 V gives 10 A. At 0 V the double division yields an infinite or NaN
                    // value rather than an exception.
                    double iist = InPBat.NewValue / InUSystem.NewValue;
                    OutIist.NewValue = iist;
                    // The state of charge is passed through unchanged.
                    OutSOC.NewValue = InSOC.NewValue;
                    // Resetting to 0 lets the next time step start again from the setpoint.
                    loop = 0;

                    return SimulationStatus.Success;
                // Any other loop value returns Success without writing an output.
                default:
                    return SimulationStatus.Success;
            }
        }
    }
}
