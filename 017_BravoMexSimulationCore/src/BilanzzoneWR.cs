/*
 * Computes one inverter balance zone's energy balance for each time step. The constructor creates
 * input ports and summed state variables. Bilanzieren then turns the latest port values into
 * energies by multiplying them by StepSize and the inverter count. Losses are stored as negative
 * energies and summed with the PV input and the two DC-coupling flows into the AC energy. That AC
 * energy is then split into a fed-in part and a drawn part. GesamtPVEnergie must be set before
 * Bilanzieren runs, and AllPortsAvailable should be true for the ports it reads without a guard.
 */
using System.Collections.Generic;

namespace BravoMex.Simulation.Core;

public class BilanzzoneWR : SubComponent
{
	public Parameter<string> ID;

	public SumPort EWRInput;
	public SumPort EWROutput;
	public Port<double> EetaAnpassungVerlust;
	public Port<double> EkabelACVerlust;
	public Port<int> AnzahlWR;

	public Port<double> EDcKopplungPvInBatt;
	public Port<double> EDcKopplungBattZuLast;

	/// <summary>
	/// Each state variable holds one step's signed energy and is created with LogValueType.Sum.
	/// </summary>
	public StateVariable<double> WREingangsEnergie;
	public StateVariable<double> WRDcKopplungZwischenkreisPVinBatt;
	public StateVariable<double> WRDcKopplungZwischenkreisBattZuLast;
	public StateVariable<double> WRVerlustAbweichungUVonUnenn;
	public StateVariable<double> WRVerlustDCACWandlung;
	public StateVariable<double> WRVerlustEigenverbrauch;
	public StateVariable<double> WRVerlustACVerkabelung;
	public StateVariable<double> WRAcEnergie;
	public StateVariable<double> WREingespeisteEnergie;
	public StateVariable<double> WRBezogeneEnergie;

	/// <summary>
	/// Copied as-is into WREingangsEnergie without multiplying by StepSize or AnzahlWR, so it must
	/// already be the zone's total energy for the step.
	/// </summary>
	public double GesamtPVEnergie;
	/// <summary>
	/// Starts as an empty list and is not read by Bilanzieren.
	/// </summary>
	public List<int> IndicesOfBilanzZonePV = new List<int>();

	public BilanzzoneWR(Component parent, string name) : base(parent, name)
	{
		// Adds EnergieBilanz to an inherited list of component types.
		TypesOfComponentThatUseThisClass.Add(typeof(EnergieBilanz));

		ID = new Parameter<string>(this, "ID", Contexts.IndikatorString);

		EWRInput = new SumPort(this, name + ".EWRInput", parent.Info, Contexts.Power, PortClassification.Input);
		// Classified as Input like the other ports; Bilanzieren only reads it.
		EWROutput = new SumPort(this, name + ".EWROutput", parent.Info, Contexts.Power, PortClassification.Input);
		EetaAnpassungVerlust = new Port<double>(this, name + ".EetaAnpassungVerlust", parent.Info, Contexts.Power, PortClassification.Input);
		EkabelACVerlust = new Port<double>(this, name + ".EkabelACVerlust", parent.Info, Contexts.Power, PortClassification.Input);
		AnzahlWR = new Port<int>(this, name + ".AnzahlWR", parent.Info, Contexts.NumberOf, PortClassification.Input);

		EDcKopplungPvInBatt = new Port<double>(this, name + ".EDcKopplungPvInBatt", parent.Info, Contexts.Power, PortClassification.Input);
		EDcKopplungBattZuLast = new Port<double>(this, name + ".EDcKopplungBattZuLast", parent.Info, Contexts.Power, PortClassification.Input);

		WREingangsEnergie = new StateVariable<double>(this, name + ".WREingangsEnergie", parent.Info, Contexts.Energy, LogValueType.Sum);
		WRDcKopplungZwischenkreisPVinBatt = new StateVariable<double>(this, name + ".WRDcKopplungZwischenkreisPVinBatt", parent.Info, Contexts.Energy, LogValueType.Sum);
		WRDcKopplungZwischenkreisBattZuLast = new StateVariable<double>(this, name + ".WRDcKopplungZwischenkreisBattZuLast", parent.Info, Contexts.Energy, LogValueType.Sum);
		WRVerlustAbweichungUVonUnenn = new StateVariable<double>(this, name + ".WRVerlustAbweichungUVonUnenn", parent.Info, Contexts.Energy, LogValueType.Sum);
		WRVerlustDCACWandlung = new StateVariable<double>(this, name + ".WRVerlustDCACWandlung", parent.Info, Contexts.Energy, LogValueType.Sum);
		WRVerlustEigenverbrauch = new StateVariable<double>(this, name + ".WRVerlustEigenverbrauch", parent.Info, Contexts.Energy, LogValueType.Sum);
		WRVerlustACVerkabelung = new StateVariable<double>(this, name + ".WRVerlustACVerkabelung", parent.Info, Contexts.Energy, LogValueType.Sum);
		WRAcEnergie = new StateVariable<double>(this, name + ".WRAcEnergie", parent.Info, Contexts.Energy, LogValueType.Sum);
		WREingespeisteEnergie = new StateVariable<double>(this, name + ".WREingespeisteEnergie", parent.Info, Contexts.Energy, LogValueType.Sum);
		WRBezogeneEnergie = new StateVariable<double>(this, name + ".WRBezogeneEnergie", parent.Info, Contexts.Energy, LogValueType.Sum);
	}

	/// <summary>
	/// Each loss is a port rate times AnzahlWR times StepSize, negated. For example, EWRInput 1000,
	/// EWROutput 950, EetaAnpassungVerlust 10, two inverters and StepSize 1 give a DC/AC loss of
	/// -(1000-950-10)·2 = -80 and a voltage loss of -20. The DC/AC loss is 0 whenever EWRInput is
	/// not positive.
	/// </summary>
	public void Bilanzieren()
	{
		// ## DC-KOPPLUNGSENERGIE ZUM ZWISCHENKREIS ##
		double StepSize = component.Info.StepSize;

		// gesamte PV-Energie im BZ-PV

		WREingangsEnergie.Value = GesamtPVEnergie; //[Wh] ,PVNennleistung reale Leistung betrachten

		// PV-Energie in Batterie (Dc-Kopplung im WR)

		double dcCouplingPvToBattUpdate = EDcKopplungPvInBatt.NewValueAvailable ? EDcKopplungPvInBatt.NewValue * StepSize : 0.0; //[Wh] ,erwarteter Wert
		// The two DC-coupling ports may lack a new value; their contribution is then 0. This
		// matches AllPortsAvailable, which does not check them.
		double dcCouplingBatteryToLoadUpdate = EDcKopplungBattZuLast.NewValueAvailable ? EDcKopplungBattZuLast.NewValue * StepSize : 0.0; //[Wh] ,erwarteter Wert

		WRDcKopplungZwischenkreisPVinBatt.Value = dcCouplingPvToBattUpdate;
		WRDcKopplungZwischenkreisBattZuLast.Value = dcCouplingBatteryToLoadUpdate;

		// ## WR-VERLUSTE ##

		// durch Spannung U abweichend von Unenn          

		WRVerlustAbweichungUVonUnenn.Value = -EetaAnpassungVerlust.NewValue * AnzahlWR.NewValue * StepSize;

		// dc/ac-Wandlung (ohne Eigenverbrauch)

		WRVerlustDCACWandlung.Value = (EWRInput.NewValue > 0) ? -(EWRInput.NewValue - EWROutput.NewValue - EetaAnpassungVerlust.NewValue) * AnzahlWR.NewValue * StepSize : 0;

		// Eigenverbrauch WR

		WRVerlustEigenverbrauch.Value = (EWROutput.NewValue < 0) ? EWROutput.NewValue * AnzahlWR.NewValue * StepSize : 0;

		// AC-Verkabelung im WR

		WRVerlustACVerkabelung.Value = -EkabelACVerlust.NewValue * AnzahlWR.NewValue * StepSize;

		// A negative EWROutput means the inverter draws power, and the cable loss is then folded
		// into self-consumption. For example, EWROutput -5, EkabelACVerlust 3, two inverters and
		// StepSize 1 give -10 and -6, which become -16 and 0. The later sum is unchanged by this
		// move.
		if (WRVerlustEigenverbrauch.Value < 0)
		{
			WRVerlustEigenverbrauch.Value += WRVerlustACVerkabelung.Value; // Eigenverbrauch ist Netzbezug, ergo negativ. Da nicht absolut, muss hier aufaddiert werden.
			WRVerlustACVerkabelung.Value = 0;
		}

		// ## AC-ENERGIE ##

		double _AcEnergie = WREingangsEnergie.Value +         // + PVNennleistung reale Leistung betrachten
			WRVerlustAbweichungUVonUnenn.Value + WRVerlustDCACWandlung.Value +	// - Verluste WR
			WRVerlustEigenverbrauch.Value + WRVerlustACVerkabelung.Value +
			WRDcKopplungZwischenkreisPVinBatt.Value + WRDcKopplungZwischenkreisBattZuLast.Value;

		// Continuing the DC/AC example with no DC coupling, no self-consumption and no cable loss:
		// 1000 Wh of PV input gives 1000 - 20 - 80 = 900.
		WRAcEnergie.Value = _AcEnergie;

		// At most one of the two outputs is non-zero, and both are 0 when the AC energy is exactly
		// 0.
		WREingespeisteEnergie.Value = (_AcEnergie > 0) ? _AcEnergie : 0;
		// Drawn energy keeps its negative sign instead of being stored as a magnitude.
		WRBezogeneEnergie.Value = (_AcEnergie < 0) ? _AcEnergie : 0;
	}

	/// <summary>
	/// Tells whether Bilanzieren can read its ports: the input, the two loss rates and the inverter
	/// count. EWROutput, which Bilanzieren also reads, is checked here as well.
	/// </summary>
	public bool AllPortsAvailable()
	{
		return
			EWRInput.NewValueAvailable &&
			EWROutput.NewValueAvailable &&
			EetaAnpassungVerlust.NewValueAvailable &&
			EkabelACVerlust.NewValueAvailable &&
			AnzahlWR.NewValueAvailable;
	}
}
