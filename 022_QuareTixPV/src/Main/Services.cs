using System;
using System.Collections.Generic;
using BravoMex.PV.Main;
using BravoMex.PV.Models;
using BravoMex.PV.Calculation.Services.Products;
using BravoMex.Simulation.Core;

namespace BravoMex.PV.Calculation.Services
{
    /// <summary>
    /// An MPP tracker: strings in parallel and modules per string of a module area, and the
    /// indices of the module areas (RelatedMpps) it takes.
    /// </summary>
    public class MPPTrackerConfiguration : ModelPart<MPPTrackerConfiguration.TrackerData>
    {
        public MPPTrackerConfiguration(int numberOfStrings, int modulesPerString, Guid moduleAreaId, Guid inverterId, bool isInParallel, bool isCurrentSourced)
        {
            Data.NumberOfStrings = numberOfStrings;
            Data.ModulesPerString = modulesPerString;
            Data.ModuleAreaId = moduleAreaId;
            Data.InverterId = inverterId;
            Data.IsInParallel = isInParallel;
            Data.IsCurrentSourced = isCurrentSourced;
        }

        public class TrackerData
        {
            public int NumberOfStrings { get; set; }
            public int ModulesPerString { get; set; }
            public Guid ModuleAreaId { get; set; }
            public Guid InverterId { get; set; }
            public bool IsInParallel { get; set; }
            public bool IsCurrentSourced { get; set; }
            public List<int> RelatedMpps { get; } = new List<int>();
        }
    }

    /// <summary>
    /// Inverter configuration made without the user: one entry per added inverter.
    /// </summary>
    public class AutomaticPvSystem : List<WrModel>
    {
    }

    /// <summary>The wiring of the module areas to the inverters.</summary>
    public class WRVerschaltungen
    {
        public List<ModuleAreaModel> ModuleAreas { get; private set; } = new List<ModuleAreaModel>();
        public List<WrModel> Inverters { get; private set; } = new List<WrModel>();

        /// <summary>Takes over the module areas and the inverters of an automatic configuration.</summary>
        public void InsertVs(List<ModuleAreaModel> moduleAreas, AutomaticPvSystem automaticPvSystem)
        {
            ModuleAreas = moduleAreas;
            Inverters = new List<WrModel>(automaticPvSystem);
        }
    }

    /// <summary>A load profile read from a file; Values holds its values.</summary>
    public class ImportedConsumptionModel : ModelPart<ImportedConsumptionModel.ImportedConsumptionData>
    {
        public class ImportedConsumptionData
        {
            public ModelPart<List<double>> Values { get; } = new ModelPart<List<double>>();
        }
    }

    public enum SimulationType { Standard }

    /// <summary>A value of a component that is logged during the run.</summary>
    public class ResultLogging
    {
        public ResultLogging(string componentName, string loggingName)
        {
            ComponentName = componentName;
            LoggingName = loggingName;
        }

        public string ComponentName { get; }
        public string LoggingName { get; }
    }

    /// <summary>Loggings of one result group: results, and infos shown beside them.</summary>
    public class ResultGroup
    {
        public ResultGroup(string name) { Name = name; }

        public string Name { get; }
        public List<ResultLogging> Loggings { get; } = new List<ResultLogging>();
        public List<ResultLogging> InfoLoggings { get; } = new List<ResultLogging>();
    }

    public class SimulationFrameworkResultsManager
    {
        public List<ResultGroup> ResultGroups { get; } = new List<ResultGroup>();
    }

    public class SimulationFactory
    {
        /// <summary>
        /// The result groups of a plant made by PVOnGridPlantBuilder: the power fed into the grid
        /// and, unless shortVersion, the generator's and the inverter's power, the curtailed
        /// energy, with the irradiance
        /// on the horizontal and on the module plane as infos.
        /// </summary>
        public SimulationFrameworkResultsManager MakeSimulationFrameworkResultsManager(SimulationType type, ProjectModel model, bool shortVersion, Plant plant, string resultPath)
        {
            var manager = new SimulationFrameworkResultsManager();
            var grid = new ResultGroup("Netz");
            grid.Loggings.Add(new ResultLogging(QuareTix.PV.Plantbuilder.PVOnGridPlantBuilder.GridConnection, QuareTix.PV.Plantbuilder.PVOnGridPlantBuilder.PowerPort));
            manager.ResultGroups.Add(grid);
            if (!shortVersion)
            {
                var generator = new ResultGroup("PV-Generator");
                generator.Loggings.Add(new ResultLogging(QuareTix.PV.Plantbuilder.PVOnGridPlantBuilder.Generator, "Produkt"));
                generator.Loggings.Add(new ResultLogging(QuareTix.PV.Plantbuilder.PVOnGridPlantBuilder.Inverter, "Produkt"));
                generator.Loggings.Add(new ResultLogging(QuareTix.PV.Plantbuilder.PVOnGridPlantBuilder.GridTerminal, "Einspeiseabregelung"));
                generator.InfoLoggings.Add(new ResultLogging(QuareTix.PV.Plantbuilder.PVOnGridPlantBuilder.Meteo, "IrradianceGlobal"));
                generator.InfoLoggings.Add(new ResultLogging(QuareTix.PV.Plantbuilder.PVOnGridPlantBuilder.ModulePlane, "IrradianceGlobalTiltedAfterReflexionOut"));
                manager.ResultGroups.Add(generator);
            }
            return manager;
        }
    }
}

namespace BravoMex.PV.Calculation.Services.Products
{
    /// <summary>One inverter type of the plant with its count and its MPP trackers.</summary>
    public class WrModel : ModelPart<WrModel.WrData>
    {
        public WrModel(Guid id) { Data.Id = id; }

        public class WrData
        {
            public Guid Id { get; set; }
            public InverterModel Inverter { get; } = new InverterModel();
            public List<MPPTrackerConfiguration> ListOfMppTrackers { get; } = new List<MPPTrackerConfiguration>();
            public int Quantity { get; set; }
        }
    }

    public class InverterModel : ModelPart<InverterModel.InverterData>
    {
        public class InverterData
        {
            public ProductsPVInverter DbInverter { get; set; }
        }
    }

}
