/*
 * Declares a sub-component with a setpoint-current input and a yes/no load-shedding input, both in
 * the Inputs region, and a voltage output. Each port is registered on the parent's info under the
 * sub-component name plus a suffix.
 */
namespace BravoMex.Simulation.Core
{
    public class AnschlussVerbraucher : SubComponent
    {
        # region Inputs

        /// <summary>
        /// Sollstrom
        /// </summary>
        public Port<double> InIver_soll;

        public Port<bool> LastAbwurf;
        # endregion Inputs

        # region Outputs

        /// <summary>
        /// Sollspannung
        /// </summary>
        public Port<double> OutUver;

        # endregion Outputs

        public AnschlussVerbraucher(Component parent, string name) : base(parent, name)
        {

            // Both Inselnetz and Systemsteuerung are listed as component types that use this
            // class.
            this.TypesOfComponentThatUseThisClass.Add(typeof(Inselnetz));
            this.TypesOfComponentThatUseThisClass.Add(typeof(Systemsteuerung));
            this.InIver_soll = new Port<double>(this, name + ".InIver_soll", parent.Info, Contexts.Current, PortClassification.Input);
            this.LastAbwurf = new Port<bool>(this, name + ".LastAbwurf", parent.Info, Contexts.YesNo, PortClassification.Input);
            this.OutUver = new Port<double>(this, name + ".OutUver", parent.Info, Contexts.Voltage, PortClassification.Output);
        }
    }
}
