/*
 * Describes a plant by names and strings for the InterfaceConverter. Add creates a component
 * description and returns it so that Set and Log calls can be chained. Connect gathers every
 * reader of one output port into one connection. Numbers are written in round-trip form with the
 * invariant culture, and sequences are joined with ';'.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BravoMex.Simulation.Core;

namespace QuareTix.PV.Plantbuilder
{
    /// <summary>
    /// A plant described by names and texts, as the InterfaceConverter turns it into a
    /// simulation plant. Components are of the simulation core's library.
    /// </summary>
    internal class PlantDescription : IPlant
    {
        public List<IComponent> ComponentInterfaces { get; } = new List<IComponent>();
        public List<IConnection> ConnectionInterfaces { get; } = new List<IConnection>();

        public ComponentDescription Add(string name, string type)
        {
            // Names are not checked for duplicates. Connect matches components only by name, so
            // two components of the same name cannot be told apart.
            var component = new ComponentDescription(name, type);
            ComponentInterfaces.Add(component);
            return component;
        }

        /// <summary>
        /// Joins the output port of one component to the input port of another; further readers
        /// of an output join its existing connection.
        /// </summary>
        public void Connect(string fromComponent, string fromPort, string toComponent, string toPort)
        {
            // The cast requires every entry of ConnectionInterfaces to be a ConnectionDescription.
            // Index 0 of Components and Ports is the source, and readers follow in call order. For
            // example, "Netzspannung"/"wertOut" is connected three times in the plant builder,
            // which makes one connection with four entries.
            var connection = ConnectionInterfaces.Cast<ConnectionDescription>()
                .FirstOrDefault(c => c.Components[0] == fromComponent && c.Ports[0] == fromPort);
            if (connection == null)
            {
                connection = new ConnectionDescription { Components = { fromComponent }, Ports = { fromPort } };
                ConnectionInterfaces.Add(connection);
            }
            connection.Components.Add(toComponent);
            connection.Ports.Add(toPort);
        }
    }

    internal class ComponentDescription : IComponent
    {
        public ComponentDescription(string name, string type)
        {
            Name = name;
            Type = type;
        }

        public string Name { get; }
        public string Type { get; }
        /// <summary>
        /// Every component names the namespace of the core's Component class as its library.
        /// </summary>
        public string Library => typeof(Component).Namespace;
        public List<IParameter> ParameterInterfaces { get; } = new List<IParameter>();
        public List<IStateVariable> StateVariableInterfaces { get; } = new List<IStateVariable>();
        public List<IPort> PortInterfaces { get; } = new List<IPort>();
        public List<ISubComponent> PartInterfaces { get; } = new List<ISubComponent>();

        public ComponentDescription Set(string parameter, string value)
        {
            ParameterInterfaces.Add(new ParameterValue { Name = parameter, ValueString = value });
            return this;
        }

        /// <summary>
        /// "R" with the invariant culture writes a value that parses back to the same double,
        /// always with '.' as the separator. For example, 0.1 becomes "0.1" on any machine culture.
        /// </summary>
        public ComponentDescription Set(string parameter, double value) { return Set(parameter, value.ToString("R", CultureInfo.InvariantCulture)); }

        public ComponentDescription Set(string parameter, IEnumerable<double> values)
        {
            // A sequence becomes one parameter string. For example, twelve albedo values of 0.2
            // give "0.2;0.2;…".
            return Set(parameter, string.Join(";", values.Select(v => v.ToString("R", CultureInfo.InvariantCulture))));
        }

        public ComponentDescription Log(string port)
        {
            // Only the port name and the logging flag are described. The port itself must exist on
            // the component type.
            PortInterfaces.Add(new PortLogging { Name = port, Logging = true });
            return this;
        }
    }

    internal class ParameterValue : IParameter
    {
        public string Name { get; set; }
        public string ValueString { get; set; }
    }

    internal class PortLogging : IPort
    {
        public string Name { get; set; }
        public bool Logging { get; set; }
    }

    internal class ConnectionDescription : IConnection
    {
        /// <summary>
        /// Nothing here sets it, so it stays null.
        /// </summary>
        public string InitialValue { get; set; }
        public List<string> Components { get; } = new List<string>();
        public List<string> Ports { get; } = new List<string>();
    }
}
