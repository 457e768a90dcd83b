/*
 * Balances the irradiance on a collector field within one step. The tilted-plane irradiance comes
 * in on four power ports together with the three parts it splits into. The difference between the
 * total and the parts is stored in a state variable. The balance is zero when the parts add up to
 * the total.
 */
using System;
using System.Linq;

namespace BravoMex.Simulation.Core
{
    /// <summary>
    /// Balance zone of the irradiance on a collector field: the irradiance on the tilted plane
    /// splits into shading losses, reflection losses and the part that reaches the absorber.
    /// </summary>
    public class BilanzzoneMeteo : SubComponent
    {
        public Parameter<string> ID;

        public AveragePort PGlobalTilted, PShadingLosses, PReflectionLosses, PAbsorbed;
        public StateVariable<double> PBalance;

        public BilanzzoneMeteo(Component parent, string name) : base(parent, name)
        {
            TypesOfComponentThatUseThisClass.Add(typeof(EnergyBalanceSolarThermal));

            ID = new Parameter<string>(this, "ID", Contexts.IndikatorString);

            PGlobalTilted = new AveragePort(this, name + "_PGlobalTilted", parent.Info, Contexts.Power, PortClassification.Input);
            PShadingLosses = new AveragePort(this, name + "_PShadingLosses", parent.Info, Contexts.Power, PortClassification.Input);
            PReflectionLosses = new AveragePort(this, name + "_PReflectionLosses", parent.Info, Contexts.Power, PortClassification.Input);
            PAbsorbed = new AveragePort(this, name + "_PAbsorbed", parent.Info, Contexts.Power, PortClassification.Input);

            PBalance = new StateVariable<double>(this, "_PBalance", parent.Info, Contexts.Power);
        }

        public void Bilanzieren()
        {
            // Example: 800 − 50 − 30 − 720 = 0. A nonzero result shows how far the parts miss the
            // total.
            PBalance.Value = PGlobalTilted.NewValue - PShadingLosses.NewValue - PReflectionLosses.NewValue - PAbsorbed.NewValue;
        }

        public bool AllPortsAvailable()
        {
            // Uses the non-short-circuit & so every port is checked. The result is true only if
            // all ports report a new value, and true when Ports is empty.
            return Ports.Aggregate(true, (current, port) => current & port.NewValueAvailable);
        }
    }
}
