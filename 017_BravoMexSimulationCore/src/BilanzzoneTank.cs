/*
 * Checks a tank's power balance for each step. Collector and electric heater input, minus charge,
 * heat losses, sink and error, must net to within 1e-6. Otherwise an exception is thrown and
 * PBalance is not updated. AllPortsAvailable reports whether every registered port has a new
 * value.
 */
using System;
using System.Linq;

namespace BravoMex.Simulation.Core
{
    public class BilanzzoneTank: SubComponent
    {
        public Parameter<string> ID;


        public AveragePort Pcoll, PelectricHeater;
        public AveragePort PTotalCharge, PHeatLosses;
        public AveragePort PSink, PError;
        public StateVariable<double> PBalance;

        public BilanzzoneTank(Component parent, string name) : base(parent, name)
        {
            TypesOfComponentThatUseThisClass.Add(typeof(EnergieBilanz));
            TypesOfComponentThatUseThisClass.Add(typeof(EnergyBalanceSolarThermal));

            ID = new Parameter<string>(this, "ID", Contexts.IndikatorString);


            Pcoll = new AveragePort(this, name + "_Pcoll", parent.Info, Contexts.Power, PortClassification.Input);
            PelectricHeater = new AveragePort(this, name + "_PelectricHeater", parent.Info, Contexts.Power, PortClassification.Input);

            PTotalCharge = new AveragePort(this, name + "_PTotalCharge", parent.Info, Contexts.Power, PortClassification.Input);
            // This port is registered under the name suffix "_Pkond", not "_PHeatLosses".
            PHeatLosses = new AveragePort(this, name + "_Pkond", parent.Info, Contexts.Power, PortClassification.Input);

            PSink = new AveragePort(this, name + "_PSink", parent.Info, Contexts.Power, PortClassification.Input);

            PError = new AveragePort(this, name + "_PError", parent.Info, Contexts.Power, PortClassification.Input);

            // Unlike the ports, this name has no subcomponent name prefix.
            PBalance = new StateVariable<double>(this, "_PBalance", parent.Info, Contexts.Power);
        }

        public void Bilanzieren(double stepSize)
        {
            var balance = Pcoll.NewValue + PelectricHeater.NewValue - PTotalCharge.NewValue - PHeatLosses.NewValue - PSink.NewValue - PError.NewValue;

            // The tolerance is absolute, so a stored PBalance always lies within ±1e-6.
            if (Math.Abs(balance) > 0.000001)
            {
                throw new Exception("Balance error Differenz groá");
            }

            PBalance.Value = balance;
        }

        public bool AllPortsAvailable()
        {
            // The non-short-circuiting & evaluates every port. With no registered ports the result
            // is true.
            return Ports.Aggregate(true, (current, port) => current & port.NewValueAvailable);
        }
    }
}
