/*
 * Splits one incoming current among three outputs in proportion to their nominal powers, passing
 * the supply voltage straight through. Case 0 forwards InU to OutU, and case 1 divides InI and
 * finishes the step with Success. The proportion uses Pnn, which Initialise must compute before
 * the first split.
 */
using static BravoMex.Simulation.Core.Contexts;
using static BravoMex.Simulation.Core.PortClassification;
using static BravoMex.Simulation.Core.SimulationStatus;

namespace BravoMex.Simulation.Core {
    public class Leistungsverteiler3 : Component {

        public Parameter<double> Pnenn1, Pnenn2, Pnenn3;

        public Port<double> InI, InU, OutU, OutI1, OutI2, OutI3;

        double I, U, I1, I2, I3, Pn, Pnn, Pn1, Pn2, Pn3;

        public Leistungsverteiler3(string name, SimulationInfo info) : base(name, info) {
           
            Pnenn1 = new Parameter<double>(this, "Pnenn1");
            Pnenn2 = new Parameter<double>(this, "Pnenn2");
            Pnenn3 = new Parameter<double>(this, "Pnenn3");

            InI = new Port<double>(this, "InI", info, Current, Input);
            InU = new Port<double>(this, "InU", info, Voltage, Input);
            OutU = new Port<double>(this, "OutU", info, Voltage, Output);
            OutI1 = new Port<double>(this, "OutI1", info, Current, Output);
            OutI2 = new Port<double>(this, "OutI2", info, Current, Output);
            OutI3 = new Port<double>(this, "OutI3", info, Current, Output);
            
        }

        private void Strompruefung() {
            Pn = U * I;
            Pn1 = Pn * Pnenn1.Value/Pnn;
            Pn2 = Pn * Pnenn2.Value/Pnn;
            Pn3 = Pn * Pnenn3.Value/Pnn;
            // With U nonzero, Pn_k/U reduces to I·Pnenn_k/Pnn, the same as the U = 0 branch, which
            // avoids dividing by a zero voltage. Example: Pnenn 100, 200 and 100 give Pnn 400, so
            // I = 8 splits into 2, 4 and 2, which sum back to I.
            I1 = U != 0 ? Pn1 / U : I * Pnenn1.Value / Pnn;
            I2 = U != 0 ? Pn2 / U : I * Pnenn2.Value / Pnn;
            I3 = U != 0 ? Pn3 / U : I * Pnenn3.Value / Pnn;
        }

        public override SimulationStatus SimulateTimeStep(ref double? requestedStepSize, ref double? requestedNextStepSize) {

            SimulationStatus result = Waiting;

            switch (loop) {
                case 0:
                    if (InU.NewValueAvailable) {
                        U = InU.NewValue;
                        OutU.NewValue = U;
                        loop++;
                        result = Step;
                    }
                    break;
                case 1:
                    if (InI.NewValueAvailable) {
                        I = InI.NewValue;
                        Strompruefung();
                        OutI1.NewValue = I1;
                        OutI2.NewValue = I2;
                        OutI3.NewValue = I3;
                        loop = 0;
                        result = Success;
                    }
                    break;
                default:
                    break;
            }
            return result;
        }

        public override void Initialise() {
            base.Initialise();
            // Pnn is assigned only here, so the denominator of the split stays the sum taken at
            // initialisation.
            Pnn = Pnenn1.Value + Pnenn2.Value + Pnenn3.Value;
        }
    }
}
