using System.Runtime.CompilerServices;

// The climate program calls the internal DLLAccess and sets internal settings directly.
[assembly: InternalsVisibleTo("Meteonorm")]
