/*
 * Component parameters that register themselves with their owner when constructed and are read and
 * written as text in invariant culture. Parameter<T> holds a single value and ParameterArray<T>
 * holds a series joined by ';'. Both convert through the shared Parse and Format helpers, so a
 * value written by ValueString reads back through SetValueFromString.
 */
using System;
using System.Globalization;
using System.Linq;

namespace BravoMex.Simulation.Core
{
    /// <summary>
    /// Untyped part of a parameter: a value fixed before the run, set from text (invariant
    /// culture) by the plant description.
    /// </summary>
    public abstract class Parameter : IParameter
    {
        protected Parameter(Component owner, SubComponent subOwner, string name, ContextType context)
        {
            Name = name;
            Context = context ?? Contexts.Unspecific;
            // A given sub-component takes the parameter; only when it is null does the component's
            // list receive it.
            if (subOwner != null) subOwner.Parameters.Add(this);
            else owner.Parameters.Add(this);
        }

        public string Name { get; }
        public ContextType Context { get; }
        public abstract string ValueString { get; }
        public abstract void SetValueFromString(string textValue);

        /// <summary>Converts one text value; bools also take 0 and 1.</summary>
        protected internal static TV Parse<TV>(string text)
        {
            text = text.Trim();
            // Checked before Convert.ChangeType, which would reject "0" and "1" for bool and
            // accept only "True" or "False".
            if (typeof(TV) == typeof(bool) && (text == "0" || text == "1"))
                return (TV)(object)(text == "1");
            // Enum names match without regard to case, and Enum.Parse also accepts a numeric text
            // such as "2".
            if (typeof(TV).IsEnum)
                return (TV)Enum.Parse(typeof(TV), text, true);
            // The invariant culture makes "1.5" read as one and a half on every machine, whatever
            // its regional decimal separator.
            return (TV)Convert.ChangeType(text, typeof(TV), CultureInfo.InvariantCulture);
        }

        protected static string Format(object value)
        {
            // Numbers are written in invariant culture to match Parse; a null value becomes an
            // empty string.
            return value is IFormattable f ? f.ToString(null, CultureInfo.InvariantCulture) : (value?.ToString() ?? "");
        }
    }

    public class Parameter<T> : Parameter
    {
        public Parameter(Component owner, string name) : this(owner, name, Contexts.Unspecific) { }
        public Parameter(Component owner, string name, ContextType context) : base(owner, null, name, context) { }
        public Parameter(Component owner, string name, ContextType context, T defaultValue) : this(owner, name, context) { Value = defaultValue; }
        public Parameter(Component owner, string name, ContextType context, DataType dataType) : this(owner, name, context) { }
        public Parameter(SubComponent owner, string name, ContextType context) : base(null, owner, name, context) { }
        public Parameter(SubComponent owner, string name, ContextType context, T defaultValue) : this(owner, name, context) { Value = defaultValue; }

        public T Value { get; set; }

        public override string ValueString => Format(Value);

        public override void SetValueFromString(string textValue) { Value = Parse<T>(textValue); }
    }

    /// <summary>
    /// Parameter holding a series (profiles, curves, monthly values). The text form separates the
    /// values by ';'.
    /// </summary>
    public class ParameterArray<T> : Parameter
    {
        public ParameterArray(Component owner, string name) : this(owner, name, Contexts.Unspecific) { }
        public ParameterArray(Component owner, string name, ContextType context) : base(owner, null, name, context) { Value = new T[0]; }
        public ParameterArray(Component owner, string name, ContextType context, T[] defaultValue) : this(owner, name, context) { Value = defaultValue; }
        public ParameterArray(SubComponent owner, string name, ContextType context) : base(null, owner, name, context) { Value = new T[0]; }

        public T[] Value { get; set; }

        public T this[int index]
        {
            get { return Value[index]; }
            set { Value[index] = value; }
        }

        public override string ValueString => string.Join(";", Value.Select(v => Format(v)));

        public override void SetValueFromString(string textValue)
        {
            // Empty pieces are dropped, so "1;;2" gives {1, 2} and empty text gives an empty
            // array; Parse trims each piece, so "1; 2" also works.
            Value = textValue.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(Parse<T>).ToArray();
        }

        /// <summary>
        /// A single value stands for every month: it is spread to twelve.
        /// </summary>
        public void Initialise12MonthArray()
        {
            // Only a one-value series is spread, so "5" becomes twelve 5s. Series of any other
            // length, including empty ones, stay unchanged.
            if (Value.Length == 1)
                Value = Enumerable.Repeat(Value[0], 12).ToArray();
        }
    }
}
