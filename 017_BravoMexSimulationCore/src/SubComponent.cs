/*
 * Base for parts that belong to a Component. Each instance registers itself with its parent on
 * construction and keeps its own lists of parameters, state variables and ports. Lookups by name
 * scan these lists and throw SimulationFrameworkException when nothing matches, and SetParameters
 * uses that lookup to apply string values. The interface-typed properties return fresh lists of
 * the same entries, while Parameters, StateVariables and Ports return the internal lists
 * themselves.
 */
using System;
using System.Collections.Generic;

namespace BravoMex.Simulation.Core
{
    public abstract class SubComponent : ISubComponent
    {
        /// <summary>
        /// Starts empty; derived classes may replace it through the protected setter.
        /// </summary>
        public List<Type> TypesOfComponentThatUseThisClass { get; protected set; } = new List<Type>();

        public Component component;
        protected string name;
        protected List<Parameter> parameters;
        protected List<StateVariable> stateVariables;
        protected List<Port> ports;

        protected SubComponent(Component parent, string name)
        {
            component = parent;
            this.name = name;
            this.parameters = new List<Parameter>();
            this.stateVariables = new List<StateVariable>();
            this.ports = new List<Port>();
            // Constructing a sub-component therefore changes the parent's SubComponents list, and
            // parent must not be null.
            parent.SubComponents.Add(this);
        }

        public string ParentName => component.Name;
        public List<Parameter> Parameters => parameters;
        public List<StateVariable> StateVariables => stateVariables;
        public List<Port> Ports => ports;
        public List<IIterationPort> IterationPorts => component.IterationPorts;

        /// <summary>
        /// Values are applied in list order. An unknown name throws after the earlier parameters
        /// have already been set.
        /// </summary>
        public void SetParameters(List<IParameter> partParameters)
        {
            foreach (var paramInterface in partParameters)
            {
                GetParameter(paramInterface.Name).SetValueFromString(paramInterface.ValueString);
            }
        }

        protected internal Parameter GetParameter(string name)
        {
            foreach (var parameter in Parameters) if (parameter.Name == name) return parameter;
            throw new SimulationFrameworkException("The parameter " + name + " is part of the model " + Name + " but it is empty");
        }

        /// <summary>
        /// Matches either the whole name or, for dotted names, the second segment. With name
        /// "Flow", "Pump.Flow" matches, and "A.B.C" is compared as "B".
        /// </summary>
        protected internal StateVariable GetStateVariable(string name)
        {
            foreach (var stateVariable in stateVariables)
            {
                var stateVariableName = stateVariable.Name;
                if (stateVariableName == name)
                    return stateVariable;
                else if (stateVariableName.Contains("."))
                    stateVariableName = stateVariableName.Split('.')[1];

                if (stateVariableName == name)
                    return stateVariable;
            }
            throw new SimulationFrameworkException("The state variable " + name + " is part of the model " + Name + " but it is empty");
        }

        protected internal Port GetPort(string name)
        {
            // Accepts the short Name or the FullName; the first match in list order wins.
            foreach (var port in ports) if (port.Name == name || port.FullName == name) return port;
            throw new SimulationFrameworkException("The port " + name + " is part of the model " + Name + " but it is empty");
        }

        public string Name => name;
        public string Type => GetType().Name;

        public List<IParameter> ParameterInterfaces
        {
            get
            {
                // A new list is built on each call, so adding or removing entries in the result
                // leaves the internal list unchanged.
                var parameterInterfaces = new List<IParameter>();
                foreach (Parameter c in parameters)
                {
                    parameterInterfaces.Add(c);
                }
                return parameterInterfaces;
            }
        }

        public List<IStateVariable> StateVariableInterfaces
        {
            get
            {
                var stateVariableInterfaces = new List<IStateVariable>();
                foreach (StateVariable c in stateVariables)
                {
                    stateVariableInterfaces.Add(c);
                }
                return stateVariableInterfaces;
            }
        }

        public List<IPort> PortInterfaces
        {
            get
            {
                var portInterfaces = new List<IPort>();
                foreach (Port c in ports)
                {
                    portInterfaces.Add(c);
                }
                return portInterfaces;
            }
        }
    }
}
