#region Using Directives
using System;
using BravoMex.Simulation.Core;
#endregion

namespace BravoMex.Simulation.Core.Core
{
    /// <summary>
    /// A steppable element generating a time series of data.
    /// </summary>
    public class AdaptiveParameterArray : Component
    {
        #region Fields

        public ParameterArray<double> ArrayParameters;

        /// <summary>
        /// Output value.
        /// </summary>
        public Port<double> OutValue;
        bool ConversionToQuarterHours = false;
	#endregion

	private int currentIndex = 0;
	
	#region Constructors

	public AdaptiveParameterArray(string name, SimulationInfo info) : base(name, info)
        {
            ArrayParameters = new ParameterArray<double>(this, "Array Parameters", Contexts.Unspecific);
            OutValue = new Port<double>(this, "out", info, Contexts.Unspecific, PortClassification.Output);
        }

        #endregion


        public override void Initialise()
        {
            base.Initialise();

            // Conversion is chosen once at initialisation, and only when the step size is exactly
            // 60.
            if (info.StepSize == 60.0)
                ConversionToQuarterHours = true;
        }

        #region Methods
        /// <summary>
        /// Outputs the next value of the parameter array.
        /// </summary>
        /// <param name="requestedStepSize">Step size requested by this element.</param>
        /// <param name="requestedNextStepSize">Step size requested by this element for the next evaluation.</param>
        /// <returns>SimulationStatus</returns>
        public override SimulationStatus SimulateTimeStep(ref double? requestedStepSize, ref double? requestedNextStepSize)
        {
            if (ConversionToQuarterHours)
                OutValue.NewValue = ArrayParameters.Value[currentIndex] / 60;
            else
                OutValue.NewValue = ArrayParameters.Value[currentIndex];

            // With conversion the index moves on only after a step that ends on a full hour of
            // simulation time; otherwise it moves on every step.
            if (ConversionToQuarterHours && info.EndOfTimeStep % 3600 == 0)
                currentIndex++;
            else if (!ConversionToQuarterHours)
                currentIndex++;

            // Wraps to the start after the last element, so the series repeats; an empty array
            // fails at the first read.
            if (currentIndex == ArrayParameters.Value.Length)
                currentIndex = 0;

			return SimulationStatus.Success;
        }

        #endregion
    }
}
