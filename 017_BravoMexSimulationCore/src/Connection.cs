using System;
using System.Globalization;

namespace BravoMex.Simulation.Core;

public class Connection<T> : Connection
{
	protected T newValue;
	protected T oldValue;
	protected T initialValue;

	public Connection(string name, SimulationInfo info, ContextType contextType) : base(name, info)
	{
		this.contextType = contextType;
		dataType = typeof(T);
	}

	/// <summary>
	/// The last (old) value of this connection. Valid during the whole time step independent of
	/// whether one or several iterations are required.
	/// </summary>
	public T OldValue { get { return oldValue; } }

	/// <summary>
	/// The new value of this connection. Its validity starts at the end of the time step.
	/// </summary>
	public T NewValue
	{
		get
		{
			if (!NewValueAvailable && !iterationValueAvailable)
				throw new SimulationException("Connection ‘" + Name + "‘ does not have a new value yet.");
			return newValue;
		}
		set
		{
			// A second write within the same time step throws, except in the step that ends at
			// StopTime.
			if (NewValueAvailable && validUntil.Equals(Info.EndOfTimeStep) && !Info.EndOfTimeStep.Equals(Info.StopTime))
				throw new SimulationException("Duplicate set of connection ‘" + Name + "‘.");
			newValue = value;
			// Marks the value as valid up to the end of the current step, which is also what makes
			// a later write in that step count as a duplicate.
			validUntil = Info.EndOfTimeStep;
			iterationValueAvailable = false;
		}
	}

	/// <summary>
	/// Called by its output port at the beginning of a new time step.
	/// </summary>
	public override void PrepareForNextStep() { oldValue = newValue; }

	/// <summary>
	/// Reset the value of this connection to its last valid one.
	/// </summary>
	protected internal override void Reset()
	{
		// Only a value not yet valid for the whole current step is rolled back; a value already
		// written for this step is kept.
		if (validUntil < Info.EndOfTimeStep)
			newValue = oldValue;
	}

	/// <summary>
	/// Set this connection to its initial value: if not assigned otherwise, initialise to 0.
	/// </summary>
	public override void Initialise()
	{
		// An explicitly set initial value wins over the context default; arrays of double never
		// take the context default and are left unchanged here.
		if (initalised)
		{
			oldValue = initialValue;
			newValue = oldValue;
		} else if ((contextType.InitialValue != "") && (typeof(T) != typeof(double[])))
		{
			try
			{
				// A default that cannot be converted to T is ignored, and old and new value keep
				// what they held before.
				oldValue = (T)Convert.ChangeType(contextType.InitialValue, typeof(T), CultureInfo.InvariantCulture);
				newValue = oldValue;
			} catch (Exception)
			{
			}
		} else
		{
			oldValue = default(T);
			newValue = oldValue;
		}
		validUntil = Info.SimulationTime;
	}

	/// <summary>
	/// Sets the initial value.
	/// </summary>
	protected internal override void SetInitalValueFromString(string textValue)
	{
		initalised = true;
		// An empty text still marks the connection as initialised, so Initialise then uses
		// default(T) rather than the context default.
		if (textValue.Equals(string.Empty)) return;
		try
		{
			initialValue = (T)Convert.ChangeType(textValue, typeof(T), CultureInfo.InvariantCulture);
		} catch (InvalidCastException)
		{
		};
	}

	/// <summary>
	/// Returns the initial value as a string.
	/// </summary>
	protected internal override string InitalValueAsString()
	{
		if (initalised)
		{
			return (string)Convert.ChangeType(initialValue, typeof(string), CultureInfo.InvariantCulture);
		} else if (contextType.InitialValue != "")
		{
			return contextType.InitialValue;
		}
		try
		{
			// Null-conditional so that a reference type with a null default gives an empty string
			// instead of throwing.
			return (default(T)?.ToString().ToLower()) ?? "";
		} catch (Exception)
		{
			return "";
		}
	}

	/// <summary>
	/// Using this connection as a start point for an iteration step.
	/// </summary>
	public void SetAsIterationStartPoint()
	{
		iterationValueAvailable = true;
	}

	/// <summary>
	/// To be called between two iteration steps for connections, ports and components.
	/// </summary>
	public void PrepareForNextIteration()
	{
		// Moves the validity back by one step, so the value counts as not yet set and may be
		// written again in the next iteration.
		validUntil -= Info.StepSize;
		iterationValueAvailable = true;
	}

	/// <summary>
	/// Set the iteration start value.
	/// </summary>
	public void SetIterationStartValue(T sValue)
	{
		newValue = sValue;
	}
}
