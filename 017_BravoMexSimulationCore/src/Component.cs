/*
 * Component is the base of every simulation block. It owns its parameters, state variables, ports
 * and subcomponents, and lets them be looked up by name through lazily built dictionaries.
 * Initialise must run before logging, HasLogValues or any backup method, because it fills the
 * merged stateVariables and ports lists, which include subcomponent members and are null until
 * then. RememberState, Reset and ForgetState save and restore the variable values together with
 * the loop phase counter, under a shared backup index.
 */
using BravoMex.Simulation.Core.Exceptions;
using BravoMex.Simulation.Core.Inputs;
using BravoMex.Simulation.Core.Interfaces;
using BravoMex.Simulation.Core.Outputs;
using BravoMex.Simulation.Core.Ports;
using BravoMex.Simulation.Core.Structure;
using System.Collections.Generic;
using System.Text;

namespace BravoMex.Simulation.Core {
    public abstract partial class Component : IComponent {
        /// <summary>
        /// Holds one saved loop value per backup, at the index RememberState returned, so that
        /// Reset can restore the phase together with the variables.
        /// </summary>
        private List<int> backupLoops;

        protected SimulationInfo info;
        /// <summary>
        /// Phase counter for multi-pass SimulateTimeStep implementations; it is saved and restored
        /// with the state variables.
        /// </summary>
        protected int loop;
        protected List<IIterationPort> iterationPorts;

        private string name;

        private List<Parameter> parameters;
        /// <summary>
        /// Filled on the first GetParameter call and never rebuilt, so parameters added to the list
        /// after that call are not found.
        /// </summary>
        private Dictionary<string, Parameter> parameterCache;

        private List<StateVariable> stateVariablesOfComponent;
        /// <summary>
        /// Subcomponent variables are keyed by both their short name and FullName; on a duplicate
        /// key the first entry inserted is kept.
        /// </summary>
        private Dictionary<string, StateVariable> StateVariableCache;
        private List<StateVariable> stateVariables;
        /// <summary>
        /// The log lists are built once, on the first logging call, from the LogThis flags set at
        /// that time.
        /// </summary>
        private List<StateVariable> stateVariablesLog;

        private List<Port> portsOfComponent;
        private Dictionary<string, Port> portCache;
        private List<Port> ports;
        private List<Port> portsLog;

        private List<SubComponent> subComponents;

        public abstract SimulationStatus SimulateTimeStep(ref double? requestedStepSize, ref double? requestedNextStepSize);

        protected Component(string name, SimulationInfo info) {
            this.iterationPorts = new List<IIterationPort>();
            this.name = name;
            this.info = info;
            parameters = new List<Parameter>();
            stateVariablesOfComponent = new List<StateVariable>();
            portsOfComponent = new List<Port>();
            subComponents = new List<SubComponent>();

            loop = 0;

            backupLoops = new List<int>();
        }

        public SimulationInfo Info => info;


        protected internal List<IIterationPort> IterationPorts => iterationPorts;

        public string Name {
            get => name;
        }

        public List<Parameter> Parameters => parameters;

        /// <summary>
        /// If two parameters share a name, the first one in the list wins; a missing name throws
        /// instead of returning null.
        /// </summary>
        protected internal Parameter GetParameter(string name) {
            if (parameterCache == null) {
                parameterCache = new Dictionary<string, Parameter>();
                foreach (Parameter parameter in parameters) {
                    if (!parameterCache.ContainsKey(parameter.Name)) {
                        parameterCache.Add(parameter.Name, parameter);
                    }
                }
            }

            if (parameterCache.ContainsKey(name)) {
                return parameterCache[name];
            } else {
                throw new SimulationFrameworkException("Component needs parameter '" + name + "' but not exists on component " + Name);
            }
        }

        public List<StateVariable> StateVariablesOfComponent {
            get {
                return stateVariablesOfComponent;
            }
        }

        internal List<StateVariable> StateVariables => stateVariables;

        protected internal StateVariable GetStateVariable(string name) {
            StateVariable variable = TryToGetStateVariable(name);

            if (variable == null) {
                throw new SimulationFrameworkException("Component needs stateVariable '" + name + "' but not exists on component " + Name);
            } else {
                return variable;
            }
        }

        /// <summary>
        /// The component's own variables are inserted first, so they shadow subcomponent variables
        /// with the same short name, which stay reachable through their FullName. The cache is not
        /// refreshed later, and an unknown name returns null.
        /// </summary>
        protected internal StateVariable TryToGetStateVariable(string name) {
            if (StateVariableCache == null) {
                StateVariableCache = new Dictionary<string, StateVariable>();
                foreach (StateVariable variable in stateVariablesOfComponent) {
                    if (!StateVariableCache.ContainsKey(variable.Name)) {
                        StateVariableCache.Add(variable.Name, variable);
                    }
                }
                foreach (SubComponent subComponent in subComponents) {
                    foreach (StateVariable variable in subComponent.StateVariables) {
                        if (!StateVariableCache.ContainsKey(variable.Name)) {
                            StateVariableCache.Add(variable.Name, variable);
                        }
                        if (!StateVariableCache.ContainsKey(variable.FullName)) {
                            StateVariableCache.Add(variable.FullName, variable);
                        }
                    }
                }
            }

            if (StateVariableCache.ContainsKey(name)) {
                return StateVariableCache[name];
            }

            return null;
        }

        public List<Port> PortsOfComponent {
            get {
                return portsOfComponent;
            }
        }

        internal List<Port> Ports => ports;

        /// <summary>
        /// On a miss the cache is dropped and rebuilt once, so ports registered after the first
        /// lookup are still found; only a second miss throws.
        /// </summary>
        protected internal Port GetPort(string name) {
            Port port = TryToGetPort(name);

            if (port == null) {
                portCache = null;
                port = TryToGetPort(name);

                if (port == null) {
                    throw new SimulationFrameworkException("Component needs port '" + name + "' but not exists on component " + Name);
                }
            }

            return port;
        }

        protected internal Port TryToGetPort(string name) {

            if (portCache == null) {
                portCache = new Dictionary<string, Port>();
                foreach (Port port in portsOfComponent) {
                    if (!portCache.ContainsKey(port.Name)) {
                        portCache.Add(port.Name, port);
                    }
                }
                // Subcomponent ports are keyed only by Name, never by a full name, so one that
                // shares a name with an earlier port cannot be reached.
                foreach (SubComponent subComponent in subComponents) {
                    foreach (Port port in subComponent.Ports) {
                        if (!portCache.ContainsKey(port.Name)) {
                            portCache.Add(port.Name, port);
                        }
                    }
                }
            }

            if (portCache.ContainsKey(name)) {
                return portCache[name];
            }

            return null;
        }

        public List<SubComponent> SubComponents {
            get {
                return subComponents;
            }
        }




        /// <summary>
        /// Produces one row: all logged state variables first, then all logged ports, each followed
        /// by ';', so two values give "a;b;" with a trailing separator.
        /// </summary>
        public string Logging() {
            CreateLogObjects();

            StringBuilder sb = new StringBuilder();
            foreach (var value in stateVariablesLog) {
                sb.Append(value.Log());
                sb.Append(";");
            }

            foreach (var value in portsLog) {
                sb.Append(value.Log());
                sb.Append(";");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Same column order as Logging, so both rows line up with a single header.
        /// </summary>
        protected internal string Logging3600() {
            CreateLogObjects();

            StringBuilder sb = new StringBuilder();
            foreach (var value in stateVariablesLog) {
                sb.Append(value.Log3600() + ";");
            }

            foreach (var value in portsLog) {
                sb.Append(value.Log3600() + ";");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Reads the current LogThis flags on the full lists rather than the cached log lists, so
        /// later flag changes are seen here but not in Logging.
        /// </summary>
        protected internal bool HasLogValues() {
            foreach (var value in stateVariables) {
                if (value.LogThis) {
                    return true;
                }
            }
            foreach (var value in ports) {
                if (value.LogThis) {
                    return true;
                }
            }

            return false;
        }

        private void CreateLogObjects() {
            if (stateVariablesLog == null) {
                stateVariablesLog = new List<StateVariable>();
                foreach (var value in stateVariables) {
                    if (value.LogThis) {
                        stateVariablesLog.Add(value);
                    }
                }
            }

            if (portsLog == null) {
                portsLog = new List<Port>();
                foreach (var value in ports) {
                    if (value.LogThis) {
                        portsLog.Add(value);
                    }
                }
            }
        }

        public virtual void Destroy() {

        }

        /// <summary>
        /// Rebuilds the merged lists on every call. LogAllFields can only switch logging on, and
        /// flags that are already set are kept. Each state variable and port is initialised once
        /// per call.
        /// </summary>
        public virtual void Initialise() {
            stateVariables = new List<StateVariable>();

            stateVariables.AddRange(stateVariablesOfComponent);
            foreach (SubComponent part in subComponents) {
                stateVariables.AddRange(part.StateVariables);
            }

            foreach (StateVariable field in stateVariables) {
                if (info.SimLoggingInfo.LogAllFields) {
                    field.LogThis = true;
                }

                field.Initialise();
            }

            ports = new List<Port>();
            ports.AddRange(portsOfComponent);
            foreach (SubComponent part in subComponents) {
                ports.AddRange(part.Ports);
            }

            foreach (Port field in ports) {
                if (info.SimLoggingInfo.LogAllFields) {
                    field.LogThis = true;
                }

                field.Initialise();
            }
        }

        /// <summary>
        /// Saves every variable and the loop phase under one index, which is the new count minus
        /// one; the third backup after an empty start returns 2.
        /// </summary>
        public int RememberState() {
            foreach (StateVariable variable in stateVariables) {
                variable.RememberValue();
            }
            backupLoops.Add(loop);

            return backupLoops.Count - 1;
        }

        public void ForgetState() {
            foreach (StateVariable variable in stateVariables) {
                variable.ForgetValue();
            }
            // Clears all backups, so every previously returned index becomes invalid.
            backupLoops.Clear();
        }

        /// <summary>
        /// Leaves exactly one backup, at index 0, holding the current values and loop phase.
        /// </summary>
        internal void ClearAllBackupsAndCreateNewOne() {
            for (int i=0; i < stateVariables.Count; i++) {
                StateVariable variable = stateVariables[i];

                variable.ForgetValue();                
                variable.RememberValue();
            }

            backupLoops = new List<int>();
            backupLoops.Add(loop);
        }

        public void ForgetState(int index) {
            foreach (StateVariable variable in stateVariables) {
                variable.ForgetValue(index);
            }
            // RemoveAt shifts the later entries down, so after removing index 0 from two backups
            // the second one is at index 0.
            backupLoops.RemoveAt(index);
        }

        /// <summary>
        /// Restores without deleting the backup, so the same index can be reset to again; an index
        /// out of range throws in the backupLoops lookup.
        /// </summary>
        public void Reset(int index) {
            foreach (StateVariable variable in stateVariables) {
                variable.Reset(index);
            }
            loop = backupLoops[index];
        }

        /// <summary>
        /// The namespace of the runtime type, so every class in this file reports
        /// BravoMex.Simulation.Core.
        /// </summary>
        public string Library => GetType().Namespace;

        /// <summary>
        /// The runtime class name, for example Batterie, not the instance Name.
        /// </summary>
        public string Type => GetType().Name;

        /// <summary>
        /// A new list is built on each get, so changing it does not change the component.
        /// </summary>
        public List<IParameter> ParameterInterfaces {
            get {
                List<IParameter> parameters = new List<IParameter>();
                foreach (Parameter parameter in this.parameters) {
                    parameters.Add(parameter);
                }

                return parameters;
            }
        }

        /// <summary>
        /// Only the component's own ports are listed, without subcomponent ports, unlike the merged
        /// ports list.
        /// </summary>
        public List<IPort> PortInterfaces {
            get {
                List<IPort> ports = new List<IPort>();
                foreach (Port port in portsOfComponent) {
                    ports.Add(port);
                }

                return ports;
            }
        }

        /// <summary>
        /// Only the component's own state variables are listed, without those of subcomponents.
        /// </summary>
        public List<IStateVariable> StateVariableInterfaces {
            get {
                List<IStateVariable> variables = new List<IStateVariable>();
                foreach (StateVariable variable in stateVariablesOfComponent) {
                    variables.Add(variable);
                }

                return variables;
            }
        }

        public List<ISubComponent> PartInterfaces {
            get {
                List<ISubComponent> parts = new List<ISubComponent>();
                foreach (SubComponent part in subComponents) {
                    parts.Add(part);
                }

                return parts;
            }
        }
    }
}
