using System.Collections.Generic;
using System.Linq;

namespace BravoMex.Simulation.Core
{
	/// <summary>
	/// This component, switches between on and off. 
	/// The switching times can be specified in a repeating pattern cycle.
	/// </summary>
	public class AvailabilityController : Component
	{
		/// <summary>
		/// These values specify the times in seconds when the components is switching between its modes;
		/// The value for each time must be uniqe and the transition from the last value to the first value with needs <see cref="ItemierungszeitSekunden"/>
		/// Expample
		/// Zeit = [0, 3600], OnOff=[false, true]; in first hour of the pattern the component will be off and in the second hour it will be turned on. The last transition from hour 2 to hour 0 will need <see cref="ItemierungszeitSekunden"/> seconds.
		/// </summary>

		public ParameterArray<double> Zeit;

		/// <summary>
		/// On Off Information of the state at the <see cref="Zeit"/>-times 
		/// </summary>
		public ParameterArray<bool> OnOff;

		/// <summary>
		/// Controlsignal specifying the on and off state at the current time in regards of the pattern and the simulation time 
		/// </summary>
		public Port<bool> OutOnOff;

		/// <summary>
		/// Specifies the time in the future when the next state change will occur
		/// </summary>
		public Port<double> OutOnOffNextSwitch;

		Dictionary<double, bool> zeitIstDaten;
		private double ItemierungszeitSekunden = 3600;

		public AvailabilityController(string name, SimulationInfo info) : base(name, info)
		{
			Zeit = new ParameterArray<double>(this, "Zeit", Contexts.Time);
			OnOff = new ParameterArray<bool>(this, "OnOff", Contexts.YesNo);

			OutOnOff = new Port<bool>(this, "Ausgang OnOff", info, PortClassification.Output);
			OutOnOffNextSwitch = new Port<double>(this, "AusgangOnOff Nächster Schalten", info, PortClassification.Output);
		}

		public override void Initialise()
		{
			base.Initialise();

			zeitIstDaten = new Dictionary<double, bool>();
			for(int i = 0; i < Zeit.Value.Length; i++)
			{
				// Add throws on duplicate times; the order of Zeit is assumed to be ascending by
				// the lookups below.
				zeitIstDaten.Add(Zeit.Value[i], OnOff.Value[i]);
			}

			//Itemierungszeit zwischen den Schaltzeiten bestimmen
			ItemierungszeitSekunden = (Zeit.Value.Last() - Zeit.Value.First()) / (Zeit.Value.Length - 1);

		}

		public override SimulationStatus SimulateTimeStep(ref double? requestedStepSize, ref double? requestedNextStepSize)
		{
			double zeitimPatternZyklus = info.SimulationTime;
			double integerMultipletimeSteps = 0;
			bool isOn = false;


			if(zeitimPatternZyklus < Zeit.Value[0])
			{
				isOn = OnOff.Value[0];
			}

			if(zeitimPatternZyklus >= Zeit.Value.Last())
			{
				// Wraps into the cycle [0, last + gap); integerMultipletimeSteps holds the start
				// of the current cycle so the next switch is given in absolute time.
				zeitimPatternZyklus = zeitimPatternZyklus % (Zeit.Value.Last() + ItemierungszeitSekunden);
				integerMultipletimeSteps = (info.SimulationTime - zeitimPatternZyklus);
			}

			int lastControlSignalTimeIndex = 0;

			bool foundLastTimeStep = false;

			for(int i = 1; i < zeitIstDaten.Count; i++)
			{
				if(zeitimPatternZyklus < zeitIstDaten.Keys.ElementAt(i))
				{
					lastControlSignalTimeIndex = i - 1;
					isOn = zeitIstDaten[zeitIstDaten.Keys.ElementAt(lastControlSignalTimeIndex)];
					foundLastTimeStep = true;
					break;
				}
			}

			if(!foundLastTimeStep)
			{
				//wenn nichts gefunden wurde nimm den letzten Wert!
				lastControlSignalTimeIndex = zeitIstDaten.Count - 1;
				isOn = zeitIstDaten[zeitIstDaten.Keys.ElementAt(lastControlSignalTimeIndex)];
			}

			bool suche = !isOn; //nächstes OnOff erwünschter Wert
			bool hasNextSwitch = false;

			//Jetzt neuen Schaltzeitpunkt suchen
			//alle Zeitpunkte durchgehen
			for(int j = lastControlSignalTimeIndex; j < zeitIstDaten.Count; j++)
			{
				if(zeitIstDaten[zeitIstDaten.Keys.ElementAt(j)] == suche)
				{
					OutOnOffNextSwitch.NewValue = zeitIstDaten.Keys.ElementAt(j) + integerMultipletimeSteps;
					hasNextSwitch = true;
					break;
				}
			}
			if(!hasNextSwitch)
			{
				for(int j = 0; j < lastControlSignalTimeIndex; j++)
				{
					if(zeitIstDaten[zeitIstDaten.Keys.ElementAt(j)] == suche)
					{
						OutOnOffNextSwitch.NewValue = zeitIstDaten.Keys.ElementAt(j) + integerMultipletimeSteps + Zeit.Value.Last() + ItemierungszeitSekunden;
						break;
					}
				}
			}


			OutOnOff.NewValue = isOn;
			return SimulationStatus.Success;
		}
	}
}
