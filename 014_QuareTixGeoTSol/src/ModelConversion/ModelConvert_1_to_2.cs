/*
 * Upgrades a model XML document in place from version 1 to version 2. Convert runs six steps on
 * the same document in a fixed order: it drops ModelSettings, prunes Profiles, rewrites
 * UvwSimulation, shifts DailyAverageBelow, embeds weather contents and finally removes
 * Meteo/WeatherPath. The weather step reads WeatherPath, so it must run before ChangeMeteoModel
 * removes it. Weather contents come from the first source that yields a node: the file at
 * WeatherPath, a same-named file found through the Meteo.ini search location, or an embedded dummy
 * resource.
 */
using System;
using System.IO;
using System.Reflection;
using System.Globalization;
using System.Linq;
using System.Xml;
using QuareTix.GeoTSol.Deklarationen.Properties;
using QuareTix.GeoTSol.Models;

namespace QuareTix.GeoTSol.ModelConversion
{
    /// <summary>
    /// Class to convert model Version 1 to Version 2.
    /// </summary>
    public static class ModelConvert_1_to_2
    {
        /// <summary>
        /// Convert the Model from the given document from Version 1 to Version 2.
        /// </summary>
        /// <param name="xmlDoc">model document</param>
        public static void Convert( XmlDocument xmlDoc )
        {
            RemoveModelSettings( xmlDoc );
            FixProfiles( xmlDoc );
            ChangeSimulationSettings( xmlDoc );
            AddDailyAverageTemp( xmlDoc );
            // Reads Meteo/WeatherPath, so it must stay ahead of ChangeMeteoModel on the next line.
            AddVentilationAreaDistributionSoilDepth( xmlDoc );
            ChangeMeteoModel( xmlDoc );
        }

        /// <summary>
        /// Fixes older profile nodes.
        /// </summary>
        /// <param name="xmlDoc">The document.</param>
        private static void FixProfiles( XmlDocument xmlDoc )
        {
            var languagesNode = xmlDoc.DocumentElement.SelectSingleNode( "Profiles" );

            // Every element child other than Languages and WeatherContent is selected for removal;
            // OfType leaves non-element children such as comments and text out of the query.
            var deleteCandidates = from node in languagesNode.ChildNodes.OfType<XmlElement>()
                                   where node.Name != "Languages"
                                   && node.Name != "WeatherContent"
                                   select node;
            // ToList materialises the query first, because removing children while enumerating the
            // live ChildNodes list would change the sequence being walked.
            foreach ( var candidate in deleteCandidates.ToList() )
            {
                languagesNode.RemoveChild( candidate );
            }

        }

        private static void RemoveModelSettings( XmlDocument xmlDoc )
        {
            var node = xmlDoc.DocumentElement.SelectSingleNode( "ModelSettings" );
            // Requires a ModelSettings child of the root to exist.
            xmlDoc.DocumentElement.RemoveChild( node );
        }

        private static void AddVentilationAreaDistributionSoilDepth( XmlDocument xmlDoc )
        {
            // Both Meteo and WeatherPath must be present; the path text is used as it stands as a
            // file path.
            var path = xmlDoc.DocumentElement.SelectSingleNode( "Meteo" ).SelectSingleNode( "WeatherPath" ).InnerText;
            XmlNode child = ModelConvert_1_to_2.LoadWeatherContensFromXML( path, xmlDoc );
            // Each source returns null when it cannot deliver, which moves the search on to the
            // next source; the resource dummy is the last resort.
            if ( child == null )
            {
                child = ModelConvert_1_to_2.LoadWeatherContentsFromIniFile( path, xmlDoc );
                if ( child == null )
                {
                    child = ModelConvert_1_to_2.LoadDummyWeatherContentFromResource( xmlDoc );
                }
            }
            // Every source wraps its result in a WeatherContentChild element, which is appended as
            // the last child of the root.
            xmlDoc.DocumentElement.AppendChild( child );
        }

        private static void AddDailyAverageTemp( XmlDocument xmlDoc )
        {
            // Without a RegionalSettings node the document is left unchanged.
            if ( !DailyAveragesExist( xmlDoc ) )
            {
                return;
            }

            var settingsNode = xmlDoc.DocumentElement.SelectSingleNode( "RegionalSettings" );
            var oldNode = settingsNode.SelectSingleNode( "DailyAverageBelow" );
            var newNode = xmlDoc.CreateNode( XmlNodeType.Element, "DailyAverageBelow", string.Empty );

            // The value is shifted by π and reduced by 2π once if it reaches 2π. For example, 4.0
            // becomes 7.14159…, which is at least 2π, so 0.85840… is stored; 1.0 becomes 4.14159…
            // and is kept.
            var value = System.Convert.ToDouble( oldNode.InnerText, CultureInfo.InvariantCulture ) + 3.141592653589793;
            if ( value >= 6.283185307179586 )
            {
                value -= 6.283185307179586;
            }
            newNode.InnerText = value.ToString( CultureInfo.InvariantCulture );

            // The replacement is appended, so DailyAverageBelow moves to the end of
            // RegionalSettings.
            settingsNode.RemoveChild( oldNode );
            settingsNode.AppendChild( newNode );
        }


        private static bool DailyAveragesExist( XmlDocument xmlDoc )
        {
            return xmlDoc.DocumentElement.SelectSingleNode( "RegionalSettings" ) != null;
        }

        private static void ChangeSimulationSettings( XmlDocument xmlDoc )
        {
            var simulation = xmlDoc.DocumentElement.SelectSingleNode( "UvwSimulation" );
            var solarAbsorption = simulation.SelectSingleNode( "SurfaceInclination" ).InnerText;
            double absorption;
            // The old SurfaceInclination text is a level name mapped to a number: High gives 1.0,
            // Normal 0.9 and Low 0.8. Matching is case-sensitive, and any other text stops the
            // conversion with an ArgumentException.
            switch ( solarAbsorption )
            {
                case "High":
                    absorption = 1.0;
                    break;

                case "Normal":
                    absorption = 0.9;
                    break;

                case "Low":
                    absorption = 0.8;
                    break;

                default:
                    throw new ArgumentException(
                        string.Format( "{0}\n\nwrong value for solarabsorption:\n{1}", Resources.RS_InternerFehler, simulation.SelectSingleNode( "SurfaceInclination" ).InnerText ) );
            }

            // Remove old Childnodes
            simulation.RemoveChild( simulation.SelectSingleNode( "SurfaceInclination" ) );

            // Initialize new Childnodes
            var childAbsorption = xmlDoc.CreateNode( XmlNodeType.Element, "SurfaceInclination", string.Empty );
            var childAirPrecision = xmlDoc.CreateNode( XmlNodeType.Element, "AirLayerHeight", string.Empty );
            var childSurface = xmlDoc.CreateNode( XmlNodeType.Element, "SurfaceLayerHeight", string.Empty );
            var childFillingHeight = xmlDoc.CreateNode( XmlNodeType.Element, "FillingHeight", string.Empty );
            var childMinAreaLength = xmlDoc.CreateNode( XmlNodeType.Element, "MinimumAreaLength", string.Empty );

            // Set Node Values
            childAbsorption.InnerText = absorption.ToString( CultureInfo.InvariantCulture );
            // These four nodes get fixed values that do not depend on the old document.
            childAirPrecision.InnerText = 308.15.ToString( CultureInfo.InvariantCulture );
            childSurface.InnerText = 300.15.ToString( CultureInfo.InvariantCulture );
            childFillingHeight.InnerText = 318.15.ToString( CultureInfo.InvariantCulture );
            childMinAreaLength.InnerText = 303.15.ToString( CultureInfo.InvariantCulture );

            // Append childs
            simulation.AppendChild( childAbsorption );
            // The new nodes are appended after the existing children in this order:
            // SurfaceInclination, AirLayerHeight, FillingHeight, SurfaceLayerHeight,
            // MinimumAreaLength.
            simulation.AppendChild( childAirPrecision );
            simulation.AppendChild( childFillingHeight );
            simulation.AppendChild( childSurface );
            simulation.AppendChild( childMinAreaLength );
        }

        private static XmlNode LoadWeatherContentsFromIniFile( string path, XmlDocument xmlDoc )
        {
            // Only the file name of the stored path is kept, so the file can be found again under
            // a different folder.
            var name = Path.GetFileName( path );
            var userIni = Path.Combine( Preferences.GardazoAllUsersFolder, "Meteo.ini" );

            if ( !File.Exists( userIni ) )
            {
                return null;
            }

            // Null is returned at each missing step: no Meteo.ini, an empty SearchLocation value
            // in WeatherFileDataBase, or no matching file.
            var retrievalPath = IniFileReader.GetValue( userIni, "WeatherFileDataBase", "SearchLocation", string.Empty );
            if ( retrievalPath.Length == 0 )
            {
                return null;
            }

            // Searches all subdirectories. When there are several matches, the first one
            // Directory.GetFiles returns is used, and that order is not specified.
            var weatherContentCandidates = Directory.GetFiles( retrievalPath, name, SearchOption.AllDirectories );
            if ( weatherContentCandidates.Length == 0 )
            {
                return null;
            }

            return ModelConvert_1_to_2.LoadWeatherContensFromXML( weatherContentCandidates[0], xmlDoc );
        }

        private static XmlNode LoadDummyWeatherContentFromResource( XmlDocument xmlDoc )
        {
            var wc = string.Empty;
            // The dummy weather file is read as text from a resource embedded in this assembly.
            using ( var reader = new StreamReader( System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream( "QuareTix.GeoTSol.ModelConversion.Dummy.wth" ) ) )
            {
                reader.BaseStream.Position = 0;
                wc = reader.ReadToEnd();
            }

            dynamic b = new DynamicBuilder.Xml();
            // Uses the dynamic builder to produce WeatherContent markup that holds the resource
            // text in a Data element.
            b.WeatherContent( DynamicBuilder.Xml.Fragment( () => b.Data( wc ) ) );
            // Wrapped in a WeatherContentChild element like the file-based result. Unlike that
            // path, the resource text is inserted as read rather than Base64-encoded.
            System.Xml.XmlElement child = xmlDoc.CreateElement( "WeatherContentChild" );
            child.InnerXml = b.ToString();
            return child;
        }

        private static XmlNode LoadWeatherContensFromXML( string weatherContentPath, XmlDocument xmlDoc )
        {
            // A missing file yields null, so the caller can try the next source.
            if ( !File.Exists( weatherContentPath ) )
            {
                return null;
            }

            var node = xmlDoc.CreateNode( XmlNodeType.Element, "WeatherContentChild", string.Empty );
            var anotherNode = xmlDoc.CreateNode( XmlNodeType.Element, "WeatherContent", string.Empty );
            node.AppendChild( anotherNode );
            var anotherAnotherNode = xmlDoc.CreateNode( XmlNodeType.Element, "Data", string.Empty );
            anotherNode.AppendChild( anotherAnotherNode );
            // The whole file is stored Base64-encoded as the Data text, giving the structure
            // WeatherContentChild/WeatherContent/Data.
            anotherAnotherNode.InnerText = Models.Meteo.ConvertFileToBase64( weatherContentPath );

            return node;
        }

        /// <summary>
        /// Removes the weather path node from the Meteo node.
        /// </summary>
        /// <param name="xmlDoc">model document.</param>
        private static void ChangeMeteoModel( XmlDocument xmlDoc )
        {
            var meteo = xmlDoc.DocumentElement.SelectSingleNode( "Meteo" );
            // Runs last in Convert, after the weather step has read this path.
            meteo.RemoveChild( meteo.SelectSingleNode( "WeatherPath" ) );
        }

    }
}
