/*
 * Builds a fixed catalogue of eleven heat-pump system templates for the heat-pump assistant, keyed
 * by short ID strings, and tests each entry against a user's selection filter. The public ID
 * constants and the readonly Guid fields are the building blocks: CreateAllSystems uses each ID as
 * the dictionary key, as the entry's own ID and as the argument to its localized short name, and
 * uses each Guid as the entry's SystemTemplateID. CreateAllSystems assigns the inherited
 * _allSystems field, and until it has run this class puts nothing there. ValidSystem is the
 * override that matches one entry against a SystemSelectionFilter. It reads two flags set in this
 * catalogue (HasCollector, HasBoiler) and two properties of the entry's SystemTemplate.
 */
using System;
using System.Collections.Generic;
using QuareTix.GeoTSol.Deklarationen;
using QuareTix.GeoTSol.Deklarationen.Properties;
using QuareTix.GeoTSol.Models;


namespace QuareTix.GeoTSol.Database
{
    /// <summary>
    ///     Das Repository für die Anlagentemplates des Assistenten 
    ///     "Regenerative Wärmeerzeugung - Wärmepumpe".
    /// </summary>
    public class WpAnlagenRepository : AbstractAnlagenRepository
    {
        #region Public constant fields

        /// <summary>
        /// The ID constants are the dictionary keys and each entry's ID, so every value must stay
        /// distinct. A duplicate makes the dictionary initializer in CreateAllSystems throw. As
        /// const strings they are compiled into any assembly that references them, so changing one
        /// means rebuilding those assemblies too.
        /// </summary>
        public const string ID_WPA01 = "WPA 1";

        /// <summary>
        /// The entry under this key has a single drinking-water store and no collector or boiler.
        /// </summary>
        public const string ID_WPA02 = "WPA 2";

        /// <summary>
        /// The only entry with HasOnlySolarDHW set to true is registered under this key.
        /// </summary>
        public const string ID_WPA03 = "WPA 3";

        /// <summary>
        /// The entry under this key has a collector and a bivalent drinking-water store, but
        /// HasBoiler stays false.
        /// </summary>
        public const string ID_WPA04 = "WPA 4";

        /// <summary>
        /// The entry under this key holds two stores: a drinking-water store and a buffer store.
        /// </summary>
        public const string ID_WPA05 = "WPA 5";

        /// <summary>
        /// Sub-variant of WPA 5 with the same two store types, but with HasBoiler set to true and
        /// its own creator class IDs.
        /// </summary>
        public const string ID_WPA05_01 = "WPA 5.1";

        /// <summary>
        /// The entry under this key has a buffer store only, plus HasFrischwasserstation and
        /// HasBoiler.
        /// </summary>
        public const string ID_WPA06 = "WPA 6";

        /// <summary>
        /// Sub-variant of WPA 6 that adds a collector, swaps the buffer store for its solar variant
        /// and sets WarmwasserMitWPoderSolar to false.
        /// </summary>
        public const string ID_WPA06_01 = "WPA 6.1";

        /// <summary>
        /// The entry under this key has HasBoiler set and holds a drinking-water store and a buffer
        /// store, the buffer store with Kennzeichen "2".
        /// </summary>
        public const string ID_WPA07 = "WPA 7";

        /// <summary>
        /// Sub-variant of WPA 7 that adds a collector, uses the solar variant of both stores and
        /// sets WarmwasserMitWPoderSolar to true.
        /// </summary>
        public const string ID_WPA07_01 = "WPA 7.1";

        /// <summary>
        /// The entry under this key holds two buffer stores that share one creator class ID.
        /// </summary>
        public const string ID_WPA08 = "WPA 8";

        #endregion


        /// <summary>
        /// The Guid fields are readonly instance fields, so each repository instance gets its own
        /// copy, set before any constructor body or method runs. Each one is copied into
        /// SystemTemplateID of the entry with the matching ID, so pairing the wrong Guid with an ID
        /// would attach another template.
        /// </summary>
        public readonly Guid Guid_WPA01 = new Guid("00000000-0000-0000-0000-000000000001");

        public readonly Guid Guid_WPA02 = new Guid("00000000-0000-0000-0000-000000000002");

        public readonly Guid Guid_WPA03 = new Guid("00000000-0000-0000-0000-000000000003");

        public readonly Guid Guid_WPA04 = new Guid("00000000-0000-0000-0000-000000000004");

        public readonly Guid Guid_WPA05 = new Guid("00000000-0000-0000-0000-000000000005");

        /// <summary>
        /// The sub-variants use Guids of their own, separate from their parent variants.
        /// </summary>
        public readonly Guid Guid_WPA05_01 = new Guid("00000000-0000-0000-0000-000000000051");

        public readonly Guid Guid_WPA06 = new Guid("00000000-0000-0000-0000-000000000006");

        public readonly Guid Guid_WPA06_01 = new Guid("00000000-0000-0000-0000-000000000061");

        public readonly Guid Guid_WPA07 = new Guid("00000000-0000-0000-0000-000000000007");

        public readonly Guid Guid_WPA07_01 = new Guid("00000000-0000-0000-0000-000000000071");

        public readonly Guid Guid_WPA08 = new Guid("00000000-0000-0000-0000-000000000008");


        /// <summary>
        /// Accepts a system only if all four filter checks pass. The filter's Solaranlage and
        /// Bivalent settings are compared against the HasCollector and HasBoiler flags from this
        /// catalogue. Trinkwarmwasser and Heizung are compared against the entry's SystemTemplate,
        /// not against any flag set here. Changing a flag in CreateAllSystems therefore changes
        /// which filters the entry passes.
        /// </summary>
        protected override bool ValidSystem(WpAnlageInfo system, SystemSelectionFilter filter)
        {
            // The checks are joined with && and short-circuit, so once one returns false the rest,
            // including the SystemTemplate reads, are skipped. Example: WPA 5.1 has HasCollector
            // false and HasBoiler true. Its Solaranlage check receives false and its Bivalent
            // check receives true, and the Bivalent check runs only if the three checks before it
            // passed.
            return SystemSelectionFilter.Check(filter.Solaranlage, system.HasCollector)
                && SystemSelectionFilter.Check(filter.Trinkwarmwasser, system.SystemTemplate.IsTrinkwarmwasser)
                && SystemSelectionFilter.Check(filter.Heizung, system.SystemTemplate.IsHeizung)
                && SystemSelectionFilter.Check(filter.Bivalent, system.HasBoiler);
        }

        /// <summary>
        /// Rebuilds the whole catalogue in a single dictionary initializer and assigns it to
        /// _allSystems, replacing any dictionary that was there. Calling it again produces fresh
        /// WpAnlageInfo and store objects, so references taken from an earlier call no longer
        /// belong to the catalogue. All eleven entries set DefaultAnteilNT to 1.0 and
        /// HasOnlySolarHzg to false.
        /// </summary>
        public override void CreateAllSystems()
        {
            #region Anlage WPA 1

            // A collection initializer adds each entry with Add, so a repeated key throws an
            // exception here instead of overwriting. Every key is repeated as the entry's ID.
            // Kurzbezeichnung is built with string.Format, which inserts the ID as argument 0: for
            // WPA 5.1 the string "WPA 5.1" goes into the resource's {0}. The resource text must
            // not use a higher placeholder index, or the call throws a FormatException.
            _allSystems = new Dictionary<string, WpAnlageInfo>
            {
                {
                    ID_WPA01,
                    new WpAnlageInfo
                    {
                        ID = ID_WPA01,
                        SystemTemplateID = Guid_WPA01,
                        TSolCreatorClassID = "20470",
                        SimulationTemplateName = "WPA 1",
                        Name = Resources.RS_WpAnlagenRepositoryLangbezeichnungWPA01,
                        Kurzbezeichnung = string.Format(Resources.RS_WpAnlagenRepositoryKurzbezeichnungWPA01, ID_WPA01),
                        HasCollector = false,
                        HasBoiler = false,
                        HasOnlySolarDHW = false,
                        HasOnlySolarHzg = false,
                        HasFrischwasserstation = false,
                        Speicher = new List<WpAnlageSpeicherTyp>(),
                        WarmwasserMitWPoderSolar = false,
                        DefaultAnteilNT = 1.0
                    }
                },

                #endregion

                #region Anlage WPA 2

                {
                    ID_WPA02,
                    new WpAnlageInfo
                    {
                        ID = ID_WPA02,
                        SystemTemplateID = Guid_WPA02,
                        TSolCreatorClassID = "20471",
                        SimulationTemplateName = "WPA 2",
                        Name = Resources.RS_WpAnlagenRepositoryLangbezeichnungWPA02,
                        Kurzbezeichnung = string.Format(Resources.RS_WpAnlagenRepositoryKurzbezeichnungWPA02, ID_WPA02),
                        HasCollector = false,
                        HasBoiler = false,
                        HasOnlySolarDHW = false,
                        HasOnlySolarHzg = false,
                        HasFrischwasserstation = false,
                        Speicher = new List<WpAnlageSpeicherTyp>
                        {
                            new WpAnlageSpeicherTyp
                            {
                                // WPA 2 stores drinking water without a collector.
                                // WarmwasserMitWPoderSolar is true here, whereas WPA 1, which has
                                // no store, keeps it false.
                                Typ = FbProductClass.Trinkwasserspeicher,
                                GuiNameResourceId = "20472",
                                TSolCreatorClassID = "20473",
                                TSolCreatorClassKennzeichen = ""
                            }
                        },
                        WarmwasserMitWPoderSolar = true,
                        DefaultAnteilNT = 1.0
                    }
                },

                #endregion

                #region Anlage WPA 3

                {
                    ID_WPA03,
                    new WpAnlageInfo
                    {
                        ID = ID_WPA03,
                        SystemTemplateID = Guid_WPA03,
                        TSolCreatorClassID = "20474",
                        SimulationTemplateName = "WPA 3",
                        Name = Resources.RS_WpAnlagenRepositoryLangbezeichnungWPA03,
                        Kurzbezeichnung = string.Format(Resources.RS_WpAnlagenRepositoryKurzbezeichnungWPA03, ID_WPA03),
                        HasCollector = true,
                        HasBoiler = false,
                        HasOnlySolarDHW = true,
                        HasOnlySolarHzg = false,
                        HasFrischwasserstation = false,
                        Speicher = new List<WpAnlageSpeicherTyp>
                        {
                            new WpAnlageSpeicherTyp
                            {
                                // This store uses the solar drinking-water type, which matches the
                                // entry's HasCollector set to true. The entry is also the only one
                                // that sets HasOnlySolarDHW.
                                Typ = FbProductClass.TrinkwasserspeicherSolar,
                                GuiNameResourceId = "20475",
                                TSolCreatorClassID = "20476",
                                TSolCreatorClassKennzeichen = ""
                            }
                        },
                        WarmwasserMitWPoderSolar = true,
                        DefaultAnteilNT = 1.0
                    }
                },

                #endregion

                #region Anlage WPA 4

                {
                    ID_WPA04,
                    new WpAnlageInfo
                    {
                        ID = ID_WPA04,
                        SystemTemplateID = Guid_WPA04,
                        TSolCreatorClassID = "20477",
                        SimulationTemplateName = "WPA 4",
                        Name = Resources.RS_WpAnlagenRepositoryLangbezeichnungWPA04,
                        Kurzbezeichnung = string.Format(Resources.RS_WpAnlagenRepositoryKurzbezeichnungWPA04, ID_WPA04),
                        HasCollector = true,
                        HasBoiler = false,
                        HasOnlySolarDHW = false,
                        HasOnlySolarHzg = false,
                        HasFrischwasserstation = false,
                        Speicher = new List<WpAnlageSpeicherTyp>
                        {
                            new WpAnlageSpeicherTyp
                            {
                                // WPA 4 has a collector but keeps HasBoiler false, so ValidSystem
                                // matches the Bivalent filter setting against false even though
                                // the store type is the bivalent one.
                                Typ = FbProductClass.TrinkwasserspeicherBivalent,
                                GuiNameResourceId = "20478",
                                TSolCreatorClassID = "20479",
                                TSolCreatorClassKennzeichen = ""
                            }
                        },
                        WarmwasserMitWPoderSolar = true,
                        DefaultAnteilNT = 1.0
                    }
                },

                #endregion

                #region Anlage WPA 5

                {
                    ID_WPA05,
                    new WpAnlageInfo
                    {
                        ID = ID_WPA05,
                        SystemTemplateID = Guid_WPA05,
                        TSolCreatorClassID = "20480",
                        SimulationTemplateName = "WPA 5",
                        Name = Resources.RS_WpAnlagenRepositoryLangbezeichnungWPA05,
                        Kurzbezeichnung = string.Format(Resources.RS_WpAnlagenRepositoryKurzbezeichnungWPA05, ID_WPA05),
                        HasCollector = false,
                        HasBoiler = false,
                        HasOnlySolarDHW = false,
                        HasOnlySolarHzg = false,
                        HasFrischwasserstation = false,
                        Speicher = new List<WpAnlageSpeicherTyp>
                        {
                            new WpAnlageSpeicherTyp
                            {
                                // WPA 5 lists its stores in a fixed order: the drinking-water
                                // store first, then the buffer store. Only the buffer store
                                // carries a Kennzeichen value ("1"). Any code that reads the
                                // Speicher list by position depends on this order.
                                Typ = FbProductClass.Trinkwasserspeicher,
                                GuiNameResourceId = "20481",
                                TSolCreatorClassID = "20482",
                                TSolCreatorClassKennzeichen = ""
                            },
                            new WpAnlageSpeicherTyp
                            {
                                Typ = FbProductClass.Pufferspeicher,
                                GuiNameResourceId = "20483",
                                TSolCreatorClassID = "20484",
                                TSolCreatorClassKennzeichen = "1"
                            }
                        },
                        WarmwasserMitWPoderSolar = true,
                        DefaultAnteilNT = 1.0
                    }
                },

                #endregion

                #region Anlage WPA 5.1

                {
                    ID_WPA05_01,
                    new WpAnlageInfo
                    {
                        ID = ID_WPA05_01,
                        SystemTemplateID = Guid_WPA05_01,
                        TSolCreatorClassID = "20485",
                        SimulationTemplateName = "WPA 5.1",
                        Name = Resources.RS_WpAnlagenRepositoryLangbezeichnungWPA05_01,
                        Kurzbezeichnung = string.Format(Resources.RS_WpAnlagenRepositoryKurzbezeichnungWPA05_01, ID_WPA05_01),
                        HasCollector = false,
                        HasBoiler = true,
                        HasOnlySolarDHW = false,
                        HasOnlySolarHzg = false,
                        HasFrischwasserstation = false,
                        Speicher = new List<WpAnlageSpeicherTyp>
                        {
                            new WpAnlageSpeicherTyp
                            {
                                // WPA 5.1 reuses GuiNameResourceId "20483" from WPA 5's buffer
                                // store, but each entry has its own creator class IDs. The values
                                // are separate literals, so editing one entry does not change the
                                // other.
                                Typ = FbProductClass.Trinkwasserspeicher,
                                GuiNameResourceId = "20486",
                                TSolCreatorClassID = "20487",
                                TSolCreatorClassKennzeichen = ""
                            },
                            new WpAnlageSpeicherTyp
                            {
                                Typ = FbProductClass.Pufferspeicher,
                                GuiNameResourceId = "20483",
                                TSolCreatorClassID = "20488",
                                TSolCreatorClassKennzeichen = "1"
                            }
                        },
                        WarmwasserMitWPoderSolar = true,
                        DefaultAnteilNT = 1.0
                    }
                },

                #endregion

                #region Anlage WPA 6

                {
                    ID_WPA06,
                    new WpAnlageInfo
                    {
                        ID = ID_WPA06,
                        SystemTemplateID = Guid_WPA06,
                        TSolCreatorClassID = "20489",
                        SimulationTemplateName = "WPA 6",
                        Name = Resources.RS_WpAnlagenRepositoryLangbezeichnungWPA06,
                        Kurzbezeichnung = string.Format(Resources.RS_WpAnlagenRepositoryKurzbezeichnungWPA06, ID_WPA06),
                        HasCollector = false,
                        HasBoiler = true,
                        HasOnlySolarDHW = false,
                        HasOnlySolarHzg = false,
                        HasFrischwasserstation = true,
                        Speicher = new List<WpAnlageSpeicherTyp>
                        {
                            new WpAnlageSpeicherTyp
                            {
                                // WPA 6 has no drinking-water store, only a buffer store, and it
                                // is one of three entries with HasFrischwasserstation set to true.
                                Typ = FbProductClass.Pufferspeicher,
                                GuiNameResourceId = "20490",
                                TSolCreatorClassID = "20491",
                                TSolCreatorClassKennzeichen = ""
                            }
                        },
                        WarmwasserMitWPoderSolar = true,
                        DefaultAnteilNT = 1.0
                    }
                },

                #endregion

                #region Anlage WPA 6.1

                {
                    ID_WPA06_01,
                    new WpAnlageInfo
                    {
                        ID = ID_WPA06_01,
                        SystemTemplateID = Guid_WPA06_01,
                        TSolCreatorClassID = "20492",
                        SimulationTemplateName = "WPA 6.1",
                        Name = Resources.RS_WpAnlagenRepositoryLangbezeichnungWPA06_01,
                        Kurzbezeichnung = string.Format(Resources.RS_WpAnlagenRepositoryKurzbezeichnungWPA06_01, ID_WPA06_01),
                        HasCollector = true,
                        HasBoiler = true,
                        HasOnlySolarDHW = false,
                        HasOnlySolarHzg = false,
                        HasFrischwasserstation = true,
                        Speicher = new List<WpAnlageSpeicherTyp>
                        {
                            new WpAnlageSpeicherTyp
                            {
                                // In WPA 6.1 the buffer store becomes the solar variant, matching
                                // HasCollector set to true. Unlike WPA 6, it sets
                                // WarmwasserMitWPoderSolar to false.
                                Typ = FbProductClass.PufferspeicherSolar,
                                GuiNameResourceId = "20493",
                                TSolCreatorClassID = "20494",
                                TSolCreatorClassKennzeichen = ""
                            }
                        },
                        WarmwasserMitWPoderSolar = false,
                        DefaultAnteilNT = 1.0
                    }
                },

                #endregion

                #region Anlage WPA 7

                {
                    ID_WPA07,
                    new WpAnlageInfo
                    {
                        ID = ID_WPA07,
                        SystemTemplateID = Guid_WPA07,
                        TSolCreatorClassID = "20495",
                        SimulationTemplateName = "WPA 7",
                        Name = Resources.RS_WpAnlagenRepositoryLangbezeichnungWPA07,
                        Kurzbezeichnung = string.Format(Resources.RS_WpAnlagenRepositoryKurzbezeichnungWPA07, ID_WPA07),
                        HasCollector = false,
                        HasBoiler = true,
                        HasOnlySolarDHW = false,
                        HasOnlySolarHzg = false,
                        Speicher = new List<WpAnlageSpeicherTyp>
                        {
                            new WpAnlageSpeicherTyp
                            {
                                // WPA 7 pairs a drinking-water store with a buffer store whose
                                // Kennzeichen is "2", where WPA 5 and WPA 5.1 use "1". It also
                                // keeps WarmwasserMitWPoderSolar false.
                                Typ = FbProductClass.Trinkwasserspeicher,
                                GuiNameResourceId = "20496",
                                TSolCreatorClassID = "20497",
                                TSolCreatorClassKennzeichen = ""
                            },
                            new WpAnlageSpeicherTyp
                            {
                                Typ = FbProductClass.Pufferspeicher,
                                GuiNameResourceId = "20498",
                                TSolCreatorClassID = "20499",
                                TSolCreatorClassKennzeichen = "2"
                            }
                        },
                        WarmwasserMitWPoderSolar = false,
                        DefaultAnteilNT = 1.0
                    }
                },

                #endregion

                #region Anlage WPA 7.1

                {
                    ID_WPA07_01,
                    new WpAnlageInfo
                    {
                        ID = ID_WPA07_01,
                        SystemTemplateID = Guid_WPA07_01,
                        TSolCreatorClassID = "20500",
                        SimulationTemplateName = "WPA 7.1",
                        Name = Resources.RS_WpAnlagenRepositoryLangbezeichnungWPA07_01,
                        Kurzbezeichnung = string.Format(Resources.RS_WpAnlagenRepositoryKurzbezeichnungWPA07_01, ID_WPA07_01),
                        HasCollector = true,
                        HasBoiler = true,
                        HasOnlySolarDHW = false,
                        HasOnlySolarHzg = false,
                        Speicher = new List<WpAnlageSpeicherTyp>
                        {
                            new WpAnlageSpeicherTyp
                            {
                                // In WPA 7.1 both stores are solar variants, and the buffer store
                                // keeps the Kennzeichen "2" used by WPA 7. This store's
                                // TSolCreatorClassID is the same literal as WPA 7's drinking-water
                                // store.
                                Typ = FbProductClass.TrinkwasserspeicherSolar,
                                GuiNameResourceId = "20501",
                                TSolCreatorClassID = "20497",
                                TSolCreatorClassKennzeichen = ""
                            },
                            new WpAnlageSpeicherTyp
                            {
                                Typ = FbProductClass.PufferspeicherSolar,
                                GuiNameResourceId = "20502",
                                TSolCreatorClassID = "20503",
                                TSolCreatorClassKennzeichen = "2"
                            }
                        },
                        WarmwasserMitWPoderSolar = true,
                        DefaultAnteilNT = 1.0
                    }
                },

                #endregion

                #region Anlage WPA 8

                {
                    ID_WPA08,
                    new WpAnlageInfo
                    {
                        ID = ID_WPA08,
                        SystemTemplateID = Guid_WPA08,
                        TSolCreatorClassID = "20504",
                        SimulationTemplateName = "WPA 8",
                        Name = Resources.RS_WpAnlagenRepositoryLangbezeichnungWPA08,
                        Kurzbezeichnung = string.Format(Resources.RS_WpAnlagenRepositoryKurzbezeichnungWPA08, ID_WPA08),
                        HasCollector = false,
                        HasBoiler = true,
                        HasOnlySolarDHW = false,
                        HasOnlySolarHzg = false,
                        HasFrischwasserstation = true,
                        Speicher = new List<WpAnlageSpeicherTyp>
                        {
                            new WpAnlageSpeicherTyp
                            {
                                // Both stores in WPA 8 have the same Typ and TSolCreatorClassID.
                                // They differ only in GuiNameResourceId, in Kennzeichen and in
                                // their position in the list, so any code that tells them apart
                                // must use one of those.
                                Typ = FbProductClass.Pufferspeicher,
                                GuiNameResourceId = "20505",
                                TSolCreatorClassID = "20506",
                                TSolCreatorClassKennzeichen = ""
                            },
                            new WpAnlageSpeicherTyp
                            {
                                Typ = FbProductClass.Pufferspeicher,
                                GuiNameResourceId = "20507",
                                TSolCreatorClassID = "20506",
                                TSolCreatorClassKennzeichen = "1"
                            }
                        },
                        WarmwasserMitWPoderSolar = true,
                        DefaultAnteilNT = 1.0
                    }
                }

                #endregion
            };
        }
    }
}
