/*
 * Keeps a typed value for a component from step to step, with an untyped base so callers can
 * initialise, back up, restore and log variables without knowing their type. Each variable
 * registers itself on construction with its SubComponent when one is given, otherwise with its
 * Component. Initialise clears the backups and sets Value from an initial value parsed by
 * SetInitalValueFromString, else from the context's initial value text, else default(T).
 * RememberValue appends Value to a backup list, Reset(index) restores from that list by position,
 * and ForgetValue drops one entry or all of them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace BravoMex.Simulation.Core
{
    /// <summary>
    /// Untyped part of a state variable: a value a component keeps from step to step. Its backups
    /// let the SimulationController roll a component back for iterations and step reductions.
    /// </summary>
    public abstract class StateVariable : IStateVariable
    {
        /// <summary>
        /// Used for FullName; for a sub-owned variable it is taken from the sub-owner, so FullName
        /// carries the component's name, not the sub-owner's.
        /// </summary>
        protected readonly Component component;

        protected StateVariable(Component owner, SubComponent subOwner, string name, SimulationInfo info, ContextType context, LogValueType logValueType)
        {
            Name = name;
            Info = info;
            // A null context falls back to Contexts.Unspecific, so Unit and Initialise can read
            // Context without a null check.
            Context = context ?? Contexts.Unspecific;
            LogValueType = logValueType;
            // The derived constructors pass exactly one non-null owner; if both were null, reading
            // subOwner.component would throw a NullReferenceException.
            component = owner ?? subOwner.component;
            if (subOwner != null) subOwner.StateVariables.Add(this);
            else owner.StateVariablesOfComponent.Add(this);
        }

        public string Name { get; }
        /// <summary>
        /// For a component named A and a variable named B this gives "A.B".
        /// </summary>
        public string FullName => component.Name + "." + Name;
        public SimulationInfo Info { get; }
        public ContextType Context { get; }
        public string Unit => Context.Unit;
        public LogValueType LogValueType { get; }
        public bool LogThis { get; set; }
        public bool Logging => LogThis;
        public abstract string InitialValueString { get; }

        public abstract void Initialise();
        public abstract void SetInitalValueFromString(string textValue);
        public abstract void RememberValue();
        public abstract void ForgetValue();
        public abstract void ForgetValue(int index);
        public abstract void Reset(int index);
        public abstract string Log();
        public virtual string Log3600() { return Log(); }
    }

    public class StateVariable<T> : StateVariable
    {
        private readonly List<T> backups = new List<T>();
        /// <summary>
        /// Meaningful only while initialised is true; Initialise never clears it, so every later
        /// Initialise returns to this value.
        /// </summary>
        private T initialValue;
        private bool initialised;

        public StateVariable(Component owner, string name, SimulationInfo info) : this(owner, name, info, Contexts.Unspecific) { }
        public StateVariable(Component owner, string name, SimulationInfo info, ContextType context) : this(owner, name, info, context, LogValueType.Value) { }
        public StateVariable(Component owner, string name, SimulationInfo info, ContextType context, LogValueType logValueType)
            : base(owner, null, name, info, context, logValueType) { }
        public StateVariable(SubComponent owner, string name, SimulationInfo info) : this(owner, name, info, Contexts.Unspecific) { }
        public StateVariable(SubComponent owner, string name, SimulationInfo info, ContextType context) : this(owner, name, info, context, LogValueType.Value) { }
        public StateVariable(SubComponent owner, string name, SimulationInfo info, ContextType context, LogValueType logValueType)
            : base(null, owner, name, info, context, logValueType) { }

        public T Value { get; set; }

        /// <summary>
        /// Null when no initial value was set; the invariant culture writes decimals with a dot.
        /// </summary>
        public override string InitialValueString => initialised ? Convert.ToString(initialValue, CultureInfo.InvariantCulture) : null;

        /// <summary>
        /// Starts from the initial value given in the plant, else from the context's initial value,
        /// else from default(T).
        /// </summary>
        public override void Initialise()
        {
            backups.Clear();
            // A value set from the plant wins over the context's initial value.
            if (initialised)
            {
                Value = initialValue;
                return;
            }
            Value = default(T);
            // For string variables the context text is not parsed; null or empty context text
            // leaves default(T).
            if (!string.IsNullOrEmpty(Context.InitialValue) && typeof(T) != typeof(string))
            {
                // Only FormatException is swallowed, leaving default(T); any other exception from
                // Parse propagates.
                try { Value = Parameter.Parse<T>(Context.InitialValue); } catch (FormatException) { }
            }
        }

        public override void SetInitalValueFromString(string textValue)
        {
            // Parse runs before the flag is set, so a failing parse leaves the previous initial
            // value in force.
            initialValue = Parameter.Parse<T>(textValue);
            initialised = true;
        }

        /// <summary>
        /// Each call appends, so index 0 is the first value remembered since the last clear or
        /// Initialise.
        /// </summary>
        public override void RememberValue() { backups.Add(Value); }
        public override void ForgetValue() { backups.Clear(); }
        /// <summary>
        /// RemoveAt shifts every later entry down by one, so indices held by callers move.
        /// </summary>
        public override void ForgetValue(int index) { backups.RemoveAt(index); }
        /// <summary>
        /// The backup stays in the list, so the same index can be restored repeatedly.
        /// </summary>
        public override void Reset(int index) { Value = backups[index]; }

        public override string Log()
        {
            // A double 1.5 logs as "1.5" in any culture; a null Value logs as an empty string.
            return Value is IFormattable f ? f.ToString(null, CultureInfo.InvariantCulture) : (Value?.ToString() ?? "");
        }
    }

    /// <summary>
    /// Text state variable for messages; logs the text without the list separator.
    /// </summary>
    public class NoticeStateVariable : StateVariable<string>
    {
        public NoticeStateVariable(Component owner, string name, SimulationInfo info, ContextType context) : base(owner, name, info, context) { }

        /// <summary>
        /// A null text logs as empty; "a;b" logs as "a,b".
        /// </summary>
        public override string Log() { return (Value ?? "").Replace(";", ","); }
    }
}
