using System;
using System.Collections.Generic;

namespace BravoMex.Simulation.Core
{
    /// <summary>
    /// Holds components and connections of a plant
    /// </summary>
    public class Plant : IPlant
    {
        /// <summary>
        /// simulation infos
        /// </summary>
        private SimulationInfo _info;

        /// <summary>
        /// component names
        /// </summary>
        private List<string> _componentsNames;

        /// <summary>
        /// components
        /// </summary>
        private List<Component> _components;

        /// <summary>
        /// Cmponents with ports, which state variables or porsts shall be logged
        /// </summary>
        private List<Component> _logComponents;


        /// <summary>
        /// Connections in this plant
        /// </summary>
        private List<Connection> _connections;

        /// <summary>
        /// Creates a Plant with a SimulationInfo
        /// </summary>
        /// <param name="info"></param>
        internal Plant(SimulationInfo info)
        {
            // _logComponents is not created here and stays null until LogComponents is assigned.
            _info = info;
            _componentsNames = new List<string>();
            _components = new List<Component>();
            _connections = new List<Connection>();
        }

        /// <summary>
        /// simulation infos
        /// </summary>
        public SimulationInfo Info
        {
            get { return _info; }
        }

        /// <summary>
        /// List of components
        /// </summary>
        public List<Component> Components
        {
            get { return _components; }
        }
        /// <summary>
        /// List of components with defined state  variables and ports, which shall be logged
        /// </summary>
        public List<Component> LogComponents
        {
            get
            {
                return _logComponents;
            }

            set
            {
                _logComponents = value;
            }
        }

        /// <summary>
        /// Adds a component
        /// </summary>
        /// <param name="c"></param>
        internal void AddComponent(Component c)
        {
            //check if component exists
            if (_componentsNames.Contains(c.Name))
            {
                // Component names must be unique within a plant, because connections resolve
                // components by name.
                throw new SimulationFrameworkException("Component name is already occupied: " + c.Name);
            }

            //add component
            _componentsNames.Add(c.Name);
            _components.Add(c);
        }

        /// <summary>
        /// List of all components interfaces
        /// </summary>
        public List<IComponent> ComponentInterfaces
        {
            get
            {
                // A new list is built on each call, so adding to the result does not change the
                // plant.
                List<IComponent> cs = new List<IComponent>();
                foreach (Component c in _components)
                {
                    cs.Add(c);
                }
                return cs;
            }
        }

        /// <summary>
        /// List of Connections
        /// </summary>
        public List<Connection> Connections
        {
            get { return _connections; }
        }

        /// <summary>
        /// Adds a connection
        /// </summary>
        /// <param name="c"></param>
        internal void AddConnection(Connection c)
        {
            // adds the connection to the plant
            _connections.Add(c);
        }

        /// <summary>
        /// List of Connection-Interface
        /// </summary>
        public List<IConnection> ConnectionInterfaces
        {
            // Rebuilt on each call by scanning every port of every component, which costs
            // connections × ports. InitialValue is never filled in.
            get
            {
                //temporary varibale
                string currentPortName = "";
                List<IConnection> iPs = new List<IConnection>();
                try
                {
                    //iterate through all connections
                    foreach (Connection s in _connections)
                    {
                        ConnectionInterface iF = new ConnectionInterface();
                        //iterateThrough all Components
                        foreach (Component c in _components)
                        {
                            //Iterate through all Ports
                            foreach (Port Port in c.Ports)
                            {
                                //compare to the connections
                                if (Port.Connection == s)
                                {
                                    currentPortName = Port.Name;
                                    iF.Components.Add(c.Name);
                                    iF.Ports.Add(Port.Name);
                                }
                            }
                        }
                        iPs.Add(iF);
                    }
                }
                catch (Exception)
                {
                    // Any exception during the scan is reported with the last matched port name,
                    // which may not be the port that failed.
                    throw new SimulationFrameworkException("Port not connected, Name: " + currentPortName);
                }
                return iPs;
            }
        }

        public Dictionary<string, Component> connectionComponents;

        internal Component GetComponentByName(String componentName)
        {
            // The lookup is built once on first use, so components added after that are not found.
            // An unknown name throws KeyNotFoundException.
            if (connectionComponents == null)
            {
                connectionComponents = new Dictionary<string, Component>();
                foreach (var component in _components)
                {
                    // Skipping duplicates keeps the first component with a given name.
                    if (!connectionComponents.ContainsKey(component.Name))
                    {
                        connectionComponents.Add(component.Name, component);
                    }
                }
            }
            return connectionComponents[componentName];
        }

        /// <summary>
        /// Connection which contents of 2 ports are supposed to be connected
        /// </summary>
        private class ConnectionInterface : IConnection
        {
            /// <summary>
            /// Initial value
            /// </summary>
            private string _initialValue;

            /// <summary>
            /// Names of the first component
            /// </summary>
            private List<string> _components;

            /// <summary>
            /// Names of the second component
            /// </summary>
            private List<string> _ports;

            /// <summary>
            /// Instance
            /// </summary>
            internal ConnectionInterface()
            {
                Components = new List<string>();
                Ports = new List<string>();
            }

            /// <summary>
            /// Initial value
            /// </summary>
            public string InitialValue
            {
                get { return _initialValue; }
                set { _initialValue = value; }
            }

            /// <summary>
            /// Names of the first component
            /// </summary>
            public List<string> Components
            {
                get { return _components; }
                set { _components = value; }
            }

            /// <summary>
            /// Names of the second component
            /// </summary>
            public List<string> Ports
            {
                get { return _ports; }
                set { _ports = value; }
            }
        }
    }
}
