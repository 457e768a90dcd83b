/*
 * Builds fixed, in-memory sample data for photovoltaic calculations: one default inverter and
 * three module data sets. The inverter's efficiency points are scaled by a factor the caller
 * supplies. Each module builder starts from the shared base record of GetDefaultProduktModul,
 * overwrites its electrical and size values, and then derives a smaller PvModul from that record.
 * The two public lookups switch on StandardPvModul and return one half of the built pair. Every
 * call creates new objects, and the only state shared between calls is the read-only Guid fields.
 */
using System;
using QuareTix.GeoTSol.Deklarationen;
using QuareTix.GeoTSol.Models;
using BravoMex.PV.Models;
using BravoMex.PV.Models.Enums;

namespace QuareTix.GeoTSol.PV
{
    public static class PvStandardProducts
    {
        /// <summary>
        /// Fixed ids reused on every call. This one is both the inverter's company id and, through
        /// GetDefaultProduktModul, the CompanyId of every module.
        /// </summary>
        private static readonly Guid PanasonicFirmaGuid  = new Guid("1153030d-e747-4ba3-a0ee-6a9b338f0082");
        private static readonly Guid SiemensGuid         = new Guid("5ac78464-0844-4d77-a5bd-ee96c53444c7");
        private static readonly Guid PanasonicModulGuid  = new Guid("1E024C17-F55A-4449-9937-2BE43153625D");
        private static readonly Guid CasXntD3BGuid       = new Guid("B66D81AA-6B31-435c-9213-AE35690BB26B");

        /// <summary>
        /// korrekturFaktor multiplies each efficiency point from E5 to E100, while E0 stays 0. A
        /// factor of 1.0 keeps E100 at 0.9417, and 1.06 gives E50 = 0.9461 × 1.06 = 1.002866,
        /// because the factor has no range check.
        /// </summary>
        public static ProductsPVInverter GetDefaultInverter(double korrekturFaktor)
        {
            // The nested Company and CompanyId carry the same Guid, so code that reads either one
            // sees the same owner. The fixed Id means every call returns a new instance with an
            // identical Id.
            var defaultInverter = new ProductsPVInverter
            {
                AC_PowerRating = 1700.0,
                DC_PowerRating = 1800.0,
                MaxAC_Power = 1750.0,
                MaxCurrentDC = 10.0,
                MaxDC_Power = 2100.0,
                ChangeOfEtaDependentOnVoltage = 0.002,
                Company = new Company{ DbEntryType = DbEntryType.CompanyPVInverter,Id = PanasonicFirmaGuid, Name = "Default"},
                CompanyId = PanasonicFirmaGuid,
                DC_InputCount = 1.0,
                DbEntryType = DbEntryType.ProductsPVInverter,
                DbUserId = null,
                Description = "",
                E0 = 0,
                E5 = 0.8943 * korrekturFaktor,
                E10 = 0.9288 * korrekturFaktor,
                E20 = 0.9427 * korrekturFaktor,
                E30 = 0.9439 * korrekturFaktor,
                E50 = 0.9461 * korrekturFaktor,
                E75 = 0.9439 * korrekturFaktor,
                E100 = 0.9417 * korrekturFaktor,
                FeedInFrom = 2.0,
                Graphic = null,
                Id = new Guid("B3678E33-985E-4c5f-A520-6BC61BE95F1F"),
                IsAvailable = true,
                IsCorrupt = null,
                MPPT1_MaxCurrent = 10.0,
                MPPT1_MaxPower = 2100.0,
                MPPT1_NrOf = 1,
                MPPT1_U_MPP_Max = 850.0,
                MPPT1_U_MPP_Min = 100.0,
                MPPT2_MaxCurrent = 0.0,
                MPPT2_MaxPower = 0.0,
                MPPT2_NrOf = 0,
                MPPT2_U_MPP_Max = 0.0,
                MPPT2_U_MPP_Min = 0.0,
                MPPT3_MaxCurrent = 0.0,
                MPPT3_MaxPower = 0.0,
                MPPT3_NrOf = 0,
                MPPT3_U_MPP_Max = 0.0,
                MPPT3_U_MPP_Min = 0.0,
                MatchingEtaMPP100 = 1.0,
                MatchingEtaMPP20 = 0.999,
                MaxInputVoltageDC = 1000.0,
                Name = "Default",
                NightConsumption = 0.0,
                NominalVoltageDC = 450.0,
                NumberOfPhases = 1,
                ParallelOperating = 0,
                StandbyConsumption = 0.4,
                Version = 3,
                VoltageAC = null,
                WithTransformer = true,
            };

            // Only the first MPPT input is configured. Inputs 2 and 3 are zeroed, and their NrOf
            // is 0.
            return defaultInverter;
        }

        /// <summary>
        /// Builds the full pair for the requested type and keeps only the PvModul half. Any enum
        /// value without a case throws ArgumentOutOfRangeException.
        /// </summary>
        public static PvModul GetPvModul(StandardPvModul modulTyp)
        {
            switch (modulTyp)
            {
                case StandardPvModul.CasXntD3B:
                    // The discarded tuple element is still built, so each lookup runs the whole
                    // builder.
                    var (cas300, _) = GetCasXntD3B();
                    return cas300;
                case StandardPvModul.Panasonic:
                    var (panasonic, _) = GetModulPanasonic();
                    return panasonic;
                case StandardPvModul.Siemens:
                    var (siemens, _) = GetModulSiemens();
                    return siemens;
                default:
                    throw new ArgumentOutOfRangeException($"Gesucht wird nach {modulTyp} was nicht unterstützt wird.");
            }
        }

        /// <summary>
        /// Mirrors GetPvModul but returns the ProductsPVModule half. A new StandardPvModul member
        /// needs a case in both switches, or one lookup throws while the other works.
        /// </summary>
        public static ProductsPVModule GetPvProductModul(StandardPvModul modulTyp)
        {
            switch (modulTyp)
            {
                case StandardPvModul.CasXntD3B:
                    var (_, cas300) = GetCasXntD3B();
                    return cas300;
                case StandardPvModul.Panasonic:
                    var (_, panasonic) = GetModulPanasonic();
                    return panasonic;
                case StandardPvModul.Siemens:
                    var (_, siemens) = GetModulSiemens();
                    return siemens;
                default:
                    throw new ArgumentOutOfRangeException($"Gesucht wird nach {modulTyp} was nicht unterstützt wird.");
            }
        }

        /// <summary>
        /// Holds the defaults shared by all three modules, and each builder overwrites the rest. No
        /// builder sets Name, so every module's Name stays an empty string.
        /// </summary>
        private static ProductsPVModule GetDefaultProduktModul()
        {
            return new ProductsPVModule
            {
                CompanyId = PanasonicFirmaGuid,
                Name = "",
                DbEntryType = DbEntryType.ProductsPVModule,
                DbUserId = null,
                Description = "",
                Graphic = null,
                IsAvailable = true,
                IsCorrupt = null,
                IsHalfCellModule = false,
                LossVoltagePerBypassDiode = 1.0,
                OnlyTransformerInverter = false,
                PowerOptimizer = null,
                PowerOptimizerId = null,
                PowerOptimizerVersion = null,
                StandardCellConnection = true,
                StandardPartLoadOperation = false,
            };
        }

        /// <summary>
        /// The rated output matches the MPP values: 31.26 V × 8.64 A = 270.09 W, which is about the
        /// 270.0 set as SpecifiedOutputPower. Keep these values consistent when editing them.
        /// </summary>
        private static (PvModul, ProductsPVModule) GetModulSiemens()
        {
            // A new base object per call, so callers may change the returned record without
            // affecting later calls.
            var siemens = GetDefaultProduktModul();

            siemens.OpenCircuitVoltage = 38.31;
            siemens.CellCount = 60;
            siemens.CellType = CellType.CellTypePolycrystalline;
            siemens.CurrentCoefficient = 3.660200;
            siemens.DepthOfPanel = 35.0;
            siemens.DiodeCount = 3;
            siemens.G2 = 200.0;
            siemens.Height = 1650.0;
            siemens.IAM = 0.995;
            // The module Id comes from a static field. Repeated calls therefore give distinct
            // objects that share one Id.
            siemens.Id = SiemensGuid;
            siemens.Impp2 = 1.77;
            siemens.IncreaseU0 = 0.0;
            siemens.Isc2 = 1.84;
            siemens.MPP_Current = 8.64;
            siemens.MPP_Voltage = 31.26;
            siemens.MaxSysVoltage = 1000.0;
            siemens.OutputpowerCoefficient = -0.004;
            siemens.ShortCircuitCurrent = 9.15;
            siemens.SpecifiedOutputPower = 270.0;
            siemens.Umpp2 = 30.08;
            siemens.Uoc2 = 34.32;
            siemens.VoltageCoefficient = -114.93;
            siemens.Weight = 18.0;
            siemens.Width = 992.0;
            siemens.WidthOfFrame = 11.0;

            // PvModul copies the MPP values once, at build time. Later changes to the product
            // record do not reach it. Width and Height are divided by 1000: 992 / 1000 gives
            // Breite 0.992, and 1650 / 1000 gives Hoehe 1.65.
            var modul = new PvModul
            {
                ModulTyp = StandardPvModul.Siemens, 
                WechselrichterKorrekturfaktor = 1.1,
                MPP_Spannung = siemens.MPP_Voltage,
                MPP_Strom = siemens.MPP_Current,
                Breite = siemens.Width / 1000,
                Hoehe = siemens.Height / 1000
            };

            return (modul, siemens);
        }

        /// <summary>
        /// The rated output checks out against the MPP values: 33.15 V × 9.36 A = 310.28 W, close
        /// to the 310.0 of SpecifiedOutputPower.
        /// </summary>
        private static (PvModul, ProductsPVModule) GetModulPanasonic()
        {
            var panasonic = GetDefaultProduktModul();

            panasonic.OpenCircuitVoltage = 40.78;
            panasonic.CellCount = 60;
            panasonic.CellType = CellType.CellTypeMonocrystalline;
            panasonic.CurrentCoefficient = 3.2990;
            panasonic.DepthOfPanel = 35.0;
            panasonic.DiodeCount = 3;
            panasonic.G2 = 200.0;
            panasonic.Height = 1650.0;
            panasonic.IAM = 1.0;
            // Uses the module Guid, not the company Guid. Both fields start with the same word in
            // their names, but only the company one is used as CompanyId.
            panasonic.Id = PanasonicModulGuid;
            panasonic.Impp2 = 1.874;
            panasonic.IncreaseU0 = 0.0;
            panasonic.Isc2 = 1.946;
            panasonic.MPP_Current = 9.36;
            panasonic.MPP_Voltage = 33.15;
            panasonic.MaxSysVoltage = 1000.0;
            panasonic.OutputpowerCoefficient = -0.0038900;
            panasonic.ShortCircuitCurrent = 9.72;
            panasonic.SpecifiedOutputPower = 310.0;
            panasonic.Umpp2 = 30.87;
            panasonic.Uoc2 = 37.97;
            panasonic.VoltageCoefficient = -109.63680;
            panasonic.Weight = 17.7;
            panasonic.Width = 990.0;
            panasonic.WidthOfFrame = 35.0;

            // Breite = 990 / 1000 = 0.99 and Hoehe = 1650 / 1000 = 1.65.
            // WechselrichterKorrekturfaktor is a fixed per-module value and is not derived from
            // the product fields.
            var modul = new PvModul
            {
                ModulTyp = StandardPvModul.Panasonic, 
                WechselrichterKorrekturfaktor = 1.092,
                MPP_Spannung = panasonic.MPP_Voltage,
                MPP_Strom = panasonic.MPP_Current,
                Breite = panasonic.Width / 1000,
                Hoehe = panasonic.Height / 1000
            };

            return (modul, panasonic);
        }

        /// <summary>
        /// This module uses 96 cells, and its rated output matches its MPP values: 60.6 V × 5.94 A
        /// = 359.96 W, about the 360.0 of SpecifiedOutputPower.
        /// </summary>
        private static (PvModul, ProductsPVModule) GetCasXntD3B()
        {
            var cas300 = GetDefaultProduktModul();

            cas300.OpenCircuitVoltage = 69.5;
            // This cell count is why the MPP voltage is roughly 60 V, against about 31–33 V for
            // the two 60-cell modules.
            cas300.CellCount = 96;
            cas300.CellType = CellType.CellTypeMonocrystalline;
            cas300.CurrentCoefficient = 3.5;
            cas300.DepthOfPanel = 46.0;
            cas300.DiodeCount = 3;
            cas300.G2 = 200.0;
            cas300.Height = 1559.0;
            cas300.IAM = 1.0;
            cas300.Id = CasXntD3BGuid;
            cas300.Impp2 = 1.2;
            cas300.IncreaseU0 = 0.0;
            cas300.Isc2 = 1.3;
            cas300.MPP_Current = 5.94;
            cas300.MPP_Voltage = 60.6;
            cas300.MaxSysVoltage = 1000.0;
            cas300.OutputpowerCoefficient = -0.003;
            cas300.ShortCircuitCurrent = 6.48;
            cas300.SpecifiedOutputPower = 360.0;
            cas300.Umpp2 = 57.95;
            cas300.Uoc2 = 65.53;
            cas300.VoltageCoefficient = -167.4;
            cas300.Weight = 18.6;
            cas300.Width = 1046.0;
            cas300.WidthOfFrame = 7.0;

            // Breite = 1046 / 1000 = 1.046 and Hoehe = 1559 / 1000 = 1.559. The divisor assumes
            // the product record stores its sizes in the same unit as the other two modules do.
            var modul = new PvModul
            {
                ModulTyp = StandardPvModul.CasXntD3B, 
                WechselrichterKorrekturfaktor = 1.070,
                MPP_Spannung = cas300.MPP_Voltage,
                MPP_Strom = cas300.MPP_Current,
                Breite = cas300.Width / 1000,
                Hoehe = cas300.Height / 1000
            };

            // The tuple order is (PvModul, ProductsPVModule). Both public lookups rely on this
            // position when they discard one element.
            return (modul, cas300);
        }
    }
}
