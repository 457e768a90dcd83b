using System.Runtime.CompilerServices;

// The PV facade (plant builder and simulation manager) reaches the plant's components and the
// result logging of the SimulationController.
[assembly: InternalsVisibleTo("QuareTix.PV")]
