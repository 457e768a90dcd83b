using System;

namespace BravoMex.Simulation.Core
{
    public class Constants
    {
        /// <summary>
        /// Equals Math.PI / 2.
        /// </summary>
        public const double HalfPI = 90.0 / 180 * Math.PI;
        public const double DoublePI = 2 * Math.PI;
        public const double Epsilon = 1e-6;
        /// <summary>
        /// Here E is the elementary charge, not Euler's number.
        /// </summary>
        public const double E = 1.602176565E-19;           // Grundladung in Coulomb
        public const double K = 1.3806488E-23;             // Boltzmann-Konstante in JK-1
        /// <summary>
        /// T0 and OriginCelsius hold the same value, 273.15.
        /// </summary>
        public const double T0 = 273.15;                      // 0°C in Kelvin
        public const double H = 6.62606957E-34;          // Planksche Wirkungsquantum in m²kg/s
        public const double C = 299792458;               // Lichtgeschwindigkeit in m/s
        public const double SolarKonstante = 1367;               // Solarkonstante in W/m²
        public const double OriginCelsius = 273.15;           // Kelvin = dregree Celcius + OriginCelsius
        public const double StefanBoltzmann = 5.670373E-08;                        //StefanBoltzmann-Konstante in W/m2
        public const double t_STC = 25;                                            // Zelltemperatur der Standrardtestbedingungen STC (Klebert S.113)
        /// <summary>
        /// Equals t_STC + T0, i.e. 25 + 273.15.
        /// </summary>
        public const double T_STC = 298.15;                                          // Absolute Zelltemperatur der Standrardtestbedingungen
        public const double E_STC = 1000;                                          // Bestrahlungsstärke der Standrardtestbedingungen STC (Klebert S.113)
        public const double EGap0Si = 1.17;                                          // Bandabstand von kristallinem Silizium in eV (Solargennie S.152)
        public const double VarshniAlpha = 0.000473;                                 // PVsyst PDF-Dokumentation v5.55 für kristalline Zellen
        public const double VarshniBeta = 636.0;                                     // PVsyst PDF-Dokumentation v5.55 für kristalline Zellen

        public const double SpecificHeatCapacityWater = 4187;                        // Nach Wikipedia
        public const double DensityWater = 994;                                      //Bei 30°C
        /// <summary>
        /// 4187 * 994 = 4.161878E+6, in J per m³ per K.
        /// </summary>
        public const double HeatCapPerVolumeWater = SpecificHeatCapacityWater * DensityWater; // 4.161878E+6

        public const double SpecificHeatConductivity_lambda0_MineralWool = 0.037;    //Nach Haenel S. 434
        public const double SpecificHeatConductivity_TempCoefficient_alpha_MineralWool = 0.0002;//Haenel S.435
        public const double SpecificHeatConductivity_lambda_Steel = 48;             //Bei 30°C; nach Wikipedia 20°C: 50,2 W /m*K

        //Heizwert               
        public const double HeatValue_HeatingOil = 11;
        /// <summary>
        /// These heating values are plain numbers. No unit is stated in this code.
        /// </summary>
        public const double HeatValue_NaturalGas = 10;

        //Zeit
        public const double SecondsPerMinute = 60;
        public const double SecondsPerHour = 60 * 60;
        public const double SecondsPerDay = 60 * 60 * 24;
        /// <summary>
        /// Uses a 365-day year, so leap days are not counted: 31,536,000 s.
        /// </summary>
        public const double SecondsPerYear = 60 * 60 * 24 * 365;
        public const double MinutesPerHour = 60;
        public const double MinutesPerDay = 60 * 24;
        public const double MinutesPerYear = 60 * 24 * 365;
        public const double HoursPerDay = 24;
        public const double HoursPerYear = 24 * 365;
        public const double DaysPerYear = 365;
    }
}
