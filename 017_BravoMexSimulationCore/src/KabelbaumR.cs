/*
 * Solves the voltages of a harness of resistive lines fed from one source voltage U0. Initialise
 * gathers the LeitungR sub-components and sizes the per-line arrays. Case 0 seeds each line's
 * voltage with U0. Case 1 repeatedly reads every line's current, recomputes all line voltages and
 * the total current, and books resistive energy. The iteration ends with success only after every
 * line voltage changes by less than 0.2 percent relative and at least one repeat pass has run.
 */
using static BravoMex.Simulation.Core.Contexts;
using static BravoMex.Simulation.Core.PortClassification;
using static BravoMex.Simulation.Core.SimulationStatus;
using System;
using System.Collections.Generic;

namespace BravoMex.Simulation.Core {
    public class KabelbaumR : Component {
        List<LeitungR> SubLeitungen;

        double[] Ub, Ub_old, I;
        double U0, I0, Eyear;
        double Eloss = 0.002;
        bool FirstIt;

        public Port<double> InU0;
        public Port<double> OutI0;
        public SumPort Ever;

        public KabelbaumR(string name, SimulationInfo info) : base(name, info) {
            SubLeitungen = new List<LeitungR>();

            InU0 = new Port<double>(this, "InU0", info, Voltage, Input);
            OutI0 = new Port<double>(this, "OutI0", info, Current, Output);
            Ever = new SumPort(this, "Eyear", info, Contexts.Energy, Output);
        }

        public override SimulationStatus SimulateTimeStep(ref double? requestedStepSize, ref double? requestedNextStepSize) {

            SimulationStatus result = Waiting;

            switch (loop) {
                case 0:
                    if (InU0.NewValueAvailable) {
                        U0 = InU0.NewValue;
                        for (int i = 0; i < SubLeitungen.Count; i++) {
                            SubLeitungen[i].OutU.SetIterationStartValue(U0);
                        }
                        // Reset for each time step, so the first pass of every new iteration is
                        // always followed by another.
                        FirstIt = true;
                        loop++;
                        result = RequestIteration;
                    }
                    break;
                case 1:
                    bool test = true;
                    for (int i = 0; i < SubLeitungen.Count; i++) {
                        if (!SubLeitungen[i].InI.NewValueAvailable) {
                            test = false;
                            break;
                        }
                    }
                    // Nothing is read until every line has a new current; otherwise the call
                    // returns Waiting and loop stays at 1.
                    if (test) {
                        for (int i = 0; i < SubLeitungen.Count; i++) {
                            I[i] = SubLeitungen[i].InI.NewValue;
                            Ub_old[i] = Ub[i];
                        }
                        PutIn500();
                        Energy();
                        bool Epruef = PutInCheck();
                        for (int i = 0; i < SubLeitungen.Count; i++) {
                            SubLeitungen[i].OutU.NewValue = Ub[i];
                        }
                        if (Epruef && !FirstIt) {
                            OutI0.NewValue = I0;
                            loop = 0;
                            result = EndIterationProcessAndSuccess;
                        }
                        else { FirstIt = false; loop = 1; result = Step; }
                    }
                    break;
                default:
                    break;
            }
            return result;
        }

        private void PutIn500() {
            for (int n = 0; n < SubLeitungen.Count; n++) {
                // Each line sees U0, its own Rp drop, and, for every line m, the series resistance
                // shared by the first min(n, m) lines times I[m]. Example with two lines: Ub[0] =
                // U0 + Rp0·I[0], and Ub[1] = U0 + Rp1·I[1] + Rs0·I[1].
                Ub[n] = U0 + SubLeitungen[n].Rp.Value * I[n];
                for (int m = 0; m < SubLeitungen.Count; m++) {
                    double Sum = 0;
                    for (int SumCount = 0; SumCount < Math.Min(n, m); SumCount++) {
                        Sum += SubLeitungen[SumCount].Rs.Value;
                    }
                    Ub[n] += Sum * I[m];
                }
            }
            I0 = 0;
            for (int n = 0; n < SubLeitungen.Count; n++) {
                I0 += I[n];
            }
        }

        private void Energy() {
            Eyear = 0;
            for (int n = 0; n < SubLeitungen.Count; n++) {
                Eyear += Math.Pow(I[n], 2) * (SubLeitungen[n].Rs.Value + SubLeitungen[n].Rp.Value);
            }
            // The loss power, the sum of I²·(Rs + Rp) over the lines, is scaled by the step size
            // into energy; it is written on every pass, not only the converged one.
            Ever.NewValue = Eyear * info.StepSize;
        }

        private bool PutInCheck() {
            bool InnerEpruef = true;
            {
                double U;
                for (int n = 0; n < Ub.Length; n++) {
                    // Relative change against the previous pass; every line must be within Eloss
                    // for the check to pass.
                    U = (Ub[n] - Ub_old[n]) / Ub[n];
                    InnerEpruef &= Math.Abs(U) < Eloss;
                }
            }
            return InnerEpruef;
        }

        public override void Initialise() {
            base.Initialise();
            foreach (var item in SubComponents) {
                // Exact type match, so subclasses of LeitungR are not collected.
                if (item.GetType() == typeof(LeitungR)) {
                    SubLeitungen.Add((LeitungR)item);
                }
            }
            Ub = new double[SubLeitungen.Count];
            Ub_old = new double[SubLeitungen.Count];
            I = new double[SubLeitungen.Count];
            FirstIt = true;
        }
    }
}
