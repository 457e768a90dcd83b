/*
 * Computes a per-step energy loss cascade for a PV field and stores each stage in state variables
 * that are logged as sums. The constructor registers the inputs as ports and the results as
 * StateVariables. Bilanzieren reads each port's NewValue and turns powers into energies by
 * multiplying by stepSize and, for most terms, AnzahlWR. It writes the stages in a fixed order:
 * irradiation, nominal energy, module losses, curtailment, and finally produced energy.
 * AllPortsAvailable checks only the required ports; Bilanzieren tests the optional ones itself
 * through NewValueAvailable. Most losses are stored as negative numbers, so each total is a plain
 * sum of its stages.
 */
using System.Linq;
using System.Collections.Generic;

namespace BravoMex.Simulation.Core
{
	public class BilanzzonePVFeld: SubComponent
	{
		public Parameter<string> ID;
		public ParameterArray<string> MeteoID;
        
		public Port<double> RatioBifaciality, Verschmutzung;
		/// <summary>
		/// Only the sums over all dictionary values are used, so how the area and STC power are
		/// split across keys does not affect the result.
		/// </summary>
		public Port<Dictionary<string, double>> TotalArea, STCPower;

		/// <summary>
		/// These inputs are read as powers. Bilanzieren multiplies each one by stepSize, and for
		/// most of them also by AnzahlWR, to get an energy per step, and it negates the ones that
		/// are losses.
		/// </summary>
		public Port<double> Eideal, RatioPmppZuPmppUnverschattet, EtempVerlust, EdiodenVerlust, EmismatchUserVerlust, EmismatchVerlust;
		public Port<double> EPowerOptimizerVerlust, EohmischGewinn, EabregelungPdcStartVerlust, EabregelungUVerlust, EabregelungIVerlust, EabregelungPVerlust, EabregelungPACVerlust, EstringVerkabelungVerlust;
		public Port<double> EkabelDCVerlust, EtrackerInput, EtrackerOutput, EDcKopplungPvInBatt, EDcKopplungBattZuLast;

		/// <summary>
		/// Each of these is overwritten on every Bilanzieren call; none of them carries a value
		/// over from the previous step.
		/// </summary>
		public StateVariable<double> PVGlobalstrahlung, PVBifaciality, PVVerschmutzung, PVSTCKonversion, PVNennEnergie, PVModulverschattungsVerlust, PVTeillastVerlust, PVTemperaturVerlust, PVDiodenVerlust;
		public StateVariable<double> PVMismatchUserVerlust, PVMismatchVerschaltungVerlust, PVPowerOptimizerVerlust, PVStringVerkabelungVerlust, PVVerlustDCVerkabelung;
		public StateVariable<double> PVMoeglicheEnergie, PVDcKopplungPVinBatt, PVDcKopplungBattZuLast, PVAbregelungUnterschreitungPDCStart, PVAbregelungTrackingbereichVerlust, PVAbregelungDCStromVerlust;
		public StateVariable<double> PVAbregelungDCLeistungVerlust, PVAbregelungACLeistungVerlust, PVVerlustMPPAnpassung, PVErzeugteEnergie;

		/// <summary>
		/// Nothing in this class assigns this field. Bilanzieren multiplies it by the total area
		/// and AnzahlWR but, unlike the port powers, not by stepSize.
		/// </summary>
		public double GesamtStrahlung;
		public int MeteoAnFeldCounter;
		/// <summary>
		/// Multiplier for nearly every energy term. The two DC coupling terms are the exception and
		/// are scaled by stepSize alone.
		/// </summary>
		public int AnzahlWR;

		public BilanzzonePVFeld(Component parent, string name) : base(parent, name)
		{
			AnzahlWR = 1;
			TypesOfComponentThatUseThisClass.Add(typeof(EnergieBilanz));

			// The two parameters are registered under fixed names. Every port and state variable
			// instead gets the subcomponent name as a prefix.
			ID = new Parameter<string>(this, "ID", Contexts.IndikatorString);
			MeteoID = new ParameterArray<string>(this, "MeteoID", Contexts.IndikatorString);

			TotalArea = new Port<Dictionary<string, double>>(this, name + "_TotalArea", parent.Info, Contexts.Area, PortClassification.Input);
			RatioBifaciality = new Port<double>(this, name + "_RatioBifaciality", parent.Info, Contexts.Factor0To1, PortClassification.Input);
			Verschmutzung = new Port<double>(this, name + "_Verschmutzung", parent.Info, Contexts.Power, PortClassification.Input);
			STCPower = new Port<Dictionary<string, double>>(this, name + "_STCPower", parent.Info, Contexts.Power, PortClassification.Input);
			Eideal = new Port<double>(this, name + "_Eideal", parent.Info, Contexts.Power, PortClassification.Input);
			RatioPmppZuPmppUnverschattet = new Port<double>(this, name + "_RatioPmppZuPmppUnverschattet", parent.Info, Contexts.Factor0To1, PortClassification.Input);
			EtempVerlust = new Port<double>(this, name + "_EtempVerlust", parent.Info, Contexts.Power, PortClassification.Input);
			EdiodenVerlust = new Port<double>(this, name + "_EdiodenVerlust", parent.Info, Contexts.Power, PortClassification.Input);
			EmismatchUserVerlust = new Port<double>(this, name + "_EmismatchUserVerlust", parent.Info, Contexts.Power, PortClassification.Input);
			EmismatchVerlust = new Port<double>(this, name + "_EmismatchVerlust", parent.Info, Contexts.Power, PortClassification.Input);
			EPowerOptimizerVerlust = new Port<double>(this, name + "_EpowerOptimizerVerlust", parent.Info, Contexts.Power, PortClassification.Input);
			EohmischGewinn = new Port<double>(this, name + "_EohmischGewinn", parent.Info, Contexts.Power, PortClassification.Input);
			EstringVerkabelungVerlust = new Port<double>(this, name + "_EstringVerkabelungVerlust", parent.Info, Contexts.Power, PortClassification.Input);
			EkabelDCVerlust = new Port<double>(this, name + "_EkabelDCVerlust", parent.Info, Contexts.Power, PortClassification.Input);
			EtrackerInput = new Port<double>(this, name + "_EtrackerInput", parent.Info, Contexts.Power, PortClassification.Input);
			EtrackerOutput = new Port<double>(this, name + "_EtrackerOutput", parent.Info, Contexts.Power, PortClassification.Input);
			EabregelungPdcStartVerlust = new Port<double>(this, name + "_EabregelungPdcStartVerlust", parent.Info, Contexts.Power, PortClassification.Input);
			EabregelungUVerlust = new Port<double>(this, name + "_EabregelungUVerlust", parent.Info, Contexts.Power, PortClassification.Input);
			EabregelungIVerlust = new Port<double>(this, name + "_EabregelungIVerlust", parent.Info, Contexts.Power, PortClassification.Input);
			EabregelungPVerlust = new Port<double>(this, name + "_EabregelungPVerlust", parent.Info, Contexts.Power, PortClassification.Input);
			EabregelungPACVerlust = new Port<double>(this, name + "_EabregelungPACVerlust", parent.Info, Contexts.Power, PortClassification.Input);
			EDcKopplungPvInBatt = new Port<double>(this, name + "_EDcKopplungPvInBatt", parent.Info, Contexts.Power, PortClassification.Input);
			EDcKopplungBattZuLast = new Port<double>(this, name + "_EDcKopplungBattZuLast", parent.Info, Contexts.Power, PortClassification.Input);

			PVGlobalstrahlung = new StateVariable<double>(this, name + "_PVGlobalstrahlung", parent.Info, Contexts.Energy, LogValueType.Sum);
			PVBifaciality = new StateVariable<double>(this, name + "_PVBifaciality", parent.Info, Contexts.Energy, LogValueType.Sum);
			PVVerschmutzung = new StateVariable<double>(this, name + "_PVVerschmutzung", parent.Info, Contexts.Energy, LogValueType.Sum);
			PVSTCKonversion = new StateVariable<double>(this, name + "_PVSTCKonversion", parent.Info, Contexts.Energy, LogValueType.Sum);
			PVNennEnergie = new StateVariable<double>(this, name + "_PVNennEnergie", parent.Info, Contexts.Energy, LogValueType.Sum);
			PVModulverschattungsVerlust = new StateVariable<double>(this, name + "_PVModulverschattungsVerlust", parent.Info, Contexts.Energy, LogValueType.Sum);
			PVTeillastVerlust = new StateVariable<double>(this, name + "_PVTeillastVerlust", parent.Info, Contexts.Energy, LogValueType.Sum);
			PVTemperaturVerlust = new StateVariable<double>(this, name + "_PVTemperaturVerlust", parent.Info, Contexts.Energy, LogValueType.Sum);
			PVDiodenVerlust = new StateVariable<double>(this, name + "_PVDiodenVerlust", parent.Info, Contexts.Energy, LogValueType.Sum);
			PVMismatchUserVerlust = new StateVariable<double>(this, name + "_PVMismatchUserVerlust", parent.Info, Contexts.Energy, LogValueType.Sum);
			PVMismatchVerschaltungVerlust = new StateVariable<double>(this, name + "_PVMismatchVerschaltungVerlust", parent.Info, Contexts.Energy, LogValueType.Sum);
			PVPowerOptimizerVerlust = new StateVariable<double>(this, name + "_PVPowerOptimizerVerlust", parent.Info, Contexts.Energy, LogValueType.Sum);
			PVStringVerkabelungVerlust = new StateVariable<double>(this, name + "_PVStringVerkabelungVerlust", parent.Info, Contexts.Energy, LogValueType.Sum);
			PVVerlustDCVerkabelung = new StateVariable<double>(this, name + "_PVVerlustDCVerkabelung", parent.Info, Contexts.Energy, LogValueType.Sum);
			PVMoeglicheEnergie = new StateVariable<double>(this, name + "_PVMoeglicheEnergie", parent.Info, Contexts.Energy, LogValueType.Sum);
			PVDcKopplungPVinBatt = new StateVariable<double>(this, name + "_PVDcKopplungPVinBatt", parent.Info, Contexts.Energy, LogValueType.Sum);
			PVDcKopplungBattZuLast = new StateVariable<double>(this, name + "_PVDcKopplungBattZuLast", parent.Info, Contexts.Energy, LogValueType.Sum);
			PVAbregelungUnterschreitungPDCStart = new StateVariable<double>(this, name + "_PVAbregelungUnterschreitungPDCStart", parent.Info, Contexts.Energy, LogValueType.Sum);
			PVAbregelungTrackingbereichVerlust = new StateVariable<double>(this, name + "_PVAbregelungTrackingbereichVerlust", parent.Info, Contexts.Energy, LogValueType.Sum);
			PVAbregelungDCStromVerlust = new StateVariable<double>(this, name + "_PVAbregelungDCStromVerlust", parent.Info, Contexts.Energy, LogValueType.Sum);
			PVAbregelungDCLeistungVerlust = new StateVariable<double>(this, name + "_PVAbregelungDCLeistungVerlust", parent.Info, Contexts.Energy, LogValueType.Sum);
			PVAbregelungACLeistungVerlust = new StateVariable<double>(this, name + "_PVAbregelungACLeistungVerlust", parent.Info, Contexts.Energy, LogValueType.Sum);
			PVVerlustMPPAnpassung = new StateVariable<double>(this, name + "_PVVerlustMPPAnpassung", parent.Info, Contexts.Energy, LogValueType.Sum);
			PVErzeugteEnergie = new StateVariable<double>(this, name + "_PVErzeugteEnergie", parent.Info, Contexts.Energy, LogValueType.Sum);
		}

		/// <summary>
		/// Bilanziert eine PV-Zone auf Teilkomponenten-Ebene (PV-Feld).
		/// </summary>
		public void Bilanzieren()
		{
			var stepSize = component.Info.StepSize;

			// For example, an area of 25 m², GesamtStrahlung 4 and AnzahlWR 1 give 100. Every
			// later stage builds on this value.
			PVGlobalstrahlung.Value = TotalArea.NewValue.Values.Sum() * GesamtStrahlung * AnzahlWR;
			// Bifaciality is optional; with no ratio this step it contributes zero. Its sign is
			// positive, because rear-side irradiation is a gain.
			PVBifaciality.Value = RatioBifaciality.NewValueAvailable ? RatioBifaciality.NewValue * PVGlobalstrahlung.Value : 0;
			// Soiling is stored negative, so adding it in the sums below lowers the energy.
			PVVerschmutzung.Value = -Verschmutzung.NewValue * AnzahlWR * stepSize;
            // This is the STC power per unit area divided by 1000. For example, 5000 W over 25 m²
            // gives 0.2. An empty dictionary or a zero area makes this double division yield
            // infinity or NaN rather than throw.
            var gProzentSTC = STCPower.NewValue.Values.Sum() / 1000 / TotalArea.NewValue.Values.Sum();
			// With gProzentSTC 0.2 and an input of 100, this gives -80. The nominal energy on the
			// next line is then 20, which is the input scaled by gProzentSTC.
			PVSTCKonversion.Value = (PVGlobalstrahlung.Value + PVBifaciality.Value + PVVerschmutzung.Value) * (gProzentSTC - 1);
			PVNennEnergie.Value = PVGlobalstrahlung.Value + PVBifaciality.Value + PVVerschmutzung.Value + PVSTCKonversion.Value;
			PVTemperaturVerlust.Value = -EtempVerlust.NewValue * AnzahlWR * stepSize;
			// With nominal energy 20 and a ratio of 0.9, the shading loss is -2. A ratio of 1
			// means no shading loss.
			PVModulverschattungsVerlust.Value = -PVNennEnergie.Value * (1 - RatioPmppZuPmppUnverschattet.NewValue);
			// Eideal has the user mismatch, diode and temperature losses added back, and the
			// nominal energy is subtracted. Those three losses are later entered negated, so the
			// chain from nominal energy through shading, partial load, temperature, diode and user
			// mismatch adds up exactly to Eideal·AnzahlWR·stepSize.
			var eSysTeillast = (Eideal.NewValue + EmismatchUserVerlust.NewValue + EdiodenVerlust.NewValue + EtempVerlust.NewValue) * AnzahlWR * stepSize - PVNennEnergie.Value;
			// Partial load is whatever remains after shading, so its value follows from the terms
			// around it and is not checked for sign.
			PVTeillastVerlust.Value = eSysTeillast - PVModulverschattungsVerlust.Value;
			PVDiodenVerlust.Value = -EdiodenVerlust.NewValue * AnzahlWR * stepSize;
			PVMismatchUserVerlust.Value = -EmismatchUserVerlust.NewValue * AnzahlWR * stepSize;
			// The power optimizer is optional and contributes zero when it has no value this step.
			PVPowerOptimizerVerlust.Value = EPowerOptimizerVerlust.NewValueAvailable ? -EPowerOptimizerVerlust.NewValue * AnzahlWR * stepSize : 0;
			PVStringVerkabelungVerlust.Value = -EstringVerkabelungVerlust.NewValue * AnzahlWR * stepSize;
			PVVerlustDCVerkabelung.Value = -EkabelDCVerlust.NewValue * AnzahlWR * stepSize;

			// A curtailment term counts only when its loss is above zero; otherwise it is 0.
			// EohmischGewinn is added back to each active term, so with two active curtailments
			// the ohmic gain enters twice. Only the PdcStart port is optional here, so only it is
			// checked for availability.
			PVAbregelungUnterschreitungPDCStart.Value = EabregelungPdcStartVerlust.NewValueAvailable && EabregelungPdcStartVerlust.NewValue > 0 ? (-EabregelungPdcStartVerlust.NewValue + EohmischGewinn.NewValue) * AnzahlWR * stepSize : 0;
			PVAbregelungTrackingbereichVerlust.Value = EabregelungUVerlust.NewValue>0 ? (-EabregelungUVerlust.NewValue + EohmischGewinn.NewValue) * AnzahlWR * stepSize : 0;
			PVAbregelungDCStromVerlust.Value = EabregelungIVerlust.NewValue>0 ? (-EabregelungIVerlust.NewValue + EohmischGewinn.NewValue) * AnzahlWR * stepSize : 0;
			PVAbregelungDCLeistungVerlust.Value = EabregelungPVerlust.NewValue>0 ? (-EabregelungPVerlust.NewValue + EohmischGewinn.NewValue) * AnzahlWR * stepSize : 0;
			PVAbregelungACLeistungVerlust.Value = EabregelungPACVerlust.NewValue>0 ? (-EabregelungPACVerlust.NewValue + EohmischGewinn.NewValue) * AnzahlWR * stepSize : 0;

			// The DC coupling energies keep their sign and are not multiplied by AnzahlWR.
			var eDcKopplungPvInBatt = EDcKopplungPvInBatt.NewValueAvailable ? EDcKopplungPvInBatt.NewValue * stepSize : 0;
			var eDcKopplungBattZuLast = EDcKopplungBattZuLast.NewValueAvailable ? EDcKopplungBattZuLast.NewValue * stepSize : 0;
			PVDcKopplungPVinBatt.Value = eDcKopplungPvInBatt;
			PVDcKopplungBattZuLast.Value = eDcKopplungBattZuLast;
			// Positive when the tracker output exceeds its input.
			PVVerlustMPPAnpassung.Value = (EtrackerOutput.NewValue - EtrackerInput.NewValue) * AnzahlWR * stepSize;
			// The five curtailment values are subtracted here and added back in PVErzeugteEnergie,
			// so they only move energy between line items and leave the produced energy unchanged.
			// For example, a raw mismatch of -2 with curtailments totalling -5 gives +3.
			PVMismatchVerschaltungVerlust.Value = -EmismatchVerlust.NewValue * AnzahlWR * stepSize - PVAbregelungUnterschreitungPDCStart.Value - PVAbregelungTrackingbereichVerlust.Value - PVAbregelungDCStromVerlust.Value - PVAbregelungDCLeistungVerlust.Value - PVAbregelungACLeistungVerlust.Value; 

			if (PVMismatchVerschaltungVerlust.Value > 0 && PVPowerOptimizerVerlust.Value < 0)//Der Mismatch ist Abgeregelt weshalb der Verlust nicht zum Mismatch, sondern in den Power Optimizer Verlust kommt
			{
				// Continuing the example, +3 with an optimizer loss of -1 gives an optimizer value
				// of +2 and a mismatch of 0. The sum in PVMoeglicheEnergie stays the same because
				// both terms are part of it.
				PVPowerOptimizerVerlust.Value = PVPowerOptimizerVerlust.Value + PVMismatchVerschaltungVerlust.Value;
				PVMismatchVerschaltungVerlust.Value = 0;
			}
			// The possible energy is the nominal energy plus every module and cabling loss. The
			// curtailment terms are not included yet.
			PVMoeglicheEnergie.Value = PVNennEnergie.Value + PVModulverschattungsVerlust.Value + PVTeillastVerlust.Value + PVTemperaturVerlust.Value + PVDiodenVerlust.Value + PVMismatchUserVerlust.Value + 
				PVMismatchVerschaltungVerlust.Value + PVPowerOptimizerVerlust.Value + PVStringVerkabelungVerlust.Value + PVVerlustDCVerkabelung.Value;
			// The produced energy adds curtailment, the MPP adaptation and both DC coupling
			// energies to the possible energy. Because curtailment was subtracted inside the
			// mismatch term, the net result is the possible energy before that reclassification,
			// plus MPP and DC coupling.
			PVErzeugteEnergie.Value = PVMoeglicheEnergie.Value + PVAbregelungUnterschreitungPDCStart.Value + PVAbregelungTrackingbereichVerlust.Value +	PVAbregelungDCStromVerlust.Value + 
				PVAbregelungDCLeistungVerlust.Value + PVAbregelungACLeistungVerlust.Value + PVVerlustMPPAnpassung.Value + PVDcKopplungBattZuLast.Value + PVDcKopplungPVinBatt.Value;
		}

		/// <summary>
		/// RatioBifaciality, EPowerOptimizerVerlust, EabregelungPdcStartVerlust and the two DC
		/// coupling ports are left out because Bilanzieren treats them as optional.
		/// </summary>
		public bool AllPortsAvailable()
		{
			// The && operators stop at the first required port without a value, so the result is
			// false as soon as one is missing.
			return Verschmutzung.NewValueAvailable 
				&& TotalArea.NewValueAvailable
				&& STCPower.NewValueAvailable && Eideal.NewValueAvailable && RatioPmppZuPmppUnverschattet.NewValueAvailable && EtempVerlust.NewValueAvailable && EdiodenVerlust.NewValueAvailable
				&& EmismatchUserVerlust.NewValueAvailable && EmismatchVerlust.NewValueAvailable && EohmischGewinn.NewValueAvailable && EstringVerkabelungVerlust.NewValueAvailable && EkabelDCVerlust.NewValueAvailable
				&& EabregelungUVerlust.NewValueAvailable && EabregelungIVerlust.NewValueAvailable && EabregelungPVerlust.NewValueAvailable && EabregelungPACVerlust.NewValueAvailable
				&& EtrackerInput.NewValueAvailable 
				&& EtrackerOutput.NewValueAvailable;
		}
	}
}
