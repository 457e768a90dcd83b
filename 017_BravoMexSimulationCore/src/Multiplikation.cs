/*
 * Multiplies two double inputs into one output once per time step, but only after both inputs
 * carry a new value for that step.
 */
using BravoMex.Infrastructure.Shared;

namespace BravoMex.Simulation.Core {


    public class Multiplikation : Component {
        public Port<double> Faktor1;
        public Port<double> Faktor2;
        public Port<double> Produkt;

        public Multiplikation(string name, SimulationInfo info) : base(name, info) {
            Faktor1 = new Port<double>(this, nameof(Faktor1), info, Contexts.Unspecific, PortClassification.Input);
            Faktor2 = new Port<double>(this, nameof(Faktor2), info, Contexts.Unspecific, PortClassification.Input);
            Produkt = new Port<double>(this, nameof(Produkt), info, Contexts.Unspecific, PortClassification.Output);
        }

        public override SimulationStatus SimulateTimeStep(ref double? requestedStepSize, ref double? requestedNextStepSize) {

            // Returns Waiting and leaves Produkt unwritten while either factor lacks a new value,
            // for example when only Faktor1 has been set so far.
            if (!Faktor1.NewValueAvailable || !Faktor2.NewValueAvailable) return SimulationStatus.Waiting;
            Produkt.NewValue = Faktor1.NewValue * Faktor2.NewValue;
            return SimulationStatus.Success;
        }
    }
    
}
