/*
 * Defines unit contexts as singletons. Each class sets its name, unit, minimum, maximum and
 * initial value strings in a private constructor. It then builds one instance in a static readonly
 * field and exposes it through an internal Instance property. Contexts gathers these instances as
 * public static fields, which ports, parameters and state variables take as their context, as
 * BilanzzoneWR does with Contexts.Power and Contexts.Energy.
 */
namespace BravoMex.Simulation.Core;

public class AngleContext : ContextType
{
	/// <summary>
	/// The constructor is private, so Instance is the only object of this type; every context class
	/// here follows the same pattern.
	/// </summary>
	private AngleContext()
	{
		name = "Angle";
		unit = "Grad";
		minValue = "";
		maxValue = "";
		// When a connection has no initial value of its own, Connection<T>.Initialise converts the
		// context's InitialValue to T with the invariant culture. For this context, "0" becomes
		// 0.0 on a double port.
		initialValue = "0";
	}
	/// <summary>
	/// Built by the static initialiser, before Instance can be read.
	/// </summary>
	private static readonly AngleContext instance = new AngleContext();
	internal static AngleContext Instance { get { return instance; } }
}

public class AreaContext : ContextType
{
	private AreaContext()
	{
		name = "Area";
		unit = "m²";
		// Bounds are kept as strings, like the initial value; only the minimum is given a number
		// here.
		minValue = "0";
		maxValue = "";
		initialValue = "0";
	}
	private static readonly AreaContext instance = new AreaContext();
	internal static AreaContext Instance { get { return instance; } }
}

public class Capacitance : ContextType
{
	private Capacitance()
	{
		name = "Capacitance";
		unit = "F";
		minValue = "";
		maxValue = "";
		// With a starting value of 1 rather than 0, a Capacitance connection without its own
		// initial value starts at 1.
		initialValue = "1";
	}
	private static readonly Capacitance instance = new Capacitance();
	internal static Capacitance Instance { get { return instance; } }
}

/// <summary>
/// Each field holds the Instance of its context class. The fields are public static but not
/// readonly, so any assignment to them changes the context that later constructors receive.
/// </summary>
public class Contexts
{
	public static AngleContext Angle = AngleContext.Instance;
	public static AreaContext Area = AreaContext.Instance;
	public static Capacitance Capacitance = Capacitance.Instance;
	public static CP CP = CP.Instance;
	public static CurrentContext Current = CurrentContext.Instance;
	public static CurrentByTemperature CurrentByTemperature = CurrentByTemperature.Instance;
	public static DayTime DayTime = DayTime.Instance;
	public static EnergyContext Energy = EnergyContext.Instance;
	public static Faktor0bis1 Factor0To1 = Faktor0bis1.Instance;
	public static FaktorByTemperature FaktorByTemperature = FaktorByTemperature.Instance;
	public static FlowContext Flow = FlowContext.Instance;
	public static FlowContextSI FlowSI = FlowContextSI.Instance;
	public static GuidContext Guid = GuidContext.Instance;
	public static HeatCapacityAreaSpecificContext HeatCapacityAreaSpecific = HeatCapacityAreaSpecificContext.Instance;
	public static HeatTransferQuadraticSpecificContext HeatTransferQuadraticSpecific = HeatTransferQuadraticSpecificContext.Instance;
	public static HeatTransferSpecificContext HeatTransferSpecific = HeatTransferSpecificContext.Instance;
	public static HourTime HourTime = HourTime.Instance;
	public static IndikatorNumber IndikatorNumber = IndikatorNumber.Instance;
	public static IndikatorString IndikatorString = IndikatorString.Instance;
	public static IVCharacteristics IVCharacteristics = IVCharacteristics.Instance;
	public static Length Length = Length.Instance;
	public static MinuteTime MinuteTime = MinuteTime.Instance;
	public static NoticeContext Notice = NoticeContext.Instance;
	public static NumberOf NumberOf = NumberOf.Instance;
	/// <summary>
	/// BilanzzoneWR's ports use Power, and their values multiplied by StepSize go into state
	/// variables that use Energy.
	/// </summary>
	public static PowerContext Power = PowerContext.Instance;
	public static RadiationContext Radiation = RadiationContext.Instance;
	public static RadiationEnergyContext RadiationEnergy = RadiationEnergyContext.Instance;
	public static Resistance Resistance = Resistance.Instance;
	public static SOCContext SOC = SOCContext.Instance;
	public static TemperatureContext Temperature = TemperatureContext.Instance;
	public static TemperatureDifferenceContext TemperatureDifference = TemperatureDifferenceContext.Instance;
	public static TimeContext Time = TimeContext.Instance;
	public static DistanceContext Distance = DistanceContext.Instance;
	public static ToleranzContext Toleranz = ToleranzContext.Instance;
	public static UnspecificContext Unspecific = UnspecificContext.Instance;
	public static VoltageContext Voltage = VoltageContext.Instance;
	public static VoltageByTemperature VoltageByTemperature = VoltageByTemperature.Instance;
	public static VolumeContext Volume = VolumeContext.Instance;
	public static VolumePerHour VolumePerHour = VolumePerHour.Instance;
	public static WindspeedContext Windspeed = WindspeedContext.Instance;
	public static YesNo YesNo = YesNo.Instance;
	public static YesNoDefaultYes YesNoDefaultYes = YesNoDefaultYes.Instance;
}

public class CP : ContextType
{
	private CP()
	{
		name = "CP";
		unit = "kWh/K";
		minValue = "";
		maxValue = "";
		initialValue = "1";
	}
	private static readonly CP instance = new CP();
	internal static CP Instance { get { return instance; } }
}

public class CurrentByTemperature : ContextType
{
	private CurrentByTemperature()
	{
		name = "CurrentByTemperature";
		unit = "Ampere/K";
		minValue = "";
		maxValue = "";
		// An unset CurrentByTemperature connection of type int or double starts at 15 through
		// Convert.ChangeType.
		initialValue = "15";
	}
	private static readonly CurrentByTemperature instance = new CurrentByTemperature();
	internal static CurrentByTemperature Instance { get { return instance; } }
}

public class CurrentContext : ContextType
{
	private CurrentContext()
	{
		name = "Current";
		unit = "Ampere";
		minValue = "";
		maxValue = "";
		// Default of 50, so a Current connection without its own initial value starts at 50.
		initialValue = "50";
	}
	private static readonly CurrentContext instance = new CurrentContext();
	internal static CurrentContext Instance { get { return instance; } }
}

public class DayTime : ContextType
{
	private DayTime()
	{
		name = "Day Time";
		unit = "Day";
		minValue = "";
		maxValue = "";
		// The name contains a space, and the default is 90.
		initialValue = "90";
	}
	private static readonly DayTime instance = new DayTime();
	internal static DayTime Instance { get { return instance; } }
}

public class DistanceContext : ContextType
{
	private DistanceContext()
	{
		name = "Distance";
		unit = "Meter";
		minValue = "0";
		maxValue = "";
		initialValue = "0";
	}
	private static readonly DistanceContext instance = new DistanceContext();
	internal static DistanceContext Instance { get { return instance; } }
}

public class EnergyContext : ContextType
{
	private EnergyContext()
	{
		name = "Energy";
		unit = "kWh";
		minValue = "";
		maxValue = "";
		initialValue = "0";
	}
	private static readonly EnergyContext instance = new EnergyContext();
	internal static EnergyContext Instance { get { return instance; } }
}

public class Faktor0bis1 : ContextType
{
	private Faktor0bis1()
	{
		name = "Current";
		unit = "Ampere";
		minValue = "0";
		// Both bounds are numeric strings, giving the range 0 to 1; Contexts exposes this instance
		// as Factor0To1.
		maxValue = "1";
		initialValue = "0";
	}
	private static readonly Faktor0bis1 instance = new Faktor0bis1();
	internal static Faktor0bis1 Instance { get { return instance; } }
}
