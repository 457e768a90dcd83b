/*
 * Upgrades a version-2 model document in place to version 3 by adding an empty Elevation element
 * under the root's RegionalSettings child.
 */
using System.Xml;

namespace QuareTix.GeoTSol.ModelConversion
{
    /// <summary>
    /// Class to convert model Version 2 to Version 3.
    /// </summary>
    public static class ModelConvert_2_to_3
    {
        public static void Convert( XmlDocument xmlDoc )
        {
            AddTerrainSettings( xmlDoc );
        }


        private static void AddTerrainSettings( XmlDocument xmlDoc )
        {
            var node = xmlDoc.CreateElement( "Elevation" );

            // Without a RegionalSettings child, the null-conditional skips the append and the new
            // element stays detached, so the document is unchanged.
            xmlDoc.DocumentElement.SelectSingleNode( "RegionalSettings" )?.AppendChild( node );
        }
    }
}
