/*
 * Splits hourly global radiation into sixty per-minute values once the simulation runs in
 * 60-second steps. On each full hour, or on the first step, calculateMinuteValues does the main
 * work. It compares every hour of the day with clear-sky radiation and picks a weather category
 * from the day's mean ratio and its hour-to-hour persistence. It then walks a random chain through
 * that category's coefficient table to get one relative intensity per minute, shapes these with
 * the minute clear-sky profile and scales them so their mean matches the hour's mean radiation.
 * Later steps in the hour only read the stored arrays by minute, and the chain state lastFactor
 * carries across hours; Initialise must load the three coefficient tables before the first step.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Diagnostics;

namespace BravoMex.Simulation.Core
{
    /// <summary>
    /// The <see cref="MinuteSplitter"/> class splits globalradiation measurements, climate- and commondata into minutes
    /// </summary>
    public class MinuteSplitter : Component
    {
        /// <summary>
        /// Set on each recalculation to the value of info.DayOfYear, an underscore and the category
        /// name, e.g. a day value followed by "_Sunny".
        /// </summary>
        public StateVariable<string> WeatherSituation;
        /// <summary>
        /// Hour of the year (Jan. 1st. = 0)
        /// </summary>
        public StateVariable<double> HourOfYear;
        /// <summary>
        /// Relative intensity of the current minute, taken from minuteRatios in the same step as
        /// the radiation output.
        /// </summary>
        public StateVariable<double> ktCurrent;

        /// <summary>
        /// Execution time for computing the current Version of the MinuteSplitter, independent of the step size
        /// </summary>
        public StateVariable<double> ExecutionTime;

        #region Ports
        /// <summary>
        /// Current global radiation
        /// </summary>
        public AveragePort Einstrahlung;
        /// <summary>
        /// Current clearsky radiation
        /// </summary>
        public Port<double> ClearSky;
        /// <summary>
        /// Daily global radiation values
        /// </summary>
        public Port<double[]> EinstrahlungenTag;

        /// <summary>
        /// Hourly clearsky radiation sums from LocalClimate
        /// </summary>
        public Port<double[]> ClearSkyDinH;

        /// <summary>
        /// Minute-wise clearsky radiation profile from LocalClimate (current day)
        /// </summary>
        public Port<double[]> ClearSkyHinMin;

        /// <summary>
        /// Minute-wise global radiation output (Wh/m² per minute)
        /// </summary>
        public AveragePort EinstrahlungMinOut;
        #endregion

        #region Variables

        /// <summary>
        /// The numeric values index the outer level of diffuseModelCoefficients and match the order
        /// in which the three tables are read.
        /// </summary>
        private enum WetterKategorie 
        { 
            Cloudy = 0, 
            Sunny = 1, 
            Unsettled = 2
        }

        /// <summary>
        /// Indexed [category][row][column]; CalculateMinuteRatios reads rows up to 150 and columns
        /// 1 to 199.
        /// </summary>
        private double[][][] diffuseModelCoefficients;

        /// <summary>
        /// Sixty minute radiation values for the current hour; null until the first recalculation,
        /// which SimulateTimeStep checks.
        /// </summary>
        private double[] minuteRadiation;
        /// <summary>
        /// Sixty relative intensities matching minuteRadiation, before clear-sky shaping and
        /// scaling.
        /// </summary>
        private double[] minuteRatios;
        /// <summary>
        /// Created without a seed, so repeated runs produce different minute profiles.
        /// </summary>
        private Random randomGenerator;
        /// <summary>
        /// Markov chain state kept between hours so minute profiles join without a restart; 0 means
        /// not yet started.
        /// </summary>
        private double lastFactor;

        #endregion

        /// <summary>
        /// Wires up four input radiation ports, the output port and the state variables; the
        /// coefficient tables are not loaded here.
        /// </summary>
        public MinuteSplitter(string name, SimulationInfo info) : base(name, info)
        {
            randomGenerator = new Random();

            WeatherSituation = new StateVariable<string>(this, "WeatherSituation", info);
            HourOfYear = new StateVariable<double>(this, "HourOfYear", info);
            ktCurrent = new StateVariable<double>(this, "ktCurrent", info);

            ExecutionTime = new StateVariable<double>(this, "ExecutionTime", info);

            Einstrahlung = new AveragePort(this, "Einstrahlung", info, (ContextType)Contexts.Radiation, PortClassification.Input);
            EinstrahlungenTag = new Port<double[]>(this, "Daily global radiation", info, (ContextType)Contexts.Unspecific, PortClassification.Input);
            ClearSky = new Port<double>(this, "ClearSky Strahlung", info, (ContextType)Contexts.Radiation, PortClassification.Input);

            ClearSkyDinH = new Port<double[]>(this, "ClearSky DinH (hourly clear sky radiation sums)", info, (ContextType)Contexts.Unspecific, PortClassification.Input);
            ClearSkyHinMin = new Port<double[]>(this, "ClearSky HinMin (minute-wise clear sky radiation profile)", info, (ContextType)Contexts.Unspecific, PortClassification.Input);
            EinstrahlungMinOut = new AveragePort(this, "Einstrahlung Minutenwerte", info, (ContextType)Contexts.Radiation, PortClassification.Output);
        }

        /// <summary>
        /// Loads the coefficient tables, which must happen before any step calls
        /// calculateMinuteValues.
        /// </summary>
        public override void Initialise()
        {
			base.Initialise();

            diffuseModelCoefficients = ReadDiffuseModelCoefficientsFromFile();
            ExecutionTime.Value = 0;
        }

        /// <summary>
        /// Runs once per minute and fills the output from arrays recalculated at the start of each
        /// hour.
        /// </summary>
        public override SimulationStatus SimulateTimeStep(ref double? requestedStepSize, ref double? requestedNextStepSize)
        {
            // Any other step size is refused and 60 seconds requested, since one step must map to
            // exactly one minute slot.
            if (info.StepSize != 60)
            {
                requestedStepSize = 60;
                requestedNextStepSize = 60;

                return SimulationStatus.Waiting;
            }

            // All five inputs must carry new values, because a recalculation reads every one of
            // them.
            if (!EinstrahlungenTag.NewValueAvailable || !ClearSkyDinH.NewValueAvailable ||
                !ClearSkyHinMin.NewValueAvailable || !Einstrahlung.NewValueAvailable || !ClearSky.NewValueAvailable)
            {
                return SimulationStatus.Waiting;
            }

            var timestamp = (int)info.SimulationTime;
            if (timestamp < 0)
            {
                timestamp = 0;
            }

            // timestamp is an integer, so this holds only at exact multiples of 3600, i.e. minute
            // 0 of each hour.
            if ((timestamp % 3600) < 1.0 / 6.0)
            {
                // Hourly values changed
                HourOfYear.Value = getHourOfYear(timestamp);

                calculateMinuteValues();
            }

            // Covers a run whose first accepted step falls mid-hour, when no arrays exist yet.
            if (minuteRadiation == null)
            {
                calculateMinuteValues();
            }

            // Example: timestamp 7380 gives 7380 % 3600 = 180 seconds, so minute 3; the result is
            // always in 0..59.
            int minuteOfHour = Math.Max(0, (timestamp % 3600) / 60);

            EinstrahlungMinOut.NewValue = minuteRadiation[minuteOfHour];
            ktCurrent.Value = minuteRatios[minuteOfHour];

            return SimulationStatus.Success;
        }

        /// <summary>
        /// Calculates the hour of the year (Jan. 1st. = 0)
        /// </summary>
        /// <param name="timestamp">Current timestamp</param>
        /// <returns>Hour of the year</returns>
        private int getHourOfYear(int timestamp)
        {
            // Integer division, e.g. 7200 → 2 and 7199 → 1.
            return timestamp / 3600;
        }

        /// <summary>
        /// Calculates the minute values with the help of the DiffuseModel
        /// </summary>
        private void calculateMinuteValues()
        {
            // Both daily arrays are read with indices 0..23, so each needs at least 24 entries.
            var einstrahlungenTag = EinstrahlungenTag.NewValue;
            var clearSkyTag = ClearSkyDinH.NewValue;

            var faktoren = calculateRelativeRadiationIntensity(einstrahlungenTag, clearSkyTag);
            var durchschnittsfaktor = calculateAverage(faktoren);
            var c = calculateRadiationPersistence(faktoren);

            var wetterKategorie = ChoosWetterCategory(durchschnittsfaktor, c);
            WeatherSituation.Value = info.DayOfYear(info.SimulationTime).ToString() + "_" + wetterKategorie.ToString();

            var meanRadiation = Einstrahlung.NewValue;
            var ClearSkyRadiation = ClearSky.NewValue;
            var minuteClearSky = ClearSkyHinMin.NewValue;
            // Ratio of the current hour's mean radiation to its clear-sky value; it steers the
            // random draws in InterpolateDFactor.
            var faktorHeute = calcCurrentba3(meanRadiation, ClearSkyRadiation);

            var minuteRatio = CalculateMinuteRatios(meanRadiation, faktoren, faktorHeute,
                wetterKategorie, diffuseModelCoefficients, randomGenerator, ref lastFactor);

            // Mean of ratio times clear-sky profile over the 60 minutes, i.e. what the unscaled
            // minute radiation would average.
            var meanRatio = calculateAverage(minuteRatio, minuteClearSky);
            // Scale that makes the minute values average to meanRadiation, e.g. meanRadiation 300
            // over meanRatio 200 gives 1.5; a zero mean yields all-zero output.
            var cFaktorHeute = meanRatio > 0 ? meanRadiation / meanRatio : 0.0;

            minuteRadiation = new double[60];
            minuteRatios = new double[60];
            for (int i = 0; i < 60; i++)
            {
                minuteRadiation[i] = minuteRatio[i] * minuteClearSky[i] * cFaktorHeute;
                minuteRatios[i] = minuteRatio[i];
            }
        }

        #region Methods

        /// <summary>
        /// Turns the day's 24 hourly radiation values into clear-sky ratios, one per hour.
        /// </summary>
        private static double[] calculateRelativeRadiationIntensity(double[] einstrahlungenTag, double[] clearSkyTag)
        {
            double[] faktoren = new double[24];

            for (int i = 0; i < 24; ++i)
            {
                faktoren[i] = calcCurrentba3(einstrahlungenTag[i], clearSkyTag[i]);
            }

            return faktoren;
        }

        /// <summary>
        /// Returns 0 when either input is not positive, so night hours count as zero.
        /// </summary>
        private static double calcCurrentba3(double einstrahlung, double einstrahlungClearSky)
        {
            double faktor = 0;

            if (einstrahlung <= 0)
            {
                faktor = 0;
            }
            else if (einstrahlungClearSky <= 0)
            {
                faktor = 0;
            }
            else
            {
                faktor = einstrahlung / einstrahlungClearSky;
            }

            // Ratios up to 2 pass unchanged, e.g. 500/400 = 1.25 stays; above 2 they are set to 1,
            // e.g. 900/400 = 2.25 becomes 1.
            if (faktor > 2) 
            {
                faktor = 1;
            }

            return faktor;
        }

        /// <summary>
        /// Averages only the positive entries, so night hours do not pull the mean down, e.g. {0,
        /// 0.4, 0.6} gives 0.5; with none positive it returns 0.
        /// </summary>
        private static double calculateAverage(double[] faktoren)
        {
            int count = 0; 
            double sum = 0;

            foreach (var faktor in faktoren)
            {
                if (faktor > 0)
                {
                    count++;

                    sum += faktor;
                }
            }

            if (count > 0)
            {
                sum /= (double)count;
            }

            return sum;
        }

		/// <summary>
		/// Mean ratio of each hour to the previous one, counting only pairs where both are
		/// positive, e.g. 0.4 then 0.6 gives 1.5; with no such pair it returns 0.
		/// </summary>
		private static double calculateRadiationPersistence(double[] faktoren)
        {
            int count = 0;
            double sum = 0;

            for (int i = 1; i < 24; ++i)
            {
                if (faktoren[i] > 0 && faktoren[i - 1] > 0)
                {
                    count++;
                    sum += faktoren[i] / faktoren[i - 1];
                }
            }

            if (count > 0)
            {
                sum /= (double)count;
            }

            return sum;
        }

        /// <summary>
        /// Always divides by 60, so minuteValues and minuteClearSky each need at least 60 entries.
        /// </summary>
        private static double calculateAverage(double[] minuteValues, double[] minuteClearSky)
        {
            double sum = 0;
            for (int i = 0; i < 60; ++i)
            {
                sum += minuteValues[i] * minuteClearSky[i];
            }

            return sum / 60.0;
        }

        /// <summary>
        /// Returns 0 when no entry is positive, which later makes the chain start at 1.
        /// </summary>
        private static double calculateFirstNonZeroValue(double[] records)
        {
            double result = 0;

            foreach (var item in records)
            {
                if (item > 0)
                {
                    result = item;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// d is the mean daily ratio and y the persistence; a y of 0 also counts as below 1.045, so
        /// a bright day with no consecutive bright hours is Sunny.
        /// </summary>
        private static WetterKategorie ChoosWetterCategory(double d, double y)
        {
            WetterKategorie wetter;

            if (d < 0.5)
            {
                wetter = WetterKategorie.Cloudy;
            }
            else if (d >= 0.8 && y < 1.045)
            {
                wetter = WetterKategorie.Sunny;
            }
            else
            {
                wetter = WetterKategorie.Unsettled;
            }
            return wetter;
        }

        /// <summary>
        /// Draws a number in [0, 1) for the table lookup; later conditions override earlier ones,
        /// and every call uses at least two random draws.
        /// </summary>
        private static double InterpolateDFactor(double mittlererTagesfaktor, WetterKategorie wetter, Random randomGenerator)
        {
            // Mean of two uniform draws, centred on 0.5.
            double d = (randomGenerator.NextDouble() + randomGenerator.NextDouble()) / 2;
            if (mittlererTagesfaktor >= 0.5 && mittlererTagesfaktor < 0.9)
            {
                d = randomGenerator.NextDouble();
            }
            // Mean of three draws clusters even more tightly around 0.5.
            if (mittlererTagesfaktor >= 0.9 && wetter != WetterKategorie.Unsettled)
            {
                d = (randomGenerator.NextDouble() + randomGenerator.NextDouble() + randomGenerator.NextDouble()) / 3;
            }
            if (mittlererTagesfaktor >= 0.5 && mittlererTagesfaktor <= 0.8 && wetter == WetterKategorie.Unsettled)
            {
                // Shifted and wrapped back into [0, 1), which moves the peak from the middle to
                // both ends; this overrides the uniform draw for ratios 0.5 to 0.8.
                d = (randomGenerator.NextDouble() + randomGenerator.NextDouble()) / 2 - 0.5;
                if (d < 0)
                {
                    d = d + 1;
                }
            }
            return d;
        }

        /// <summary>
        /// Splitting of relative radiation into 60 minute-values
        /// </summary>
        /// <param name="einstrahlung">Global radiation</param>
        /// <param name="faktoren">Hourly relative radiation intensities of the day</param>
        /// <param name="faktorHeute">'Clear sky'-coefficient</param>
        /// <param name="wetter">Weather category</param>
        /// <param name="coefficients">DiffuseModel radiation coefficients</param>
        /// <param name="zufallsgenerator">Random Generator</param>
        /// <param name="lastFactor">Relative radiation intensity carried over to the next call</param>
        /// <returns>Relative radiation intensities of the 60 minutes</returns>
        private static double[] CalculateMinuteRatios(double einstrahlung, double[] faktoren, double faktorHeute,
            WetterKategorie wetter, double[][][] coefficients,
            Random zufallsgenerator, ref double lastFactor)
        {
            var relativeEinstrahlung = new double[60];
            // A near-zero hour produces all-zero ratios and leaves lastFactor untouched for the
            // next hour.
            if (Math.Abs(einstrahlung - 0) < 0.001)
            {
                for (int j = 0; j < 60; ++j)
                {
                    relativeEinstrahlung[j] = 0;
                }
            }
            else
            {

                // Starts the chain at the first positive hourly ratio of the day.
                if (lastFactor == 0)
                {
                    lastFactor = calculateFirstNonZeroValue(faktoren);
                }

                if (lastFactor > 1.5)
                {
                    lastFactor = 1.0;
                }

                for (int j = 0; j < 60; ++j)
                {
                    // A state below 0.02, from column 1 or 2 or an all-dark day, restarts at 1.
                    if (lastFactor < 0.02)
                    {
                        lastFactor = 1;
                    }
                    // Row equals lastFactor in hundredths, rounded down, e.g. 1.0 selects row 100;
                    // the 1.5 cap keeps it at most 150.
                    int i = (int)Math.Floor(lastFactor / 0.01);
                    var d = InterpolateDFactor(faktorHeute, wetter, zufallsgenerator);
                    for (int index = 1; index < 200; ++index)
                    {
                        // Each row acts as a cumulative distribution: the first column whose value
                        // exceeds d picks the next state.
                        if (d < coefficients[(int)wetter][i][index])
                        {
                            // The minute records the state before the transition, then moves to
                            // (index - 1) × 0.01, e.g. column 81 gives 0.80.
                            relativeEinstrahlung[j] = lastFactor;
                            lastFactor = (index - 1) * 0.01;
                            if (lastFactor > 1.5)
                            {
                                lastFactor = 1;
                            }
                            // If no column exceeds d, this minute stays 0 and lastFactor is
                            // unchanged.
                            break; // exit for loop
                        }
                    }
                }
            }
            return relativeEinstrahlung;
        }


        /// <summary>
        /// Liest die drei Koeffiziententabellen des DiffuseModels aus Dateien im Startverzeichnis ein.
        /// </summary>
        /// <returns>Die drei Koeffiziententabellen des DiffuseModels</returns>
        private static double[][][] ReadDiffuseModelCoefficientsFromFile()
        {
            // The tables are expected in the program's folder. (The process executable's folder is
            // not that folder under Mono, whose executable is mono itself.)
            string directoryOfLoadedAssembly = AppDomain.CurrentDomain.BaseDirectory;

            // The list order matches the WetterKategorie values, so the result's outer index is
            // the category.
            string[] fileNames =
            {
                "coefficientsCloudy.csv",
                "coefficientsSunny.csv",
                "coefficientsUnsettled.csv",
            };

            char delimiter = Convert.ToChar(" ");      // Trennzeichen

            List<double[][]> coefficients = new List<double[][]>();

            foreach (string fileName in fileNames)
            {
                // Category is derived from the name and indexes fileNames, which gives back the
                // same file.
                int category = (fileName.Contains("Cloudy")) ? 0 : ((fileName.Contains("Sunny")) ? 1 : 2);

                string[] lines = File.ReadAllLines(Path.Combine(directoryOfLoadedAssembly, fileNames[category]));

                // Einlesen der Datei
                List<double[]> coefficientCategory = new List<double[]>();
                foreach (string line in lines)
                {
                    // Every space-separated field becomes one column, parsed with the invariant
                    // culture so the decimal point does not depend on locale.
                    string[] columns = line.Split(delimiter);
                    double[] coefficientRow = new double[columns.Length];

                    int index = 0;
                    foreach (string column in columns)
                    {
                        coefficientRow[index] = double.Parse(column, NumberStyles.Float, CultureInfo.InvariantCulture);
                        index++;
                    }
                    coefficientCategory.Add(coefficientRow);
                }

                // Each file becomes one table of rows, kept in file order.
                coefficients.Add(coefficientCategory.ToArray());
            }

            return coefficients.ToArray();
        }

        #endregion
    }
}
