namespace BravoMex.Simulation.Core
{
    /// <summary>
    /// Die Klasse parametrisiche Logikblock. Er kann nur zwischen JA(1) und NEIN(0)
    /// unterscheiden, alle andere Werte werden als ERROR(2) gewertet. Mögliche Operationen sind:
    ///     "OR" in Wertetabelle: 
    ///             In1   In2   Out
    ///             0     0     0
    ///             1     0     1
    ///             0     1     1
    ///             1     1     1
    /// 
    ///     "AND" in Wertetabelle: 
    ///             In1   In2   Out
    ///             0     0     0
    ///             1     0     0
    ///             0     1     0
    ///             1     1     1
    /// 
    ///     "XOR" in Wertetabelle: 
    ///             In1   In2   Out
    ///             0     0     0
    ///             1     0     1
    ///             0     1     1
    ///             1     1     0
    ///     Die Operation AND hängt alle anderen Zustände als 1 als 0 ein.
    /// </summary>
    public class LogicOperation : Component
    {
        #region Definition of parameters ports and variables

        public Parameter<string> OperationType;
        /// <summary>
        /// Port1 zum setzen von Signalen
        /// </summary>
        public Port<int> In1;
        /// <summary>
        /// Port2 zum setzen von Signalen
        /// </summary>
        public Port<int> In2;
        /// <summary>
        /// Port für den Ausgang des Signals
        /// </summary>
        public Port<int> Out;

        #endregion

        private enum operationType { AND, OR, XOR }

        private operationType OT;

        #region Constructor
        public LogicOperation(string name, SimulationInfo info) : base(name, info)
        {
            OperationType = new Parameter<string>(this, nameof(OperationType));
            In1 = new Port<int>(this, nameof(In1), info, Contexts.YesNo);
            In2 = new Port<int>(this, nameof(In2), info, Contexts.YesNo);
            Out = new Port<int>(this, nameof(Out), info, Contexts.YesNo, PortClassification.Output);
        }
        #endregion

        public override void Initialise()
        {
            base.Initialise();

            // Any string other than "OR" or "XOR" keeps this default. Equals is case-sensitive,
            // so "and" also falls through.
            OT = operationType.AND;

            if (OperationType.Value.Equals("OR"))
                OT = operationType.OR;
            if (OperationType.Value.Equals("XOR"))
                OT = operationType.XOR;
        }

        /// <summary>
        /// Logikmodell mit caveat das nur/erst gerechnet wird wenn auch beide Eingänge überprüft wurden.
        /// Das bedeutet das eventuelle Verzögerungen an der Quelle des Signals genutzt werden können um eine Abhängigkeit herzustellen.
        /// </summary>
        /// <param name="requestedStepSize"></param>
        /// <param name="requestedNextStepSize"></param>
        /// <returns>Gibt SimulationStatus.Success bzw Waiting aus</returns>
        public override SimulationStatus SimulateTimeStep(ref double? requestedStepSize, ref double? requestedNextStepSize)
        {
            // Nothing is written until both inputs have a new value in the same step; otherwise
            // Waiting is returned.
            if (In1.NewValueAvailable && In2.NewValueAvailable)
            {
                switch (OT)
                {
                    case operationType.OR:
                        // Any nonzero input counts as true here. For example, inputs 2 and 0 give
                        // 1.
                        if ((In1.NewValue == 0) && (In2.NewValue == 0)) Out.NewValue = 0; else Out.NewValue = 1;
                        break;
                    case operationType.XOR:
                        // Output is 0 only when the product is 1 or the sum is 0. Other values
                        // also give 1; for example, 2 and 0 give 1, and -1 and -1 give 0.
                        if ((In1.NewValue * In2.NewValue == 1) || (In1.NewValue + In2.NewValue == 0)) Out.NewValue = 0; else Out.NewValue = 1;
                        break;
                    default:
                        // The product passes values other than 0 and 1 through. For example, 2 and
                        // 1 give 2.
                        Out.NewValue = In1.NewValue * In2.NewValue;
                        break;
                }
                return SimulationStatus.Success;
            }
            return SimulationStatus.Waiting;
        }
    }
}
