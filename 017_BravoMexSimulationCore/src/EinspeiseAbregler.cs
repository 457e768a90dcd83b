/*
 * Caps the power fed in at a grid terminal at MaxLeistung, passes on the resulting current and
 * records the curtailed energy of each step.
 */
using Latino;
using BravoMex.Infrastructure.Shared;

namespace BravoMex.Simulation.Core
{
    public class EinspeiseAbregler : Component
    {
        #region Ports

        /// <summary>
        /// Power limit compared with the incoming current times the grid voltage.
        /// </summary>
        public Parameter<double> MaxLeistung;

        public Port<double> InI;

        public Port<double> InUNetz;

        public Port<double> OutI;

        public SumPort EinspeiseAbregelung;

        #endregion

        public EinspeiseAbregler(string name, SimulationInfo info) : base(name, info)
        {
            this.MaxLeistung = new Parameter<double>(this, Strings.EinspeiseAbregler_EinspeiseAbregler_MAX_LEISTUNG_AT);

            this.InI = new Port<double>(this, Strings.EinspeiseAbregler_EinspeiseAbregler_STROM_AT_NETZKLEMME, info, Contexts.Current, PortClassification.Input);

            this.InUNetz = new Port<double>(this, Strings.EinspeiseAbregler_EinspeiseAbregler_NETZSPANNUNG, info, Contexts.Voltage, PortClassification.Input);

            this.OutI = new Port<double>(this, Strings.EinspeiseAbregler_EinspeiseAbregler_STROM_AT_NETZKLEMME_2, info, Contexts.Current, PortClassification.Output);

            this.EinspeiseAbregelung = new SumPort(this, Strings.EinspeiseAbregler_EinspeiseAbregler_EINSPEISEABREGELUNG, info, Contexts.Energy, PortClassification.Output);
        }

        #region interface Component

        /// <summary>
        /// Returns Waiting and writes nothing until both current and voltage have arrived.
        /// </summary>
        public override SimulationStatus SimulateTimeStep(ref double? requestedStepSize, ref double? requestedNextStepSize)
        {
            SimulationStatus status = SimulationStatus.Waiting;

            if (this.InI.NewValueAvailable && this.InUNetz.NewValueAvailable)
            {
                // Current 10 at voltage 230 gives 2300; a limit of 2000 makes OutI 2000/230 ≈ 8.70
                // and curtails (10 - 8.70) * 230 = 300 times the step size, while below the limit
                // OutI equals InI and curtailment is zero.
                double OutP = System.Math.Min(this.InI.NewValue * this.InUNetz.NewValue, this.MaxLeistung.Value); // MaxLeistung = P_max_AT
                double OutIThySys = OutP / this.InUNetz.NewValue; //Neu berechnung

                this.OutI.NewValue = OutIThySys;
                this.EinspeiseAbregelung.NewValue = (this.InI.NewValue - OutIThySys) * this.InUNetz.NewValue * info.StepSize;

                status = SimulationStatus.Success;
            }

            return status;
        }

        #endregion
    }
}
