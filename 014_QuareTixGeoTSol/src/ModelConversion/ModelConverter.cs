using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace QuareTix.GeoTSol.ModelConversion
{
    /// <summary>
    /// Class for model conversion between different versions.
    /// </summary>
    public static class ModelConverter
    {
        /// <summary>
        /// Entry i-1 converts version i to i+1, so the list must stay in version order with no
        /// gaps. Appending a converter raises CurrentModelVersion by one.
        /// </summary>
        private static readonly IList<Action<XmlDocument>> conversionFunctions = new List<Action<XmlDocument>>() 
        { 
            ModelConvert_1_to_2.Convert,
            ModelConvert_2_to_3.Convert,
            ModelConvert_3_to_4.Convert,
            ModelConvert_4_to_5.Convert,
            ModelConvert_5_to_6.Convert,
            ModelConvert_6_to_7.Convert,
            ModelConvert_7_to_8.Convert,
            ModelConvert_8_to_9.Convert
        };

        /// <summary>
        /// Gets the hightest Model Version supported by this version.
        /// </summary>
        /// <value>The hightest Model Version supported by this version.</value>
        public static int CurrentModelVersion
        {
            get
            {
                // Eight converters give version 9.
                return conversionFunctions.Count + 1;
            }
        }

        /// <summary>
        /// Convert the specified model document.
        /// </summary>
        /// <param name="model">The model document.</param>
        /// <param name="fromVersion">The current version.</param>
        /// <param name="toVersion">The target version.</param>
        public static void ConvertModelDocument( XmlDocument model, int fromVersion, int toVersion )
        {
            // Nothing runs when fromVersion >= toVersion, but the Version attribute is still
            // overwritten. A fromVersion below 1 or a toVersion above CurrentModelVersion indexes
            // outside the list.
            for ( int i = fromVersion; i < toVersion; ++i )
            {
                conversionFunctions[i - 1]( model );
            }
            // Requires an existing Version attribute; ConvertModel guarantees one through
            // FixVersionAttribute.
            model.DocumentElement.GetAttributeNode( "Version" ).Value = toVersion.ToString();
        }

        /// <summary>
        ///  Converts the model to the current version.
        /// </summary>
        /// <param name="oldVersion">Text stream with model in its current version.</param>
        /// <param name="newVersion">Text stream with model in the current version.</param>
        /// <returns>A <see cref="ModelConversionResult"/> that indicates the result of the operation.</returns>
        public static ModelConversionResult ConvertModel( System.IO.Stream oldVersion, out System.IO.Stream newVersion )
        {
            var xmlDoc = ModelHelper.GetXml( oldVersion );
            if ( xmlDoc.DocumentElement == null )
            {
                newVersion = null;
                return ModelConversionResult.ModelCorrupt;
            }

            // A model without a Version attribute is treated as version 1.
            FixVersionAttribute( xmlDoc );
            var version = Convert.ToInt32( xmlDoc.DocumentElement.GetAttributeNode( "Version" ).Value );

            if ( version == CurrentModelVersion )
            {
                // Hands back the caller's own stream, rewound, not a copy.
                oldVersion.Position = 0;
                newVersion = oldVersion;
                return ModelConversionResult.NoConversionNeeded;
            }
            if ( version > CurrentModelVersion )
            {
                newVersion = null;
                return ModelConversionResult.ModelVersionTooNew;
            }
            try
            {
                ConvertModelDocument( xmlDoc, version, CurrentModelVersion );
            }
            catch ( Exception e )
            {
                throw e;
            }

            // The output is a new MemoryStream rewound to the start, so the caller can read it
            // directly.
            newVersion = new System.IO.MemoryStream();
            xmlDoc.Save( newVersion );
            newVersion.Position = 0;
            return ModelConversionResult.ConversionExecuted;
        }

        public static XmlDocument FixVersionAttribute( XmlDocument xmlDoc )
        {
            // Documents with no root element are returned unchanged.
            if ( xmlDoc.DocumentElement != null && !xmlDoc.DocumentElement.HasAttribute( "Version" ) )
            {
                var attr = xmlDoc.CreateAttribute( "Version" );
                attr.Value = "1";
                xmlDoc.DocumentElement.Attributes.Append( attr );
            }

            return xmlDoc;
        }


        /// <summary>
        /// Determines whether the model file version is too new.
        /// </summary>
        /// <param name="model">Model stream.</param>
        /// <returns>trueif the model version is too high, false otherwise.</returns>
        public static bool ModelVersionTooNew( System.IO.Stream model )
        {
            var xmlDoc = new XmlDocument();
            // Reads from the stream's current position. A missing Version counts as version 1 and
            // so is never too new.
            xmlDoc.Load( model );
            if ( !xmlDoc.DocumentElement.HasAttribute( "Version" ) )
            {
                return false;
            }

            return ModelConverter.CurrentModelVersion < Convert.ToInt32(
                xmlDoc.DocumentElement.GetAttribute( "Version" ),
                System.Globalization.CultureInfo.InvariantCulture );
        }
    }
}
