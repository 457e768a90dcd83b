namespace BravoMex.Simulation.Core
{
	/// <summary>
	/// This Component returns at each time step the average fraction of a annual total at a user specified profile.
	///
	/// It is designed to generate the utilization fraction for annual loads from abstract or demand profiles.
	/// It's counterpart is the Profile Component
	/// </summary>
	public class AnnualProfile : Component
	{
		public ParameterArray<int> TimeSeries;
		public ParameterArray<double> Profile;

		/// <summary>
		/// Ratio between the total annual area of the profile at the current time step and the area of the hole profile within the selected interval.
		/// Used, for example, to describe the utilization of a total demand at one time step with that Fraction. For example: a day has 22% of on a electric heating load. This information can be used in a Real component to multiply the component value of the connected demand
		/// The <see cref="Context"/> of this Port aligns automatically with the Context of the connected Port
		/// </summary>
		public Port<double> Fraction;

		/// <summary>
		/// Function stores the abstract profile shape.
		/// </summary>
		private PiecewiseConstantFunction annualProfileFunction;

		/// <summary>
		/// Storage for total area (integral) of the profile 
		/// </summary>
		private double yearlySum;

		public AnnualProfile(string name, SimulationInfo info) : base(name, info)
		{
			TimeSeries = new ParameterArray<int>(this, "Time series");
			Profile = new ParameterArray<double>(this, "Profile");
			Fraction = new Port<double>(this, "Profile fraction", info, Contexts.Current, PortClassification.Output);
		}

		/// <summary>
		/// Calculates the total area (integral) of the profile
		/// </summary>
		public override void Initialise()
		{
			base.Initialise();

			annualProfileFunction = new PiecewiseConstantFunction("Profile with positive values only", TimeSeries.Value.Length);
			annualProfileFunction.SetAbscissa(TimeSeries.Value);
			annualProfileFunction.SetOrdinate(Profile.Value);

			// 8760 * 3600 is one 365-day year in seconds, matching the wrap range used in
			// SimulateTimeStep.
			yearlySum = annualProfileFunction.GetIntegral(0, 8760 * 3600);
		}

		public override SimulationStatus SimulateTimeStep(ref double? requestedStepSize, ref double? requestedNextStepSize)
		{
			SimulationStatus retValue = SimulationStatus.Success;
			int currentTime = (int)info.SimulationTime;

			//reduce the integration time to the range [0, 3600 * 24 * 365[
			while (currentTime < 0)
			{
				currentTime += 3600 * 24 * 365;
			}

			while (currentTime >= 3600 * 24 * 365)
			{
				currentTime -= 3600 * 24 * 365;
			}

			// A step that starts near the year end is not wrapped, so its interval can reach past
			// 31 536 000.
			int endTime = (int)(currentTime + info.StepSize);

			double integral = annualProfileFunction.GetIntegral(currentTime, endTime);
			// Zero when the profile integral over the year is zero gives NaN or infinity here.
			Fraction.NewValue = integral / yearlySum;

			return retValue;
		}
	}
}
