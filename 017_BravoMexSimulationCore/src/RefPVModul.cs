/*
 * Models a reference photovoltaic module as a simulation sub-component. The constructor registers
 * the module's input and output ports, two temperature state variables and its configuration
 * parameters on the parent, and sets default loss values. Once parameter values are available,
 * InitialiseParameterArrays prepares the monthly soiling array that Verschmutzung indexes.
 * InitialisePowerOptimizer builds the efficiency curve that GetEtaForPower reads, so with an
 * optimizer configured it has to run before any efficiency lookup. BerechneEta and
 * BerechneRelativeEta turn the public operating point Umpp and Impp, together with the irradiance
 * field, into an absolute and an STC-relative efficiency. CalculatePowerOptimizer hands a U(I)
 * curve and the optimizer limits to KennlinienHelper and returns its output curve, or null when no
 * optimizer is set.
 */
using System;

using BravoMex.Infrastructure.Shared;
using VS.YourSim.Modules.PVModelling.DiffuseModel;

namespace BravoMex.Simulation.Core
{  
    public class RefPVModul
    {
        //---------------------------------
        #region Ports

        public Port<double> G;
        public Port<double> IrradianceBackside;
        public Port<double> Tmod;

        public Port<double> OutU0;
        public Port<double> OutEtaTL;

        public Port<double> aufstellWinkelModulIn; // Modulausrichtung in Grad
        public Port<double> azimutModulIn;
        public Port<double> einstrahlungDirektIn;
        public Port<double> einstrahlungDiffusIn;

        #endregion

        //---------------------------------
        #region Parameter

        public Parameter<string> Id;

        // Beneden moduleigenschaften
        public Parameter<double> Area;
        public Parameter<double> Weight; // nicht benutzt
        public Parameter<int> Einbau; // nicht benutzt
        public Parameter<double> BifacialityFactor; // nicht benutzt

        // Verhalten des Moduls
        public Parameter<bool>    CalculateTemperature;
        public Parameter<int>     NumberOfPointsPerIUCurve;
        public Parameter<double> Ver_Herstellerangaben;
        public Parameter<double> Ver_Dioden;
        /// <summary>
        /// Monthly soiling factors read through Verschmutzung. The constructor seeds it from the
        /// string "0.95", and InitialiseParameterArrays later prepares it as a month array.
        /// </summary>
        public ParameterArray<double> Ver_Verschmutzung;
        public Parameter<double> NrOfDiodes;

        // Zusätze
        public Parameter<int> NrOfCells; // nicht benutzt
        public Parameter<int> CellTypeID;
        public Parameter<string> StringOrientation;
        public Parameter<bool> IsHalfCellModule;

        #endregion

        //---------------------------------
        #region Configuration Parameter

        public Parameter<double> I0STC, U0STC, ImppSTC, UmppSTC, dU_dT, dI_dT, dEta_dT, Herstellerabweichung;

        #endregion

        #region Power Optimizer
        // Power Optimizer
        public Parameter<bool> HasPowerOptimizer; // (ja/nein)
        public Parameter<double> PowerOptimizerPdc; // Nennleistung

        public Parameter<double> PowerOptimizerUmax;
        public Parameter<double> PowerOptimizerUmin;
        public Parameter<double> PowerOptimizerImax;

        // width must be equal to Curves
        public ParameterArray<double> PowerOptimizerEta_EfficiencyCurve_X;
        /// <summary>
        /// Paired point by point with the X array when InitialisePowerOptimizer builds the
        /// LinearInterpolation. X is the load ratio pDc / PowerOptimizerPdc that GetEtaForPower
        /// looks up, and Y is the efficiency returned for it.
        /// </summary>
        public ParameterArray<double> PowerOptimizerEta_EfficiencyCurve_Y;

        /// <summary>
        /// Passed through unchanged to KennlinienHelper.CalculatePowerOptimizerOutput; this class
        /// does not read it otherwise.
        /// </summary>
        public Parameter<double> PowerOptimizerVocReduction;
        /// <summary>
        /// CalculatePowerOptimizer compares this value with U0STC. If the two differ by less than
        /// 0.001, the first voltage of the supplied curve is used as the output limit instead of
        /// this value.
        /// </summary>
        public Parameter<double> PowerOptimizerUmaxOut;
        public Parameter<double> PowerOptimizerImaxOut;
        /// <summary>
        /// Forwarded as a plain string to KennlinienHelper, which decides how the mode is
        /// interpreted.
        /// </summary>
        public Parameter<string> PowerOptimizerMode;

        #endregion

        //---------------------------------
        #region Models

        internal ModulThermie thermalModel;

        #endregion

        //---------------------------------
        #region State Variables

        //-------------------------------
        //erster Wert Modultemperatur, zweiter Wert: Modualustemperatur
        public StateVariable<double> mTmodul  ;
        public StateVariable<double> mTend;

        #endregion

        //---------------------------------
        #region Translate

        public string Name;
        /// <summary>
        /// The month is used directly as the array index, so it must fall inside the array prepared
        /// by InitialiseParameterArrays; a value outside it throws IndexOutOfRangeException.
        /// </summary>
        public double Verschmutzung(int month) { return Ver_Verschmutzung.Value[month]; }

        #endregion

        //---------------------------------
        #region Variables


        // STC - Standard Test Condition Parameter Werte
        //aus Parametertabelle
        internal double irradiance; // Einstrahlung
        internal double i0Stc; // Stromstärke in A, Standard Test Condition;
        internal double u0Stc; // Spannung in V,  Standard Test Condition;
        internal double imppStc; // Stromstärke in A, Standard Test Condition;
        internal double umppStc; // Spannung in V,  Standard Test Condition;
        internal double currentTemperatureCoefficient; // A/K;
        internal double voltageTemperatureCoefficient; // V/K;
        internal double efficiencyTemperatureCoefficient; // Relative Beiwert zur Wirkungsgradabnahme, Herstellerabhängig
        internal double manufacturerDeviation; // multipliziert mit der Modulleistung P ergibt die Wirkungsgradabweichung

        /// <summary>
        /// Operating point read by BerechneEta and BerechneRelativeEta. The product Umpp * Impp is
        /// the power both efficiencies start from, and it must be set before either is called.
        /// </summary>
        public double I0;
        public double U0;
        public double Umpp;
        public double Impp;
        // von Modultemperatur abhängige Normwerte 
        internal double umppAtTemperature; // Umpp=f(Tmodul)
        internal double imppAtTemperature; // Impp=f(Tmodul)
        internal double etaAtTemperature; // Wirakungsgrad = f(Tmodul)
        internal double intermediateValue1;
        internal double intermediateValue2;
        internal double intermediateValue3;
        internal double intermediateValue4;


        #endregion

        public bool CalculateWithStandardParameters = true;

        internal int intervalCount = 30;

        internal double additionalValue;

        //---------------------------------
        #region initialisation

        public RefPVModul(SubComponent subParent,
                       string name)
        {
            Name = name;

            #region components

            // State variables and ports are registered under the instance name as a prefix, e.g.
            // "mod1.G", while the parameters further down use bare names such as "Area" on
            // subParent.
            mTmodul = new StateVariable<double>(subParent, name + ".mTmodul", subParent.component.Info, Contexts.Temperature);
            mTend = new StateVariable<double>(subParent, name + ".mTend",       subParent.component.Info, Contexts.Temperature);

            G = new Port<double>(subParent, name + ".G", subParent.component.Info, Contexts.Radiation, PortClassification.Input);
            IrradianceBackside = new Port<double>(subParent, name + ".IrradianceBackside", subParent.component.Info, Contexts.Radiation, PortClassification.Input);
            this.aufstellWinkelModulIn = new Port<double>(subParent, name + ".aufstellWinkelModulIn", subParent.component.Info, Contexts.Angle, PortClassification.Input);
            azimutModulIn = new Port<double>(subParent, name + ".azimutModulIn", subParent.component.Info, Contexts.Angle, PortClassification.Input);
            einstrahlungDirektIn = new Port<double>(subParent, name + ".einstrahlungDirektIn", subParent.component.Info, Contexts.Radiation, PortClassification.Input);
            einstrahlungDiffusIn = new Port<double>(subParent, name + ".einstrahlungDiffusIn", subParent.component.Info, Contexts.Radiation, PortClassification.Input);
            // Tmod is declared next to the input ports but is registered with
            // PortClassification.Output, alongside OutU0 and OutEtaTL.
            Tmod = new Port<double>(subParent, name + ".Tmod", subParent.component.Info, Contexts.Temperature, PortClassification.Output);
            OutU0 = new Port<double>(subParent, name + ".OutU0", subParent.component.Info, Contexts.Voltage, PortClassification.Output);
            OutEtaTL = new Port<double>(subParent, name + ".OutEtaTL", subParent.component.Info, Contexts.Factor0To1, PortClassification.Output);
            #endregion

            #region parameters
            Id = new Parameter<string>(subParent, "Id", Contexts.Guid);
            Area = new Parameter<double>(subParent, "Area", Contexts.Unspecific);
            Weight = new Parameter<double>(subParent, "Weight", Contexts.Unspecific);
            Einbau = new Parameter<int>(subParent, "Einbau", Contexts.IndikatorNumber);
            BifacialityFactor = new Parameter<double>(subParent, "BifacialityFactor", Contexts.Factor0To1);

            CalculateTemperature = new Parameter<bool>(subParent, "CalculateTemperature", Contexts.YesNoDefaultYes);
            Ver_Herstellerangaben = new Parameter<double>(subParent, "Ver_Herstellerangaben", Contexts.Factor0To1);
            Ver_Dioden = new Parameter<double>(subParent, "Ver_Dioden", Contexts.Factor0To1);
            Ver_Verschmutzung = new ParameterArray<double>(subParent, "Ver_Verschmutzung", Contexts.Factor0To1); // ist eine extra ParameterArray mit einem Monatsarray und werten von 0.0 - 1.0
            // Defaults are set from strings right after creation: no diode loss, 0.98 for
            // manufacturer data and 0.95 for soiling.
            Ver_Dioden.SetValueFromString("0");
            Ver_Herstellerangaben.SetValueFromString("0.98");
            Ver_Verschmutzung.SetValueFromString("0.95");
            NrOfDiodes = new Parameter<double>(subParent, "NrOfDiodes", Contexts.NumberOf);

            NrOfCells = new Parameter<int>(subParent, "NrOfCells", Contexts.NumberOf);
            CellTypeID = new Parameter<int>(subParent, "CellTypeID", Contexts.NumberOf);
            StringOrientation = new Parameter<string>(subParent, "StringOrientation", Contexts.IndikatorString);
            IsHalfCellModule = new Parameter<bool>(subParent, "IsHalfCellModule", Contexts.YesNo);

            NumberOfPointsPerIUCurve = new Parameter<int>(subParent, "NumberOfPointsPerIUCurve", Contexts.NumberOf);

            // Erweiterte Geflaggte Parameter bei der Modulberechnung
            I0STC = new Parameter<double>(subParent, "I0STC", Contexts.Current);
            U0STC = new Parameter<double>(subParent, "U0STC", Contexts.Voltage);
            ImppSTC = new Parameter<double>(subParent, "ImppSTC", Contexts.Current);
            UmppSTC = new Parameter<double>(subParent, "UmppSTC", Contexts.Voltage);
            dU_dT = new Parameter<double>(subParent, "dU_dT", Contexts.VoltageByTemperature);
            dI_dT = new Parameter<double>(subParent, "dI_dT", Contexts.CurrentByTemperature);
            dEta_dT = new Parameter<double>(subParent, "dEta_dT", Contexts.FaktorByTemperature);
            Herstellerabweichung = new Parameter<double>(subParent, "Herstellerabweichung", Contexts.Factor0To1);

            #region Power Optimizer
            // Power Optimizer
            HasPowerOptimizer = new Parameter<bool>(subParent, "HasPowerOptimizer", Contexts.YesNo); // (ja/nein)

            PowerOptimizerPdc = new Parameter<double>(subParent, "PowerOptimizerPdc", Contexts.Power);
            PowerOptimizerUmax = new Parameter<double>(subParent, "PowerOptimizerUmax", Contexts.Voltage);
            PowerOptimizerUmin = new Parameter<double>(subParent, "PowerOptimizerUmin", Contexts.Voltage);

            PowerOptimizerImax = new Parameter<double>(subParent, "PowerOptimizerImax", Contexts.Current);

            // width must be equal to Curves
            PowerOptimizerEta_EfficiencyCurve_X = new ParameterArray<double>(subParent, "PowerOptimizerEta_EfficiencyCurve_X", Contexts.Factor0To1);
            PowerOptimizerEta_EfficiencyCurve_Y = new ParameterArray<double>(subParent, "PowerOptimizerEta_EfficiencyCurve_Y", Contexts.Factor0To1);

            PowerOptimizerVocReduction = new Parameter<double>(subParent, "PowerOptimizerVocReduction", Contexts.Unspecific);

            PowerOptimizerUmaxOut = new Parameter<double>(subParent, "PowerOptimizerUmaxOut", Contexts.Voltage);
            PowerOptimizerImaxOut = new Parameter<double>(subParent, "PowerOptimizerImaxOut", Contexts.Current);
            PowerOptimizerMode = new Parameter<string>(subParent, "PowerOptimizerMode", Contexts.IndikatorString);

            #endregion
            #endregion
        }
        #endregion
        //---------------------------------

        internal double ApplyRelativeChange(double value, double factor) { return value + value * factor; }

        /// <summary>
        /// Absolute efficiency, computed as power divided by irradiance and module area. Example:
        /// Umpp 30 and Impp 8 give 240; with irradiance 800 and Area 1.6, the result is 240 / 800 /
        /// 1.6 = 0.1875.
        /// </summary>
        public double BerechneEta()
        {
            // Zero or negative irradiance returns 0 instead of dividing by it, e.g. at night.
            if (irradiance <= 0) return 0;
            return Umpp * Impp / irradiance / Area.Value;
        }

        /// <summary>
        /// Efficiency relative to STC. The STC power UmppSTC * ImppSTC is divided by 1000 to give
        /// the efficiency reference at 1000 irradiance. Example: STC values 32 and 8.5 give 0.272;
        /// an operating point of 240 at 800 gives 0.3 / 0.272 ≈ 1.103.
        /// </summary>
        public double BerechneRelativeEta()
        {
            if (irradiance <= 0) return 0;
            return Umpp * Impp / irradiance / (UmppSTC.Value * ImppSTC.Value / 1000.0);
        }

        /// <summary>
        /// Prepares the soiling array that Verschmutzung indexes by month.
        /// </summary>
        public void InitialiseParameterArrays()
        {
            Ver_Verschmutzung.Initialise12MonthArray();
        }

        /// <summary>
        /// Builds powerOptimizerEfficiency only when HasPowerOptimizer is true; otherwise the field
        /// keeps its earlier value.
        /// </summary>
        public void InitialisePowerOptimizer()
        {
            if (HasPowerOptimizer.Value == true)
                powerOptimizerEfficiency = new LinearInterpolation(
                 PowerOptimizerEta_EfficiencyCurve_X.Value,
                 PowerOptimizerEta_EfficiencyCurve_Y.Value
                );
        }

        /// <summary>
        /// Turns the module's U(I) curve into the power optimizer's output curve by passing the
        /// optimizer limits to KennlinienHelper.
        /// </summary>
        public IsoInterpolation CalculatePowerOptimizer(LinearInterpolation uVonIKennlinie)
        {
            // An empty curve returns a single point at (0, 0). This check comes before the
            // optimizer check, so it applies even without an optimizer and yWerte[0] below is
            // never read on an empty array.
            if (uVonIKennlinie.yWerte.Length == 0)
                return new IsoInterpolation(new double[1] { +0.0 }, new double[1] { +0.0 });

            if (HasPowerOptimizer.Value == true)
            {
                // The first y value of the curve serves as _U0. It is used only when the
                // configured output limit matches U0STC.
                double _U0 = uVonIKennlinie.yWerte[0];
                // Example: U0STC 40 and PowerOptimizerUmaxOut 40 differ by less than 0.001, so the
                // curve's own _U0 becomes the limit; an UmaxOut of 60 would be used as it stands.
                double _Umax = Math.Abs(U0STC.Value - PowerOptimizerUmaxOut.Value) < 0.001 ? _U0 : PowerOptimizerUmaxOut.Value;

                double _Imax = PowerOptimizerImax.Value;
                double _Umax_opt = PowerOptimizerUmax.Value;
                double _Imax_out = PowerOptimizerImaxOut.Value;
                string _mode = PowerOptimizerMode.Value;
                double _vocReduction = PowerOptimizerVocReduction.Value;

                // The input limits, output limits, mode, efficiency curve, Voc reduction and rated
                // power are forwarded in this order. powerOptimizerEfficiency must already be
                // built by InitialisePowerOptimizer.
                IsoInterpolation res = KennlinienHelper.CalculatePowerOptimizerOutput(uVonIKennlinie,
                                                                      _Imax,
                                                                      _Umax_opt,
                                                                      _Imax_out,
                                                                      _Umax,
                                                                      _mode,
                                                                      powerOptimizerEfficiency,
                                                                      _vocReduction,
                                                                      PowerOptimizerPdc.Value);

                return res;
            }

            // Without a power optimizer the result is null rather than the input curve, so callers
            // have to check for null.
            return null;
        }

        /// <summary>
        /// Set only by InitialisePowerOptimizer, and shared with CalculatePowerOptimizer and
        /// GetEtaForPower.
        /// </summary>
        private LinearInterpolation powerOptimizerEfficiency;
        /// <summary>
        /// Looks up the optimizer efficiency for a DC power. The power is scaled to the rated
        /// power, and that ratio is used as the x value on the efficiency curve.
        /// </summary>
        public double GetEtaForPower(double pDc)
        {
            // Example: pDc 150 with PowerOptimizerPdc 300 gives 0.5, and the curve's y at 0.5 is
            // returned. A rated power of zero makes the ratio infinite or NaN, and that value is
            // passed on to GetY.
            double etaFactor = pDc / PowerOptimizerPdc.Value;
            return powerOptimizerEfficiency.GetY(etaFactor);
        }

    }
}
