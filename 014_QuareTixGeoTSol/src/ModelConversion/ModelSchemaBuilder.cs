/*
 * Generates an XML Schema for the Model type using the XmlSerializer reflection importer and
 * schema exporter, rewrites the schema text with regular expressions and saves it to a file with
 * indentation. SaveSchema is the only public entry point. It calls CreateSchemaXmlString, which
 * exports the schema, writes it to a string and passes it to
 * ReformatSchemaXmlStringForCurrentAssembly. That method applies a fixed sequence of text edits;
 * each one takes the schema string by ref and replaces it. The last edit folds the types derived
 * from FbAbstractEntity into flat complex types, recursing down the inheritance tree that
 * reflection finds in the same assembly.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Models;

namespace QuareTix.GeoTSol.ModelConversion
{
    public static class ModelSchemaBuilder
    {
        /// <summary>
        /// Erstellt und speichert ein Schema für den aktuellen Anlagentyp.
        /// </summary>
        /// <param name="schemaFile"></param>
        public static void SaveSchema(string schemaFile)
        {
            // ein Xml-Dokument anlegen
            var doc = new XmlDocument();
            // The rewritten text is parsed again here, so every regex edit must leave well-formed
            // XML or LoadXml throws. Because whitespace is not preserved, the gaps left by removed
            // types are dropped before the document is written out again.
            doc.LoadXml(CreateSchemaXmlString());

            // Um die Einrückung richtig zu formatieren überschreiben wir das aktuelle Schema.
            using (var writer = new XmlTextWriter(File.Create(schemaFile), Encoding.UTF8))
            {
                writer.Indentation = 2;
                writer.Formatting = System.Xml.Formatting.Indented;
                doc.Save(writer);
            }
        }

        private static string CreateSchemaXmlString()
        {
            var modelType = typeof (Model);
            var stringWriter = new StringWriterWithEncoding(Encoding.UTF8);
            var schema = ExportSchema(modelType);

            // Null means that no exported schema declares the root element name, so there is
            // nothing to save.
            if (schema == null)
                throw new Exception(string.Format("Für den Typ {0} konnte kein Schema erstellt werden.", modelType.Name));

            using (stringWriter)
            {
                schema.Write(stringWriter);
            }
            return ReformatSchemaXmlStringForCurrentAssembly( stringWriter.GetStringBuilder().ToString() );
        }

        private static XmlSchema ExportSchema(Type type)
        {
            var importer = new XmlReflectionImporter();
            var schemas = new XmlSchemas();
            var exporter = new XmlSchemaExporter(schemas);

            // The mapping is the one XmlSerializer would use for the type. Exporting it fills
            // schemas with the schemas for the type graph, and Compile then runs without a
            // validation handler and with fullCompile set to false.
            var mappingForType = importer.ImportTypeMapping(type);
            exporter.ExportTypeMapping(mappingForType);
            schemas.Compile(null, false);

            // The first schema that declares the root element wins, for example an element named
            // Model, or the ElementName from an XmlRoot attribute.
            return schemas.FirstOrDefault(schema => schema != null
                              && schema.Elements.Contains(GetRootQualifiedName(type)));
        }

        private static XmlQualifiedName GetRootQualifiedName(MemberInfo type)
        {
            var elementName = type.Name;
            // An XmlRoot attribute overrides the class name. The qualified name carries no
            // namespace, so it matches only an element declared without one.
            var rootAttribute = Attribute.GetCustomAttribute(type, typeof(XmlRootAttribute));
            if (rootAttribute != null)
                elementName = ((XmlRootAttribute)rootAttribute).ElementName;
            return new XmlQualifiedName(elementName);
        }

        /// <summary>
        /// Alle überflüssigen XML-Informationen werden hier gelöscht.
        /// </summary>
        /// <param name="schema"></param>
        private static string ReformatSchemaXmlStringForCurrentAssembly(string schema)
        {
            // Bereinigen der vollen Qualifizierung der generierten XML-Schema-Elemente
            RemovePartlyAssemblyQualifications(ref schema);

            // die Version im Schema auf die aktuelle Modellversion setzen
            RemoveSchemaVersionAttribute(ref schema);

            // Entfernen des nicht-syncenden Flags
            RemoveNotSyncableAttribute(ref schema);

            // Die zusätzlich angelegten ComplexTypes entfernen.
            RemoveExtraEntityComplexTypes(ref schema);
            RemoveEntityComplexType(ref schema);
            RemoveLogWeitereBauteileComplexType(ref schema);

            // Abgeleitete Entity-Typen zusammenführen und nicht benötigte Typen bereinigen
            RenewOpeningEntities(ref schema, typeof(FbAbstractEntity));

            return schema;     
        }

        private static void RemovePartlyAssemblyQualifications(ref string schema)
        {
            // Deletes every ClrNamespace attribute together with the whitespace in front of it.
            schema = Regex.Replace(schema, @"(\s+)ClrNamespace=""[^""]*""", string.Empty);
        }

        private static void RemoveSchemaVersionAttribute(ref string schema)
        {
            int currentModelVersion = ModelConverter.CurrentModelVersion;
            // Only version attributes written as "2.0" are replaced, and the captured whitespace
            // $1 is kept. For example, with CurrentModelVersion 5 the attribute becomes
            // val:StringValue="5".
            schema = Regex.Replace(schema, @"(\s+)val:StringValue=""2.0""", string.Format(@"$1val:StringValue=""{0}""", currentModelVersion));
        }

        private static void RemoveNotSyncableAttribute(ref string schema)
        {
             // Removes the attribute but puts the leading whitespace back through $1.
             schema = Regex.Replace(schema, @"(\s+)val:NotSyncable=""true""", @"$1");
        }

        private static void RemoveExtraEntityComplexTypes(ref string schema)
        {
            // Removes complex types that have an EdmType attribute and contain nothing but an ID
            // attribute of type xs:long. The attribute order and spacing must match this text
            // exactly.
            schema = Regex.Replace(schema, @"(\s+)<xs:complexType name=""[^""]*"" EdmType=""[^""]*""[^>]*>(\s+)<xs:attribute name=""ID"" type=""xs:long"" EdmScalarType=""Int64"" />(\s+)</xs:complexType>", @"");
        }

        private static void RemoveEntityComplexType(ref string schema)
        {
            // Without RegexOptions.Singleline, the lazy (.*?) cannot cross a line break, so
            // whether this matches depends on how the exported text lays out the type's content.
            schema = Regex.Replace(schema, @"(\s+)<xs:complexType name=""Entity"" xmlns=""urn:schemas-microsoft-com:windows:storage:oxml"">(.*?)</xs:complexType>", @"");
        }

        private static void RemoveLogWeitereBauteileComplexType(ref string schema)
        {
            schema = Regex.Replace(schema, @"(\s+)<xs:complexType name=""LogWeitereBauteile"">(.*?)</xs:complexType>", @"");
        }

        private static void RenewOpeningEntities(ref string schema, Type modelType)
        {
            // For FbAbstractEntity, this matches its whole complex type element. The space after
            // the closing quote requires at least one further attribute on the tag.
            string typeRegexPattern = @"(\s+)<xs:complexType name=""" + modelType.Name + @""" [^>]*>(.*?)</xs:complexType>";
            Match typeMatch = Regex.Match(schema, typeRegexPattern);

            if (typeMatch.Groups.Count != 3)
                return;

            // Group 1 holds the whitespace in front of the base type. It is passed on as the
            // opening text of each merged type.
            string attributes = typeMatch.Groups[1].Value;

            // Alle direkt abgeleiteten Typen aus dem gleichen Assembly werden zusammengeführt.
            var types = modelType.Assembly.GetTypes().Where(type => type.BaseType == modelType).ToList();
            foreach( var type in types )
                CreateNewTypeAndRemoveUsedTypes(ref schema, attributes, modelType, type);

            // The base type's own definition is removed only after all of its direct subclasses
            // have been rewritten.
            RemoveUsedType(ref schema, modelType);
        }

        private static void CreateNewTypeAndRemoveUsedTypes(ref string schema, string attributes, Type modelType, Type type)
        {
            // Only the first format argument, the derived type's name, is placed into the pattern.
            // The pattern needs the closing extension, complexContent and complexType tags,
            // followed by a closing sequence and complexType.
            var typeRegexPatternSub = string.Format(@"(\s+)<xs:complexType name=""{0}"" [^>]*>(.*?)</xs:extension>(\s+)</xs:complexContent>(\s+)</xs:complexType>", type.Name, modelType.Name) + @"(\s+)</xs:sequence>(\s+)</xs:complexType>";
            Match typeMatchSub = Regex.Match(schema, typeRegexPatternSub);

            if (!typeMatchSub.Success)
                return;

            string fieldDefinition = typeMatchSub.Groups[3].Value;

            string newTypeData = string.Format(@"<xs:complexType{0}</xs:sequence></xs:complexType>", attributes);

            // Regex.Replace rewrites every match of the pattern, not only the one found above.
            schema = Regex.Replace(schema, typeRegexPatternSub, newTypeData);

            var subTypes = type.Assembly.GetTypes().Where(type1 => type1.BaseType == type).ToList();

            // A leaf type stops here, so its own entry is not removed by this call.
            if( subTypes.Count == 0 )
                return;

            // Each deeper level receives the attribute text it inherits plus this level's captured
            // text, so the text accumulates down the hierarchy.
            foreach (var subType in subTypes)
                CreateNewTypeAndRemoveUsedTypes(ref schema, attributes + fieldDefinition, type, subType);

            // An intermediate type is removed only after all its subtypes have been rebuilt.
            RemoveUsedType(ref schema, type);
        }

        private static void RemoveUsedType(ref string schema, Type type)
        {
            string typeRegexPatternSub = string.Format(@"(\s+)<xs:complexType name=""{0}"" [^>]*>(.*?)</xs:extension>(\s+)</xs:complexContent>(\s+)</xs:complexType>", type.Name) + @"(\s+)</xs:sequence>(\s+)</xs:complexType>";
            // Removes all matches; if there are none, the schema stays unchanged.
            schema = Regex.Replace(schema, typeRegexPatternSub, string.Empty);
        }
    }
}
