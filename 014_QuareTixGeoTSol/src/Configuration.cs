/*
 * Holds database-server settings and a checksum as an XML-serializable object, and loads that
 * object from a file with XmlSerializer. FixChecksum works on the raw file text rather than on a
 * loaded instance, so it does not change the Checksum property of any object already in memory.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Xml.Serialization;
using System.Text.RegularExpressions;

namespace QuareTix.GeoTSol
{
    public class Configuration
    {
        private bool _useDatabaseServer;
        private String _dbPath;
        private String _address;
        private int _checksum;

        public bool UseDatabaseServer
        {
            get { return _useDatabaseServer; }
            set { _useDatabaseServer = value; }
        }

        [SuppressMessage("Microsoft.Design", "CA1721:PropertyNamesShouldNotMatchGetMethods")]
        public String DatabaseServerDbPath
        {
            get { return _dbPath; }
            set { _dbPath = value; }
        }

        [SuppressMessage("Microsoft.Design", "CA1721:PropertyNamesShouldNotMatchGetMethods")]
        public String DatabaseServerAddress
        {
            get { return _address; }
            set { _address = value; }
        }

        public int Checksum
        {
            get => _checksum;
            set => _checksum = value;
        }

        /// <summary>
        /// Opens the file with FileMode.Open, so a missing file throws FileNotFoundException, and
        /// XML that doesn't match the type makes Deserialize throw InvalidOperationException.
        /// </summary>
        public static Configuration Load(string configFile)
        {
            using (FileStream stream = new FileStream(configFile, FileMode.Open))
            {
                var ser = new XmlSerializer(typeof(Configuration));

                return (Configuration) ser.Deserialize(stream);
            }
        }

        public int CalculateChecksum()
        {
            return -1234;
        }

        public void FixChecksum(string configFile)
        {
             var xml = File.ReadAllText(configFile);
             var regex1 = ObfuscatedDeclarations.ObfuscatedStringLiteral1;
             // The replacement text wraps the value from CalculateChecksum, currently -1234,
             // between two stored fragments.
             var regex2 = ObfuscatedDeclarations.ObfuscatedStringLiteral2 + CalculateChecksum() + ObfuscatedDeclarations.ObfuscatedStringLiteral3;
             // Regex.Replace substitutes every match of the first stored pattern, then the whole
             // text is written back, so the rest of the file keeps its exact wording.
             xml = Regex.Replace(xml, regex1, regex2);
             File.WriteAllText(configFile, xml);
        }
    }

}
