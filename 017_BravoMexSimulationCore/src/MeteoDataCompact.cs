/*
 * Serves temperature and irradiance from equally spaced arrays that each cover one 365-day year,
 * without time stamps. Initialise derives each array's sample spacing. SimulateTimeStep limits
 * steps to the finer of the two spacings, wraps the time into the year, and reads the sample that
 * contains it.
 */
using System;

namespace BravoMex.Simulation.Core
{
	public class MeteoDataCompact : Component
	{
		public ParameterArray<double> temperatur;
		public ParameterArray<double> einstrahlung;
		public StateVariable<int> aktuellerIndex;
		public AveragePort temperaturOut;
		public AveragePort einstrahlungOut;
		public SumPort strahlungsEnergieBruttoOut;

		private int temperatur_ZeitintervallSekunden;
		private int einstrahlung_ZeitintervallSekunden;
		private int minZeitintervallSekunden;

		public MeteoDataCompact(string name, SimulationInfo info) : base(name, info)
		{
			temperatur = new ParameterArray<double>(this, "Temperatur", Contexts.Temperature);
			einstrahlung = new ParameterArray<double>(this, "Einstrahlung", Contexts.Radiation);
			aktuellerIndex = new StateVariable<int>(this, GlobalStrings.MeteoIndex, info);
			temperaturOut = new AveragePort(this, GlobalStrings.TemperaturOut, info, Contexts.Temperature, PortClassification.Output);
			einstrahlungOut = new AveragePort(this, GlobalStrings.EinstrahlungOut, info, Contexts.Radiation, PortClassification.Output);
			strahlungsEnergieBruttoOut = new SumPort(this, GlobalStrings.StrahlungsenergieBrutto, info, Contexts.RadiationEnergy, PortClassification.Output);
		}

		public override void Initialise()
		{
			base.Initialise();
			// The spacing is one year divided by the array length using integer division, so 8760
			// values give 3600 seconds; an empty array throws DivideByZeroException.
			temperatur_ZeitintervallSekunden = 31536000 / temperatur.Value.Length;
			einstrahlung_ZeitintervallSekunden = 31536000 / einstrahlung.Value.Length;
			minZeitintervallSekunden = Math.Min(einstrahlung_ZeitintervallSekunden, temperatur_ZeitintervallSekunden);

			aktuellerIndex.Value = (int)info.StartTime / 60;
		}

		public override SimulationStatus SimulateTimeStep(ref double? requestedStepSize, ref double? requestedNextStepSize)
		{
			// A step wider than the finer spacing is refused and resized to that spacing; for
			// negative time the step is accepted as it is.
			if (info.StepSize > minZeitintervallSekunden && info.SimulationTime >= 0)
			{
				requestedStepSize = (double)minZeitintervallSekunden;
				return SimulationStatus.RequestTimeStepReduction;
			}

			int secondsrun = (int)info.SimulationTime;
			// Times are wrapped into one year; negative times are shifted by one year after wrapping.
			secondsrun %= 31536000;
			// The C# remainder keeps the sign, so −100 stays −100 after the modulo and is then
			// shifted to 31535900.
			if (secondsrun < 0)     // für Simulationen mit nicht progressiver Zeit
				secondsrun += 31536000;

			int indexTemperatur = secondsrun / temperatur_ZeitintervallSekunden;
			int indexEinstrahlung = secondsrun / einstrahlung_ZeitintervallSekunden;

			double temp = temperatur.Value[indexTemperatur];
			double irrad = einstrahlung.Value[indexEinstrahlung];

			// immer gleiche Einstrahlungsenergie ablegen
			einstrahlungOut.NewValue = irrad;
			// Both values are the sample at the start of the step, not an average over the step.
			temperaturOut.NewValue = temp;

			// Strahlungsenergie (Brutto) im StepSize ablegen
			strahlungsEnergieBruttoOut.NewValue = irrad * info.StepSize;
			return SimulationStatus.Success;
		}
	}
}
