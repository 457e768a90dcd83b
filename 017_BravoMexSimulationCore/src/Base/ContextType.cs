/*
 * Defines the quantity types of ports, parameters and state variables as singletons carrying text
 * metadata: name, unit, minimum, maximum and initial value. The base fields are protected and are
 * set only in each subclass's private constructor, and the public properties read them without
 * change. Each concrete type exposes one shared Instance, created once when its type is first
 * used. All values, including the limits and initial value, are kept as strings.
 */
namespace BravoMex.Simulation.Core
{
    /// <summary>
    /// Quantity of a port, parameter or state variable. The concrete types are singletons that
    /// fill the fields in their constructors (see ContextTypes.cs).
    /// </summary>
    public abstract class ContextType
    {
        /// <summary>
        /// These fields are assigned only in the derived constructors; after construction they are
        /// only read.
        /// </summary>
        protected string name;
        protected string unit;
        protected string minValue;
        protected string maxValue;
        protected string initialValue;

        public string Name => name;
        public string Unit => unit;
        public string MinValue => minValue;
        public string MaxValue => maxValue;
        public string InitialValue => initialValue;
    }

    public class VoltageContext : ContextType
    {
        private VoltageContext() { name = "Spannung"; unit = "V"; minValue = ""; maxValue = ""; initialValue = "0"; }
        /// <summary>
        /// Internal, so these singletons can be reached only inside this assembly and its friend
        /// assemblies.
        /// </summary>
        internal static VoltageContext Instance { get; } = new VoltageContext();
    }

    public class VolumeContext : ContextType
    {
        /// <summary>
        /// The unit text equals Unit.Kubikmeter's symbol, so StandardUnitRepository.GetUnit finds
        /// it by symbol.
        /// </summary>
        private VolumeContext() { name = "Volumen"; unit = "m³"; minValue = "0"; maxValue = ""; initialValue = "0"; }
        internal static VolumeContext Instance { get; } = new VolumeContext();
    }

    public class VolumePerHour : ContextType
    {
        /// <summary>
        /// "m³/h" matches the symbol of Unit.KubikmeterProStunde.
        /// </summary>
        private VolumePerHour() { name = "Volumenstrom"; unit = "m³/h"; minValue = ""; maxValue = ""; initialValue = "0"; }
        internal static VolumePerHour Instance { get; } = new VolumePerHour();
    }

    public class WindspeedContext : ContextType
    {
        private WindspeedContext() { name = "Windgeschwindigkeit"; unit = "m/s"; minValue = "0"; maxValue = ""; initialValue = "0"; }
        internal static WindspeedContext Instance { get; } = new WindspeedContext();
    }

    public class YesNo : ContextType
    {
        /// <summary>
        /// YesNo and YesNoDefaultYes have the same name, "JaNein", and differ only in their initial
        /// value ("0" here, "1" below). Tell them apart by instance or type, not by Name.
        /// </summary>
        private YesNo() { name = "JaNein"; unit = ""; minValue = "0"; maxValue = "1"; initialValue = "0"; }
        internal static YesNo Instance { get; } = new YesNo();
    }

    public class YesNoDefaultYes : ContextType
    {
        private YesNoDefaultYes() { name = "JaNein"; unit = ""; minValue = "0"; maxValue = "1"; initialValue = "1"; }
        internal static YesNoDefaultYes Instance { get; } = new YesNoDefaultYes();
    }
}
