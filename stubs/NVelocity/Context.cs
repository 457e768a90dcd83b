// Replacement for NVelocity's context and event types (NVelocity.VelocityContext,
// NVelocity.App.Events.EventCartridge and its event arguments) as 013's TemplateEngine uses
// them. Own code, called members only.
using System;
using System.Collections.Generic;
using NVelocity.App.Events;

namespace NVelocity
{
    /// <summary>The names a template can reach, and the event handlers attached for its merge.</summary>
    public class VelocityContext
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public EventCartridge EventCartridge { get; private set; }

        /// <summary>
        /// A null key throws ArgumentNullException from the dictionary here, unlike Velocity's
        /// context, which ignores a null key and returns null.
        /// </summary>
        public object Put(string key, object value)
        {
            values.TryGetValue(key, out object old);
            values[key] = value;
            return old;
        }

        public object Get(string key) => values.TryGetValue(key, out object value) ? value : null;

        public bool ContainsKey(string key) => values.ContainsKey(key);

        public void Remove(string key) => values.Remove(key);

        public EventCartridge AttachEventCartridge(EventCartridge cartridge)
        {
            EventCartridge old = EventCartridge;
            EventCartridge = cartridge;
            return old;
        }
    }
}

namespace NVelocity.App.Events
{
    public delegate void NullSetEventHandler(object sender, NullSetEventArgs e);

    public class EventCartridge
    {
        public event EventHandler<ReferenceInsertionEventArgs> ReferenceInsertion;
        public event EventHandler<MethodExceptionEventArgs> MethodExceptionEvent;
        public event NullSetEventHandler NullSet;

        /// <summary>The value to write for a reference; handlers may replace it.</summary>
        internal object OnReferenceInsertion(string rootString, object value)
        {
            if (ReferenceInsertion == null)
                return value;
            var args = new ReferenceInsertionEventArgs(rootString, value);
            ReferenceInsertion(this, args);
            return args.NewValue;
        }

        /// <summary>True when a handler took the method's exception (the reference then renders as
        /// the handlers' ValueToRender); false when no handler is attached.</summary>
        internal bool OnMethodException(Type type, string methodName, Exception exception, out object valueToRender)
        {
            valueToRender = null;
            if (MethodExceptionEvent == null)
                return false;
            var args = new MethodExceptionEventArgs(type, methodName, exception);
            MethodExceptionEvent(this, args);
            valueToRender = args.ValueToRender;
            return true;
        }

        internal bool OnNullSet(string lhs, string rhs)
        {
            var args = new NullSetEventArgs(lhs, rhs);
            NullSet?.Invoke(this, args);
            return args.ShouldLog;
        }
    }

    public class ReferenceInsertionEventArgs : EventArgs
    {
        public ReferenceInsertionEventArgs(string rootString, object value)
        {
            RootString = rootString;
            OriginalValue = NewValue = value;
        }

        public string RootString { get; }
        public object OriginalValue { get; }
        public object NewValue { get; set; }
    }

    public class MethodExceptionEventArgs : EventArgs
    {
        public MethodExceptionEventArgs(Type type, string methodName, Exception exception)
        {
            TargetClass = type;
            MethodName = methodName;
            ExceptionThrown = exception;
        }

        public Type TargetClass { get; }
        public string MethodName { get; }
        public Exception ExceptionThrown { get; }
        public object ValueToRender { get; set; }
    }

    public class NullSetEventArgs : EventArgs
    {
        public NullSetEventArgs(string lhs, string rhs)
        {
            LeftHandSide = lhs;
            RightHandSide = rhs;
        }

        public string LeftHandSide { get; }
        public string RightHandSide { get; }
        public bool ShouldLog { get; set; } = true;
    }
}
