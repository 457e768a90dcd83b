using System;
using System.Globalization;

namespace BravoMex.Simulation.Core
{
    /// <summary>
    /// Untyped part of a port. A port belongs to a component (or to a sub-component, whose
    /// component holds it) and hands values over through its connection.
    /// </summary>
    public abstract class Port : IPort
    {
        protected readonly string name;
        protected readonly Component component;
        protected readonly SimulationInfo info;

        protected Port(Component owner, SubComponent subOwner, string name, SimulationInfo info, ContextType context, PortClassification classification)
        {
            this.name = name;
            this.info = info;
            component = owner ?? subOwner.component;
            Context = context ?? Contexts.Unspecific;
            Classification = classification;
            if (subOwner != null) subOwner.Ports.Add(this);
            else owner.PortsOfComponent.Add(this);
        }

        public string Name => name;
        /// <summary>Component name and port name, the column name in the result table.</summary>
        public string FullName => component.Name + "." + name;
        public ContextType Context { get; }
        public PortClassification Classification { get; }
        public bool LogThis { get; set; }
        public bool Logging => LogThis;

        public abstract Connection Connection { get; }
        public bool NewValueAvailable => Connection != null && Connection.NewValueAvailable;

        /// <summary>Returns the port's connection, made on first call.</summary>
        public abstract Connection MakeConnection();
        /// <summary>Joins the port to the connection of another port.</summary>
        public abstract void SetConnection(Connection connection);

        public virtual void Initialise() { }

        /// <summary>Value written to the result table at a log point.</summary>
        public abstract string Log();
        /// <summary>Value written to the coarse result table (LogInterval2).</summary>
        public virtual string Log3600() { return Log(); }

        protected static string Format(object value)
        {
            return value is IFormattable f ? f.ToString(null, CultureInfo.InvariantCulture) : (value?.ToString() ?? "");
        }
    }

    public class Port<T> : Port
    {
        protected Connection<T> connection;
        /// <summary>Value of a port without connection (an output nobody reads).</summary>
        private T ownValue;

        public Port(Component owner, string name, SimulationInfo info, ContextType context, PortClassification classification)
            : base(owner, null, name, info, context, classification) { }
        public Port(Component owner, string name, SimulationInfo info, ContextType context)
            : this(owner, name, info, context, PortClassification.Undefined) { }
        public Port(Component owner, string name, SimulationInfo info, PortClassification classification)
            : this(owner, name, info, null, classification) { }
        public Port(SubComponent owner, string name, SimulationInfo info, ContextType context, PortClassification classification)
            : base(null, owner, name, info, context, classification) { }

        public override Connection Connection => connection;

        public T NewValue
        {
            get { return connection == null ? ownValue : connection.NewValue; }
            set
            {
                if (connection == null) ownValue = value;
                else connection.NewValue = value;
                Written(value);
            }
        }

        public T OldValue => connection == null ? ownValue : connection.OldValue;

        public override Connection MakeConnection()
        {
            if (connection == null) connection = new Connection<T>(FullName, info, Context);
            return connection;
        }

        public override void SetConnection(Connection connection) { this.connection = (Connection<T>)connection; }

        /// <summary>Starting value of an iteration for the ports reading this port.</summary>
        public void SetIterationStartValue(T value)
        {
            if (connection == null) ownValue = value;
            else connection.SetIterationStartValue(value);
        }

        protected virtual void Written(T value) { }

        public override string Log()
        {
            if (connection == null) return Format(ownValue);
            return Format(connection.NewValueAvailable ? connection.NewValue : connection.OldValue);
        }
    }

    /// <summary>
    /// Port of a rate (power, irradiance...): logs the mean of its step values over the log
    /// interval, weighted by step length.
    /// </summary>
    public class AveragePort : Port<double>
    {
        private readonly Accumulator log = new Accumulator();
        private readonly Accumulator log3600 = new Accumulator();

        public AveragePort(Component owner, string name, SimulationInfo info, ContextType context, PortClassification classification)
            : base(owner, name, info, context, classification) { }
        public AveragePort(Component owner, string name, SimulationInfo info, PortClassification classification)
            : base(owner, name, info, classification) { }
        public AveragePort(SubComponent owner, string name, SimulationInfo info, ContextType context, PortClassification classification)
            : base(owner, name, info, context, classification) { }

        protected virtual bool Sums => false;

        protected override void Written(double value)
        {
            log.Write(info, value);
            log3600.Write(info, value);
        }

        public override string Log() { return Format(log.Take(info, Sums)); }
        public override string Log3600() { return Format(log3600.Take(info, Sums)); }

        /// <summary>
        /// Collects the step values of finished steps. A value stays pending while its step may
        /// still be written again (iteration, step reduction) and is booked once time has passed
        /// the end of its step.
        /// </summary>
        private class Accumulator
        {
            private double weighted, plain, seconds, pendingValue, pendingStep, pendingEnd = double.NaN;

            public void Write(SimulationInfo info, double value)
            {
                Book(info);
                pendingValue = value;
                pendingStep = info.StepSize;
                pendingEnd = info.EndOfTimeStep;
            }

            public double Take(SimulationInfo info, bool sums)
            {
                Book(info);
                double result = sums ? plain : (seconds > 0 ? weighted / seconds : 0.0);
                weighted = plain = seconds = 0;
                return result;
            }

            private void Book(SimulationInfo info)
            {
                if (!double.IsNaN(pendingEnd) && pendingEnd <= info.SimulationTime)
                {
                    weighted += pendingValue * pendingStep;
                    plain += pendingValue;
                    seconds += pendingStep;
                    pendingEnd = double.NaN;
                }
            }
        }
    }

    /// <summary>
    /// Port of an amount per step (energy...): logs the sum of its step values over the log
    /// interval.
    /// </summary>
    public class SumPort : AveragePort
    {
        public SumPort(Component owner, string name, SimulationInfo info, ContextType context, PortClassification classification)
            : base(owner, name, info, context, classification) { }
        public SumPort(SubComponent owner, string name, SimulationInfo info, ContextType context, PortClassification classification)
            : base(owner, name, info, context, classification) { }

        protected override bool Sums => true;
    }

    /// <summary>
    /// Output port of a component that iterates: its start value is handed to the readers before
    /// the other components run again.
    /// </summary>
    public class IterationPort : Port<double>, IIterationPort
    {
        public IterationPort(Component owner, string name, SimulationInfo info, ContextType context, PortClassification classification)
            : base(owner, name, info, context, classification)
        {
            owner.IterationPorts.Add(this);
        }

        public void PrepareConnectionForIteration()
        {
            connection?.PrepareForNextIteration();
        }
    }
}
