/*
 * Defines the kinds of product-database entries and the records behind them. DbEntry carries
 * identity, naming, version and availability. Company adds nothing to it. ProductsBase adds the
 * maker's id and object and a graphic. ProductsPVModule and ProductsPVInverter hold the data-sheet
 * values. The inverter also derives a weighted efficiency from its part-load values.
 */
using System;
using BravoMex.PV.Models.Enums;

namespace BravoMex.PV.Models.Enums
{
    /// <summary>
    /// Kind of an entry. DbEntry keeps it in its DbEntryType property, and no shown code sets or
    /// reads it.
    /// </summary>
    public enum DbEntryType
    {
        CompanyPVInverter,
        ProductsPVModule,
        ProductsPVInverter
    }

    /// <summary>
    /// Undefined comes first, so it is the value 0. A module whose CellType was never set reads
    /// Undefined.
    /// </summary>
    public enum CellType
    {
        Undefined,
        CellTypeMonocrystalline,
        CellTypePolycrystalline
    }
}

namespace BravoMex.PV.Models
{
    /// <summary>Common fields of every entry of the product database.</summary>
    public abstract class DbEntry
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public DbEntryType DbEntryType { get; set; }
        public Guid? DbUserId { get; set; }
        public int Version { get; set; }
        public bool IsAvailable { get; set; }
        /// <summary>
        /// Nullable, so there are three states: null (not known) is distinct from false.
        /// </summary>
        public bool? IsCorrupt { get; set; }
    }

    public class Company : DbEntry
    {
    }

    public abstract class ProductsBase : DbEntry
    {
        /// <summary>
        /// CompanyId and Company are separate properties, and setting one does not change the
        /// other. Code that changes the maker must set both.
        /// </summary>
        public Guid CompanyId { get; set; }
        public Company Company { get; set; }
        public byte[] Graphic { get; set; }
    }

    /// <summary>
    /// Data sheet of a PV module: STC values (V, A, W), the values at low irradiance G2 (W/m²),
    /// temperature coefficients, cells and size (mm, kg).
    /// </summary>
    public class ProductsPVModule : ProductsBase
    {
        public double OpenCircuitVoltage { get; set; }
        public double ShortCircuitCurrent { get; set; }
        public double MPP_Voltage { get; set; }
        public double MPP_Current { get; set; }
        /// <summary>
        /// STC power in W. The plant builder multiplies the module count by this value / 1000 and
        /// by (1 − soiling). For example, 20 × 400 W / 1000 × 0.98 = 7.84, which gives 6272 W at
        /// 800 W/m² before the temperature factor.
        /// </summary>
        public double SpecifiedOutputPower { get; set; }
        public double Uoc2 { get; set; }
        public double Isc2 { get; set; }
        public double Umpp2 { get; set; }
        public double Impp2 { get; set; }
        /// <summary>
        /// Uoc2, Isc2, Umpp2 and Impp2 are the values measured at this lower irradiance, not at
        /// 1000 W/m².
        /// </summary>
        public double G2 { get; set; }
        /// <summary>
        /// The plant builder uses this as γ in 1/K in the factor 1 + γ·(T − 25 °C). For example, γ
        /// = −0.004 at 45 °C gives 0.92.
        /// </summary>
        public double OutputpowerCoefficient { get; set; }
        public double CurrentCoefficient { get; set; }
        public double VoltageCoefficient { get; set; }
        public int CellCount { get; set; }
        public int DiodeCount { get; set; }
        public CellType CellType { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public double DepthOfPanel { get; set; }
        public double WidthOfFrame { get; set; }
        public double Weight { get; set; }
        public double IAM { get; set; }
        public double IncreaseU0 { get; set; }
        public double MaxSysVoltage { get; set; }
        public double LossVoltagePerBypassDiode { get; set; }
        public bool StandardCellConnection { get; set; }
        public bool StandardPartLoadOperation { get; set; }
        public bool IsHalfCellModule { get; set; }
        public bool OnlyTransformerInverter { get; set; }
        public object PowerOptimizer { get; set; }
        public Guid? PowerOptimizerId { get; set; }
        public int? PowerOptimizerVersion { get; set; }
    }

    /// <summary>
    /// Data sheet of a PV inverter: ratings (W, V, A), efficiencies E0..E100 at 0..100 % of the
    /// DC rating, up to three MPP tracker groups.
    /// </summary>
    public class ProductsPVInverter : ProductsBase
    {
        public double AC_PowerRating { get; set; }
        public double DC_PowerRating { get; set; }
        /// <summary>
        /// The plant builder sums this times each inverter's quantity to get the feed-in limit. Two
        /// inverters of 5000 W give 10000 W.
        /// </summary>
        public double MaxAC_Power { get; set; }
        public double MaxDC_Power { get; set; }
        public double MaxCurrentDC { get; set; }
        public double MaxInputVoltageDC { get; set; }
        public double NominalVoltageDC { get; set; }
        public double? VoltageAC { get; set; }
        public double ChangeOfEtaDependentOnVoltage { get; set; }
        public double DC_InputCount { get; set; }
        /// <summary>
        /// EuropeanEfficiency weights E5, E10, E20, E30, E50 and E100 with weights that add up to
        /// 1.00. The result therefore keeps the scale of the E values, and E0 and E75 do not enter
        /// it. For example, E50 = 0.96 with the others at 0.94 gives 0.94 + 0.48·0.02 = 0.9496.
        /// </summary>
        public double E0 { get; set; }
        public double E5 { get; set; }
        public double E10 { get; set; }
        public double E20 { get; set; }
        public double E30 { get; set; }
        public double E50 { get; set; }
        public double E75 { get; set; }
        public double E100 { get; set; }
        public double FeedInFrom { get; set; }
        public double MatchingEtaMPP20 { get; set; }
        public double MatchingEtaMPP100 { get; set; }
        /// <summary>
        /// There are three fixed tracker groups, each with its own count, current, power and
        /// voltage window. No fourth group can be stored.
        /// </summary>
        public double MPPT1_MaxCurrent { get; set; }
        public double MPPT1_MaxPower { get; set; }
        public int MPPT1_NrOf { get; set; }
        public double MPPT1_U_MPP_Max { get; set; }
        public double MPPT1_U_MPP_Min { get; set; }
        public double MPPT2_MaxCurrent { get; set; }
        public double MPPT2_MaxPower { get; set; }
        public int MPPT2_NrOf { get; set; }
        public double MPPT2_U_MPP_Max { get; set; }
        public double MPPT2_U_MPP_Min { get; set; }
        public double MPPT3_MaxCurrent { get; set; }
        public double MPPT3_MaxPower { get; set; }
        public int MPPT3_NrOf { get; set; }
        public double MPPT3_U_MPP_Max { get; set; }
        public double MPPT3_U_MPP_Min { get; set; }
        public double NightConsumption { get; set; }
        public double StandbyConsumption { get; set; }
        public int NumberOfPhases { get; set; }
        public int ParallelOperating { get; set; }
        public bool WithTransformer { get; set; }

        /// <summary>
        /// European weighted efficiency from the part-load values: 3 % E5, 6 % E10, 13 % E20,
        /// 10 % E30, 48 % E50, 20 % E100.
        /// </summary>
        public double EuropeanEfficiency => 0.03 * E5 + 0.06 * E10 + 0.13 * E20 + 0.10 * E30 + 0.48 * E50 + 0.20 * E100;
    }
}
