/*
 * Plays back fixed sequences of numbers as simulation outputs, one element per time step for each
 * series. The constructor registers twenty double output ports, twenty double parameter arrays and
 * twenty input ports with the component. SimulateTimeStep reads the arrays again on every call
 * rather than caching them. Each of the twenty series pairs an array with the output of the same
 * number and with a private cursor field. The cursor wraps to zero once it passes the end of its
 * array, so each output repeats its sequence for as long as the simulation runs, and the cursors
 * are the only state the class keeps between calls.
 */
using BravoMex.Infrastructure.Shared;

namespace BravoMex.Simulation.Core {

    public class Mocker : Component {

        /// <summary>
        /// Fourteen double input ports, numbered 01 to 14, created in the constructor as Input
        /// ports in the unspecific context.
        /// </summary>
        public Port<double> Double01In;
        public Port<double> Double02In;
        public Port<double> Double03In;
        public Port<double> Double04In;
        public Port<double> Double05In;
        public Port<double> Double06In;
        public Port<double> Double07In;
        public Port<double> Double08In;
        public Port<double> Double09In;
        public Port<double> Double10In;
        public Port<double> Double11In;
        public Port<double> Double12In;
        public Port<double> Double13In;
        public Port<double> Double14In;

        /// <summary>
        /// Six integer input ports that continue the numbering from 15 to 20, so together with the
        /// double inputs each number from 1 to 20 appears once.
        /// </summary>
        public Port<int> Int15In;
        public Port<int> Int16In;
        public Port<int> Int17In;
        public Port<int> Int18In;
        public Port<int> Int19In;
        public Port<int> Int20In;

        /// <summary>
        /// Twenty double outputs; output N receives the current element of DoubleNArray on every
        /// step in which that array is non-empty, so its values follow the array order.
        /// </summary>
        public Port<double> Double01Out;
        public Port<double> Double02Out;
        public Port<double> Double03Out;
        public Port<double> Double04Out;
        public Port<double> Double05Out;
        public Port<double> Double06Out;
        public Port<double> Double07Out;
        public Port<double> Double08Out;
        public Port<double> Double09Out;
        public Port<double> Double10Out;
        public Port<double> Double11Out;
        public Port<double> Double12Out;
        public Port<double> Double13Out;
        public Port<double> Double14Out;
        public Port<double> Double15Out;
        public Port<double> Double16Out;
        public Port<double> Double17Out;
        public Port<double> Double18Out;
        public Port<double> Double19Out;
        public Port<double> Double20Out;

        /// <summary>
        /// Parameter arrays holding the sequences to play back. Their Value is read on each step,
        /// so the length check and the element read both see the array as it stands at that step.
        /// If an array is replaced by a shorter one, a cursor beyond its new end is reset to zero
        /// on the next step.
        /// </summary>
        public ParameterArray<double> Double01Array;
        public ParameterArray<double> Double02Array;
        public ParameterArray<double> Double03Array;
        public ParameterArray<double> Double04Array;
        public ParameterArray<double> Double05Array;
        public ParameterArray<double> Double06Array;
        public ParameterArray<double> Double07Array;
        public ParameterArray<double> Double08Array;
        public ParameterArray<double> Double09Array;
        public ParameterArray<double> Double10Array;
        public ParameterArray<double> Double11Array;
        public ParameterArray<double> Double12Array;
        public ParameterArray<double> Double13Array;
        public ParameterArray<double> Double14Array;
        public ParameterArray<double> Double15Array;
        public ParameterArray<double> Double16Array;
        public ParameterArray<double> Double17Array;
        public ParameterArray<double> Double18Array;
        public ParameterArray<double> Double19Array;
        public ParameterArray<double> Double20Array;

        /// <summary>
        /// Per-series cursors pointing at the element to emit next. They start at zero by default
        /// and are incremented after every step, so after a step a cursor may equal its array's
        /// length, and the check at the start of the next step turns that into zero. The fields
        /// named Int15I to Int20I are the cursors into Double15Array to Double20Array.
        /// </summary>
        int Double01I;
        int Double02I;
        int Double03I;
        int Double04I;
        int Double05I;
        int Double06I;
        int Double07I;
        int Double08I;
        int Double09I;
        int Double10I;
        int Double11I;
        int Double12I;
        int Double13I;
        int Double14I;
        int Int15I;
        int Int16I;
        int Int17I;
        int Int18I;
        int Int19I;
        int Int20I;

        /// <summary>
        /// Creates every port and parameter with this component as owner and with its field name as
        /// identifier via nameof, so renaming a field also renames the port or parameter it
        /// registers. Outputs are created first, then the arrays, then the inputs.
        /// </summary>
        public Mocker(string name, SimulationInfo info) : base(name, info) {
            Double01Out = new Port<double>(this, nameof(Double01Out), info, Contexts.Unspecific, PortClassification.Output);
            Double02Out = new Port<double>(this, nameof(Double02Out), info, Contexts.Unspecific, PortClassification.Output);
            Double03Out = new Port<double>(this, nameof(Double03Out), info, Contexts.Unspecific, PortClassification.Output);
            Double04Out = new Port<double>(this, nameof(Double04Out), info, Contexts.Unspecific, PortClassification.Output);
            Double05Out = new Port<double>(this, nameof(Double05Out), info, Contexts.Unspecific, PortClassification.Output);
            Double06Out = new Port<double>(this, nameof(Double06Out), info, Contexts.Unspecific, PortClassification.Output);
            Double07Out = new Port<double>(this, nameof(Double07Out), info, Contexts.Unspecific, PortClassification.Output);
            Double08Out = new Port<double>(this, nameof(Double08Out), info, Contexts.Unspecific, PortClassification.Output);
            Double09Out = new Port<double>(this, nameof(Double09Out), info, Contexts.Unspecific, PortClassification.Output);
            Double10Out = new Port<double>(this, nameof(Double10Out), info, Contexts.Unspecific, PortClassification.Output);
            Double11Out = new Port<double>(this, nameof(Double11Out), info, Contexts.Unspecific, PortClassification.Output);
            Double12Out = new Port<double>(this, nameof(Double12Out), info, Contexts.Unspecific, PortClassification.Output);
            Double13Out = new Port<double>(this, nameof(Double13Out), info, Contexts.Unspecific, PortClassification.Output);
            Double14Out = new Port<double>(this, nameof(Double14Out), info, Contexts.Unspecific, PortClassification.Output);
            Double15Out = new Port<double>(this, nameof(Double15Out), info, Contexts.Unspecific, PortClassification.Output);
            Double16Out = new Port<double>(this, nameof(Double16Out), info, Contexts.Unspecific, PortClassification.Output);
            Double17Out = new Port<double>(this, nameof(Double17Out), info, Contexts.Unspecific, PortClassification.Output);
            Double18Out = new Port<double>(this, nameof(Double18Out), info, Contexts.Unspecific, PortClassification.Output);
            Double19Out = new Port<double>(this, nameof(Double19Out), info, Contexts.Unspecific, PortClassification.Output);
            Double20Out = new Port<double>(this, nameof(Double20Out), info, Contexts.Unspecific, PortClassification.Output);


            Double01Array = new ParameterArray<double>(this, nameof(Double01Array), Contexts.Unspecific);
            Double02Array = new ParameterArray<double>(this, nameof(Double02Array), Contexts.Unspecific);
            Double03Array = new ParameterArray<double>(this, nameof(Double03Array), Contexts.Unspecific);
            Double04Array = new ParameterArray<double>(this, nameof(Double04Array), Contexts.Unspecific);
            Double05Array = new ParameterArray<double>(this, nameof(Double05Array), Contexts.Unspecific);
            Double06Array = new ParameterArray<double>(this, nameof(Double06Array), Contexts.Unspecific);
            Double07Array = new ParameterArray<double>(this, nameof(Double07Array), Contexts.Unspecific);
            Double08Array = new ParameterArray<double>(this, nameof(Double08Array), Contexts.Unspecific);
            Double09Array = new ParameterArray<double>(this, nameof(Double09Array), Contexts.Unspecific);
            Double10Array = new ParameterArray<double>(this, nameof(Double10Array), Contexts.Unspecific);
            Double11Array = new ParameterArray<double>(this, nameof(Double11Array), Contexts.Unspecific);
            Double12Array = new ParameterArray<double>(this, nameof(Double12Array), Contexts.Unspecific);
            Double13Array = new ParameterArray<double>(this, nameof(Double13Array), Contexts.Unspecific);
            Double14Array = new ParameterArray<double>(this, nameof(Double14Array), Contexts.Unspecific);
            Double15Array = new ParameterArray<double>(this, nameof(Double15Array), Contexts.Unspecific);
            Double16Array = new ParameterArray<double>(this, nameof(Double16Array), Contexts.Unspecific);
            Double17Array = new ParameterArray<double>(this, nameof(Double17Array), Contexts.Unspecific);
            Double18Array = new ParameterArray<double>(this, nameof(Double18Array), Contexts.Unspecific);
            Double19Array = new ParameterArray<double>(this, nameof(Double19Array), Contexts.Unspecific);
            Double20Array = new ParameterArray<double>(this, nameof(Double20Array), Contexts.Unspecific);


            Double01In = new Port<double>(this, nameof(Double01In), info, Contexts.Unspecific, PortClassification.Input);
            Double02In = new Port<double>(this, nameof(Double02In), info, Contexts.Unspecific, PortClassification.Input);
            Double03In = new Port<double>(this, nameof(Double03In), info, Contexts.Unspecific, PortClassification.Input);
            Double04In = new Port<double>(this, nameof(Double04In), info, Contexts.Unspecific, PortClassification.Input);
            Double05In = new Port<double>(this, nameof(Double05In), info, Contexts.Unspecific, PortClassification.Input);
            Double06In = new Port<double>(this, nameof(Double06In), info, Contexts.Unspecific, PortClassification.Input);
            Double07In = new Port<double>(this, nameof(Double07In), info, Contexts.Unspecific, PortClassification.Input);
            Double08In = new Port<double>(this, nameof(Double08In), info, Contexts.Unspecific, PortClassification.Input);
            Double09In = new Port<double>(this, nameof(Double09In), info, Contexts.Unspecific, PortClassification.Input);
            Double10In = new Port<double>(this, nameof(Double10In), info, Contexts.Unspecific, PortClassification.Input);
            Double11In = new Port<double>(this, nameof(Double11In), info, Contexts.Unspecific, PortClassification.Input);
            Double12In = new Port<double>(this, nameof(Double12In), info, Contexts.Unspecific, PortClassification.Input);
            Double13In = new Port<double>(this, nameof(Double13In), info, Contexts.Unspecific, PortClassification.Input);
            Double14In = new Port<double>(this, nameof(Double14In), info, Contexts.Unspecific, PortClassification.Input);

            Int15In = new Port<int>(this, nameof(Int15In), info, Contexts.Unspecific, PortClassification.Input);
            Int16In = new Port<int>(this, nameof(Int16In), info, Contexts.Unspecific, PortClassification.Input);
            Int17In = new Port<int>(this, nameof(Int17In), info, Contexts.Unspecific, PortClassification.Input);
            Int18In = new Port<int>(this, nameof(Int18In), info, Contexts.Unspecific, PortClassification.Input);
            Int19In = new Port<int>(this, nameof(Int19In), info, Contexts.Unspecific, PortClassification.Input);
            Int20In = new Port<int>(this, nameof(Int20In), info, Contexts.Unspecific, PortClassification.Input);

        }

        /// <summary>
        /// Adds nothing beyond the base initialisation and leaves the cursor fields unchanged.
        /// </summary>
        public override void Initialise() => base.Initialise();

        /// <summary>
        /// Advances each of the twenty series by one element and reports Success; it neither waits
        /// for inputs nor changes the requested step sizes passed by reference. The series are
        /// handled independently in numerical order, so arrays of different lengths cycle with
        /// different periods; for example, lengths 2 and 3 give a combined pattern that repeats
        /// every 6 steps.
        /// </summary>
        public override SimulationStatus SimulateTimeStep(ref double? requestedStepSize, ref double? requestedNextStepSize) {

            // Wrap before reading: a cursor that reached the array length after the previous
            // increment becomes zero here. Example with Double01Array = [4, 5, 6]: steps one to
            // three write 4, 5 and 6 and leave the cursor at 3; step four resets it to 0 and
            // writes 4 again.
            if (Double01I >= Double01Array.Value.Length) Double01I = 0;
            // Series 1 to 10 write without a length check, so their arrays must hold at least one
            // element; with an empty array the cursor is reset to zero and reading element zero
            // throws IndexOutOfRangeException.
            Double01Out.NewValue = Double01Array.Value[Double01I];
            // Incrementing after the write means the cursor names the element for the next step,
            // not the one just sent.
            Double01I++;

            // Series 2 to 10 repeat the wrap, write and advance pattern of series 1 unchanged.
            if (Double02I >= Double02Array.Value.Length) Double02I = 0;
            Double02Out.NewValue = Double02Array.Value[Double02I];
            Double02I++;

            if (Double03I >= Double03Array.Value.Length) Double03I = 0;
            Double03Out.NewValue = Double03Array.Value[Double03I];
            Double03I++;

            if (Double04I >= Double04Array.Value.Length) Double04I = 0;
            Double04Out.NewValue = Double04Array.Value[Double04I];
            Double04I++;

            if (Double05I >= Double05Array.Value.Length) Double05I = 0;
            Double05Out.NewValue = Double05Array.Value[Double05I];
            Double05I++;

            if (Double06I >= Double06Array.Value.Length) Double06I = 0;
            Double06Out.NewValue = Double06Array.Value[Double06I];
            Double06I++;

            if (Double07I >= Double07Array.Value.Length) Double07I = 0;
            Double07Out.NewValue = Double07Array.Value[Double07I];
            Double07I++;

            if (Double08I >= Double08Array.Value.Length) Double08I = 0;
            Double08Out.NewValue = Double08Array.Value[Double08I];
            Double08I++;

            if (Double09I >= Double09Array.Value.Length) Double09I = 0;
            Double09Out.NewValue = Double09Array.Value[Double09I];
            Double09I++;

            if (Double10I >= Double10Array.Value.Length) Double10I = 0;
            Double10Out.NewValue = Double10Array.Value[Double10I];
            Double10I++;

            // Series 11 to 20 are optional: an empty one leaves its output unset.
            if (Double11I >= Double11Array.Value.Length) Double11I = 0;
            // The length guard is what lets these arrays be empty. For an empty array the wrap
            // test 0 >= 0 resets the cursor and the write is skipped. The increment then leaves 1,
            // which the next step resets again, so the cursor alternates between 0 and 1 without
            // ever indexing.
            if (Double11Array.Value.Length > 0) Double11Out.NewValue = Double11Array.Value[Double11I];
            // The cursor advances even when nothing was written, which keeps the wrap logic
            // identical for empty and non-empty arrays.
            Double11I++;

            if (Double12I >= Double12Array.Value.Length) Double12I = 0;
            if (Double12Array.Value.Length > 0) Double12Out.NewValue = Double12Array.Value[Double12I];
            Double12I++;

            if (Double13I >= Double13Array.Value.Length) Double13I = 0;
            if (Double13Array.Value.Length > 0) Double13Out.NewValue = Double13Array.Value[Double13I];
            Double13I++;

            if (Double14I >= Double14Array.Value.Length) Double14I = 0;
            if (Double14Array.Value.Length > 0) Double14Out.NewValue = Double14Array.Value[Double14I];
            Double14I++;

            // From series 15 on, the cursor is the Int-prefixed field, while the array and output
            // keep the Double prefix.
            if (Int15I >= Double15Array.Value.Length) Int15I = 0;
            if (Double15Array.Value.Length > 0) Double15Out.NewValue = Double15Array.Value[Int15I];
            Int15I++;

            if (Int16I >= Double16Array.Value.Length) Int16I = 0;
            if (Double16Array.Value.Length > 0) Double16Out.NewValue = Double16Array.Value[Int16I];
            Int16I++;

            if (Int17I >= Double17Array.Value.Length) Int17I = 0;
            if (Double17Array.Value.Length > 0) Double17Out.NewValue = Double17Array.Value[Int17I];
            Int17I++;

            if (Int18I >= Double18Array.Value.Length) Int18I = 0;
            if (Double18Array.Value.Length > 0) Double18Out.NewValue = Double18Array.Value[Int18I];
            Int18I++;

            if (Int19I >= Double19Array.Value.Length) Int19I = 0;
            if (Double19Array.Value.Length > 0) Double19Out.NewValue = Double19Array.Value[Int19I];
            Int19I++;

            if (Int20I >= Double20Array.Value.Length) Int20I = 0;
            if (Double20Array.Value.Length > 0) Double20Out.NewValue = Double20Array.Value[Int20I];
            Int20I++;

            // Success is returned unconditionally; the only way a step ends otherwise is the
            // exception from an empty array in series 1 to 10.
            return SimulationStatus.Success;
        }

    }

}
