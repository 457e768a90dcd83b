/*
 * Turns horizontal sun-position and irradiance inputs into irradiance on a tilted module for each
 * time step, passing the values through four pluggable models in a fixed chain. Initialise builds
 * the transposition, shadow, reflection and backside models from the string parameters and derives
 * the reflection parameter k0, which every later step shares. SimulateTimeStep waits until every
 * input port has a new value, and writes zeros when direct plus diffuse is not positive. Otherwise
 * it feeds the transposition output into the shadow model and the shadowed values into the
 * reflection model. Energy outputs are the matching irradiances times the step size, and the
 * backside model runs last on the untilted inputs.
 */
using System;
using static System.Math;

namespace BravoMex.Simulation.Core
{
	public class MeteoBlockModule : Component
	{
		/// <summary>
		/// Each of these four strings is handed unchanged to the constructor of its model in
		/// Initialise, so a change takes effect only at the next Initialise.
		/// </summary>
		public Parameter<string> ShadowModel;
		public Parameter<string> TranspositionModel;
		public Parameter<string> ReflexionModel;
		public Parameter<string> BacksideIrradianceModel;
		/// <summary>
		/// Passed together with both horizon arrays to the shadow model in Initialise; its context
		/// limits it to 0 to 1, and it defaults to 0.
		/// </summary>
		public Parameter<double> ShadowPercentage;
		public ParameterArray<double> HorizonAngleAzimuth;
		public ParameterArray<double> HorizonAngleElevation;
		/// <summary>
		/// Indexed by month in SimulateTimeStep, so it needs one entry per month; the default holds
		/// twelve values of 0.2.
		/// </summary>
		public ParameterArray<double> Albedo;
		/// <summary>
		/// Used twice: handed directly to the reflection model each step, and turned into k0 once
		/// in Initialise.
		/// </summary>
		public Parameter<double> ReflectionCoefficientAt50Degrees;
		/// <summary>
		/// The shading factor and the three mounting-structure distances are read only to fill the
		/// backside model input.
		/// </summary>
		public Parameter<double> ShadingByMountingStructure;
		public Parameter<double> HeightFromGroundOfMountingStructure;
		public Parameter<double> RowDistanceOfMountingStructure;
		public Parameter<double> WidthOfMountingStructure;
		/// <summary>
		/// SimulateTimeStep does nothing until each of these, and every other port classified as
		/// Input, reports a new value.
		/// </summary>
		public Port<double> ElevationSunIn;
		public Port<double> AzimuthSunIn;
		public Port<double> ElevationModuleIn;
		public Port<double> AzimuthModuleIn;
		public Port<double> CosineOfAngleOfIncidenceIn;
		public AveragePort IrradianceClearSkyIn;
		public AveragePort IrradianceDiffuseIn;
		public AveragePort IrradianceDirectIn;
		/// <summary>
		/// Average outputs hold irradiance for the step; outputZeroValues sets each of them, so a
		/// new output must be added there as well.
		/// </summary>
		public AveragePort IrradianceGlobalTiltedOut;
		public AveragePort IrradianceAnisotropicTiltedOut;
		public AveragePort IrradianceIsotropicTiltedOut;
		public AveragePort IrradianceDirectTiltedOut;
		public AveragePort IrradianceDiffuseTiltedOut;
		public AveragePort IrradianceGroundReflectedTiltedOut;
		public AveragePort IrradianceGlobalTiltedShadowedOut;
		public AveragePort IrradianceAnisotropicTiltedShadowedOut;
		public AveragePort IrradianceIsotropicTiltedShadowedOut;
		public AveragePort IrradianceGlobalTiltedAfterReflexionOut;
		public AveragePort IrradianceAnisotropicTiltedAfterReflexionOut;
		public AveragePort IrradianceIsotropicTiltedAfterReflexionOut;
		public AveragePort IrradianceRearFromGround;
		public AveragePort IrradianceRearFromModule;
		public AveragePort IrradianceRearFromSky;
		public AveragePort IrradianceRearTotal;
		/// <summary>
		/// Sum outputs hold irradiance multiplied by StepSize, that is, energy per step.
		/// </summary>
		public SumPort IrradiationGlobalTiltedOut;
		public SumPort IrradiationGlobalTiltedAfterReflexionOut;
		public SumPort IrradiationDiffuseTiltedOut;
		public SumPort IrradiationDirectTiltedOut;
		public SumPort IrradiationIsotropicTiltedOut;
		public SumPort IrradiationAnisotropicTiltedOut;

		/// <summary>
		/// k0 is the b0 that makes the reflection factor at 50 degrees equal
		/// ReflectionCoefficientAt50Degrees. With the default 0.95, cos 50° ≈ 0.6428, 1/0.6428 − 1
		/// ≈ 0.5557, so k0 ≈ 0.05 / 0.5557 ≈ 0.090; a coefficient of 1 gives k0 = 0.
		/// </summary>
		private double k0;
		/// <summary>
		/// Model instances built once in Initialise and reused every step; they stay null until
		/// Initialise has run.
		/// </summary>
		private MeteoTranspositionModel meteoTranspositionModel;
		private MeteoShadowModel meteoShadowModel;
		private MeteoReflexionModel meteoReflexionModel;
		private MeteoBacksideIrradianceModel meteoBacksideIrradianceModel;

		/// <summary>
		/// Each parameter and port receives this component and a name from GlobalStrings; the Input
		/// classification set here is what inputsAvailable checks before a step runs.
		/// </summary>
		public MeteoBlockModule(string name, SimulationInfo info) : base(name, info)
		{
			ShadowModel = new Parameter<string>(this, GlobalStrings.ShadowModel, Contexts.IndikatorString, DataType.Undefined);
			TranspositionModel = new Parameter<string>(this, GlobalStrings.TranspositionModel, Contexts.IndikatorString, DataType.Undefined);
			ReflexionModel = new Parameter<string>(this, GlobalStrings.ReflexionModel, Contexts.IndikatorString, DataType.Undefined);
			BacksideIrradianceModel = new Parameter<string>(this, GlobalStrings.BacksideIrradianceModel, Contexts.IndikatorString, DataType.Undefined);
			ShadowPercentage = new Parameter<double>(this, GlobalStrings.ShadowPercentage, Contexts.Factor0To1, 0);
			HorizonAngleAzimuth = new ParameterArray<double>(this, GlobalStrings.HorizonAngleAzimuth, Contexts.Angle);
			HorizonAngleElevation = new ParameterArray<double>(this, GlobalStrings.HorizonAngleElevation, Contexts.Angle);
			Albedo = new ParameterArray<double>(this, GlobalStrings.Albedo, Contexts.Factor0To1, new Double[] { 0.2, 0.2, 0.2, 0.2, 0.2, 0.2, 0.2, 0.2, 0.2, 0.2, 0.2, 0.2 });
			ReflectionCoefficientAt50Degrees = new Parameter<double>(this, GlobalStrings.ReflectionCoefficientAt50Degrees, Contexts.Factor0To1, 0.95);
			ShadingByMountingStructure = new Parameter<double>(this, GlobalStrings.ShadingByMountingStructure, Contexts.Factor0To1, 0.1);
			HeightFromGroundOfMountingStructure = new Parameter<double>(this, GlobalStrings.HeightFromGroundOfMountingStructure, Contexts.Distance, 1);
			RowDistanceOfMountingStructure = new Parameter<double>(this, GlobalStrings.RowDistanceOfMountingStructure, Contexts.Distance, 3);
			WidthOfMountingStructure = new Parameter<double>(this, GlobalStrings.WidthOfMountingStructure, Contexts.Distance, 2);
			ElevationSunIn = new Port<double>(this, GlobalStrings.ElevationSunIn, info, Contexts.Angle, PortClassification.Input);
			AzimuthSunIn = new Port<double>(this, GlobalStrings.AzimuthSunIn, info, Contexts.Angle, PortClassification.Input);
			ElevationModuleIn = new Port<double>(this, GlobalStrings.ElevationModuleIn, info, Contexts.Angle, PortClassification.Input);
			AzimuthModuleIn = new Port<double>(this, GlobalStrings.AzimuthModuleIn, info, Contexts.Angle, PortClassification.Input);
			CosineOfAngleOfIncidenceIn = new Port<double>(this, GlobalStrings.CosineOfAngleOfIncidenceIn, info, Contexts.Factor0To1, PortClassification.Input);
			IrradianceClearSkyIn = new AveragePort(this, GlobalStrings.IrradianceClearSkyIn, info, Contexts.Radiation, PortClassification.Input);
			IrradianceDiffuseIn = new AveragePort(this, GlobalStrings.IrradianceDiffuseIn, info, Contexts.Radiation, PortClassification.Input);
			IrradianceDirectIn = new AveragePort(this, GlobalStrings.IrradianceDirectIn, info, Contexts.Radiation, PortClassification.Input);
			IrradianceGlobalTiltedOut = new AveragePort(this, GlobalStrings.IrradianceGlobalTiltedOut, info, Contexts.Radiation, PortClassification.Output);
			IrradianceAnisotropicTiltedOut = new AveragePort(this, GlobalStrings.IrradianceAnisotropicTiltedOut, info, Contexts.Radiation, PortClassification.Output);
			IrradianceIsotropicTiltedOut = new AveragePort(this, GlobalStrings.IrradianceIsotropicTiltedOut, info, Contexts.Radiation, PortClassification.Output);
			IrradianceDirectTiltedOut = new AveragePort(this, GlobalStrings.IrradianceDirectTiltedOut, info, Contexts.Radiation, PortClassification.Output);
			IrradianceDiffuseTiltedOut = new AveragePort(this, GlobalStrings.IrradianceDiffuseTiltedOut, info, Contexts.Radiation, PortClassification.Output);
			IrradianceGroundReflectedTiltedOut = new AveragePort(this, GlobalStrings.IrradianceGroundReflectedTiltedOut, info, Contexts.Radiation, PortClassification.Output);
			IrradianceGlobalTiltedShadowedOut = new AveragePort(this, GlobalStrings.IrradianceGlobalTiltedShadowedOut, info, Contexts.Radiation, PortClassification.Output);
			IrradianceAnisotropicTiltedShadowedOut = new AveragePort(this, GlobalStrings.IrradianceAnisotropicTiltedShadowedOut, info, Contexts.Radiation, PortClassification.Output);
			IrradianceIsotropicTiltedShadowedOut = new AveragePort(this, GlobalStrings.IrradianceIsotropicTiltedShadowedOut, info, Contexts.Radiation, PortClassification.Output);
			IrradianceGlobalTiltedAfterReflexionOut = new AveragePort(this, GlobalStrings.IrradianceGlobalTiltedAfterReflexionOut, info, Contexts.Radiation, PortClassification.Output);
			IrradianceAnisotropicTiltedAfterReflexionOut = new AveragePort(this, GlobalStrings.IrradianceAnisotropicTiltedAfterReflexionOut, info, Contexts.Radiation, PortClassification.Output);
			IrradianceIsotropicTiltedAfterReflexionOut = new AveragePort(this, GlobalStrings.IrradianceIsotropicTiltedAfterReflexionOut, info, Contexts.Radiation, PortClassification.Output);
			IrradianceRearFromGround = new AveragePort(this, GlobalStrings.IrradianceRearFromGround, info, Contexts.Radiation, PortClassification.Output);
			IrradianceRearFromModule = new AveragePort(this, GlobalStrings.IrradianceRearFromModule, info, Contexts.Radiation, PortClassification.Output);
			IrradianceRearFromSky = new AveragePort(this, GlobalStrings.IrradianceRearFromSky, info, Contexts.Radiation, PortClassification.Output);
			IrradianceRearTotal = new AveragePort(this, GlobalStrings.IrradianceRearTotal, info, Contexts.Radiation, PortClassification.Output);
			IrradiationGlobalTiltedOut = new SumPort(this, GlobalStrings.IrradiationGlobalTiltedOut, info, Contexts.RadiationEnergy, PortClassification.Output);
			IrradiationGlobalTiltedAfterReflexionOut = new SumPort(this, GlobalStrings.IrradiationGlobalTiltedAfterReflexionOut, info, Contexts.RadiationEnergy, PortClassification.Output);
			IrradiationDiffuseTiltedOut = new SumPort(this, GlobalStrings.IrradiationDiffuseTiltedOut, info, Contexts.RadiationEnergy, PortClassification.Output);
			IrradiationDirectTiltedOut = new SumPort(this, GlobalStrings.IrradiationDirectTiltedOut, info, Contexts.RadiationEnergy, PortClassification.Output);
			IrradiationIsotropicTiltedOut = new SumPort(this, GlobalStrings.IrradiationIsotropicTiltedOut, info, Contexts.RadiationEnergy, PortClassification.Output);
			IrradiationAnisotropicTiltedOut = new SumPort(this, GlobalStrings.IrradiationAnisotropicTiltedOut, info, Contexts.RadiationEnergy, PortClassification.Output);
		}

		/// <summary>
		/// The models read their selector parameters only here, so SimulateTimeStep needs
		/// Initialise to have run first, and parameter changes need a new Initialise.
		/// </summary>
		public override void Initialise()
		{
			base.Initialise();

			// zulässiger Bereich für k0: (0,3 rad ... 0,6 rad) = (2.9688 ... 1.7044)
			k0 = (1 - ReflectionCoefficientAt50Degrees.Value) / (1 / Cos(50.0 / 180 * PI) - 1);

			// The shadow model gets its horizon profile now; the module orientation is supplied
			// later, on every step, through Initialize.
			meteoShadowModel = new MeteoShadowModel(ShadowModel.Value, ShadowPercentage.Value, HorizonAngleAzimuth.Value, HorizonAngleElevation.Value);
			meteoTranspositionModel = new MeteoTranspositionModel(TranspositionModel.Value);
			meteoReflexionModel = new MeteoReflexionModel(ReflexionModel.Value);
			meteoBacksideIrradianceModel = new MeteoBacksideIrradianceModel(BacksideIrradianceModel.Value);
		}

		/// <summary>
		/// Never changes the requested step sizes. It returns Waiting, or Success with either
		/// all-zero outputs or a full set of computed outputs.
		/// </summary>
		public override SimulationStatus SimulateTimeStep(ref double? requestedStepSize, ref double? requestedNextStepSize)
		{
			// warten bis alle Eingangswerte vom aktuellen Zeitpunkt vorhanden sind
			// Module Transposition, Schatten und Back-Side-Irradiance sind wegen der Wirkungsgradzerlegung
			// näher an Modell PVP2015 als an PVL, warten auf alle Eingangswerte bedingt zwangsläufig auch am Ausgang
			// jeden Zeitpunkt rechnen; hier kein (zusätzliches) Puffern der Ausgabewerte nach jedem StepSize > 0
			if (!inputsAvailable())
				return SimulationStatus.Waiting;

			// az, el sollen schon zum Zeitpunkt der SimulationTime eingereicht sein, Einstrahlung als Wert des gesamten StepSize-Intervalls
			double elevationSun = ElevationSunIn.NewValue * 1;
			double azimuthSun = AzimuthSunIn.NewValue * 1;
			// Clear-Sky-Wert soll schon zum Zeitpunkt der SimulationTime vorhanden sein
			double irradianceClearSky = IrradianceClearSkyIn.NewValue * 1;
			// in Nacht-Intervallen nur aktuelle Ausgabewerte rausgeben
			double irradianceDiffuse = IrradianceDiffuseIn.NewValue * 1;
			// Negative direct irradiance is clamped to 0 but diffuse is not. For example, direct
			// −5 becomes 0, and with diffuse 0 the sum is 0, so every output is zeroed.
			double irradianceDirect = Max(IrradianceDirectIn.NewValue * 1, 0);
			// A night or empty interval skips every model. A negative diffuse that outweighs
			// direct, such as −3 with direct 2, also lands here.
			if (irradianceDiffuse + irradianceDirect <= 0)
				return outputZeroValues();

			// Module angles and the incidence cosine are read only after the night check. Albedo
			// is then taken for the month at the middle of the step; the −1 turns a month number
			// starting at 1 into an index into the twelve-entry array.
			double elevationModule = ElevationModuleIn.NewValue * 1;
			double azimuthModule = AzimuthModuleIn.NewValue * 1;
			double cosineOfAngleOfIncident = CosineOfAngleOfIncidenceIn.NewValue * 1;
			// mittleren Monatswert von Albedo.Value[] in leicht überdurchschnittlichen Zeitpunkt des aktuellen Zeitintervalls auswählen
			double albedo = Albedo.Value[info.MonthOfYear(info.SimulationTime + (int)(info.StepSize / 2)) - 1];

			// The transposition input combines the untilted direct and diffuse irradiance with the
			// sun and module angles.
			var TranspositionModelInput = new MeteoTranspositionModelInput
			{
				ElevationSun = elevationSun,
				AzimuthSun = azimuthSun, // [grad ... ]
				ElevationModule = elevationModule,
				AzimuthModule = azimuthModule, // [grad ... ]
				Albedo = albedo, // [0 ... 1]
				IrradianceClearSky = irradianceClearSky, // [W/qm]
				IrradianceDiffuse = irradianceDiffuse, // [W/qm]
				IrradianceDirect = irradianceDirect, // [W/qm]
				CosineOfAngleOfIncident = cosineOfAngleOfIncident // [0 ... 1]
			};
			// Its six results go straight to the tilted outputs and also feed the shadow and
			// energy steps below.
			MeteoTranspositionModelOutput TranspositionModelOutput = meteoTranspositionModel.GetIrradianceOnTiltedSurface(TranspositionModelInput);
			IrradianceGlobalTiltedOut.NewValue = TranspositionModelOutput.IrradianceGlobalTilted;
			IrradianceAnisotropicTiltedOut.NewValue = TranspositionModelOutput.IrradianceAnisotropicTilted;
			IrradianceIsotropicTiltedOut.NewValue = TranspositionModelOutput.IrradianceIsotropicTilted;
			IrradianceDirectTiltedOut.NewValue = TranspositionModelOutput.IrradianceDirectTilted;
			IrradianceDiffuseTiltedOut.NewValue = TranspositionModelOutput.IrradianceDiffuseTilted;
			IrradianceGroundReflectedTiltedOut.NewValue = TranspositionModelOutput.IrradianceGroundReflectedTilted;

			// Only the anisotropic and isotropic tilted parts are shadowed; the direct, diffuse
			// and ground-reflected parts are not passed in.
			var ShadowModelInput = new MeteoShadowModelInput
			{
				IrradianceAnisotropic = TranspositionModelOutput.IrradianceAnisotropicTilted, // [W/qm]
				IrradianceIsotropic = TranspositionModelOutput.IrradianceIsotropicTilted, // [W/qm]
				SunAzimut = azimuthSun, // [grad ...]
				SunElevation = elevationSun // [grad ...]
			};
			// The module orientation is passed on every step, just before GetShadowing, so
			// changing module angles reach the shadow model.
			meteoShadowModel.Initialize(elevationModule, azimuthModule);
			MeteoShadowModelOutput shadowModelOutput = meteoShadowModel.GetShadowing(ShadowModelInput);
			// The global shadowed irradiance is the sum of the two shadowed parts.
			IrradianceGlobalTiltedShadowedOut.NewValue = shadowModelOutput.IrradianceAnisotropic + shadowModelOutput.IrradianceIsotropic;
			IrradianceAnisotropicTiltedShadowedOut.NewValue = shadowModelOutput.IrradianceAnisotropic;
			IrradianceIsotropicTiltedShadowedOut.NewValue = shadowModelOutput.IrradianceIsotropic;

			// The reflection model works on the shadowed values, so shadow losses are applied
			// before reflection losses.
			var ReflexionModelInput = new MeteoReflexionModelInput
			{
				IrradianceAnisotropic = shadowModelOutput.IrradianceAnisotropic, // [W/qm]
				IrradianceIsotropic = shadowModelOutput.IrradianceIsotropic, // [W/qm]
				ReflectionCoefficientAt50Degrees = ReflectionCoefficientAt50Degrees.Value,
				CosineOfAngleOfIncident = cosineOfAngleOfIncident, // [0 ... 1]
				B0 = k0 // Reflektionsparameter b0 in k(AOI)-Gleichung ASHRAE mit: k(AOI)=1-b0*(1/cos(AOI)-1)
			};
			MeteoReflectionModelOutput reflexionModelOutput = meteoReflexionModel.GetReflection(ReflexionModelInput);
			IrradianceAnisotropicTiltedAfterReflexionOut.NewValue = reflexionModelOutput.IrradianceAnisotropicTiltedAfterReflection;
			IrradianceIsotropicTiltedAfterReflexionOut.NewValue = reflexionModelOutput.IrradianceIsotropicTiltedAfterReflection;
			IrradianceGlobalTiltedAfterReflexionOut.NewValue = reflexionModelOutput.IrradianceGlobalTiltedAfterReflection;

			// Energy is irradiance times StepSize; for example, 500 W/qm over a step of 3600 gives
			// 1,800,000. The global, diffuse and direct energies use the transposition values.
			IrradiationGlobalTiltedOut.NewValue = TranspositionModelOutput.IrradianceGlobalTilted * info.StepSize;
			IrradiationGlobalTiltedAfterReflexionOut.NewValue = reflexionModelOutput.IrradianceGlobalTiltedAfterReflection * info.StepSize;
			IrradiationDiffuseTiltedOut.NewValue = TranspositionModelOutput.IrradianceDiffuseTilted * info.StepSize;
			IrradiationDirectTiltedOut.NewValue = TranspositionModelOutput.IrradianceDirectTilted * info.StepSize;
			// IrradianceIsotropicTiltedOut and IrradianceAnisotropicTiltedOut carry transposition
			// values, but these two energies are taken after shadow and reflection.
			IrradiationIsotropicTiltedOut.NewValue = reflexionModelOutput.IrradianceIsotropicTiltedAfterReflection * info.StepSize;
			IrradiationAnisotropicTiltedOut.NewValue = reflexionModelOutput.IrradianceAnisotropicTiltedAfterReflection * info.StepSize;

			// The backside model receives the untilted direct irradiance as IrradianceAnisotropic
			// and the diffuse as IrradianceIsotropic, not the tilted or shadowed values. It also
			// receives the same transposition model instance used above.
			var BacksideIrradianceModelInput = new MeteoBacksideIrradianceModelInput
			{
				Albedo = albedo,
				ElevationSun = elevationSun, // [grad ... ]
				AzimuthSun = azimuthSun, // [grad ... ]
				ElevationModule = elevationModule, // [grad ... ]
				AzimuthModule = azimuthModule, // [grad ... ]
				B0 = k0, // Reflektionsparameter b0 in k(AOI)-Gleichung ASHRAE mit: k(AOI)=1-b0*(1/cos(AOI)-1)
				HeightFromGroundOfMountingStructure = HeightFromGroundOfMountingStructure.Value, // [m]
				IrradianceAnisotropic = irradianceDirect, // [W/qm]
				IrradianceIsotropic = irradianceDiffuse, // [W/qm]
				IrradianceClearSky = irradianceClearSky, // [W/qm]
				WidthOfMountingStructure = WidthOfMountingStructure.Value,
				RowDistanceOfMountingStructure = RowDistanceOfMountingStructure.Value, // [m]
				ShadingByMountingStructure = ShadingByMountingStructure.Value, // [W/qm]
				MeteoTranspositionModel = meteoTranspositionModel
			};
			// Its four results go to the rear ports only; the rear irradiances have no energy
			// outputs.
			MeteoBacksideIrradianceModelOutput BacksideIrradianceModelOutput = meteoBacksideIrradianceModel.GetBacksideIrradiance(BacksideIrradianceModelInput);
			IrradianceRearTotal.NewValue = BacksideIrradianceModelOutput.IrradianceBacksideTotal;
			IrradianceRearFromGround.NewValue = BacksideIrradianceModelOutput.IrradianceBacksideFromGround;
			IrradianceRearFromModule.NewValue = BacksideIrradianceModelOutput.IrradianceBacksideFromModule;
			IrradianceRearFromSky.NewValue = BacksideIrradianceModelOutput.IrradianceBacksideFromSky;

			return SimulationStatus.Success;
		}

		/// <summary>
		/// Returns false at the first Input port without a new value and true when there is none.
		/// Output ports are ignored, and a component with no input ports is always ready.
		/// </summary>
		private Boolean inputsAvailable()
		{
			foreach (Port item in PortsOfComponent)
			{
				if (item.Classification == PortClassification.Input && !item.NewValueAvailable)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Sets all 16 average outputs and all 6 sum outputs to 0 and reports Success, so a night
		/// step still counts as computed.
		/// </summary>
		private SimulationStatus outputZeroValues()
		{
			IrradianceGlobalTiltedOut.NewValue = 0;
			IrradianceAnisotropicTiltedOut.NewValue = 0;
			IrradianceIsotropicTiltedOut.NewValue = 0;
			IrradianceDirectTiltedOut.NewValue = 0;
			IrradianceDiffuseTiltedOut.NewValue = 0;
			IrradianceGroundReflectedTiltedOut.NewValue = 0;
			IrradianceGlobalTiltedShadowedOut.NewValue = 0;
			IrradianceAnisotropicTiltedShadowedOut.NewValue = 0;
			IrradianceIsotropicTiltedShadowedOut.NewValue = 0;
			IrradianceGlobalTiltedAfterReflexionOut.NewValue = 0;
			IrradianceAnisotropicTiltedAfterReflexionOut.NewValue = 0;
			IrradianceIsotropicTiltedAfterReflexionOut.NewValue = 0;
			IrradianceRearFromGround.NewValue = 0;
			IrradianceRearFromModule.NewValue = 0;
			IrradianceRearFromSky.NewValue = 0;
			IrradianceRearTotal.NewValue = 0;

			IrradiationGlobalTiltedOut.NewValue = 0;
			IrradiationGlobalTiltedAfterReflexionOut.NewValue = 0;
			IrradiationDiffuseTiltedOut.NewValue = 0;
			IrradiationDirectTiltedOut.NewValue = 0;
			IrradiationIsotropicTiltedOut.NewValue = 0;
			IrradiationAnisotropicTiltedOut.NewValue = 0;
			return SimulationStatus.Success;
		}
	}
}
