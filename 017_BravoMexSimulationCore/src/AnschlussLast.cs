/*
 * Declares a sub-component with a current setpoint input, a yes/no controller input and an
 * actual-current output, each registered on the parent's info under the sub-component name plus a
 * suffix.
 */
namespace BravoMex.Simulation.Core
{
    public class AnschlussLast : SubComponent
    {
        /// <summary>
        /// Sollwerteingang
        /// </summary>
        public Port<double> InISoll;
        public Port<bool> InController;
        /// <summary>
        /// Istwertausgang
        /// </summary>
        public Port<double> OutIIst;
        public AnschlussLast(Component parent, string name) : base(parent, name)
        {

            // Lists Systemsteuerung as a component type that uses this class.
            this.TypesOfComponentThatUseThisClass.Add(typeof(Systemsteuerung));
            this.InISoll = new Port<double>(this, name + ".InISoll", parent.Info, Contexts.Current, PortClassification.Input);
            this.InController = new Port<bool>(this, name + ".InController", parent.Info, Contexts.YesNo, PortClassification.Input);
            this.OutIIst = new Port<double>(this, name + ".OutIIst", parent.Info, Contexts.Current, PortClassification.Output);
        }
    }
}
