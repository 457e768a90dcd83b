using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("GeoTSol.Tests")]
