namespace BravoMex.Simulation.Core
{
    /// <summary>
    /// One line at a charge controller's bus: the controller sets the bus voltage, the line's load
    /// answers with its current.
    /// </summary>
    public class Leitung : SubComponent
    {
        public Port<double> OutU;
        public Port<double> InI;

        public Leitung(Component parent, string name) : base(parent, name)
        {
            OutU = new Port<double>(this, name + ".OutU", parent.Info, Contexts.Voltage, PortClassification.Output);
            InI = new Port<double>(this, name + ".InI", parent.Info, Contexts.Current, PortClassification.Input);
        }
    }

    /// <summary>
    /// One line of a cable harness with its own resistance Rp and the share Rs of the common run.
    /// </summary>
    public class LeitungR : Leitung
    {
        public Parameter<double> Rs;
        public Parameter<double> Rp;

        public LeitungR(Component parent, string name) : base(parent, name)
        {
            Rs = new Parameter<double>(this, name + ".Rs", Contexts.Resistance);
            Rp = new Parameter<double>(this, name + ".Rp", Contexts.Resistance);
        }
    }

    // Components of other libraries that the sub-components name as their users.
    public abstract class EnergieBilanz : Component { protected EnergieBilanz(string name, SimulationInfo info) : base(name, info) { } }
    public abstract class Systemsteuerung : Component { protected Systemsteuerung(string name, SimulationInfo info) : base(name, info) { } }
    public abstract class Inselnetz : Component { protected Inselnetz(string name, SimulationInfo info) : base(name, info) { } }
    public abstract class BatterySystemMaster : Component { protected BatterySystemMaster(string name, SimulationInfo info) : base(name, info) { } }
}
