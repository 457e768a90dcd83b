using System.Collections.Generic;

namespace BravoMex.Simulation.Core
{
    /// <summary>
    /// Description of a plant (components and connections by name) from which the
    /// InterfaceConverter builds a simulation plant.
    /// </summary>
    public interface IPlant
    {
        List<IComponent> ComponentInterfaces { get; }
        List<IConnection> ConnectionInterfaces { get; }
    }

    public interface IComponent
    {
        string Name { get; }
        string Type { get; }
        string Library { get; }
        List<IParameter> ParameterInterfaces { get; }
        List<IStateVariable> StateVariableInterfaces { get; }
        List<IPort> PortInterfaces { get; }
        List<ISubComponent> PartInterfaces { get; }
    }

    public interface ISubComponent
    {
        string Name { get; }
        string Type { get; }
        List<IParameter> ParameterInterfaces { get; }
        List<IStateVariable> StateVariableInterfaces { get; }
        List<IPort> PortInterfaces { get; }
    }

    public interface IParameter
    {
        string Name { get; }
        string ValueString { get; }
    }

    public interface IStateVariable
    {
        string Name { get; }
        string InitialValueString { get; }
        bool Logging { get; }
    }

    public interface IPort
    {
        string Name { get; }
        bool Logging { get; }
    }

    /// <summary>
    /// Components[i] and Ports[i] name the ports joined by one connection.
    /// </summary>
    public interface IConnection
    {
        string InitialValue { get; }
        List<string> Components { get; }
        List<string> Ports { get; }
    }

    public interface IIterationPort
    {
        void PrepareConnectionForIteration();
    }

    /// <summary>
    /// Times in seconds. Options carry the logging switches as invariant strings.
    /// </summary>
    public interface ISimulationInfos
    {
        double startTime { get; }
        double stopTime { get; }
        double logInterval { get; }
        double logInterval2 { get; }
        double? minimalTimeStep { get; }
        double? maximalTimeStep { get; }
        Dictionary<SimulationInfoOption, string> Options { get; }
    }
}
