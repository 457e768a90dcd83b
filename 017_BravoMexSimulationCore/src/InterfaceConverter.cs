using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

namespace BravoMex.Simulation.Core
{
    /// <summary>
    /// This class takes all informations from the business layer and creates a simulationplant
    /// </summary>
    public class InterfaceConverter
    {
        /// <summary>
        /// Converts a business-plant into a simulationplant
        /// </summary>
        /// <param name="businessPlant"></param>
        /// <param name="simulationInfos"></param>
        /// <returns></returns>
        public Plant Interface2SimulationPlant(IPlant businessPlant, ISimulationInfos simulationInfos)
        {
            // The time controller and logging options are fixed before any component exists,
            // because components receive plant.Info when they are created.
            Plant sPlant = new Plant(CreateSimulationInfo(simulationInfos));

            //read components
            sPlant = ReadComponents(sPlant, businessPlant.ComponentInterfaces);

            //read connections
            sPlant = ReadConnections(sPlant, businessPlant.ConnectionInterfaces);

            return sPlant;
        }

        /// <summary>
        /// Creates a simulationInfo out of simulationInfos
        /// </summary>
        /// <param name="infos"></param>
        /// <returns></returns>
        private SimulationInfo CreateSimulationInfo(ISimulationInfos infos)
        {
            //initialize logging informations
            SimulationLoggingInfo logInfo = new SimulationLoggingInfo();
            string addInfo = null;
            // Each option is applied only when present; otherwise the default of
            // SimulationLoggingInfo stands. Convert.ToBoolean accepts only "True" or "False" in
            // any case and throws on other text.
            if (infos.Options.TryGetValue(SimulationInfoOption.LOG_ALL_TIMES, out addInfo))
            {
                logInfo.LogAllTimes = Convert.ToBoolean(addInfo, CultureInfo.InvariantCulture);
            }

            if (infos.Options.TryGetValue(SimulationInfoOption.LOG_ALL_FIELDS, out addInfo))
            {
                logInfo.LogAllFields = Convert.ToBoolean(addInfo, CultureInfo.InvariantCulture);
            }
            if (infos.Options.TryGetValue(SimulationInfoOption.LOG_TO_DISC, out addInfo))
            {
                logInfo.LogToDisc = Convert.ToBoolean(addInfo, CultureInfo.InvariantCulture);
            }

            //create simulationInfo
            SimulationInfo sInfo = new SimulationInfo(logInfo);

            //initialize time controller
            TimeController tc;
            // Three cases. With no minimal step, the two-interval constructor is used. With only a
            // minimal step, the log interval also serves as the maximal step.
            if (infos.minimalTimeStep.HasValue)
            {
                //minimal time step was set
                if (infos.maximalTimeStep.HasValue)
                {
                    //maximal time step was set
                    tc = new TimeController(infos.startTime, infos.stopTime, infos.logInterval, (double)infos.minimalTimeStep.Value, (double)infos.maximalTimeStep.Value, infos.logInterval2);
                }
                else
                {
                    //maximal time step is the simulation step
                    tc = new TimeController(infos.startTime, infos.stopTime, infos.logInterval, (double)infos.minimalTimeStep.Value, infos.logInterval, infos.logInterval2);
                }
            }
            else
            {
                //minimal time step is the simulation step
                tc = new TimeController(infos.startTime, infos.stopTime, infos.logInterval, infos.logInterval2);
            }
            sInfo.SetTimeControler(tc);

            return sInfo;
        }

        /// <summary>
        /// Creates all components out of the component-Interfaces
        /// </summary>
        /// <param name="plant"></param>
        /// <param name="componentInterfaces"></param>
        /// <returns></returns>
        private Plant ReadComponents(Plant plant, List<IComponent> componentInterfaces)
        {
            foreach (IComponent componentInterface in componentInterfaces)
            {
                //create component-prototype
                Component cP = new ComponentFactory().CreateComponent(componentInterface.Name, componentInterface.Type, componentInterface.Library, plant.Info);

                //plant.Add ----> Adds the component to the plant. 
                plant.AddComponent(cP);

                //add sub-components, if any
                foreach (ISubComponent subComponentInterface in componentInterface.PartInterfaces)
                {
                    SubComponent scP = new ComponentFactory().CreateSubComponent(cP, subComponentInterface.Name, subComponentInterface.Type);
                    //set parameters, if any
                    if (subComponentInterface.ParameterInterfaces != null)
                    {
                        foreach (IParameter parameterInterface in subComponentInterface.ParameterInterfaces)
                        {
                            // A parameter or state variable name that the component does not
                            // define is passed straight on, and no check is made here.
                            scP.GetParameter(parameterInterface.Name).SetValueFromString(parameterInterface.ValueString);
                        }
                    }
                    //set state variables, if any

                    if (subComponentInterface.StateVariableInterfaces != null)
                    {
                        foreach (IStateVariable stateVariableInterface in subComponentInterface.StateVariableInterfaces)
                        {
                            var stateVariable = scP.GetStateVariable(stateVariableInterface.Name);
                            // A null initial value keeps the default, but the logging flag is
                            // always applied.
                            if (stateVariableInterface.InitialValueString != null)
                            {
                                stateVariable.SetInitalValueFromString(stateVariableInterface.InitialValueString);
                            }
                            stateVariable.LogThis = stateVariableInterface.Logging;
                        }
                    }

                    //set port-logging-flags, if any
                    if (subComponentInterface.PortInterfaces != null)
                    {
                        foreach (IPort subPortInterface in subComponentInterface.PortInterfaces)
                        {
                            scP.GetPort(subPortInterface.Name).LogThis = subPortInterface.Logging;
                        }
                    }
                }
                //set parameter, if any
                foreach (IParameter parameterInterface in componentInterface.ParameterInterfaces)
                {
                    cP.GetParameter(parameterInterface.Name).SetValueFromString(parameterInterface.ValueString);
                }

                //set state variables, if any
                foreach (IStateVariable stateVariableInterface in componentInterface.StateVariableInterfaces)
                {
                    var stateVariable = cP.GetStateVariable(stateVariableInterface.Name);
                    if (stateVariableInterface.InitialValueString != null)
                    {
                        stateVariable.SetInitalValueFromString(stateVariableInterface.InitialValueString);
                    }
                    stateVariable.LogThis = stateVariableInterface.Logging;
                }

                //set port- logging flags, if any
                foreach (IPort portInterface in componentInterface.PortInterfaces)
                {
                    cP.GetPort(portInterface.Name).LogThis = portInterface.Logging;
                }
            }
            return plant;
        }

        /// <summary>
        /// Creates all connections
        /// </summary>
        /// <param name="plant"></param>
        /// <param name="connectionInterfaces"></param>
        /// <returns></returns>
        private Plant ReadConnections(Plant plant, List<IConnection> connectionInterfaces)
        {
            foreach (IConnection connectionInterface in connectionInterfaces)
            {
                //create simulation-side connection
                Connection sCon = null;
                //iterate trough both ports

                int ocx = 0;
                // Ports and Components are paired by position, so both lists must have the same
                // order and length.
                foreach (string portName in connectionInterface.Ports)
                {
                    Port sPort = plant.GetComponentByName(connectionInterface.Components[ocx]).GetPort(portName);

                    // The first port creates the connection, and every later port joins it. With
                    // three ports, all three share one connection.
                    if (sCon == null)
                    {
                        //create connection
                        sCon = sPort.MakeConnection();
                    }
                    else
                    {
                        //bind other port
                        sPort.SetConnection(sCon);

                        //set unused universal connector name
                        string x = sCon.Name + " <=> " + sPort.FullName;
                        // The name grows with each bound port, giving the form "first <=> second".
                        sCon.Name = x;
                    }
                    ocx++;
                }
                //set initial value, if any
                if (connectionInterface.InitialValue != null)
                {
                    // The initial value is set only after every port is bound to the connection.
                    sCon.SetInitalValueFromString(connectionInterface.InitialValue);
                }

                //add connection to simulation plant
                plant.AddConnection(sCon);
            }

            return plant;
        }
    }
}
