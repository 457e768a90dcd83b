using System;
using System.Collections.Generic;
using BravoMex.PV.Models;
using BravoMex.PV.Models.Enums;

namespace BravoMex.PV.Main
{
    /// <summary>An input field of the project model.</summary>
    public class InputValue<T>
    {
        public T Value { get; set; }
    }

    /// <summary>A part of the project model; its values sit in Data.</summary>
    public class ModelPart<TData> where TData : new()
    {
        public TData Data { get; } = new TData();
    }

    public enum DiffuseModelType { ReindlKlucher }

    public enum TranspositionModelType { Hay, Isotropic }

    public static class Enums
    {
        public enum SystemTypeId { PVAnlage }
    }

    public class SystemType
    {
        public SystemType(Enums.SystemTypeId id) { Id = id; }

        public Enums.SystemTypeId Id { get; }
    }

    /// <summary>
    /// The project model of a PV plant: generator (module areas), inverters and their wiring,
    /// consumption, meteo data and the kind of plant.
    /// </summary>
    public class ProjectModel
    {
        public PvGeneratorModel PvGeneratorModel { get; } = new PvGeneratorModel();
        public SystemTypeInfo SystemTypeInfo { get; } = new SystemTypeInfo();
        public AllInverterModel AllInverterModel { get; } = new AllInverterModel();
        public ConsumptionModel ConsumptionModel { get; } = new ConsumptionModel();
        public MeteoModel MeteoModel { get; } = new MeteoModel();
    }

    public class PvGeneratorModel : ModelPart<PvGeneratorModel.PvGeneratorData>
    {
        public class PvGeneratorData
        {
            /// <summary>Starts with one module area.</summary>
            public List<ModuleAreaModel> ModuleAreaList { get; } = new List<ModuleAreaModel> { new ModuleAreaModel() };
            public bool HasPvModuleLossesPerModuleArea { get; set; }
        }
    }

    /// <summary>
    /// One module area: number of modules, mounting (0 = free standing), tilt (degrees against
    /// the horizontal) and orientation (compass degrees, clockwise from north, 180 = south).
    /// </summary>
    public class ModuleAreaModel : ModelPart<ModuleAreaModel.ModuleAreaData>
    {
        public class ModuleAreaData
        {
            public Guid Id { get; set; }
            public InputValue<int> ModulanzahlDirekteEingabe { get; } = new InputValue<int>();
            public InputValue<int> EinbausituationDirekteEingabe { get; } = new InputValue<int>();
            public InputValue<int> ModulneigungDirekteEingabe { get; } = new InputValue<int>();
            public InputValue<int> ModulausrichtungDirekteEingabe { get; } = new InputValue<int>();
            public PvModuleLossesModel PvModuleLossesModel { get; } = new PvModuleLossesModel();
            public ShadingModel ShadingModel { get; } = new ShadingModel();
            public PvModuleModel PvModuleModel { get; } = new PvModuleModel();
        }
    }

    /// <summary>Albedo and soiling of a module area, as fractions 0..1.</summary>
    public class PvModuleLossesModel : ModelPart<PvModuleLossesModel.LossesData>
    {
        public class LossesData
        {
            public InputValue<double> AlbedoYearlyValue { get; } = new InputValue<double> { Value = 0.2 };
            public bool HasAlbedoMonthlyValues { get; set; }
            public InputValue<double> SoilingYearlyValue { get; } = new InputValue<double>();
            public bool HasSoilingMonthlyValues { get; set; }
        }
    }

    public class ShadingModel : ModelPart<ShadingModel.ShadingData>
    {
        public class ShadingData
        {
            public InputValue<double> ShadingInPercent { get; } = new InputValue<double>();
            public bool IsHorizonShading { get; set; }
        }
    }

    /// <summary>The module of a module area (the fields of ProductsPVModule that the plant uses).</summary>
    public class PvModuleModel : ModelPart<ProductsPVModule>
    {
    }

    public class SystemTypeInfo : ModelPart<SystemTypeInfo.SystemTypeData>
    {
        public class SystemTypeData
        {
            public SystemType CurrentSystemType { get; set; }
        }
    }

    public class AllInverterModel : ModelPart<AllInverterModel.AllInverterData>
    {
        public class AllInverterData
        {
            public BravoMex.PV.Calculation.Services.WRVerschaltungen Verschaltungen { get; set; }
        }
    }

    public class ConsumptionModel : ModelPart<ConsumptionModel.ConsumptionData>
    {
        public class ConsumptionData
        {
            /// <summary>Starts with one consumption group.</summary>
            public List<ConsumptionGroupModel> ConsumptionGroups { get; } = new List<ConsumptionGroupModel> { new ConsumptionGroupModel() };
        }
    }

    public class ConsumptionGroupModel : ModelPart<ConsumptionGroupModel.ConsumptionGroupData>
    {
        public class ConsumptionGroupData
        {
            public List<BravoMex.PV.Calculation.Services.ImportedConsumptionModel.ImportedConsumptionData> Lastprofil { get; }
                = new List<BravoMex.PV.Calculation.Services.ImportedConsumptionModel.ImportedConsumptionData>();
        }
    }

    /// <summary>
    /// Meteo data of the project: location (degrees, hours east of UTC, metres), hourly or finer
    /// series of global irradiance (W/m²) and temperature (°C) over one year, and the models
    /// that split and transpose the irradiance.
    /// </summary>
    public class MeteoModel : ModelPart<MeteoModel.MeteoData>
    {
        public class MeteoData
        {
            public string MeteoFile { get; set; }
            public double Latitude { get; set; }
            public double Longitude { get; set; }
            public double Timezone { get; set; }
            public double Height { get; set; }
            public double[] Irradiance { get; set; }
            public double[] Temperature { get; set; }
            public DiffuseModelType DiffuseModel { get; set; }
            public TranspositionModelType TranspositionModel { get; set; }
        }
    }
}
