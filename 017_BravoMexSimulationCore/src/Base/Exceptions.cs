using System;
using System.Collections.Generic;

namespace BravoMex.Simulation.Core
{
    public class SimulationException : Exception
    {
        public SimulationException(string message) : base(message) { }
    }

    public class SimulationFrameworkException : Exception
    {
        public SimulationFrameworkException(string message) : base(message) { }
    }

    public class SimulationStateException : SimulationException
    {
        public SimulationStateException(string message) : base(message) { }
    }

    /// <summary>
    /// A problem that lets the simulation go on; thrown only where ExceptionHandling says so.
    /// </summary>
    public class SimulationFrameworkWarning : Exception
    {
        public SimulationFrameworkWarning(string message) : base(message) { }
    }

    /// <summary>
    /// Decides per exception type whether a detected problem is thrown or passed over.
    /// Exceptions are thrown, warnings are not, unless set otherwise.
    /// </summary>
    public static class ExceptionHandling
    {
        private static readonly Dictionary<Type, bool> handling = new Dictionary<Type, bool>
        {
            { typeof(SimulationException), true },
            { typeof(SimulationStateException), true },
            { typeof(SimulationFrameworkException), true },
            { typeof(SimulationFrameworkWarning), false },
        };

        public static bool DoExceptionHandling(Type exceptionType)
        {
            return handling.TryGetValue(exceptionType, out bool throwIt) && throwIt;
        }

        public static bool ThrowsAsException(Type exceptionType) { return DoExceptionHandling(exceptionType); }
    }
}
