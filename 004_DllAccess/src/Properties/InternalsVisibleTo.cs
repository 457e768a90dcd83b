using System.Runtime.CompilerServices;

// The program calls the internal DLLAccess directly (calculation, turbidity, sun positions).
[assembly: InternalsVisibleTo("Meteonorm")]
[assembly: InternalsVisibleTo("Meteonorm.Tests")]
