using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Meteonorm.Tests")]
