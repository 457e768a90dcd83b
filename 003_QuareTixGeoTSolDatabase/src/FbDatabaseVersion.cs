/*
 * Immutable description of a database schema version, holding its number, a description and an
 * IntroducedBy text, all set once in the constructor.
 */
using QuareTix.GeoTSol.Deklarationen;
using System;
using System.Linq.Expressions;

namespace QuareTix.GeoTSol.Database
{
    public class FbDatabaseVersion
    {
        public int Version { get; }
        public string Description { get; }

        public string IntroducedBy { get; }

        public FbDatabaseVersion(int version, string description, string introducedBy)
        {
            Version = version;
            Description = description;
            IntroducedBy = introducedBy;
        }
    }
}
