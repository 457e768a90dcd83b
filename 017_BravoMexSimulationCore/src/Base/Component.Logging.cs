using System.Collections.Generic;

namespace BravoMex.Simulation.Core
{
    public abstract partial class Component
    {
        /// <summary>All state variables, own and of the sub-components, in log column order.</summary>
        internal List<StateVariable> AllStateVariables() { return stateVariables; }

        /// <summary>All ports, own and of the sub-components, in log column order.</summary>
        internal List<Port> AllPorts() { return ports; }

        /// <summary>Called at the start of each time step: the phase counter starts again.</summary>
        internal void ResetCounter() { loop = 0; }
    }
}
