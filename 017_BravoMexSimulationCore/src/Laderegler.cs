/*
 * Acts as a charge controller between a supply voltage and a set of Leitung sub-lines. Case 0
 * waits for both the supply voltage and the capacitance, pushes the voltage to every sub-line and
 * returns Step. Case 1 sums the currents the sub-lines report and passes the total back upstream,
 * capped at Ladekoeffizient times the capacitance input. A single completed call of case 1
 * finishes the step with Success, and no convergence loop runs here.
 */
using System.Collections.Generic;
using static BravoMex.Simulation.Core.Contexts;
using static BravoMex.Simulation.Core.PortClassification;
using static BravoMex.Simulation.Core.SimulationStatus;

namespace BravoMex.Simulation.Core {
    public class Laderegler : Component {

        List<Leitung> SubLeitungen;

        double U, Iabsolut, I, Uc;

        public Port<double> InU,OutI,InC;
        public Parameter<double> Ladekoeffizient;

        public Laderegler(string name, SimulationInfo info) : base(name, info) {
            SubLeitungen = new List<Leitung>();

            InU = new Port<double>(this, "InU", info, Voltage, Input);
            InC = new Port<double>(this, "InC", info, Contexts.Capacitance, Input);
            OutI = new Port<double>(this, "OutI", info, Current, Output);
            Ladekoeffizient = new Parameter<double>(this, "Ladekoeffizient");

        }

        public override SimulationStatus SimulateTimeStep(ref double? requestedStepSize, ref double? requestedNextStepSize) {

            SimulationStatus result = Waiting;

            switch (loop) {
                case 0:
                    if (InU.NewValueAvailable && InC.NewValueAvailable) {
                        U = InU.NewValue;
                        Uc = InC.NewValue;
                        for (int i = 0; i < SubLeitungen.Count; i++) {
                            SubLeitungen[i].OutU.NewValue = U;
                        }
                        loop++;
                        result = Step;
                    }
                    break;
                case 1:
                    bool test = true;
                    // Reset on every call because the loop may stop early at a missing current;
                    // the next call then sums again from zero.
                    Iabsolut = 0;
                    for (int i = 0; i < SubLeitungen.Count; i++) {
                        if (SubLeitungen[i].InI.NewValueAvailable) {
                            Iabsolut += SubLeitungen[i].InI.NewValue;
                        }
                        else {
                            test = false;
                            break;
                        }       
                    }
                    if (test) {
                        Strom();
                        OutI.NewValue = I;
                        loop = 0;
                        result = SimulationStatus.Success;
                    }
                    break;
                default:
                    break;
            }
            return result;
        }

        private void Strom() {
            // Example: Ladekoeffizient 0.5 and Uc 10 cap the current at 5, so a demand of 7 yields
            // 5 and a demand of 3 passes through as 3.
            if (Iabsolut > Ladekoeffizient.Value * Uc) {
                I = Ladekoeffizient.Value * Uc;
            }
            else{ I = Iabsolut; }
        }

        public override void Initialise() {
            base.Initialise();
            foreach (var item in SubComponents) {
                // Only exact Leitung instances are collected, kept in SubComponents order.
                if (item.GetType() == typeof(Leitung)) {
                    SubLeitungen.Add((Leitung)item);
                }
            }
        }
    }
}
