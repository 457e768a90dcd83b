namespace BravoMex.Simulation.Core
{
	/// <summary>
	/// This Component returns at each time step the average fraction of a daily total at a user specified profile.
	///
	/// It is designed to generate the utilization fraction for daily loads from abstract or demand profiles.
	/// It's counterpart is the Profile Component
	/// </summary>
	public class DailyProfile : Component
	{
		/// <summary>
		/// Time series of the abstract profile
		/// </summary>
		public ParameterArray<int> TimeSeries;

		/// <summary>
		/// Abstract profile accompanying the <see cref="TimeSeries"/>
		/// </summary>
		public ParameterArray<double> Profile;

		/// <summary>
		/// If connected, this value is multiplied with <see cref="Fraction"/> and delivered through <see cref="Demand"/>
		/// </summary>
		public Parameter<double> DailyDemand;

		/// <summary>
		/// Ratio between the total daily area of the profile at the current time step and the area of the hole profile within the selected interval.
		/// Used, for example, to describe the utilization of a total demand at one time step with that Fraction. For example: a day has 22% of on a electric heating load. This information can be used in a Real component to multiply the component value of the connected demand
		/// The <see cref="Context"/> of this Port aligns automatically with the Context of the connected Port
		/// </summary>
		public Port<double> Fraction;

		/// <summary>
		/// Ratio between the total daily area of the profile at the current time step and the area of the hole profile within the selected interval.
		/// The <see cref="Context"/> of this Port aligns automatically with the Context of the connected Port
		/// </summary>
		public Port<double> FractionPerSecond;


		/// <summary>
		/// This port transmits the <see cref="Fraction"/> multiplied by the <see cref="DailyDemand"/>
		/// </summary>
		public AveragePort Demand;

		/// <summary>
		/// Function stores the abstract profile shape.
		/// </summary>
		private PiecewiseConstantFunction dailyFunction;

		/// <summary>
		/// Storage for total area (integral) of the profile 
		/// </summary>
		private double dailySum;

		/// <summary>
		/// Creates a new Instance of the Component
		/// </summary>
		/// <param name="name">Name of the Component within it's <see cref="SimulationInfo"/></param>
		/// <param name="info"></param>
		public DailyProfile(string name, SimulationInfo info) : base(name, info)
		{
			TimeSeries = new ParameterArray<int>(this, "Dailyze Zeitreihe", Contexts.Time);
			Profile = new ParameterArray<double>(this, "Dailyprofil");
			DailyDemand = new Parameter<double>(this, "Towieviele wirds");
			Fraction = new Port<double>(this, "tmp output", info, Contexts.Factor0To1, PortClassification.Output);
			FractionPerSecond = new Port<double>(this, "tmp2 output", info, Contexts.Factor0To1, PortClassification.Output);
			Demand = new AveragePort(this, "Demand output", info, Contexts.Current, PortClassification.Output);
		}

		/// <summary>
		/// Calculates the total area (integral) of the profile within 24h
		/// </summary>
		public override void Initialise()
		{
			base.Initialise();

			dailyFunction = new PiecewiseConstantFunction("tmp integral fraction", TimeSeries.Value.Length);
			dailyFunction.SetAbscissa(TimeSeries.Value);
			dailyFunction.SetOrdinate(Profile.Value);

			// Daily reference area over 86 400 s; Fraction is the share of the step integral in
			// this total.
			dailySum = dailyFunction.GetIntegral(0, 3600 * 24);
		}
		public override SimulationStatus SimulateTimeStep(ref double? requestedStepSize, ref double? requestedNextStepSize)
		{
			SimulationStatus retValue = SimulationStatus.Success;
			int simZeit = (int)info.SimulationTime;

			// Folds the time into one day, e.g. 90 000 s becomes 3600 s, so the profile repeats
			// daily.
			while (simZeit < 0)
			{
				simZeit += 3600 * 24;
			}


			while(simZeit >= 3600 * 24)
			{
				simZeit -= 3600 * 24;
			}

			int endTime = (int)(simZeit + info.StepSize);

			double integral = dailyFunction.GetIntegral(simZeit, endTime);

			Fraction.NewValue = integral / dailySum;
			// Dividing by the step length gives the share per second, e.g. a 0.05 fraction over a
			// 900 s step gives about 5.6e-5.
			FractionPerSecond.NewValue = integral / dailySum / info.StepSize;
			// Demand is the daily demand scaled by this step's share, so summing over a full day
			// returns DailyDemand.
			Demand.NewValue = integral / dailySum * DailyDemand.Value;
			return retValue;
		}
	}
}
