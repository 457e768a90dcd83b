/*
 * Batterie declares the storage battery's interface to the simulation: its power, state-of-charge,
 * capacity, voltage and loss ports, two state variables and the rating and cycle-life parameters.
 * All of them are built in the constructor against this component and the shared SimulationInfo,
 * so the framework can find them by the field's own name. Initialise only runs the base setup,
 * which merges these members into the lists used for logging and backups. SimulateTimeStep returns
 * Success on every call without reading or writing any port.
 */
namespace BravoMex.Simulation.Core
{
    public class Batterie : Component
    {
        /**
         * Kapazität zum Speichern von elektrischer Energie
         */
        public AveragePort PBatIn;
        public AveragePort SOC;
        public AveragePort SOCOut;
        public Port<double> CBatOut;
        public AveragePort PBatOut;
        public Port<double> OutU;
        public AveragePort OutPMaxNext;
        public Port<bool> InIsNowAvailable;
        public SumPort E_AhVerluste;

        public StateVariable<double> Zyklenbelastung;
        public StateVariable<double> SOCOutOldValue;

        public Parameter<double> CBatRated;                             //Batteriekapazität in Wh
        public Parameter<double> DODmax;                                //maximale Entladetiefe in %
        public Parameter<double> Ri;                                    //Innenwiderstand der Batterie
        public Parameter<double> Selbstentladung;                       //Selbstentladung in % / Tag
        public ParameterArray<double> ZyklenDOD;
        public ParameterArray<double> ZyklenAnzahl;
        public Parameter<int> AnzahlZellenSeriell;
        public Parameter<int> AnzahlZellenParallel;
        public Parameter<bool> IsElektroAuto;
        public Parameter<double> SocAfterCarAbsence;
        public Parameter<double> SocMinBeforeCarAbsence;

        /// <summary>
        /// Each port gets the owning component, the field's own identifier through nameof, a unit
        /// context and an Input or Output classification; parameters are built without the
        /// SimulationInfo, unlike ports and state variables.
        /// </summary>
        public Batterie(string name, SimulationInfo info) : base(name, info)
        {
            // PBatIn is the only power input; every other port except InIsNowAvailable is
            // classified as Output.
            PBatIn = new AveragePort(this, nameof(PBatIn), info, Contexts.Power, PortClassification.Input);
            SOC = new AveragePort(this, nameof(SOC), info, Contexts.SOC, PortClassification.Output);
            SOCOut = new AveragePort(this, nameof(SOCOut), info, Contexts.SOC, PortClassification.Output);     //StateOfChargeOut
            CBatOut = new Port<double>(this, nameof(CBatOut), info, Contexts.Capacitance, PortClassification.Output);
            PBatOut = new AveragePort(this, nameof(PBatOut), info, Contexts.Power, PortClassification.Output);
            OutU = new Port<double>(this, nameof(OutU), info, Contexts.Voltage, PortClassification.Output);
            OutPMaxNext = new AveragePort(this, nameof(OutPMaxNext), info, Contexts.Power, PortClassification.Output);
            InIsNowAvailable = new Port<bool>(this, nameof(InIsNowAvailable), info, Contexts.YesNo, PortClassification.Input);
            E_AhVerluste = new SumPort(this, nameof(E_AhVerluste), info, Contexts.Energy, PortClassification.Output);

            // Both state variables use the 0-to-1 factor context, so they hold fractions rather
            // than percentages.
            Zyklenbelastung = new StateVariable<double>(this, nameof(Zyklenbelastung), info, Contexts.Factor0To1);
            SOCOutOldValue = new StateVariable<double>(this, nameof(SOCOutOldValue), info, Contexts.Factor0To1);

            CBatRated = new Parameter<double>(this, nameof(CBatRated), Contexts.Capacitance);
            Ri = new Parameter<double>(this, nameof(Ri), Contexts.Resistance);
            Selbstentladung = new Parameter<double>(this, nameof(Selbstentladung), Contexts.Factor0To1);
            // ZyklenDOD and ZyklenAnzahl are separate arrays that are read as paired columns,
            // depth of discharge against cycle count.
            ZyklenDOD = new ParameterArray<double>(this, nameof(ZyklenDOD), Contexts.Factor0To1);
            ZyklenAnzahl = new ParameterArray<double>(this, nameof(ZyklenAnzahl), Contexts.NumberOf);
            DODmax = new Parameter<double>(this, nameof(DODmax), Contexts.Factor0To1);
            AnzahlZellenSeriell = new Parameter<int>(this, nameof(AnzahlZellenSeriell), Contexts.NumberOf);
            AnzahlZellenParallel = new Parameter<int>(this, nameof(AnzahlZellenParallel), Contexts.NumberOf);
            IsElektroAuto = new Parameter<bool>(this, nameof(IsElektroAuto), Contexts.YesNo);
            SocAfterCarAbsence = new Parameter<double>(this, nameof(SocAfterCarAbsence), Contexts.Factor0To1);
            SocMinBeforeCarAbsence = new Parameter<double>(this, nameof(SocMinBeforeCarAbsence), Contexts.Factor0To1);
        }

        /// <summary>
        /// The base call must stay, because it builds the merged state-variable and port lists,
        /// which are null until then and which logging and the backup methods iterate.
        /// </summary>
        public override void Initialise()
        {
            base.Initialise();
        }

        /// <summary>
        /// No step-size request is changed here, and Success marks the step as finished in a single
        /// pass.
        /// </summary>
        public override SimulationStatus SimulateTimeStep(ref double? requestedStepSize, ref double? requestedNextStepSize)
        {
            return SimulationStatus.Success;
        }
    }
}
