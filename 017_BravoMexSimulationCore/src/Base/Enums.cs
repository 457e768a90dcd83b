namespace BravoMex.Simulation.Core
{
    /// <summary>
    /// Answer of a component to one call of SimulateTimeStep; the SimulationController acts on it.
    /// </summary>
    public enum SimulationStatus
    {
        Undefined,
        Success,
        Step,
        Waiting,
        RequestIteration,
        RequestTimeStepReduction,
        RequestTimeStepReductionInStep,
        EndIterationProcessAndStep,
        EndIterationProcessAndSuccess,
        StopSimulation
    }

    public enum PortClassification
    {
        Undefined,
        Input,
        Output
    }

    /// <summary>
    /// How a value is written to the log: its value at the log time, or summed over the log interval.
    /// </summary>
    public enum LogValueType
    {
        Value,
        Average,
        Sum
    }

    /// <summary>
    /// Declared data type of a parameter's text. A class rather than an enum, so that a literal 0
    /// given as default value of a Parameter&lt;double&gt; is not taken for a data type.
    /// </summary>
    public sealed class DataType
    {
        public static readonly DataType Undefined = new DataType();

        private DataType() { }
    }

    public enum SimulationInfoOption
    {
        LOG_ALL_TIMES,
        LOG_ALL_FIELDS,
        LOG_TO_DISC
    }

    /// <summary>
    /// Charge and discharge modes of the charge controllers.
    /// </summary>
    public enum ModusLaderegelung
    {
        Float,
        Boost,
        BoostAusschalten,
        Full,
        FullAusschalten,
        Equal,
        EntladenNormal,
        EntladenZehrung,
        ECarPV_Boost,
        ECarNetz_Boost
    }

    public delegate void SimStepDelegate();
}

namespace BravoMex.Simulation.Core.Exceptions { }
namespace BravoMex.Simulation.Core.Inputs { }
namespace BravoMex.Simulation.Core.Interfaces { }
namespace BravoMex.Simulation.Core.Outputs { }
namespace BravoMex.Simulation.Core.Ports { }
namespace BravoMex.Simulation.Core.Structure { }
namespace BravoMex.Infrastructure { }
namespace BravoMex.Infrastructure.Shared { }
namespace BravoMex.Datatypes { }
namespace Latino { }
