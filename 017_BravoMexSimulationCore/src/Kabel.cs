/*
 * Models a cable as a series resistance inside an iterative solve. After a trigger, or at once
 * when no trigger is connected, it seeds its outgoing current at 0 and its voltage at Ub_start.
 * Each iteration pass then computes Ub = Ua + Ib·Rs from the two inputs, repeating until the
 * relative voltage change settles. State in loop, Ub_old and Ib_old carries between calls, so
 * SimulateTimeStep must be called repeatedly within a step.
 */
using static BravoMex.Simulation.Core.Contexts;
using static BravoMex.Simulation.Core.PortClassification;
using static BravoMex.Simulation.Core.SimulationStatus;
using System;

namespace BravoMex.Simulation.Core {
    public class Kabel : Component {
        public Parameter<double> Rs, Ub_start;
        private double U_Rs, Ib;
        private double Ib_old, Ub_old, Ub_test, TestVar;
        /// <summary>
        /// Relative convergence threshold: with Ub at 13, a pass is accepted once the change from
        /// the previous pass is under 0.0013.
        /// </summary>
        private double TestPrec = 0.0001;

        public Port<double> InUa, InIb;
        public IterationPort OutUb, OutIa;
        public Port<double> Trigger;

        public Kabel(string name, SimulationInfo info) : base(name, info) {
            Rs = new Parameter<double>(this, "Rs");
            Ub_start = new Parameter<double>(this, "Ub_start");

            InUa = new Port<double>(this, "InUa", info, Voltage, Input);
            InIb = new Port<double>(this, "InIb", info, Current, Input);

            Trigger = new Port<double>(this, "Trigger", info, Input);
            OutUb = new IterationPort(this, "OutUb", info, Voltage, Output);
            OutIa = new IterationPort(this, "OutIa", info, Current, Output);
        }

        public override SimulationStatus SimulateTimeStep(ref double? requestedStepSize, ref double? requestedNextStepSize) {
            SimulationStatus result = Waiting;

            switch (loop) {
                case 0:
                    if (Trigger.Connection == null || Trigger.NewValueAvailable) {
                        Ib_old = 0;
                        OutIa.SetIterationStartValue(Ib_old);
                        Ub_old = Ub_start.Value;
                        OutUb.SetIterationStartValue(Ub_old);

                        loop++;
                        result = RequestIteration;
                    }
                    break;
                case 1:
                    if (InIb.NewValueAvailable && InUa.NewValueAvailable) {
                        Ib = InIb.NewValue;
                        U_Rs = InUa.NewValue;
                        Ub_test = Ub_old;
                        // Example: Ua 12, Ib 2 and Rs 0.5 give Ub 13; TestVar then compares this
                        // with the value from the previous pass.
                        Ub_old = U_Rs + Ib * Rs.Value;
                        TestVar = Math.Abs((Ub_old - Ub_test) / Ub_old);
                        OutUb.NewValue = Ub_old;
                        // A pass where the current first turns nonzero from the seeded 0 is never
                        // accepted as converged, which forces at least one more iteration with the
                        // real current.
                        bool TestStep = (Ib_old == 0 && Ib != 0);
                        Ib_old = Ib;
                        OutIa.NewValue = Ib_old;
                        if (TestVar < TestPrec && !TestStep) { loop = 0; result = EndIterationProcessAndSuccess; }
                        else { loop = 1; result = Step; }
                    }
                    break;
                default:
                    break;
            }
            return result;
        }
    }
}
