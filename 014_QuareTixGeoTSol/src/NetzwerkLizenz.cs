/*
 * Defines the XML-serialized network-license settings: whether network licensing is on and which
 * server to use. The parameterless constructor supplies the defaults, disabled with an empty URL,
 * that are written when no settings file exists yet.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace QuareTix.GeoTSol
{
    public class NetzwerkLizenz
    {

        public NetzwerkLizenz()
        {
            Enabled = false;
            ServerURL = "";
        }

        public bool Enabled { get; set; }

        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "url")]
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "string")]
        public String ServerURL { get; set; }
    }
}
