/*
 * Supplies temperature and irradiance for each step by integrating a piecewise constant function
 * over the step interval. Initialise builds the function once from the time, temperature and
 * irradiance arrays. SimulateTimeStep wraps the current time into one year, then writes step
 * averages and the irradiance integral, and stores the function's lower index in the state
 * variable.
 */
using System;

namespace BravoMex.Simulation.Core
{
	public class MeteoData : Component
	{
		public ParameterArray<int> ZeitReihe;
		public ParameterArray<double> temperatur;
		public ParameterArray<double> einstrahlung;
		public StateVariable<int> aktuellerIndex;
		public AveragePort temperaturOut;
		public AveragePort einstrahlungOut;
		public SumPort strahlungsEnergieBruttoOut;

		private PiecewiseConstantFunction meteoDaten;

		public MeteoData(string name, SimulationInfo info) : base(name, info)
		{
			ZeitReihe = new ParameterArray<int>(this, "Zeitreihe", Contexts.Time);
			temperatur = new ParameterArray<double>(this, "Temperatur", Contexts.Temperature);
			einstrahlung = new ParameterArray<double>(this, "Einstrahlung", Contexts.Radiation);
			aktuellerIndex = new StateVariable<int>(this, GlobalStrings.AktuellerIndex, info);
			temperaturOut = new AveragePort(this, GlobalStrings.TemperaturOut, info, Contexts.Temperature, PortClassification.Output);
			einstrahlungOut = new AveragePort(this, GlobalStrings.EinstrahlungOut, info, Contexts.Radiation, PortClassification.Output);
			strahlungsEnergieBruttoOut = new SumPort(this, GlobalStrings.StrahlungsenergieBrutto, info, Contexts.RadiationEnergy, PortClassification.Output);
		}

		public override void Initialise()
		{
			base.Initialise();
			// The time points form the abscissa, and both value arrays become ordinates of the
			// same function.
			meteoDaten = new PiecewiseConstantFunction("", ZeitReihe.Value.Length);
			meteoDaten.SetAbscissa(ZeitReihe.Value);
			meteoDaten.SetOrdinates(temperatur.Value, einstrahlung.Value);
		}

		public override SimulationStatus SimulateTimeStep(ref double? requestedStepSize, ref double? requestedNextStepSize)
		{
			double temp = 0;
			double irrad = 0;
			int lower;
			int upper;

			// immer gleiche Einstrahlungsenergie ablegen
			lower = (int)info.SimulationTime;
			// Shifts the time into 0 to 31535999 seconds of a 365-day year; for example, −100
			// becomes 31535900 and 31536100 becomes 100.
			while (lower < 0)		// für Simulationen mit nicht progressiver Zeit
				lower = lower + 31536000;
			while (lower >= 31536000)		// für Simulationen mit nicht progressiver Zeit
				lower = lower - 31536000;
			// upper is not wrapped, so a step that crosses the year end integrates past 31536000.
			upper = (int)(lower + info.StepSize);
			// Each integral divided by StepSize gives the step mean, while the raw irradiance
			// integral is the step energy.
			meteoDaten.GetIntegrals(lower, upper, ref temp, ref irrad);
			einstrahlungOut.NewValue = irrad / info.StepSize;
			temperaturOut.NewValue = temp / info.StepSize;

			// Strahlungsenergie (Brutto) im StepSize ablegen
			strahlungsEnergieBruttoOut.NewValue = irrad;

			// Index auf letztes/aktuelle Wertepaar ablegen, wird an Interpolator bzw. Definitionsgrenzen-Logik von MeteoInterpolator übergeben
			aktuellerIndex.Value = meteoDaten.IdxLow;
			return SimulationStatus.Success;
		}
	}
}
