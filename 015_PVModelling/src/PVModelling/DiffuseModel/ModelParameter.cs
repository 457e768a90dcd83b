/*
 * Holds the thresholds, weights and fitted formulas used to classify intervals and to estimate df
 * values, plus a random source. Callers test an interval as clear-sky or transition from kt and
 * mean absolute dkt, get a Markov value that averages fixed halves with random draws, and estimate
 * a minimum or stepped df through one of several alternative fits. The index into the predefined
 * random chain is static, so every instance shares one read position, and constructing any
 * instance rewinds it to zero. The constructor always installs the first weight set;
 * SetStandardWeightsForHourlySimulation must be called afterwards to switch to the hourly set.
 */
using Newtonsoft.Json;
using PVModelling.DiffuseModel.data;
using System;

namespace PVModelling.DiffuseModel
{
    public class ModelParameter
    {
        /// <summary>
        /// Besides the defaults, this rewinds the shared static index, so creating a second
        /// instance mid-run restarts the predefined chain for the first one as well.
        /// </summary>
        public ModelParameter()
        {
            this.W1_standard = 0.2;
            this.W2_standard = 0.8;
            this.W3_standard = 0.0;
            this.W1_clearsky = 0.0;
            this.W2_clearsky = 0.2;
            this.W3_clearsky = 0.8;
            this.W1_transition = 0.2;
            this.W2_transition = 0.2;
            this.W3_transition = 0.6;
            this.DfMin = 0.11;
            this.MeanAbsoluteDktLower = 0.005;
            this.MeanAbsoluteDktUpper = 0.01;
            this.ClearSkyKtLower = 0.9;
            this.ClearSkyKtUpper = 1.2;
            this.MarkovTotalNr = 5;
            this.MarkovNrOfRandoms = 2;
            this.random = new Random();
            ModelParameter.predefinedRandomIndex = 0;
        }

        /// <summary>
        /// Only the nine weights and the two mean absolute dkt thresholds change; DfMin, the kt
        /// bounds and the Markov counts keep their values.
        /// </summary>
        public void SetStandardWeightsForHourlySimulation()
        {
            this.W1_standard = 0.8;
            this.W2_standard = 0.2;
            this.W3_standard = 0.0;
            this.W1_clearsky = 0.2;
            this.W2_clearsky = 0.2;
            this.W3_clearsky = 0.6;
            this.W1_transition = 0.3;
            this.W2_transition = 0.2;
            this.W3_transition = 0.5;
            this.MeanAbsoluteDktLower = 0.1;
            this.MeanAbsoluteDktUpper = 0.7;
        }

        /// <summary>
        /// With the defaults this is 5 - 2 = 3.
        /// </summary>
        public double MarkovNrOfStatics
        {
            get
            {
                return (double)(this.MarkovTotalNr - this.MarkovNrOfRandoms);
            }
        }

        /// <summary>
        /// Adds half of MarkovNrOfStatics to MarkovNrOfRandoms draws and divides by MarkovTotalNr.
        /// With the defaults, 1.5 plus two draws in [0, 1), divided by 5, lies in [0.3, 0.7); two
        /// draws of 0.5 give (1.5 + 1) / 5 = 0.5. In predefined mode each call advances the shared
        /// chain by MarkovNrOfRandoms entries.
        /// </summary>
        public double GetMarkov(bool usePredefinedRandomNumbers)
        {
            double markov = this.MarkovNrOfStatics * 0.5;
            for (int i = 0; i < this.MarkovNrOfRandoms; i++)
            {
                markov += this.NextRandom(usePredefinedRandomNumbers);
            }
            markov /= 1.0 * (double)this.MarkovTotalNr;
            return markov;
        }

        /// <summary>
        /// Predefined mode reads the entry at the shared static index and then advances it,
        /// wrapping to 0 once it reaches 8760, so the chain repeats and the value returned depends
        /// on how many draws all instances made before. Otherwise it draws from this instance's
        /// Random.
        /// </summary>
        private double NextRandom(bool usePredefined)
        {
            if (usePredefined)
            {
                double result = PredefinedRandomChain.Values[ModelParameter.predefinedRandomIndex];
                ModelParameter.predefinedRandomIndex++;
                if (ModelParameter.predefinedRandomIndex == 8760)
                {
                    ModelParameter.predefinedRandomIndex = 0;
                }
                return result;
            }
            return this.random.NextDouble();
        }

        /// <summary>
        /// Needs little fluctuation and kt in [ClearSkyKtLower, ClearSkyKtUpper); with the
        /// defaults, meanAbsDkt below 0.005 and 0.9 &lt;= kt &lt; 1.2.
        /// </summary>
        public bool GetClearSkyCondition(double kt, double meanAbsDkt)
        {
            return meanAbsDkt < this.MeanAbsoluteDktLower && kt >= this.ClearSkyKtLower && kt < this.ClearSkyKtUpper;
        }

        /// <summary>
        /// meanAbsDkt must lie strictly between the two thresholds, so this test and the clear-sky
        /// test are never both true; meanAbsDkt equal to MeanAbsoluteDktLower passes neither, and
        /// kt equal to ClearSkyKtLower can pass only the clear-sky test.
        /// </summary>
        public bool GetTransitionCondition(double kt, double meanAbsDkt)
        {
            return meanAbsDkt < this.MeanAbsoluteDktUpper && meanAbsDkt > this.MeanAbsoluteDktLower && kt > this.ClearSkyKtLower && kt < this.ClearSkyKtUpper;
        }

        /// <summary>
        /// Scales the previous entry by (1 + ddf2) when one exists and is positive; otherwise it
        /// treats the previous value as 1. The result is clamped to [0.03, 1]. Examples: previous
        /// 0.5 and ddf2 0.2 give 0.6; i = 0 and ddf2 -0.5 give 0.5; previous 0.5 and ddf2 -0.99
        /// give 0.005, which is raised to 0.03.
        /// </summary>
        public double GetDf2(int i, double[] dfs, double ddf2)
        {
            double df = 0.0;
            if (i > 0 && dfs[i - 1] > 0.0)
            {
                df = (1.0 + ddf2) * dfs[i - 1];
            }
            else
            {
                df = ddf2 + 1.0;
            }
            if (df > 1.0)
            {
                df = 1.0;
            }
            if (df < 0.03)
            {
                df = 0.03;
            }
            return df;
        }

        /// <summary>
        /// Scales dfMin by the ratio of a power-law air mass at gamma to the one at gammaMax,
        /// capped at 1; gamma at or below 0 returns 0. The angles go to Math.Sin, so they are
        /// radians. Example: sin(gamma) 0.5 and sin(gammaMax) 1 give a ratio of about 1.83, so
        /// dfMin 0.11 becomes about 0.20; gamma equal to gammaMax returns dfMin unchanged.
        /// </summary>
        public double GetDf3AirMass(double gamma, double gammaMax, double dfMin)
        {
            if (gamma <= 0.0)
            {
                return 0.0;
            }
            double airMass = 1.0 / Math.Pow(Math.Sin(gamma), 0.86956521739130443);
            double airMassMax = 1.0 / Math.Pow(Math.Sin(gammaMax), 0.86956521739130443);
            double ratio = airMass / airMassMax;
            return Math.Min(1.0, ratio * dfMin);
        }

        /// <summary>
        /// Picks one of four coefficient sets, then sums factor * base^exponent for kt, ktVar,
        /// 1/sin(gamma), aod, wv and updown, adds the offset, and clamps to [0.05, 1]. updown at or
        /// below 9 always takes the last set, whatever aod and wv are. Sets that zero a factor also
        /// zero its exponent, and Math.Pow(x, 0) is 1, so those terms add exactly 0.
        /// </summary>
        public double GetDfMinGnuFit2(double kt, double ktVar, double gamma, double aod, double wv, double updown, bool hasPeriodicSandstorms)
        {
            double airMass = 1.0 / Math.Sin(gamma);
            double dfMin;
            bool lowAod = aod < 9.0;
            bool lowWv = wv < 9.0;
            bool highUpdown = updown > 9.0;
            double ktFactor;
            double ktExponent;
            double ktVarFactor;
            double ktVarExponent;
            double airMassFactor;
            double airMassExponent;
            double aodFactor;
            double aodExponent;
            double wvFactor;
            double wvExponent;
            double updownFactor;
            double updownExponent;
            double offset;
            // hasPeriodicSandstorms matters only in this branch: aod and wv both below 9 and
            // updown above 9.
            if (lowAod && lowWv && highUpdown)
            {
                if (hasPeriodicSandstorms)
                {
                    ktFactor = -4.29127;
                    ktExponent = 0.195889;
                    ktVarFactor = 0.0965567;
                    ktVarExponent = 0.937971;
                    airMassFactor = -1.26822;
                    airMassExponent = 0.0379453;
                    aodFactor = 0.0594026;
                    aodExponent = 1.48181;
                    wvFactor = -0.309913;
                    wvExponent = 0.0858781;
                    updownFactor = 0.000427561;
                    updownExponent = 0.798014;
                    offset = 6.01645;
                }
                else
                {
                    ktFactor = -2.49013;
                    ktExponent = 0.150652;
                    ktVarFactor = 0.0834454;
                    ktVarExponent = 0.722044;
                    airMassFactor = 0.00673088;
                    airMassExponent = 2.25298;
                    aodFactor = 0.141067;
                    aodExponent = 0.756145;
                    wvFactor = -0.0585314;
                    wvExponent = 0.374133;
                    updownFactor = 0.00157843;
                    updownExponent = 0.676902;
                    offset = 2.58895;
                }
            }
            else if ((!lowAod || !lowWv) && highUpdown)
            {
                ktFactor = -0.755679;
                ktExponent = 0.163125;
                ktVarFactor = 0.107439;
                ktVarExponent = 0.58318;
                airMassFactor = 0.0253295;
                airMassExponent = 1.26937;
                aodFactor = 0.0;
                aodExponent = 0.0;
                wvFactor = 0.0;
                wvExponent = 0.0;
                updownFactor = 0.0120339;
                updownExponent = 0.45174;
                offset = 0.718542;
            }
            else
            {
                ktFactor = -2.28942;
                ktExponent = 0.273083;
                ktVarFactor = 0.235886;
                ktVarExponent = 0.193713;
                airMassFactor = 0.0244453;
                airMassExponent = 1.26262;
                aodFactor = 0.0;
                aodExponent = 0.0;
                wvFactor = 0.0;
                wvExponent = 0.0;
                updownFactor = 0.0;
                updownExponent = 0.0;
                offset = 2.23274;
            }
            dfMin = ktFactor * Math.Pow(kt, ktExponent) + ktVarFactor * Math.Pow(ktVar, ktVarExponent) + airMassFactor * Math.Pow(airMass, airMassExponent) + aodFactor * Math.Pow(aod, aodExponent) + wvFactor * Math.Pow(wv, wvExponent) + updownFactor * Math.Pow(updown, updownExponent) + offset;
            return Math.Min(1.0, Math.Max(0.05, dfMin));
        }

        /// <summary>
        /// Evaluates a small fixed network: four scaled inputs feed six tanh hidden units and one
        /// tanh output, and a negative output is raised to 0, so the result lies in [0, 1).
        /// locationParameter needs at least four entries; any further entries are ignored.
        /// </summary>
        public double GetDfMinNeuronal(double[] locationParameter)
        {
            double input0 = locationParameter[0];
            double input1 = locationParameter[1];
            double input2 = locationParameter[2];
            double input3 = locationParameter[3];
            // The second scaled input is clipped at 0, and the third maps -90..90 onto 0..1.
            double scaled0 = input0 / 1.5;
            double scaled1 = Math.Max(0.0, input1 / 3000.0);
            double scaled2 = (input2 + 90.0) / 180.0;
            double scaled3 = input3 / 1000.0;
            // Columns are hidden units; rows 0 to 3 weight the four scaled inputs and row 4 is
            // each unit's bias.
            double[,] hiddenWeights = new double[,]
            {
                {
                    2.075947785,
                    2.097893674,
                    0.539437149,
                    -0.681423123,
                    1.434464802,
                    -0.990953389
                },
                {
                    0.326283941,
                    -3.717710678,
                    -0.354283993,
                    -0.335055925,
                    -2.602107148,
                    -0.646591913
                },
                {
                    -3.506414083,
                    -0.002993269,
                    0.505264972,
                    1.099525762,
                    2.185840288,
                    1.965041843
                },
                {
                    2.041744095,
                    -2.739855772,
                    -1.007577004,
                    0.789671748,
                    -5.084782421,
                    -1.108169461
                },
                {
                    0.964770508,
                    -1.656212146,
                    0.0630871,
                    -0.386625989,
                    0.132261703,
                    -0.774909408
                }
            };
            // Entries 0 to 5 weight the hidden units; entry 6 is the output bias, added after the
            // loop.
            double[] outputWeights = new double[]
            {
                0.271081108,
                -0.87952757,
                -0.632821647,
                0.305583498,
                0.509066773,
                -0.16916977,
                -0.767327873
            };
            double[] hidden = new double[6];
            for (int i = 0; i < hidden.Length; i++)
            {
                double activation = Math.Tanh(scaled0 * hiddenWeights[0, i] + scaled1 * hiddenWeights[1, i] + scaled2 * hiddenWeights[2, i] + scaled3 * hiddenWeights[3, i] + hiddenWeights[4, i]);
                hidden[i] = activation;
            }
            double sum = 0.0;
            for (int j = 0; j < hidden.Length; j++)
            {
                sum += hidden[j] * outputWeights[j];
            }
            sum += outputWeights[6];
            double output = Math.Tanh(sum);
            return Math.Max(0.0, output);
        }

        /// <summary>
        /// Cubic polynomial in ktMean and ktVar with no clamping, so results can fall outside 0..1.
        /// Example: ktMean 1 and ktVar 0 give 11.3967 - 33.3674 + 31.8961 - 9.82028 ≈ 0.105.
        /// </summary>
        public double GetDfminGnuFit(double ktMean, double ktVar)
        {
            double ktCubic = 11.3967;
            double ktSquare = -33.3674;
            double ktLinear = 31.8961;
            double ktVarCubic = 0.586204;
            double ktVarSquare = -0.972325;
            double ktVarLinear = 0.498522;
            double offset = -9.82028;
            return ktCubic * ktMean * ktMean * ktMean + ktSquare * ktMean * ktMean + ktLinear * ktMean + ktVarCubic * ktVar * ktVar * ktVar + ktVarSquare * ktVar * ktVar + ktVarLinear * ktVar + offset;
        }

        /// <summary>
        /// Straight line through 0.3 at kt 0.95 that falls by 0.23 for every 0.15 of kt: kt 1.1
        /// gives 0.07. It is not clamped.
        /// </summary>
        public double GetDfMin(double kt)
        {
            return 0.3 - (kt - 0.95) * 0.23 / 0.15;
        }

        /// <summary>
        /// Declared with new rather than override, so it runs only through a ModelParameter-typed
        /// reference; through object the default ToString runs. Json.NET writes the public fields
        /// and the MarkovNrOfStatics property, but not the private Random or the static index.
        /// </summary>
        public new string ToString()
        {
            return JsonConvert.SerializeObject(this);
        }

        /// <summary>
        /// One weight triple each for standard, clear-sky and transition conditions; no method in
        /// this class reads them.
        /// </summary>
        public double W1_standard;

        public double W2_standard;

        public double W3_standard;

        public double W1_clearsky;

        public double W2_clearsky;

        public double W3_clearsky;

        public double W1_transition;

        public double W2_transition;

        public double W3_transition;

        public double DfMin;

        public double MeanAbsoluteDktLower;

        public double MeanAbsoluteDktUpper;

        public double ClearSkyKtLower;

        public double ClearSkyKtUpper;

        /// <summary>
        /// MarkovTotalNr is the divisor in GetMarkov, and MarkovNrOfStatics is its difference from
        /// MarkovNrOfRandoms.
        /// </summary>
        public int MarkovTotalNr;

        public int MarkovNrOfRandoms;

        private Random random;

        /// <summary>
        /// Static, so one position is shared by every instance; both the constructor and NextRandom
        /// write it.
        /// </summary>
        private static int predefinedRandomIndex = 0;
    }
}
