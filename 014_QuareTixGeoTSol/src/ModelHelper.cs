/*
 * Builds a default Model for a given plant ID and converts Models to and from XML with
 * XmlSerializer. CreateDefaultModel switches the thread's UI culture to the requested language
 * while it fills every info section. Optional sections (domestic hot water, storage, collector,
 * boiler) are created only when the plant created from the database reports them, and the culture
 * is restored before returning. The LoadModel overloads deserialize from a file path, a stream or
 * an XmlDocument. GetStream serializes into a rewound MemoryStream, which GetXml then parses into
 * an XmlDocument.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.IO;
using QuareTix.Common;
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.ModelConversion;
using QuareTix.GeoTSol.Models;
using QuareTix.GeoTSol.PV;
using QuareTix.GeoTSol.Deklarationen;
using System.Reflection;
using System.Threading;
using System.Globalization;

namespace QuareTix.GeoTSol
{
    public static class ModelHelper
    {
        /// <summary>
        /// Callers must check the optional sections for null. TrinkWarmwasserInfo, KollektorInfo,
        /// KollektorkreisInfo and KesselInfo stay null when the plant lacks that component.
        /// </summary>
        public static Model CreateDefaultModel( string anlagenID, string langTwoLetterCode = "de" )
        {
            // Kept so the caller's UI culture can be put back once the model is built.
            CultureInfo defaultCulture = Thread.CurrentThread.CurrentUICulture;
            // For example "de" gives CultureInfo("de"). Everything below that reads
            // CurrentUICulture, such as the currency symbol, follows this language.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo( langTwoLetterCode );

            var model = new Model();
            model.Version = ModelConverter.CurrentModelVersion;

            model.ProjektdatenInfo = new ProjektdatenInfo();
            // Created before the other sections because their presence depends on this plant's
            // Has... flags.
            model.WpAnlageInfo = DatabaseHelper.WpAnlagenRepository.CreateAnlage( anlagenID, new WpAnlage() );
            model.HeizungInfo = new HeizungInfo();

            model.WaermepumpeInfo = new WpLuftWasserInfo();
            model.WaermepumpeInfo.WpWerte = FbStandardProducts.GetStandardLuftWasserWaermepumpe();
            DatabaseHelper.TranslateStandardProduct( model.WaermepumpeInfo.WpWerte ); 

            model.WaermequelleInfo = new LuftInfo();

            model.WirtschaftlichkeitInfo = new WirtschaftlichkeitInfo();
            model.WirtschaftlichkeitInfo.Werte.Waehrungssymbol =  Thread.CurrentThread.CurrentUICulture.NumberFormat.CurrencySymbol;
            
            model.MeteoInfo = new MeteoInfo();
            MeteoStaticInit( model.MeteoInfo );

            model.TarifeInfo = new TarifeInfo();
            model.GesetzeInfo = new GesetzeInfo();

            model.PhotovoltaikInfo = new PhotovoltaikInfo();
            model.PhotovoltaikInfo.PvModul = PvStandardProducts.GetPvModul( StandardPvModul.Nummer2 );
            DatabaseHelper.TranslateStandardProduct( model.PhotovoltaikInfo.PvModul );

            model.TrinkWarmwasserInfo = model.WpAnlageInfo.HasDomesticHotWater ? new TrinkWarmwasserInfo() : null;

            model.Speicher = new Speicher();
            // Adds one SpeicherInfo per storage type the plant lists, in list order, each with
            // that type's standard storage values.
            if (model.WpAnlageInfo.HasSpeicher)
            {
                foreach (WpAnlageSpeicherTyp typ in model.WpAnlageInfo.Speicher)
                {
                    model.Speicher.Add(
                        new SpeicherInfo()
                        {
                            Werte = FbStandardProducts.GetStandardSpeicher( typ.Typ ),
                            GuiNameResourceId = typ.GuiNameResourceId,
                            TSolCreatorClassID = typ.TSolCreatorClassID,
                            TSolCreatorClassKennzeichen = typ.TSolCreatorClassKennzeichen
                        }
                    );
                }
            }
            // Both collector objects depend on the same flag. Werte is filled only inside the
            // guard below, because KollektorInfo is null otherwise.
            model.KollektorInfo = model.WpAnlageInfo.HasCollector ? new KollektorInfo() : null;
            model.KollektorkreisInfo = model.WpAnlageInfo.HasCollector ? new KollektorkreisInfo() : null;
            if (model.WpAnlageInfo.HasCollector)
            {
                model.KollektorInfo.Werte = FbStandardProducts.GetStandardKollektor();
                DatabaseHelper.TranslateStandardProduct( model.KollektorInfo.Werte );
            }

            model.KesselInfo = model.WpAnlageInfo.HasBoiler ? new KesselInfo() : null;
            if (model.WpAnlageInfo.HasBoiler)
            {
                model.KesselInfo.Werte = FbStandardProducts.GetStandardKessel();
                DatabaseHelper.TranslateStandardProduct( model.KesselInfo.Werte );
            }

            // With a boiler the operating mode is Monoenergetisch, without one it is Monovalent.
            model.WpAnlageInfo.Werte.Betriebsweise = model.WpAnlageInfo.HasBoiler ? WpBetriebsweise.Monoenergetisch : WpBetriebsweise.Monovalent;

            // Restores the caller's culture; everything culture-dependent has to happen before
            // this line.
            Thread.CurrentThread.CurrentUICulture = defaultCulture;

            return model;
        }

        private static void MeteoStaticInit( MeteoInfo meteoInfo )
        {
            // Reads the embedded meteo resource as text into MeteoDatenBase64.
            using ( StreamReader reader = new StreamReader( Assembly.GetExecutingAssembly().GetManifestResourceStream( LanguageResources.MeteoResource ) ) )
            {
                reader.BaseStream.Position = 0;
                meteoInfo.Werte.MeteoDatenBase64 = reader.ReadToEnd();
            }
            // Parses location values out of the text just stored, so it must follow the assignment
            // above.
            meteoInfo.Werte.RetrieveGeoLocationValuesFromBase64Data();
        }

        public static Model LoadModel( string filepath )
        {
            XmlDocument xmlDoc = new XmlDocument();
            // Load reads the document from the file at the given path.
            xmlDoc.Load( filepath );
            // File loading goes through XmlDocument and then the XmlNodeReader overload below.
            return LoadModel( xmlDoc );
        }

        public static Model LoadModel( Stream stream )
        {
            XmlSerializer serializer = new XmlSerializer( typeof( Model ) );
            return serializer.Deserialize( stream ) as Model;
        }

        public static Model LoadModel( XmlDocument xmlDoc )
        {
            XmlReader rd = new XmlNodeReader( xmlDoc );
            XmlSerializer serializer = new XmlSerializer( typeof( Model ) );
            Model model = (Model)serializer.Deserialize( rd );
            return model;
        }

        public static MemoryStream GetStream( Model model )
        {
            MemoryStream stream = new MemoryStream();
            XmlSerializer serializer = new XmlSerializer( typeof( Model ) );
            serializer.Serialize( stream, model );
            // Rewound so the caller reads the XML from the start rather than from the end of what
            // was written.
            stream.Position = 0;
            return stream;
        }

        public static XmlDocument GetXml( Model model )
        {
            return GetXml( GetStream( model ) );
        }

        public static XmlDocument GetXml( Stream stream )
        {
            XmlDocument xmlDoc = new XmlDocument();
            // Loading always starts at position 0, whatever the caller's position, so the stream
            // must be seekable.
            stream.Position = 0;
            xmlDoc.Load( stream );

            return xmlDoc;
        }
    }
}
