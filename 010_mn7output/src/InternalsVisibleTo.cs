using System.Runtime.CompilerServices;

// The engine bridge (LegacyAccess, compiled into DllAccess) hands the results to the writers of OutPut3.
[assembly: InternalsVisibleTo("DllAccess")]
