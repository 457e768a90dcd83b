namespace BravoMex.Simulation.Core
{
    /// <summary>
    /// Untyped part of a connection between ports. A value written in a step is valid until the
    /// end of that step (validUntil); it counts as new while validUntil equals the end of the
    /// current step, or while it serves as an iteration start value.
    /// </summary>
    public abstract class Connection
    {
        protected internal double validUntil = double.NegativeInfinity;
        protected internal ContextType contextType;
        protected internal System.Type dataType;
        protected internal bool iterationValueAvailable;
        protected internal bool initalised;

        protected Connection(string name, SimulationInfo info)
        {
            Name = name;
            Info = info;
        }

        public string Name { get; set; }
        public SimulationInfo Info { get; }

        public bool NewValueAvailable => validUntil == Info.EndOfTimeStep || iterationValueAvailable;

        public abstract void PrepareForNextStep();
        protected internal abstract void Reset();
        public abstract void Initialise();
        protected internal abstract void SetInitalValueFromString(string textValue);
        protected internal abstract string InitalValueAsString();

        /// <summary>
        /// Takes back the value of the current step, so the writer can set it again.
        /// </summary>
        public void EmptyValue()
        {
            validUntil = Info.SimulationTime;
            iterationValueAvailable = false;
        }
    }
}
