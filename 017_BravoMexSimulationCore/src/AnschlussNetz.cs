/*
 * Declares a sub-component with a current setpoint output and an actual-current input, registered
 * on the parent's info under prefixed names.
 */
namespace BravoMex.Simulation.Core
{
    public class AnschlussNetz : SubComponent
    {
        /// <summary>
        /// Sollwertausgang
        /// </summary>
        public Port<double> OutISoll;
        /// <summary>
        /// Istwerteingang
        /// </summary>
        public Port<double> InIIst;

        public AnschlussNetz(Component parent, string name) : base(parent, name)
        {

            // Lists Systemsteuerung as a component type that uses this class.
            this.TypesOfComponentThatUseThisClass.Add(typeof(Systemsteuerung));
            this.OutISoll = new Port<double>(this, name + ".OutISoll", parent.Info, Contexts.Current, PortClassification.Output);
            this.InIIst = new Port<double>(this, name + ".InIIst", parent.Info, Contexts.Current, PortClassification.Input);
        }
    }
}
