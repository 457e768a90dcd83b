/*
 * Builds a fixed, in-memory set of sample records for tests of the offline product database:
 * version history, publish metadata, changelog entries, companies, countries, eight product lists
 * and three kinds of tariff. Each static property constructs a brand-new object graph on every
 * get, including any embedded Company, Country, Battery, PowerOptimizer, concepts and range
 * values. The instance GetAll methods wrap those getters in new lists. Records link by Id and
 * version: products and tariffs carry a CompanyId plus an embedded Company with that same Id,
 * tariffs embed a Country, concepts point back to their tariff, and range values point back to
 * their concept. Three later versions are made by calling the earlier version's getter and
 * overwriting selected properties.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BravoMex.PV.Models;
using BravoMex.PV.Models.Enums;

namespace BravoMex.PV.DB.Core.Tests.OfflineDatabase
{
    /// <summary>
    /// Holds no fields and no state. An instance is needed only to call the GetAll list methods;
    /// every single record is a static property that can be read without one. Because nothing is
    /// cached, two reads of the same property give objects with equal values but distinct
    /// identities, so tests have to compare these records by value or by Id and Version, never by
    /// reference. Each Guid.Parse runs again on every read, and a malformed literal would throw
    /// FormatException only when that getter runs.
    /// </summary>
    public class OfflineDbEntries
    {
        /// <summary>
        /// Returns the four version records in ascending major.minor order: 1.0, 1.1, 1.2, 2.0.
        /// Each call creates a new list and new DatabaseVersion objects, so a test that appends to
        /// or edits the result changes only its own copy.
        /// </summary>
        public List<DatabaseVersion> GetAllDatabaseVersions() => new List<DatabaseVersion>()
        {
            DatabaseVersion_Initial_1,
            DatabaseVersion_Publish_11,
            DatabaseVersion_Publish_12,
            DatabaseVersion_DbChange_2
        };

        /// <summary>
        /// The only 1.0 record. The two Publish records that follow raise MinorVersion while
        /// keeping MajorVersion 1, and DatabaseVersion_DbChange_2 is the only record that raises
        /// MajorVersion.
        /// </summary>
        public static DatabaseVersion DatabaseVersion_Initial_1 => new DatabaseVersion()
        {
            MajorVersion = 1,
            MinorVersion = 0,
            VersionChangedAt = new DateTime(2010, 1, 1),
            Comment = "Initial Create"
        };

        /// <summary>
        /// Version 1.1. Its VersionChangedAt equals PublishMetadata_11.PublishDate and the
        /// PublishDate of ChangelogEntry_1_11 and ChangelogEntry_2_11, so code that joins versions,
        /// publish metadata and changelog by timestamp finds these records together.
        /// </summary>
        public static DatabaseVersion DatabaseVersion_Publish_11 => new DatabaseVersion()
        {
            MajorVersion = 1,
            MinorVersion = 1,
            VersionChangedAt = new DateTime(2010, 2, 1),
            Comment = "Publish"
        };

        /// <summary>
        /// Version 1.2. Its VersionChangedAt equals PublishMetadata_12.PublishDate and
        /// ChangelogEntry_1_12.PublishDate, the second publish point used by the changelog records.
        /// </summary>
        public static DatabaseVersion DatabaseVersion_Publish_12 => new DatabaseVersion()
        {
            MajorVersion = 1,
            MinorVersion = 2,
            VersionChangedAt = new DateTime(2011, 3, 3),
            Comment = "Publish"
        };

        /// <summary>
        /// Major version 2 with MinorVersion reset to 0 and a Comment that differs from the Publish
        /// records. No PublishMetadata or changelog entry in this class shares its timestamp, so it
        /// is a version record with no matching publish.
        /// </summary>
        public static DatabaseVersion DatabaseVersion_DbChange_2 => new DatabaseVersion()
        {
            MajorVersion = 2,
            MinorVersion = 0,
            VersionChangedAt = new DateTime(2017, 1, 1),
            Comment = "Db Change"
        };


        /// <summary>
        /// Returns one metadata record for each version whose Comment is "Publish", 1.1 and 1.2.
        /// There is none for 1.0 or 2.0.
        /// </summary>
        public List<PublishMetadata> GetAllPublishMetadata() => new List<PublishMetadata>()
        {
            PublishMetadata_11,
            PublishMetadata_12
        };

        /// <summary>
        /// MajorVersion and MinorVersion mirror DatabaseVersion_Publish_11, and PublishDate mirrors
        /// its VersionChangedAt, so tests can cross-check the two lists either by version number or
        /// by date.
        /// </summary>
        public static PublishMetadata PublishMetadata_11 => new PublishMetadata()
        {
            MajorVersion = 1,
            MinorVersion =1,
            PublishDate = new DateTime(2010, 2, 1)
        };

        /// <summary>
        /// Counterpart of DatabaseVersion_Publish_12: the same 1.2 version and the same timestamp
        /// as its VersionChangedAt.
        /// </summary>
        public static PublishMetadata PublishMetadata_12 => new PublishMetadata()
        {
            MajorVersion = 1,
            MinorVersion = 2,
            PublishDate = new DateTime(2011, 3, 3)
        };


        /// <summary>
        /// Returns three changelog entries: two for the 1.1 publish, then one for the 1.2 publish.
        /// The first and third share one Guid, so together they describe two versions of the same
        /// record across publishes.
        /// </summary>
        public List<ChangelogEntry> GetAllChangelogEntries() => new List<ChangelogEntry>()
        {
            ChangelogEntry_1_11,
            ChangelogEntry_2_11,
            ChangelogEntry_1_12
        };

        /// <summary>
        /// Battery record tagged Added at Version 1 in the 1.1 publish. Its Guid reappears in
        /// ChangelogEntry_1_12 with Version 2 and tag Changed, which gives tests an
        /// Added-then-Changed history for a single Id.
        /// </summary>
        public static ChangelogEntry ChangelogEntry_1_11 => new ChangelogEntry
        {
            PublishDate = new DateTime(2010, 2, 1),
            DbEntryTypeEnum = DbEntryType.Battery,
            EntryTag = ChangelogEntry.ChangelogEntryTag.Added,
            Guid = Guid.Parse("d3e912cf-eb0a-41c6-90dc-9bedbab9675b"),
            Version = 1,
            DbEntryName = "Tolle neue Batterie",
            CompanyName = "Wow ist das ne Firma"
        };

        /// <summary>
        /// The only BatteryInverterOffgrid entry. It is in the 1.1 publish and starts at Version 2
        /// with tag Changed, so tests meet a Changed entry that has no earlier Added entry in this
        /// list.
        /// </summary>
        public static ChangelogEntry ChangelogEntry_2_11 => new ChangelogEntry
        {
            PublishDate = new DateTime(2010, 2, 1),
            DbEntryTypeEnum = DbEntryType.BatteryInverterOffgrid,
            EntryTag = ChangelogEntry.ChangelogEntryTag.Changed,
            Guid = Guid.Parse("75b68a5d-d722-4eda-8d67-8ce433e0997d"),
            Version = 2,
            DbEntryName = "PV PV PV PV",
            CompanyName = "SOLar"
        };

        /// <summary>
        /// Follow-up to ChangelogEntry_1_11: it keeps the same Guid, DbEntryTypeEnum and
        /// CompanyName, and changes to Version 2, tag Changed, a new DbEntryName and the 1.2
        /// publish date.
        /// </summary>
        public static ChangelogEntry ChangelogEntry_1_12 => new ChangelogEntry
        {
            PublishDate = new DateTime(2011, 3, 3),
            DbEntryTypeEnum = DbEntryType.Battery,
            EntryTag = ChangelogEntry.ChangelogEntryTag.Changed,
            Guid = Guid.Parse("d3e912cf-eb0a-41c6-90dc-9bedbab9675b"),
            Version = 2,
            DbEntryName = "Tolle neue Batterie v2",
            CompanyName = "Wow ist das ne Firma"
        };

        /// <summary>
        /// Returns five company records covering three distinct Ids: two versions of 13e4a222, two
        /// of 6b848bf3 and one of 9f5dd392. Version numbers for an Id need not be consecutive;
        /// 6b848bf3 goes from 1 straight to 3.
        /// </summary>
        public List<Company> GetAllCompanies() => new List<Company>()
        {
            Company_Company1v1_13e4a222,
            Company_Company1v2_13e4a222,
            Company_Company2v1_6b848bf3,
            Company_Company2v3_6b848bf3,
            Company_Examplev1_9f5dd392
        };

        /// <summary>
        /// First version of company 13e4a222. No product or tariff entry embeds this version; they
        /// use Company_Company1v2_13e4a222 instead, so version 1 appears only in the company list.
        /// </summary>
        public static Company Company_Company1v1_13e4a222 => new Company
        {
            Id = Guid.Parse("13e4a222-ad55-47d5-a6d9-2a6fde0ffe77"),
            Version = 1,
            Name = "Company 1 v1",
            ShortName = string.Empty,
            Description = string.Empty,
            Website = string.Empty,
            Graphic = null
            ,
            PublishedAt = new DateTime(2017, 1, 1),
            DbUserId = null
        };
     

/// <summary>
/// Version 2 of company 13e4a222, and the version embedded, with a matching CompanyId, in every
/// product and tariff entry that refers to this Id. Each of those entries calls this getter, so
/// each owner gets its own Company object rather than a shared one.
/// </summary>
public static Company Company_Company1v2_13e4a222 => new Company
        {
            Id = Guid.Parse("13e4a222-ad55-47d5-a6d9-2a6fde0ffe77"),
            Version = 2,
            Name = "Company 1 v2",
            ShortName = string.Empty,
            Description = string.Empty,
            Website = string.Empty,
            Graphic = null
            ,
            PublishedAt = new DateTime(2018, 1, 1),
            DbUserId = null
        };
     

/// <summary>
/// First version of company 6b848bf3. As with 13e4a222, entries that refer to this Id embed the
/// newer Company_Company2v3_6b848bf3, not this one.
/// </summary>
public static Company Company_Company2v1_6b848bf3 => new Company
        {
            Id = Guid.Parse("6b848bf3-a732-4737-a528-68273ba69eb7"),
            Version = 1,
            Name = "Company 2 v1",
            ShortName = string.Empty,
            Description = string.Empty,
            Website = string.Empty,
            Graphic = null
            ,
            PublishedAt = new DateTime(2017, 1, 1),
            DbUserId = null
        };
     

/// <summary>
/// Version 3 of company 6b848bf3. No version 2 exists anywhere in the class, so a lookup that
/// assumes consecutive versions will not find one. This is the version embedded wherever 6b848bf3
/// is referenced: Batterie3v7, Generator1v1, BatterySystem1v2, PVModule2v3 and Feed In 3.
/// </summary>
public static Company Company_Company2v3_6b848bf3 => new Company
        {
            Id = Guid.Parse("6b848bf3-a732-4737-a528-68273ba69eb7"),
            Version = 3,
            Name = "Company 2 v3",
            ShortName = string.Empty,
            Description = string.Empty,
            Website = string.Empty,
            Graphic = null
            ,
            PublishedAt = new DateTime(2019, 1, 1),
            DbUserId = null
        };
     

/// <summary>
/// The only version of company 9f5dd392, and the only company here with non-empty ShortName,
/// Description and Website; the other four set these to string.Empty. It is embedded in more
/// product and tariff entries than any other company version.
/// </summary>
public static Company Company_Examplev1_9f5dd392 => new Company
        {
            Id = Guid.Parse("9f5dd392-597f-4569-b9cb-a65fea177167"),
            Version = 1,
            Name = "Example",
            ShortName = "kurzer name sooooo kurz",
            Description = "Tolle Beschreibung, super",
            Website = "www.example.com",
            Graphic = null
            ,
            PublishedAt = new DateTime(2017, 1, 1),
            DbUserId = null
        };
     
        
        /// <summary>
        /// No list method in this class gathers countries; each country reaches callers only
        /// through a tariff's Country property, paired with a CountryId equal to its Id. Each of
        /// the five countries carries Name plus eight per-language columns named by three-letter
        /// codes, and in all five Name equals the DEU column. This one is embedded by Net Metering
        /// 2 and 3.
        /// </summary>
        public static Country Country_POL_7e8a5727 => new Country()
        {
            Id = Guid.Parse("7e8a5727-bc97-477d-a74b-77bdf7972a0b"),
            Name = "Polen",
            UpdatedAt = new DateTime(2010, 6, 13),
            IsoCode ="POL",
            IsoCode2="PL",
            DEU="Polen",
            FRA="Pologne",
            ENG="Poland",
            ESP="Polonia",
            POL="Polska",
            ITA="Polonia",
            PRT="Polonia",
            CES="Polsko"
        };
        
        /// <summary>
        /// Embedded only by Tariff_NetMetering1_f8a81d7b. Several of its columns contain non-ASCII
        /// characters, which exercises Unicode handling wherever country names are stored, read
        /// back or compared.
        /// </summary>
        public static Country Country_SVN_02e16209 => new Country()
        {
            Id = Guid.Parse("02e16209-6975-4f6a-85df-94db2732aa35"),
            Name = "Slowenien",
            UpdatedAt = new DateTime(2010, 6, 13),
            IsoCode ="SVN",
            IsoCode2="SI",
            DEU="Slowenien",
            FRA="Slovénie",
            ENG="Slovenia",
            ESP="Eslovenia",
            POL="Słowenia",
            ITA="Slovenia",
            PRT="Eslovenia",
            CES="Slovinsko"
        };
        
        /// <summary>
        /// Embedded by all three feed-in tariffs. Its Name and DEU values contain an umlaut,
        /// another non-ASCII case.
        /// </summary>
        public static Country Country_GBR_87d91df9 => new Country()
        {
            Id = Guid.Parse("87d91df9-b3b2-4043-85e0-4cceae428921"),
            Name = "Vereinigtes Königreich",
            UpdatedAt = new DateTime(2010, 6, 13),
            IsoCode ="GBR",
            IsoCode2="GB",
            DEU="Vereinigtes Königreich",
            FRA="Royaume-Uni",
            ENG="United Kingdom",
            ESP="Reino Unido",
            POL="Wielka Brytania",
            ITA="Regno Unito",
            PRT="Reino Unido",
            CES="Spojené království"
        };
        
        /// <summary>
        /// Embedded by Demand 2 and Demand 3. Like the other four countries it has the same
        /// UpdatedAt value, so ordering countries by that field gives no useful order.
        /// </summary>
        public static Country Country_DEU_3f5c206d => new Country()
        {
            Id = Guid.Parse("3f5c206d-7e24-4d2e-8a22-cc33887f07a6"),
            Name = "Deutschland",
            UpdatedAt = new DateTime(2010, 6, 13),
            IsoCode ="DEU",
            IsoCode2="DE",
            DEU="Deutschland",
            FRA="Allemagne",
            ENG="Germany",
            ESP="Alemania",
            POL="Niemcy",
            ITA="Germania",
            PRT="Alemanha",
            CES="Německo"
        };
        
        /// <summary>
        /// Embedded only by Tariff_Demand1_408b6474, which makes it the only country used by a
        /// single demand tariff.
        /// </summary>
        public static Country Country_FRA_497f7c3f => new Country()
        {
            Id = Guid.Parse("497f7c3f-3a55-4e6b-be12-a8b0f793f7a9"),
            Name = "Frankreich",
            UpdatedAt = new DateTime(2010, 6, 13),
            IsoCode ="FRA",
            IsoCode2="FR",
            DEU="Frankreich",
            FRA="France",
            ENG="France",
            ESP="Francia",
            POL="Francja",
            ITA="Francia",
            PRT="Francia",
            CES="Francie"
        };
        /// <summary>
        /// Returns five battery records: one for eadff1b2, versions 1 to 3 of 4dbeb1f5, and version
        /// 7 of 80a5454a with no lower versions present. Every call rebuilds each battery together
        /// with its embedded Company, so the list holds five distinct Company objects even where
        /// Ids repeat.
        /// </summary>
        public List<ProductsBattery> GetAllBatteries() => new List<ProductsBattery>()
        {
            Battery_Batterie1v1_eadff1b2,
            Battery_Batterie2v1_4dbeb1f5,
            Battery_Batterie2v2_4dbeb1f5,
            Battery_Batterie2v3_4dbeb1f5,
            Battery_Batterie3v7_80a5454a
        };

        /// <summary>
        /// The only version of battery eadff1b2. Both battery-system entries reference it through
        /// BatteryId, BatteryVersion and Battery. Its Company is a fresh Company_Examplev1_9f5dd392
        /// built inside this getter, and its IsAvailable is false while the other four batteries
        /// are true.
        /// </summary>
        public static ProductsBattery Battery_Batterie1v1_eadff1b2
        {
            get
            {
                // The object is built in one initializer and returned unchanged, so this
                // block-bodied getter behaves exactly like the expression-bodied properties above:
                // one new instance per read and no other side effect.
                var x = new ProductsBattery
                {
                    Id = Guid.Parse("eadff1b2-155a-4bd3-843f-a8d6718d18e1"),
                    Version = 1,
                    CompanyId = Guid.Parse("9f5dd392-597f-4569-b9cb-a65fea177167"),
                    Company = Company_Examplev1_9f5dd392,
                    DbUserId = null
,
                    IsCorrupt = null
,
                    Name = "Batterie 1 v1",
                    IsAvailable = false
,
                    Description = "Moep",
                    PublishedAt = new DateTime(2017, 1, 1)
,
                    Graphic = null
,
                    BatteryType = BatteryType.FaradayCapacitor,
                    RatedVoltage = 2d,
                    NumberOfCellsSerie = 1,
                    NumberOfCellsParallel = 2,
                    InternalResistance = 0.00011d,
                    Selfdischarge = 0.02d,
                    LifeCycles20 = 13280d,
                    LifeCycles40 = 6018d,
                    LifeCycles60 = 3600d,
                    LifeCycles80 = 2391d,
                    CapacityAt0167 = 309d,
                    CapacityAt05 = 822d,
                    CapacityAt1 = 1350d,
                    CapacityAt5 = 2746d,
                    CapacityAt10 = 3240d,
                    CapacityAt100 = 4402d,
                    Length = 0.576d,
                    Width = 0.212d,
                    Height = 0.799d,
                    Weight = 240d
                };
                return x;
            }
        }

        /// <summary>
        /// Version 1 of battery 4dbeb1f5. All three versions of this Id keep RatedVoltage 2 but
        /// change cell counts, resistance and capacity figures, and version 3 also switches
        /// BatteryType from Lead to FaradayCapacitor, so tests can detect a type change between
        /// versions of one Id.
        /// </summary>
        public static ProductsBattery Battery_Batterie2v1_4dbeb1f5
        {
            get
            {
                var x = new ProductsBattery
                {
                    Id = Guid.Parse("4dbeb1f5-09ce-4416-beb4-a3b5183d9f36"),
                    Version = 1,
                    CompanyId = Guid.Parse("13e4a222-ad55-47d5-a6d9-2a6fde0ffe77"),
                    Company = Company_Company1v2_13e4a222,
                    DbUserId = null
,
                    IsAvailable = true
,
                    IsCorrupt = null
,
                    Name = "Batterie 2 v1",
                    Description = string.Empty,
                    PublishedAt = new DateTime(2017, 1, 1)
,
                    Graphic = null
,
                    BatteryType = BatteryType.Lead,
                    RatedVoltage = 2d,
                    NumberOfCellsSerie = 6,
                    NumberOfCellsParallel = 2,
                    InternalResistance = 0.0042d,
                    Selfdischarge = 0.03d,
                    LifeCycles20 = 2640d,
                    LifeCycles40 = 1200d,
                    LifeCycles60 = 708d,
                    LifeCycles80 = 480d,
                    CapacityAt0167 = 10.45d,
                    CapacityAt05 = 21.25d,
                    CapacityAt1 = 28.9d,
                    CapacityAt5 = 48.3d,
                    CapacityAt10 = 56.2d,
                    CapacityAt100 = 72.9d,
                    Length = 0.485d,
                    Width = 0.172d,
                    Height = 0.24d,
                    Weight = 44
                };
                return x;
            }
        }

        /// <summary>
        /// Version 2 of battery 4dbeb1f5. It is written out in full rather than derived from
        /// version 1's getter. Compared with version 1, NumberOfCellsSerie drops from 6 to 1 and
        /// NumberOfCellsParallel rises from 2 to 8, while Selfdischarge stays at 0.03.
        /// </summary>
        public static ProductsBattery Battery_Batterie2v2_4dbeb1f5
        {
            get
            {
                var x = new ProductsBattery
                {
                    Id = Guid.Parse("4dbeb1f5-09ce-4416-beb4-a3b5183d9f36"),
                    Version = 2,
                    CompanyId = Guid.Parse("13e4a222-ad55-47d5-a6d9-2a6fde0ffe77"),
                    Company = Company_Company1v2_13e4a222,
                    DbUserId = null
,
                    IsAvailable = true
,
                    IsCorrupt = null
,
                    Name = "Batterie 2 v2",
                    Description = string.Empty,
                    PublishedAt = new DateTime(2018, 1, 1)
,
                    Graphic = null
,
                    BatteryType = BatteryType.Lead,
                    RatedVoltage = 2d,
                    NumberOfCellsSerie = 1,
                    NumberOfCellsParallel = 8,
                    InternalResistance = 0.00043d,
                    Selfdischarge = 0.03d,
                    LifeCycles20 = 8164d,
                    LifeCycles40 = 3700d,
                    LifeCycles60 = 2213d,
                    LifeCycles80 = 1470d,
                    CapacityAt0167 = 92.17d,
                    CapacityAt05 = 186d,
                    CapacityAt1 = 254d,
                    CapacityAt5 = 401.5d,
                    CapacityAt10 = 448d,
                    CapacityAt100 = 580d,
                    Length = 0.155d,
                    Width = 0.198d,
                    Height = 0.37d,
                    Weight = 32
                };
                return x;
            }
        }

        /// <summary>
        /// Version 3 of battery 4dbeb1f5, published later than version 2 and typed FaradayCapacitor
        /// instead of Lead. Its Selfdischarge of 0.02 matches Batterie1v1, the other
        /// FaradayCapacitor entry.
        /// </summary>
        public static ProductsBattery Battery_Batterie2v3_4dbeb1f5
        {
            get
            {
                var x = new ProductsBattery
                {
                    Id = Guid.Parse("4dbeb1f5-09ce-4416-beb4-a3b5183d9f36"),
                    Version = 3,
                    CompanyId = Guid.Parse("13e4a222-ad55-47d5-a6d9-2a6fde0ffe77"),
                    Company = Company_Company1v2_13e4a222,
                    DbUserId = null
,
                    IsCorrupt = null
,
                    Name = "Batterie 2 v3",
                    IsAvailable = true
,
                    Description = string.Empty,
                    PublishedAt = new DateTime(2019, 1, 1)
,
                    Graphic = null
,
                    BatteryType = BatteryType.FaradayCapacitor,
                    RatedVoltage = 2d,
                    NumberOfCellsSerie = 1,
                    NumberOfCellsParallel = 7,
                    InternalResistance = 0.0005d,
                    Selfdischarge = 0.02d,
                    LifeCycles20 = 7747d,
                    LifeCycles40 = 3511d,
                    LifeCycles60 = 2100d,
                    LifeCycles80 = 1395d,
                    CapacityAt0167 = 75d,
                    CapacityAt05 = 168.5d,
                    CapacityAt1 = 253d,
                    CapacityAt5 = 476d,
                    CapacityAt10 = 543d,
                    CapacityAt100 = 718d,
                    Length = 0.168d,
                    Width = 0.208d,
                    Height = 0.535d,
                    Weight = 37
                };
                return x;
            }
        }

        /// <summary>
        /// Version 7 of battery 80a5454a, the only version of that Id. Its four LifeCycles values
        /// equal those of Batterie2v2 (8164, 3700, 2213, 1470), while capacities, resistance and
        /// dimensions differ.
        /// </summary>
        public static ProductsBattery Battery_Batterie3v7_80a5454a
        {
            get
            {
                var x = new ProductsBattery
                {
                    Id = Guid.Parse("80a5454a-d043-45c2-ba53-a434de2e701d"),
                    Version = 7,
                    CompanyId = Guid.Parse("6b848bf3-a732-4737-a528-68273ba69eb7"),
                    Company = Company_Company2v3_6b848bf3,
                    DbUserId = null
,
                    IsCorrupt = null
,
                    Name = "Batterie 3 v7",
                    IsAvailable = true
,
                    Description = string.Empty,
                    PublishedAt = new DateTime(2018, 1, 1)
,
                    Graphic = null
,
                    BatteryType = BatteryType.Lead,
                    RatedVoltage = 2d,
                    NumberOfCellsSerie = 1,
                    NumberOfCellsParallel = 6,
                    InternalResistance = 0.001d,
                    Selfdischarge = 0.03d,
                    LifeCycles20 = 8164d,
                    LifeCycles40 = 3700d,
                    LifeCycles60 = 2213d,
                    LifeCycles80 = 1470d,
                    CapacityAt0167 = 72d,
                    CapacityAt05 = 173d,
                    CapacityAt1 = 254d,
                    CapacityAt5 = 451.5d,
                    CapacityAt10 = 532d,
                    CapacityAt100 = 705d,
                    Length = 0.15d,
                    Width = 0.21d,
                    Height = 0.54d,
                    Weight = 37
                };
                return x;
            }
        }

        /// <summary>
        /// Returns three off-grid battery inverters, each the only version of its Id, built fresh
        /// on each call.
        /// </summary>
        public List<ProductsBatteryInverterOffgrid> GetAllBatteryInverters() => new List<ProductsBatteryInverterOffgrid>()
        {
            BatteryInverter_BatteryInverter1v1_9ef320fb,
            BatteryInverter_BatteryInverter2v1_afbc3cc6,
            BatteryInverter_BatteryInverter3v1_571dbf10
        };

        /// <summary>
        /// Battery inverter 9ef320fb, embedding Company_Company1v2_13e4a222 and marked unavailable.
        /// E0 to E100 form an eight-point series that starts at 0, as in the other two inverters.
        /// It is the only one of the three with MaxNumberParallel3Phase 0.
        /// </summary>
        public static ProductsBatteryInverterOffgrid BatteryInverter_BatteryInverter1v1_9ef320fb
        {
            get
            {
                var x = new ProductsBatteryInverterOffgrid
                {
                    Id = Guid.Parse("9ef320fb-61ed-449a-abd2-dd00ed58d898"),
                    Version = 1,
                    CompanyId = Guid.Parse("13e4a222-ad55-47d5-a6d9-2a6fde0ffe77"),
                    Company = Company_Company1v2_13e4a222,
                    DbUserId = null
,
                    IsCorrupt = null
,
                    Name = "Battery Inverter 1 v1",
                    IsAvailable = false
,
                    Description = "MoepPp",
                    PublishedAt = new DateTime(2017, 1, 1)
,
                    Graphic = null
,
                    AC_RatedVoltage = 230,
                    AC_RatedPower_25C = 4200,
                    AC_30MinPower = 5400,
                    AC_60MinPower = 4800,
                    AC_MaxGenCurrent = 56,
                    Batt_RatedInputVoltage = 48,
                    Batt_MinInputVoltage = 41,
                    Batt_MaxInputVoltage = 63,
                    Batt_MaxCurrent = 100,
                    Consumption_WithoutLoad = 22,
                    Consumption_Standby = 4,
                    E0 = 0,
                    E5 = 0.875,
                    E10 = 0.915,
                    E20 = 0.947,
                    E30 = 0.95,
                    E50 = 0.942,
                    E75 = 0.928,
                    E100 = 0.914,
                    MaxNumberParallel1Phase = 1,
                    MaxNumberParallel2Phase = 0,
                    MaxNumberParallel3Phase =  0
                };
                return x;
            }
        }

        /// <summary>
        /// Battery inverter afbc3cc6. It shares the battery-side voltage limits 48, 41 and 63 with
        /// inverter 9ef320fb but has lower power and current values and a fractional
        /// Consumption_Standby of 6.8.
        /// </summary>
        public static ProductsBatteryInverterOffgrid BatteryInverter_BatteryInverter2v1_afbc3cc6
        {
            get
            {
                var x = new ProductsBatteryInverterOffgrid
                {
                    Id = Guid.Parse("afbc3cc6-93e4-494c-814d-fdc181dce208"),
                    Version = 1,
                    CompanyId = Guid.Parse("9f5dd392-597f-4569-b9cb-a65fea177167"),
                    Company = Company_Examplev1_9f5dd392,
                    DbUserId = null
,
                    IsCorrupt = null
,
                    Name = "Battery Inverter 2 v1",
                    IsAvailable = true
,
                    Description = "",
                    PublishedAt = new DateTime(2018, 1, 1)
,
                    Graphic = null
,
                    AC_RatedVoltage = 230,
                    AC_RatedPower_25C = 3300,
                    AC_30MinPower = 4400,
                    AC_60MinPower = 3552,
                    AC_MaxGenCurrent = 50,
                    Batt_RatedInputVoltage = 48,
                    Batt_MinInputVoltage = 41,
                    Batt_MaxInputVoltage = 63,
                    Batt_MaxCurrent = 75,
                    Consumption_WithoutLoad = 18,
                    Consumption_Standby = 6.8,
                    E0 = 0,
                    E5 = 0.899,
                    E10 = 0.933,
                    E20 = 0.945,
                    E30 = 0.949,
                    E50 = 0.942,
                    E75 = 0.928,
                    E100 = 0.913,
                    MaxNumberParallel1Phase = 1,
                    MaxNumberParallel2Phase = 0,
                    MaxNumberParallel3Phase = 1
                };
                return x;
            }
        }

        /// <summary>
        /// Battery inverter 571dbf10. It is the only one with a battery rated input voltage of 12
        /// and fractional minimum and maximum input voltages (8.4 and 15.6), and the only one whose
        /// MaxNumberParallel1Phase exceeds 1, at 3.
        /// </summary>
        public static ProductsBatteryInverterOffgrid BatteryInverter_BatteryInverter3v1_571dbf10
        {
            get
            {
                var x = new ProductsBatteryInverterOffgrid
                {
                    Id = Guid.Parse("571dbf10-3fdf-4a6e-9e97-fbf147d5a01c"),
                    Version = 1,
                    CompanyId = Guid.Parse("9f5dd392-597f-4569-b9cb-a65fea177167"),
                    Company = Company_Examplev1_9f5dd392,
                    DbUserId = null
,
                    IsCorrupt = null
,
                    Name = "Battery Inverter 3 v1",
                    IsAvailable = true
,
                    Description = "",
                    PublishedAt = new DateTime(2017, 1, 1)
,
                    Graphic = null
,
                    AC_RatedVoltage = 230,
                    AC_RatedPower_25C = 2000,
                    AC_30MinPower = 2500,
                    AC_60MinPower = 2250,
                    AC_MaxGenCurrent = 25,
                    Batt_RatedInputVoltage = 12,
                    Batt_MinInputVoltage = 8.4,
                    Batt_MaxInputVoltage = 15.6,
                    Batt_MaxCurrent = 180,
                    Consumption_WithoutLoad = 21,
                    Consumption_Standby = 6,
                    E0 = 0,
                    E5 = 0.801,
                    E10 = 0.871,
                    E20 = 0.908,
                    E30 = 0.924,
                    E50 = 0.930,
                    E75 = 0.926,
                    E100 = 0.919,
                    MaxNumberParallel1Phase = 3,
                    MaxNumberParallel2Phase = 0,
                    MaxNumberParallel3Phase = 1
                };
                return x;
            }
        }
        /// <summary>
        /// Returns both versions of battery system 9f328699. Version 2 is derived from version 1's
        /// getter, yet the list still holds two separate objects that share most of their values.
        /// </summary>
        public List<ProductsBatterySystemOngrid> GetAllBatterySystems() => new List<ProductsBatterySystemOngrid>()
        {
            BatterySystem_BatterySystem1v1_9f328699,
            BatterySystem_BatterySystem1v2_9f328699

        };

        /// <summary>
        /// Version 1 of battery system 9f328699. It references battery eadff1b2 both by key
        /// (BatteryId, BatteryVersion 1) and by object (Battery); the embedded battery is a fresh
        /// Battery_Batterie1v1_eadff1b2 whose own Company is yet another fresh copy. The E series
        /// rises linearly from 0 to 1, and the Soc, duration and cycle fields hold distinct small
        /// numbers (0 to 0.8, then 10 and 20), so any swapped field shows up in an assertion.
        /// </summary>
        public static ProductsBatterySystemOngrid BatterySystem_BatterySystem1v1_9f328699
        {
            get
            {
                var x = new ProductsBatterySystemOngrid
                {
                    Id = Guid.Parse("9f328699-c523-44e0-9f8a-40a24a21944f"),
                    Version = 1,
                    CompanyId = Guid.Parse("9f5dd392-597f-4569-b9cb-a65fea177167"),
                    Company = Company_Examplev1_9f5dd392,
                    DbUserId = null
,
                    IsCorrupt = null
,
                    Name = "BatterySystem 1 v1",
                    IsAvailable = false
,
                    Description = "Tolles System! Wow!",
                    PublishedAt = new DateTime(2018, 1, 1)
,
                    Graphic = null
,
                    E0 = 0,
                    E5 = 0.05,
                    E10 = 0.1,
                    E20 = 0.2,
                    E30 = 0.3,
                    E50 = 0.5,
                    E75 = 0.75,
                    E100 = 1,
                    NominalPower = 101,
                    MaxCharge = 2,
                    MaxDischarge = 3,
                    Coupling = BatSysCouplingType.Bat,
                    SocMin = 0,
                    SocBoostStart = 0.1,
                    SocBoostEnd = 0.2,
                    SocFloatStart = 0.3,
                    SocFullEnd = 0.4,
                    SocEqualEnd = 0.5,
                    BoostDuration = 0.6,
                    DurationFull = 0.7,
                    DurationEqualisation = 0.8,
                    CycleFull = 10,
                    CycleEqualisation = 20,
                    BatteryId = Guid.Parse("eadff1b2-155a-4bd3-843f-a8d6718d18e1"),
                    BatteryVersion = 1,
                    Battery = Battery_Batterie1v1_eadff1b2,
                    NumberOfBatteriesPerString = 11,
                    NumberOfBatteryStrings = 22
                };
                return x;
            }
        }

        /// <summary>
        /// Version 2 of battery system 9f328699. The getter calls the version 1 getter, which
        /// returns a brand-new object, then overwrites six properties. Because that getter never
        /// hands out a shared instance, these writes cannot leak into version 1 or into any other
        /// reader.
        /// </summary>
        public static ProductsBatterySystemOngrid BatterySystem_BatterySystem1v2_9f328699
        {
            get
            {
                // At this point s is a complete version 1 graph: Version 1, company 9f5dd392,
                // IsAvailable false, the embedded battery and all technical values.
                var s = BatterySystem_BatterySystem1v1_9f328699;
                // Trace of the result: Version 2, CompanyId and Company set to 6b848bf3 at company
                // version 3, a new Name and PublishedAt, and IsAvailable true. Id, Description,
                // the E, Soc, duration and cycle fields and the battery reference stay as in
                // version 1.
                s.Version = 2;
                // CompanyId and Company are changed together so that the key and the embedded
                // object keep naming the same company Id.
                s.CompanyId = Guid.Parse("6b848bf3-a732-4737-a528-68273ba69eb7");
                s.Company = Company_Company2v3_6b848bf3;
                s.Name = "BatterySystem 1 v2";
                s.PublishedAt = new DateTime(2019, 1, 1);
                s.IsAvailable = true;
                return s;
            }
        }
        /// <summary>
        /// Returns three car and station records: ECar 1 version 1 and versions 1 and 2 of
        /// 7a6a2e93. Every entry sets CanDischarge false, and within each entry LadeLeistung equals
        /// EntLadeLeistung (60000, 120000, 50000).
        /// </summary>
        public List<ProductsCarAndStation> GetAllCarsAndStations() => new List<ProductsCarAndStation>()
        {
            CarAndStation_ECar1v1_6937ef41,
            CarAndStation_ECar2v1_7a6a2e93,
            CarAndStation_ECar2v2_7a6a2e93
        };

        /// <summary>
        /// ECar 1, marked unavailable and using LadeTechnik.AC. Its seat count and its Leergewicht
        /// and Zuladung figures are far larger than those of the 7a6a2e93 entries.
        /// </summary>
        public static ProductsCarAndStation CarAndStation_ECar1v1_6937ef41
        {
            get
            {
                var x = new ProductsCarAndStation
                {
                    Id = Guid.Parse("6937ef41-b28c-4a3e-a354-b9ecafd14b37"),
                    Version = 1,
                    CompanyId = Guid.Parse("9f5dd392-597f-4569-b9cb-a65fea177167"),
                    Company = Company_Examplev1_9f5dd392,
                    DbUserId = null
,
                    IsCorrupt = null
,
                    Name = "ECar 1 v1",
                    IsAvailable = false
,
                    Description = "Wer das liest ist doof!",
                    PublishedAt = new DateTime(2018, 1, 1)
,
                    Graphic = null
,
                    ReichweiteNefc = 250,
                    AkkuKapazitaet = 324,
                    VerbrauchInKwhPro100km = 130,
                    AnzahlSitzplaetze = 25,
                    MotorLeistung = 150000,
                    Hoechstgeschwindigkeit = 70,
                    Leergewicht = 13300,
                    Zuladung = 5700,
                    LadeLeistung = 60000,
                    EntLadeLeistung = 60000,
                    LadeTechnik = LadeTechnik.AC,
                    CanDischarge = false
                };
                return x;
            }
        }

        /// <summary>
        /// Version 1 of 7a6a2e93, using LadeTechnik.ACandDC and embedding company 13e4a222 at
        /// version 2.
        /// </summary>
        public static ProductsCarAndStation CarAndStation_ECar2v1_7a6a2e93
        {
            get
            {
                var x = new ProductsCarAndStation
                {
                    Id = Guid.Parse("7a6a2e93-64d8-4585-a998-b7ea5ed93c4a"),
                    Version = 1,
                    CompanyId = Guid.Parse("13e4a222-ad55-47d5-a6d9-2a6fde0ffe77"),
                    Company = Company_Company1v2_13e4a222,
                    DbUserId = null
,
                    IsCorrupt = null
,
                    Name = "ECar 2 v1",
                    IsAvailable = true
,
                    Description = string.Empty,
                    PublishedAt = new DateTime(2017, 1, 1)
,
                    Graphic = null
,
                    ReichweiteNefc = 489,
                    AkkuKapazitaet = 90,
                    VerbrauchInKwhPro100km = 21,
                    AnzahlSitzplaetze = 7,
                    MotorLeistung = 381000,
                    Hoechstgeschwindigkeit = 250,
                    Leergewicht = 2390,
                    Zuladung = 630,
                    LadeLeistung = 120000,
                    EntLadeLeistung = 120000,
                    LadeTechnik = LadeTechnik.ACandDC,
                    CanDischarge = false
                };
                return x;
            }
        }

        /// <summary>
        /// Version 2 of 7a6a2e93, written out in full rather than derived from version 1. Every
        /// numeric field differs from version 1 and LadeTechnik changes to SAE_J1772, so a diff of
        /// the two versions touches nearly every property.
        /// </summary>
        public static ProductsCarAndStation CarAndStation_ECar2v2_7a6a2e93
        {
            get
            {
                var x = new ProductsCarAndStation
                {
                    Id = Guid.Parse("7a6a2e93-64d8-4585-a998-b7ea5ed93c4a"),
                    Version = 2,
                    CompanyId = Guid.Parse("13e4a222-ad55-47d5-a6d9-2a6fde0ffe77"),
                    Company = Company_Company1v2_13e4a222,
                    DbUserId = null
,
                    IsCorrupt = null
,
                    Name = "ECar 2 v2",
                    IsAvailable = true
,
                    Description = string.Empty,
                    PublishedAt = new DateTime(2018, 1, 1)
,
                    Graphic = null
,
                    ReichweiteNefc = 199,
                    AkkuKapazitaet = 24,
                    VerbrauchInKwhPro100km = 15,
                    AnzahlSitzplaetze = 5,
                    MotorLeistung = 80000,
                    Hoechstgeschwindigkeit = 144,
                    Leergewicht = 1578,
                    Zuladung = 367,
                    LadeLeistung = 50000,
                    EntLadeLeistung = 50000,
                    LadeTechnik = LadeTechnik.SAE_J1772,
                    CanDischarge = false
                };
                return x;
            }
        }
        /// <summary>
        /// Returns seven generator records over four Ids: one version each of 2edaa49a and
        /// 4547dc78, versions 1 and 2 of d3aa0296, and versions 1 to 3 of a254102f, grouped by Id
        /// in ascending version order.
        /// </summary>
        public List<ProductsGenerator> GetAllGenerators() => new List<ProductsGenerator>()
        {
            Generator_Generator1v1_2edaa49a,
            Generator_Generator2v1_4547dc78,
            Generator_Generator3v1_d3aa0296,
            Generator_Generator3v2_d3aa0296,
            Generator_Generator4v1_a254102f,
            Generator_Generator4v2_a254102f,
            Generator_Generator4v3_a254102f
        };

        /// <summary>
        /// Generator 2edaa49a, single-phase and unavailable. The FuelConsumptionAt fields sample
        /// five load points, and FuelConsumptionAt0 is 0 in every generator here.
        /// </summary>
        public static ProductsGenerator Generator_Generator1v1_2edaa49a
        {
            get
            {
                var x = new ProductsGenerator
                {
                    Id = Guid.Parse("2edaa49a-a0b7-4569-b8b7-d290bec691c5"),
                    Version = 1,
                    CompanyId = Guid.Parse("6b848bf3-a732-4737-a528-68273ba69eb7"),
                    Company = Company_Company2v3_6b848bf3,
                    DbUserId = null
,
                    IsCorrupt = null
,
                    Name = "Generator 1 v1",
                    IsAvailable = false
,
                    Description = string.Empty,
                    PublishedAt = new DateTime(2017, 1, 1)
,
                    Graphic = null
,
                    AC_RatedVoltage = 240,
                    AC_RatedCurrent = 20,
                    AC_RatedPower = 4810,
                    AC_MaxPower = 5870,
                    NumberOfPhases = 1,
                    FuelConsumptionAt0 = 0,
                    FuelConsumptionAt25 = 0.71,
                    FuelConsumptionAt50 = 0.98,
                    FuelConsumptionAt75 = 1.4,
                    FuelConsumptionAt100 = 2.06
                };
                return x;
            }
        }

        /// <summary>
        /// Generator 4547dc78, the only entry with NumberOfPhases 2. Its fuel consumption series is
        /// identical to Generator 1's, while voltage, current and power differ.
        /// </summary>
        public static ProductsGenerator Generator_Generator2v1_4547dc78
        {
            get
            {
                var x = new ProductsGenerator
                {
                    Id = Guid.Parse("4547dc78-3960-4bbc-8924-cd2ff0f0b464"),
                    Version = 1,
                    CompanyId = Guid.Parse("9f5dd392-597f-4569-b9cb-a65fea177167"),
                    Company = Company_Examplev1_9f5dd392,
                    DbUserId = null
,
                    IsCorrupt = null
,
                    Name = "Generator 2 v1",
                    IsAvailable = true
,
                    Description = string.Empty,
                    PublishedAt = new DateTime(2018, 1, 1)
,
                    Graphic = null
,
                    AC_RatedVoltage = 240,
                    AC_RatedCurrent = 14.2,
                    AC_RatedPower = 3400,
                    AC_MaxPower = 3600,
                    NumberOfPhases = 2,
                    FuelConsumptionAt0 = 0,
                    FuelConsumptionAt25 = 0.71,
                    FuelConsumptionAt50 = 0.98,
                    FuelConsumptionAt75 = 1.4,
                    FuelConsumptionAt100 = 2.06
                };
                return x;
            }
        }

        /// <summary>
        /// Version 1 of d3aa0296: three-phase, with the largest rated and maximum power in the
        /// list, 30000 and 33000.
        /// </summary>
        public static ProductsGenerator Generator_Generator3v1_d3aa0296
        {
            get
            {
                var x = new ProductsGenerator
                {
                    Id = Guid.Parse("d3aa0296-05f1-4da6-9aa5-acb7ca67feef"),
                    Version = 1,
                    CompanyId = Guid.Parse("9f5dd392-597f-4569-b9cb-a65fea177167"),
                    Company = Company_Examplev1_9f5dd392,
                    DbUserId = null
,
                    IsCorrupt = null
,
                    Name = "Generator 3 v1",
                    IsAvailable = true
,
                    Description = string.Empty,
                    PublishedAt = new DateTime(2018, 1, 1)
,
                    Graphic = null
,
                    AC_RatedVoltage = 230,
                    AC_RatedCurrent = 75,
                    AC_RatedPower = 30000,
                    AC_MaxPower = 33000,
                    NumberOfPhases = 3,
                    FuelConsumptionAt0 = 0,
                    FuelConsumptionAt25 = 2.976,
                    FuelConsumptionAt50 = 4.133,
                    FuelConsumptionAt75 = 5.9,
                    FuelConsumptionAt100 = 8.664
                };
                return x;
            }
        }

        /// <summary>
        /// Version 2 of d3aa0296, written out in full. It drops to one phase with much lower power
        /// and fuel values, and gains a non-empty Description where version 1 had string.Empty.
        /// </summary>
        public static ProductsGenerator Generator_Generator3v2_d3aa0296
        {
            get
            {
                var x = new ProductsGenerator
                {
                    Id = Guid.Parse("d3aa0296-05f1-4da6-9aa5-acb7ca67feef"),
                    Version = 2,
                    CompanyId = Guid.Parse("9f5dd392-597f-4569-b9cb-a65fea177167"),
                    Company = Company_Examplev1_9f5dd392,
                    DbUserId = null
,
                    IsCorrupt = null
,
                    Name = "Generator 3 v2",
                    IsAvailable = true
,
                    Description = "Muhahaha",
                    PublishedAt = new DateTime(2019, 1, 1)
,
                    Graphic = null
,
                    AC_RatedVoltage = 230,
                    AC_RatedCurrent = 21.74,
                    AC_RatedPower = 5000,
                    AC_MaxPower = 5500,
                    NumberOfPhases = 1,
                    FuelConsumptionAt0 = 0,
                    FuelConsumptionAt25 = 0.605,
                    FuelConsumptionAt50 = 0.84,
                    FuelConsumptionAt75 = 1.2,
                    FuelConsumptionAt100 = 1.762
                };
                return x;
            }
        }

        /// <summary>
        /// Version 1 of a254102f, three-phase at a rated voltage of 230.
        /// </summary>
        public static ProductsGenerator Generator_Generator4v1_a254102f
        {
            get
            {
                var x = new ProductsGenerator
                {
                    Id = Guid.Parse("a254102f-2d7e-48d0-801a-8295316e5a17"),
                    Version = 1,
                    CompanyId = Guid.Parse("13e4a222-ad55-47d5-a6d9-2a6fde0ffe77"),
                    Company = Company_Company1v2_13e4a222,
                    DbUserId = null
,
                    IsCorrupt = null
,
                    Name = "Generator 4 v1",
                    IsAvailable = true
,
                    Description = string.Empty,
                    PublishedAt = new DateTime(2017, 1, 1)
,
                    Graphic = null
,
                    AC_RatedVoltage = 230,
                    AC_RatedCurrent = 12.7,
                    AC_RatedPower = 8830,
                    AC_MaxPower = 10260,
                    NumberOfPhases = 3,
                    FuelConsumptionAt0 = 0,
                    FuelConsumptionAt25 = 1.009,
                    FuelConsumptionAt50 = 1.401,
                    FuelConsumptionAt75 = 2,
                    FuelConsumptionAt100 = 2.937
                };
                return x;
            }
        }

        /// <summary>
        /// Version 2 of a254102f switches to one phase and a rated voltage of 240. In version 3 the
        /// voltage goes back to 230 while the phase count stays at 1.
        /// </summary>
        public static ProductsGenerator Generator_Generator4v2_a254102f
        {
            get
            {
                var x = new ProductsGenerator
                {
                    Id = Guid.Parse("a254102f-2d7e-48d0-801a-8295316e5a17"),
                    Version = 2,
                    CompanyId = Guid.Parse("13e4a222-ad55-47d5-a6d9-2a6fde0ffe77"),
                    Company = Company_Company1v2_13e4a222,
                    DbUserId = null
,
                    IsCorrupt = null
,
                    Name = "Generator 4 v2",
                    IsAvailable = true
,
                    Description = string.Empty,
                    PublishedAt = new DateTime(2018, 1, 1)
,
                    Graphic = null
,
                    AC_RatedVoltage = 240,
                    AC_RatedCurrent = 42,
                    AC_RatedPower = 10200,
                    AC_MaxPower = 12000,
                    NumberOfPhases = 1,
                    FuelConsumptionAt0 = 0,
                    FuelConsumptionAt25 = 2.75,
                    FuelConsumptionAt50 = 3.82,
                    FuelConsumptionAt75 = 5.45,
                    FuelConsumptionAt100 = 8
                };
                return x;
            }
        }

        /// <summary>
        /// Version 3 of a254102f. Its fuel consumption series equals version 1's exactly (1.009,
        /// 1.401, 2, 2.937), while rated current and power differ from both earlier versions.
        /// </summary>
        public static ProductsGenerator Generator_Generator4v3_a254102f
        {
            get
            {
                var x = new ProductsGenerator
                {
                    Id = Guid.Parse("a254102f-2d7e-48d0-801a-8295316e5a17"),
                    Version = 3,
                    CompanyId = Guid.Parse("13e4a222-ad55-47d5-a6d9-2a6fde0ffe77"),
                    Company = Company_Company1v2_13e4a222,
                    DbUserId = null
,
                    IsCorrupt = null
,
                    Name = "Generator 4 v3",
                    IsAvailable = true
,
                    Description = string.Empty,
                    PublishedAt = new DateTime(2019, 1, 1)
,
                    Graphic = null
,
                    AC_RatedVoltage = 230,
                    AC_RatedCurrent = 32.83,
                    AC_RatedPower = 7550,
                    AC_MaxPower = 8780,
                    NumberOfPhases = 1,
                    FuelConsumptionAt0 = 0,
                    FuelConsumptionAt25 = 1.009,
                    FuelConsumptionAt50 = 1.401,
                    FuelConsumptionAt75 = 2,
                    FuelConsumptionAt100 = 2.937
                };
                return x;
            }
        }
        /// <summary>
        /// Returns three power optimizers: versions 1 and 3 of 329156ad, with no version 2, and
        /// version 1 of 4f328697. Version 3 is derived from version 1's getter.
        /// </summary>
        public List<ProductsPowerOptimizer> GetAllPowerOptimizers() => new List<ProductsPowerOptimizer>()
        {
            PowerOptimizer_PowerOptimizer1v1_329156ad,
            PowerOptimizer_PowerOptimizer1v3_329156ad,
            PowerOptimizer_PowerOptimizer2v1_4f328697
        };

        /// <summary>
        /// Version 1 of optimizer 329156ad. PV module 336d1677 also embeds it through
        /// PowerOptimizer, with PowerOptimizerId and PowerOptimizerVersion 1 as keys.
        /// MaxOutputCurrent and MaxOutputVoltage are -1 here, unlike the other two entries, and
        /// MaxMismatch is 0.25.
        /// </summary>
        public static ProductsPowerOptimizer PowerOptimizer_PowerOptimizer1v1_329156ad
        {
            get
            {
                var x = new ProductsPowerOptimizer
                {
                    Id = Guid.Parse("329156ad-11c5-4ef4-a9d1-05b594c9f7da"),
                    Version = 1,
                    CompanyId = Guid.Parse("9f5dd392-597f-4569-b9cb-a65fea177167"),
                    Company = Company_Examplev1_9f5dd392,
                    DbUserId = null
,
                    IsCorrupt = null
,
                    Name = "PowerOptimizer 1 v1",
                    IsAvailable = true
,
                    Description = "Muhahaha muhahahah muahahaha",
                    PublishedAt = new DateTime(2017, 1, 1)
,
                    Graphic = null
,
                    ModuleIntegrated = false,
                    PowerOptimizerMode = PowerOptimizerMode.ConstantVoltageMode,
                    RatedDCOutputPower = 700,
                    MaxInputCurrent = 12,
                    MaxInputVoltage = 90,
                    MaxOutputCurrent = -1,
                    MaxOutputVoltage = -1,
                    VocReduction = 0,
                    U_MPP_Min = 16,
                    U_MPP_Max = 75,
                    MaxMismatch = 0.25,
                    SolarEdgeIndOP = true,
                    E0 = 0.93,
                    E5 = 0.99,
                    E10 = 0.99,
                    E20 = 0.99,
                    E30 = 0.99,
                    E50 = 0.99,
                    E75 = 0.99,
                    E100 = 0.99,
                    SolarEdgeMaxOutputCurrentAtThirdPartyInverter = 0
                };
                return x;
            }
        }

        /// <summary>
        /// Version 3 of optimizer 329156ad. The getter calls version 1's getter and overwrites
        /// fields on the fresh object it returns, so readers of version 1 are never affected.
        /// </summary>
        public static ProductsPowerOptimizer PowerOptimizer_PowerOptimizer1v3_329156ad
        {
            get
            {
                // s starts as a new version 1 object. Properties not reassigned below keep their
                // version 1 values: Id, CompanyId, Company, MaxInputCurrent 12, the E series from
                // 0.93 to 0.99 and the last two fields of that initializer.
                var s = PowerOptimizer_PowerOptimizer1v1_329156ad;
                // Trace of the overrides: IsAvailable true to false, ModuleIntegrated false to
                // true, mode ConstantVoltageMode to MultipleMPPTOperation, RatedDCOutputPower 700
                // to 150, MaxInputVoltage 90 to 48, MaxOutputCurrent and MaxOutputVoltage -1 to 12
                // and 48, VocReduction 0 to 0.05, U_MPP range 16–75 to 8–48, and MaxMismatch 0.25
                // to 0.
                s.Version = 3;
                s.Name = "PowerOptimizer 1 v3";
                s.IsAvailable = false;
                s.Description = string.Empty;
                s.PublishedAt = new DateTime(2019, 1, 1);
                s.ModuleIntegrated = true;
                s.PowerOptimizerMode = PowerOptimizerMode.MultipleMPPTOperation;
                s.RatedDCOutputPower = 150;
                s.MaxInputVoltage = 48;
                s.MaxOutputCurrent = 12;
                s.MaxOutputVoltage = 48;
                s.VocReduction = 0.05d;
                s.U_MPP_Min = 8;
                s.U_MPP_Max = 48;
                s.MaxMismatch = 0;
                return s;
            }
        }

        /// <summary>
        /// Optimizer 4f328697, embedding Company_Company1v2_13e4a222. It uses ConstantCurrentMode,
        /// so the three optimizer entries together cover three different PowerOptimizerMode values.
        /// </summary>
        public static ProductsPowerOptimizer PowerOptimizer_PowerOptimizer2v1_4f328697
        {
            get
            {
                var x = new ProductsPowerOptimizer
                {
                    Id = Guid.Parse("4f328697-c523-44e0-9f8a-40a24a21944a"),
                    Version = 1,
                    CompanyId = Guid.Parse("13e4a222-ad55-47d5-a6d9-2a6fde0ffe77"),
                    Company = Company_Company1v2_13e4a222,
                    DbUserId = null
,
                    IsCorrupt = null
,
                    Name = "PowerOptimizer 2 v1",
                    IsAvailable = false
,
                    Description = string.Empty,
                    PublishedAt = new DateTime(2018, 1, 1)
,
                    Graphic = null
,
                    ModuleIntegrated = false,
                    PowerOptimizerMode = PowerOptimizerMode.ConstantCurrentMode,
                    RatedDCOutputPower = 730,
                    MaxInputCurrent = 11,
                    MaxInputVoltage = 125,
                    MaxOutputCurrent = 15,
                    MaxOutputVoltage = 85,
                    VocReduction = 0,
                    U_MPP_Min = 12.5,
                    U_MPP_Max = 105,
                    MaxMismatch = 0,
                    SolarEdgeIndOP = false,
                    E0 = 0.93,
                    E5 = 0.988,
                    E10 = 0.990,
                    E20 = 0.991,
                    E30 = 0.991,
                    E50 = 0.988,
                    E75 = 0.9875,
                    E100 = 0.987,
                    SolarEdgeMaxOutputCurrentAtThirdPartyInverter = 0
                };
                return x;
            }
        }
        /// <summary>
        /// Returns five PV inverter records: 1d562d38 version 1, 2d562d38 versions 1 and 2, and
        /// b513898a versions 1 and 5. There are no versions 2 to 4 of b513898a.
        /// </summary>
        public List<ProductsPVInverter> GetAllInverters() => new List<ProductsPVInverter>()
        {
            Inverter_Inverter1v1_1d562d38,
            Inverter_Inverter2v1_2d562d38,
            Inverter_Inverter2v2_2d562d38,
            Inverter_Inverter3v1_b513898a,
            Inverter_Inverter3v5_b513898a
        };

        /// <summary>
        /// Inverter 1d562d38. It is the only PV inverter with a non-null VoltageAC, a non-zero
        /// ParallelOperating, a non-zero E0 and a filled third MPPT block (MPPT3_NrOf 2). The other
        /// four set VoltageAC to null and the MPPT3 fields to 0.
        /// </summary>
        public static ProductsPVInverter Inverter_Inverter1v1_1d562d38
        {
            get
            {
                var x = new ProductsPVInverter
                {
                    Id = Guid.Parse("1d562d38-e03a-449b-a04d-f2b31254a731"),
                    Version = 1,
                    CompanyId = Guid.Parse("9f5dd392-597f-4569-b9cb-a65fea177167"),
                    Company = Company_Examplev1_9f5dd392,
                    DbUserId = null
,
                    IsCorrupt = null
,
                    Name = "Inverter 1 v1",
                    IsAvailable = false
,
                    Description = "Ein Prosit, ein Prosit",
                    PublishedAt = new DateTime(2017, 1, 1)
,
                    Graphic = null
,
                    DC_PowerRating = 5000,
                    MaxDC_Power = 5000,
                    NominalVoltageDC = 620,
                    MaxInputVoltageDC = 800,
                    MaxCurrentDC = 16.2,
                    DC_InputCount = 3,
                    AC_PowerRating = 4500,
                    MaxAC_Power = 5000,
                    VoltageAC = 789,
                    NumberOfPhases = 1,
                    WithTransformer = false,
                    ChangeOfEtaDependentOnVoltage = 0.01,
                    FeedInFrom = 0.01,
                    StandbyConsumption = 0.123,
                    NightConsumption = 0.456,
                    MatchingEtaMPP20 = 0.99,
                    MatchingEtaMPP100 = 0.99,
                    ParallelOperating = 1,
                    MPPT1_NrOf = 1,
                    MPPT1_MaxCurrent = 11,
                    MPPT1_MaxPower = 3.6,
                    MPPT1_U_MPP_Min = 330,
                    MPPT1_U_MPP_Max = 600,
                    MPPT2_NrOf = 1,
                    MPPT2_MaxCurrent = 16.2,
                    MPPT2_MaxPower = 5,
                    MPPT2_U_MPP_Min = 680,
                    MPPT2_U_MPP_Max = 220,
                    MPPT3_NrOf = 2,
                    MPPT3_MaxCurrent = 22,
                    MPPT3_MaxPower = 33,
                    MPPT3_U_MPP_Min = 44,
                    MPPT3_U_MPP_Max = 55,
                    E0 = 0.0045,
                    E5 = 0.863,
                    E10 = 0.923,
                    E20 = 0.953,
                    E30 = 0.963,
                    E50 = 0.966,
                    E75 = 0.961,
                    E100 = 0.967
                };
                return x;
            }
        }

        /// <summary>
        /// Version 1 of 2d562d38. Its DC values, MPPT1 and MPPT2 blocks, matching-eta values and E5
        /// to E100 equal Inverter 1's. AC_PowerRating, VoltageAC, both consumptions,
        /// ParallelOperating, E0 and the MPPT3 block differ.
        /// </summary>
        public static ProductsPVInverter Inverter_Inverter2v1_2d562d38
        {
            get
            {
                var x = new ProductsPVInverter
                {
                    Id = Guid.Parse("2d562d38-e03a-449b-a04d-f2b31254a731"),
                    Version = 1,
                    CompanyId = Guid.Parse("9f5dd392-597f-4569-b9cb-a65fea177167"),
                    Company = Company_Examplev1_9f5dd392,
                    DbUserId = null
,
                    IsCorrupt = null
,
                    Name = "Inverter 2 v1",
                    IsAvailable = false
,
                    Description = string.Empty,
                    PublishedAt = new DateTime(2017, 1, 1)
,
                    Graphic = null
,
                    DC_PowerRating = 5000,
                    MaxDC_Power = 5000,
                    NominalVoltageDC = 620,
                    MaxInputVoltageDC = 800,
                    MaxCurrentDC = 16.2,
                    DC_InputCount = 3,
                    AC_PowerRating = 4600,
                    MaxAC_Power = 5000,
                    VoltageAC = null,
                    NumberOfPhases = 1,
                    WithTransformer = false,
                    ChangeOfEtaDependentOnVoltage = 0.01,
                    FeedInFrom = 0.01,
                    StandbyConsumption = 0,
                    NightConsumption = 0,
                    MatchingEtaMPP20 = 0.99,
                    MatchingEtaMPP100 = 0.99,
                    ParallelOperating = 0,
                    MPPT1_NrOf = 1,
                    MPPT1_MaxCurrent = 11,
                    MPPT1_MaxPower = 3.6,
                    MPPT1_U_MPP_Min = 330,
                    MPPT1_U_MPP_Max = 600,
                    MPPT2_NrOf = 1,
                    MPPT2_MaxCurrent = 16.2,
                    MPPT2_MaxPower = 5,
                    MPPT2_U_MPP_Min = 680,
                    MPPT2_U_MPP_Max = 220,
                    MPPT3_NrOf = 0,
                    MPPT3_MaxCurrent = 0,
                    MPPT3_MaxPower = 0,
                    MPPT3_U_MPP_Min = 0,
                    MPPT3_U_MPP_Max = 0,
                    E0 = 0,
                    E5 = 0.863,
                    E10 = 0.923,
                    E20 = 0.953,
                    E30 = 0.963,
                    E50 = 0.966,
                    E75 = 0.961,
                    E100 = 0.967
                };
                return x;
            }
        }

        /// <summary>
        /// Version 2 of 2d562d38, with a non-empty Description and DC_InputCount reduced to 2. Its
        /// MPPT1 and MPPT2 blocks and its E series reappear exactly in Inverter3v1, so two
        /// different Ids share these values.
        /// </summary>
        public static ProductsPVInverter Inverter_Inverter2v2_2d562d38
        {
            get
            {
                var x = new ProductsPVInverter
                {
                    Id = Guid.Parse("2d562d38-e03a-449b-a04d-f2b31254a731"),
                    Version = 2,
                    CompanyId = Guid.Parse("9f5dd392-597f-4569-b9cb-a65fea177167"),
                    Company = Company_Examplev1_9f5dd392,
                    DbUserId = null
,
                    IsCorrupt = null
,
                    Name = "Inverter 2 v2",
                    IsAvailable = true
,
                    Description = "Energy Storage Inverter",
                    PublishedAt = new DateTime(2018, 1, 1)
,
                    Graphic = null
,
                    DC_PowerRating = 4600,
                    MaxDC_Power = 6000,
                    NominalVoltageDC = 330,
                    MaxInputVoltageDC = 600,
                    MaxCurrentDC = 22,
                    DC_InputCount = 2,
                    AC_PowerRating = 4600,
                    MaxAC_Power = 4600,
                    VoltageAC = null,
                    NumberOfPhases = 1,
                    WithTransformer = false,
                    ChangeOfEtaDependentOnVoltage = 0.002,
                    FeedInFrom = 0.002,
                    StandbyConsumption = 0.4,
                    NightConsumption = 1,
                    MatchingEtaMPP20 = 0.996,
                    MatchingEtaMPP100 = 0.999,
                    ParallelOperating = 0,
                    MPPT1_NrOf = 1,
                    MPPT1_MaxCurrent = 11,
                    MPPT1_MaxPower = 3.6,
                    MPPT1_U_MPP_Min = 330,
                    MPPT1_U_MPP_Max = 600,
                    MPPT2_NrOf = 2,
                    MPPT2_MaxCurrent = 11,
                    MPPT2_MaxPower = 4,
                    MPPT2_U_MPP_Min = 520,
                    MPPT2_U_MPP_Max = 90,
                    MPPT3_NrOf = 0,
                    MPPT3_MaxCurrent = 0,
                    MPPT3_MaxPower = 0,
                    MPPT3_U_MPP_Min = 0,
                    MPPT3_U_MPP_Max = 0,
                    E0 = 0,
                    E5 = 0.942,
                    E10 = 0.953,
                    E20 = 0.965,
                    E30 = 0.967,
                    E50 = 0.974,
                    E75 = 0.961,
                    E100 = 0.966
                };
                return x;
            }
        }

        /// <summary>
        /// Version 1 of b513898a, the only PV inverter with WithTransformer true. Its Description
        /// is a long multi-paragraph string with embedded \r\n line breaks, which exercises storage
        /// and comparison of long text that contains newlines.
        /// </summary>
        public static ProductsPVInverter Inverter_Inverter3v1_b513898a
        {
            get
            {
                var x = new ProductsPVInverter
                {
                    Id = Guid.Parse("b513898a-91c3-4da8-a29b-f2c56dc1512f"),
                    Version = 1,
                    CompanyId = Guid.Parse("13e4a222-ad55-47d5-a6d9-2a6fde0ffe77"),
                    Company = Company_Company1v2_13e4a222,
                    DbUserId = null
,
                    IsCorrupt = null
,
                    Name = "Inverter 3 v1",
                    IsAvailable = true
,
                    Description =
                        "Sunrous New Energy Technology Co.,Ltd focus on research and development, design, produce high-performance inverters for mains-connected solar power systems from 1.5kW upwards with High Frequency Isolated series and Hybrid grid-tied/off-grid series by utilize high-efficiency power-conversion technologies, and high-speed two independent Maximum Power Point Tracking (MPPT) channels, to increase the amount of usable power that is available from small or medium sized PV installations, to increase the ROI of residential solar-power systems. Sunrous also provide outstanding professional technical services (pre-sale and after-sale technical support).\r\n\r\nSunrous is first HF isolated grid-tied inverter manufacture that authorized and certified by UK-G59/83 in China. As well as tested by the PHOTON Lab with UL standard and ETL certified. \r\nSunrous HF isolated grid-tied inverter reach the top level compared with power-one isolated series and SMA Sunny Boy HF series.",
                    PublishedAt = new DateTime(2018, 1, 1)
,
                    Graphic = null
,
                    DC_PowerRating = 3700,
                    MaxDC_Power = 3700,
                    NominalVoltageDC = 300,
                    MaxInputVoltageDC = 600,
                    MaxCurrentDC = 18,
                    DC_InputCount = 2,
                    AC_PowerRating = 3600,
                    MaxAC_Power = 3600,
                    VoltageAC = null,
                    NumberOfPhases = 1,
                    WithTransformer = true,
                    ChangeOfEtaDependentOnVoltage = 0.002,
                    FeedInFrom = 0.002,
                    StandbyConsumption = 6,
                    NightConsumption = 0,
                    MatchingEtaMPP20 = 0.995,
                    MatchingEtaMPP100 = 0.999,
                    ParallelOperating = 0,
                    MPPT1_NrOf = 1,
                    MPPT1_MaxCurrent = 11,
                    MPPT1_MaxPower = 3.6,
                    MPPT1_U_MPP_Min = 330,
                    MPPT1_U_MPP_Max = 600,
                    MPPT2_NrOf = 2,
                    MPPT2_MaxCurrent = 11,
                    MPPT2_MaxPower = 4,
                    MPPT2_U_MPP_Min = 520,
                    MPPT2_U_MPP_Max = 90,
                    MPPT3_NrOf = 0,
                    MPPT3_MaxCurrent = 0,
                    MPPT3_MaxPower = 0,
                    MPPT3_U_MPP_Min = 0,
                    MPPT3_U_MPP_Max = 0,
                    E0 = 0,
                    E5 = 0.942,
                    E10 = 0.953,
                    E20 = 0.965,
                    E30 = 0.967,
                    E50 = 0.974,
                    E75 = 0.961,
                    E100 = 0.966
                };
                return x;
            }
        }

        /// <summary>
        /// Version 5 of b513898a. It is the only entry with a negative
        /// ChangeOfEtaDependentOnVoltage (-0.0055) and has the largest DC_InputCount, 6.
        /// </summary>
        public static ProductsPVInverter Inverter_Inverter3v5_b513898a
        {
            get
            {
                var x = new ProductsPVInverter
                {
                    Id = Guid.Parse("b513898a-91c3-4da8-a29b-f2c56dc1512f"),
                    Version = 5,
                    CompanyId = Guid.Parse("13e4a222-ad55-47d5-a6d9-2a6fde0ffe77"),
                    Company = Company_Company1v2_13e4a222,
                    DbUserId = null
,
                    IsCorrupt = null
,
                    Name = "Inverter 3 v5",
                    IsAvailable = true
,
                    Description = string.Empty,
                    PublishedAt = new DateTime(2019, 1, 1)
,
                    Graphic = null
,
                    DC_PowerRating = 5140,
                    MaxDC_Power = 5250,
                    NominalVoltageDC = 350,
                    MaxInputVoltageDC = 850,
                    MaxCurrentDC = 22.1,
                    DC_InputCount = 6,
                    AC_PowerRating = 5000,
                    MaxAC_Power = 5000,
                    VoltageAC = null,
                    NumberOfPhases = 1,
                    WithTransformer = false,
                    ChangeOfEtaDependentOnVoltage = -0.0055,
                    FeedInFrom = 0.015,
                    StandbyConsumption = 7.3,
                    NightConsumption = 0.2,
                    MatchingEtaMPP20 = 0.9991,
                    MatchingEtaMPP100 = 0.9996,
                    ParallelOperating = 0,
                    MPPT1_NrOf = 1,
                    MPPT1_MaxCurrent = 11,
                    MPPT1_MaxPower = 3.6,
                    MPPT1_U_MPP_Min = 330,
                    MPPT1_U_MPP_Max = 600,
                    MPPT2_NrOf = 1,
                    MPPT2_MaxCurrent = 22.1,
                    MPPT2_MaxPower = 5.25,
                    MPPT2_U_MPP_Min = 700,
                    MPPT2_U_MPP_Max = 350,
                    MPPT3_NrOf = 0,
                    MPPT3_MaxCurrent = 0,
                    MPPT3_MaxPower = 0,
                    MPPT3_U_MPP_Min = 0,
                    MPPT3_U_MPP_Max = 0,
                    E0 = 0,
                    E5 = 0.934,
                    E10 = 0.961,
                    E20 = 0.974,
                    E30 = 0.976,
                    E50 = 0.977,
                    E75 = 0.961,
                    E100 = 0.97
                };
                return x;
            }
        }
        /// <summary>
        /// Returns five PV modules: versions 1 and 2 of 329d1677, versions 1 and 3 of 336d1677, and
        /// 229d1645, which has only one version. Version 3 of 336d1677 is derived from version 1's
        /// getter.
        /// </summary>
        public List<ProductsPVModule> GetAllPvModules() => new List<ProductsPVModule>()
        {
            PVModule_PVModule1v1_329d1677,
            PVModule_PVModule1v2_329d1677,
            PVModule_PVModule2v1_336d1677,
            PVModule_PVModule2v3_336d1677,
            PVModule_145WpCIS_229d1645
        };

        /// <summary>
        /// Version 1 of module 329d1677, with no power optimizer: PowerOptimizerId and
        /// PowerOptimizerVersion are null and the PowerOptimizer property is not assigned.
        /// </summary>
        public static ProductsPVModule PVModule_PVModule1v1_329d1677
        {
            get
            {
                var by = new ProductsPVModule
                {
                    Id = Guid.Parse("329d1677-d377-45fe-bff0-06e24ea0c8ec"),
                    Version = 1,
                    CompanyId = Guid.Parse("13e4a222-ad55-47d5-a6d9-2a6fde0ffe77"),
                    Company = Company_Company1v2_13e4a222,
                    DbUserId = null
,
                    IsCorrupt = null
,
                    Name = "PV Module 1 v1",
                    IsAvailable = true
,
                    Description = string.Empty,
                    PublishedAt = new DateTime(2017, 1, 1)
,
                    Graphic = null
,
                    CellType = CellType.MonoCrystalline,
                    CellCount = 60,
                    DiodeCount = 3,
                    LossVoltagePerBypassDiode = 1,
                    StandardCellConnection = true,
                    OnlyTransformerInverter = true,
                    PowerOptimizerId = null,
                    PowerOptimizerVersion = null,
                    SpecifiedOutputPower = 300,
                    MPP_Voltage = 30,
                    MPP_Current = 10,
                    OpenCircuitVoltage = 31,
                    ShortCircuitCurrent = 11,
                    IncreaseU0 = 0,
                    StandardPartLoadOperation = false,
                    G2 = 200,
                    Umpp2 = 20,
                    Impp2 = 10,
                    Uoc2 = 21,
                    Isc2 = 11,
                    VoltageCoefficient = -300,
                    CurrentCoefficient = 0.2,
                    OutputpowerCoefficient = 0,
                    IAM = 0.95,
                    MaxSysVoltage = 1000,
                    BifacialityFactor = 1,
                    Width = 1500,
                    Height = 1000,
                    DepthOfPanel = 50,
                    WidthOfFrame = 5,
                    Weight = 5

                };
                return by;
            }
        }

        /// <summary>
        /// Version 2 of 329d1677 differs from version 1 only in Version and Name; every technical
        /// field and even PublishedAt are identical. A test comparing the two can tell them apart
        /// only by those two properties.
        /// </summary>
        public static ProductsPVModule PVModule_PVModule1v2_329d1677
        {
            get
            {
                var by = new ProductsPVModule
                {
                    Id = Guid.Parse("329d1677-d377-45fe-bff0-06e24ea0c8ec"),
                    Version = 2,
                    CompanyId = Guid.Parse("13e4a222-ad55-47d5-a6d9-2a6fde0ffe77"),
                    Company = Company_Company1v2_13e4a222,
                    DbUserId = null
,
                    IsCorrupt = null
,
                    Name = "PV Module 1 v2",
                    IsAvailable = true
,
                    Description = string.Empty,
                    PublishedAt = new DateTime(2017, 1, 1)
,
                    Graphic = null
,
                    CellType = CellType.MonoCrystalline,
                    CellCount = 60,
                    DiodeCount = 3,
                    LossVoltagePerBypassDiode = 1,
                    StandardCellConnection = true,
                    OnlyTransformerInverter = true,
                    PowerOptimizerId = null,
                    PowerOptimizerVersion = null,
                    SpecifiedOutputPower = 300,
                    MPP_Voltage = 30,
                    MPP_Current = 10,
                    OpenCircuitVoltage = 31,
                    ShortCircuitCurrent = 11,
                    IncreaseU0 = 0,
                    StandardPartLoadOperation = false,
                    G2 = 200,
                    Umpp2 = 20,
                    Impp2 = 10,
                    Uoc2 = 21,
                    Isc2 = 11,
                    VoltageCoefficient = -300,
                    CurrentCoefficient = 0.2,
                    OutputpowerCoefficient = 0,
                    IAM = 0.95,
                    MaxSysVoltage = 1000,
                    BifacialityFactor = 1,
                    Width = 1500,
                    Height = 1000,
                    DepthOfPanel = 50,
                    WidthOfFrame = 5,
                    Weight = 5
                    
                };
                return by;
            }
        }

        /// <summary>
        /// Version 1 of module 336d1677. It links to optimizer 329156ad version 1 both by key
        /// (PowerOptimizerId, PowerOptimizerVersion) and by embedding a fresh copy through
        /// PowerOptimizer. Its CellCount, DiodeCount and LossVoltagePerBypassDiode (59, 2, 2) are
        /// the values that version 3 overrides.
        /// </summary>
        public static ProductsPVModule PVModule_PVModule2v1_336d1677
        {
            get
            {
                var x = new ProductsPVModule
                {
                    Id = Guid.Parse("336d1677-d377-45fe-bff0-06e24ea0c8ff"),
                    Version = 1,
                    CompanyId = Guid.Parse("9f5dd392-597f-4569-b9cb-a65fea177167"),
                    Company = Company_Examplev1_9f5dd392,
                    DbUserId = null
,
                    IsCorrupt = null
,
                    Name = "PV Module 2 v1",
                    IsAvailable = false
,
                    Description = "Mhmm soso, ahja",
                    PublishedAt = new DateTime(2018, 1, 1)
,
                    Graphic = null
,
                    CellType = CellType.MonoCrystalline,
                    CellCount = 59,
                    DiodeCount = 2,
                    LossVoltagePerBypassDiode = 2,
                    StandardCellConnection = true,
                    OnlyTransformerInverter = true,
                    PowerOptimizerId = Guid.Parse("329156ad-11c5-4ef4-a9d1-05b594c9f7da"),
                    PowerOptimizerVersion = 1,
                    SpecifiedOutputPower = 300,
                    MPP_Voltage = 30,
                    MPP_Current = 10,
                    OpenCircuitVoltage = 31,
                    ShortCircuitCurrent = 11,
                    IncreaseU0 = 0,
                    StandardPartLoadOperation = false,
                    G2 = 200,
                    Umpp2 = 20,
                    Impp2 = 10,
                    Uoc2 = 21,
                    Isc2 = 11,
                    VoltageCoefficient = -300,
                    CurrentCoefficient = 0.2,
                    OutputpowerCoefficient = 0,
                    IAM = 0.95,
                    MaxSysVoltage = 1000,
                    BifacialityFactor = 1,
                    Width = 1500,
                    Height = 1000,
                    DepthOfPanel = 50,
                    WidthOfFrame = 5,
                    Weight = 5,
                    PowerOptimizer = PowerOptimizer_PowerOptimizer1v1_329156ad
                };
                return x;
            }
        }

        /// <summary>
        /// Version 3 of module 336d1677. The getter builds it from the version 1 getter and changes
        /// it in place; because that getter returns a new object, these writes stay local.
        /// </summary>
        public static ProductsPVModule PVModule_PVModule2v3_336d1677
        {
            get
            {
                // s starts as version 1, including its optimizer key, embedded optimizer and
                // IsAvailable false. None of these are reassigned, so version 3 still points at
                // optimizer version 1 and is still unavailable.
                var s = PVModule_PVModule2v1_336d1677;
                s.Version = 3;
                // CompanyId and Company are changed together to company 6b848bf3 at version 3, so
                // the key and the embedded object keep naming the same Id.
                s.CompanyId = Guid.Parse("6b848bf3-a732-4737-a528-68273ba69eb7");
                s.Company = Company_Company2v3_6b848bf3;
                s.Name = "PV Module 2 v3";
                s.Description = string.Empty;
                s.PublishedAt = new DateTime(2019, 1, 1);
                // Trace: CellCount goes from 59 to 60, DiodeCount from 2 to 3 and
                // LossVoltagePerBypassDiode from 2 to 1. These three values then match module
                // 329d1677.
                s.CellCount = 60;
                s.DiodeCount = 3;
                s.LossVoltagePerBypassDiode = 1;
                return s;
            }
        }

        /// <summary>
        /// Module 229d1645, with CellType.CIS, fractional electrical values and a non-zero
        /// OutputpowerCoefficient. It is the only module with BifacialityFactor null, which
        /// exercises nullable handling where the other modules set 1.
        /// </summary>
        public static ProductsPVModule PVModule_145WpCIS_229d1645
        {
            get
            {
                var cg = new ProductsPVModule
                {
                    Id = Guid.Parse("229d1645-d377-45fe-bff0-06e24ea0c8ec"),
                    Version = 1,
                    CompanyId = Guid.Parse("9f5dd392-597f-4569-b9cb-a65fea177167"),
                    Company = Company_Examplev1_9f5dd392,
                    DbUserId = null
,
                    IsCorrupt = null
,
                    Name = "145 Wp - CIS",
                    IsAvailable = true
,
                    Description = string.Empty,
                    PublishedAt = new DateTime(2018, 1, 1)
,
                    Graphic = null
,
                    CellType = CellType.CIS,
                    CellCount = 150,
                    DiodeCount = 1,
                    LossVoltagePerBypassDiode = 1,
                    StandardCellConnection = true,
                    OnlyTransformerInverter = true,
                    PowerOptimizerId = null,
                    PowerOptimizerVersion = null,
                    SpecifiedOutputPower = 145,
                    MPP_Voltage = 87.4,
                    MPP_Current = 1.66,
                    OpenCircuitVoltage = 107.8,
                    ShortCircuitCurrent = 1.81,
                    IncreaseU0 = 0,
                    StandardPartLoadOperation = false,
                    G2 = 200,
                    Umpp2 = 82.7,
                    Impp2 = 0.337,
                    Uoc2 = 99.6,
                    Isc2 = 0.36,
                    VoltageCoefficient = -291.06,
                    CurrentCoefficient = 0.181,
                    OutputpowerCoefficient = -0.0032,
                    IAM = 0.95,
                    MaxSysVoltage = 1000,
                    BifacialityFactor = null,
                    Width = 796,
                    Height = 1197,
                    DepthOfPanel = 7,
                    WidthOfFrame = 30,
                    Weight = 18
                    
                };
                return cg;
            }
        }

        /// <summary>
        /// Returns nine tariffs typed as the base Tariff: three ProductionTariff, three
        /// DemandTariff and three NetMeteringTariff, in that order. Each tariff holds its
        /// TariffConcepts and each concept its TariffRangeValues. At every level the child's
        /// foreign key equals the parent's Id: TariffId with TariffVersion 1, or TariffConceptId.
        /// The graph can therefore be walked downward or flattened and rejoined consistently.
        /// </summary>
        public List<Tariff> GetAllTariffs() => new List<Tariff>()
        {
            Tariff_FeedIn1_408b6474,
            Tariff_FeedIn2_a34ce473,
            Tariff_FeedIn3_a34ce473,
            Tariff_Demand1_408b6474,
            Tariff_Demand2_d8c1b56b,
            Tariff_Demand3_cc9de915,
            Tariff_NetMetering1_f8a81d7b,
            Tariff_NetMetering2_d93962ba,
            Tariff_NetMetering3_25d3a5d3
        };

        /// <summary>
        /// Feed-in tariff 408b6474 for country 87d91df9, with one concept. Unlike the other two
        /// feed-in tariffs it leaves PeriodicDuration and ThresholdType_1 empty and
        /// ThresholdValue_1 null, which covers the unset case of these fields.
        /// </summary>
        public static ProductionTariff Tariff_FeedIn1_408b6474
        {
            get
            {
                // TariffConcepts is a new list on each read, holding a freshly built concept whose
                // TariffId equals this tariff's Id.
                var s = new ProductionTariff
                {
                    Id = Guid.Parse("408b6474-ba5e-45fd-84a7-c454ef125584"),
                    Version = 1,
                    Name = "Feed In 1",
                    Description = "",
                    PublishedAt = new DateTime(2017, 1, 1),
                    IsAvailable = true,
                    CompanyId = Guid.Parse("9f5dd392-597f-4569-b9cb-a65fea177167"),
                    Company = Company_Examplev1_9f5dd392,
                    City = string.Empty,
                    CountryId = Guid.Parse("87d91df9-b3b2-4043-85e0-4cceae428921"),
                    Country = Country_GBR_87d91df9,
                    PayoutDuration = 20,
                    ValidFrom = new DateTime(2017, 4, 1),
                    Zoning = false,
                    IsDemandTariff = false,
                    TypeOfCustomer = 0,
                    InstallationType = "Building Attached",
                    IsNetMetering = false,
                    PeriodicDuration = string.Empty,
                    SaldoRollover = false,
                    ThresholdType_1 = string.Empty,
                    ThresholdValue_1 = null,
                    HtNtJson = new byte[] {},
                    MinimumPrice = null,
                    MinimumPriceUnitId = null,
                    DbUserId = null
,
                    TariffConcepts = new List<TariffConcept>()
                    {
                        TariffConcept_f6f5365c
                    }
                };
                return s;
            }
        }

        /// <summary>
        /// Feed-in tariff a34ce473 with two concepts. Its second concept carries three range
        /// values, more than any other concept here.
        /// </summary>
        public static ProductionTariff Tariff_FeedIn2_a34ce473
        {
            get
            {
                var s = new ProductionTariff
                {
                    Id = Guid.Parse("a34ce473-0915-4eb6-9958-c48d2c58ad3e"),
                    Version = 1,
                    CompanyId = Guid.Parse("9f5dd392-597f-4569-b9cb-a65fea177167"),
                    Company = Company_Examplev1_9f5dd392,
                    DbUserId = null
,
                    Name = "Feed In 2",
                    IsAvailable = false,
                    Description = "",
                    PublishedAt = new DateTime(2018, 1, 1),
                    City = "",
                    CountryId = Guid.Parse("87d91df9-b3b2-4043-85e0-4cceae428921"),
                    Country = Country_GBR_87d91df9,
                    PayoutDuration = 20,
                    ValidFrom = new DateTime(2014, 1, 1),
                    Zoning = false,
                    IsDemandTariff = false,
                    TypeOfCustomer = 0,
                    InstallationType = "Building Attached",
                    IsNetMetering = false,
                    PeriodicDuration = "Monatlich",
                    SaldoRollover = false,
                    ThresholdType_1 = "none",
                    ThresholdValue_1 = 0,
                    HtNtJson = new byte[] {},
                    MinimumPrice = null,
                    MinimumPriceUnitId = null,
                    TariffConcepts = new List<TariffConcept>()
                    {
                        TariffConcept_a7d71c88,
                        TariffConcept_e72a7e1e
                    }
                };
                return s;
            }
        }

        /// <summary>
        /// Feed-in tariff whose Id is 483dc1f9, not the a34ce473 in the property name. Its two
        /// concepts set TariffId to 483dc1f9, so links follow the Id. It is the only feed-in tariff
        /// embedding company 6b848bf3, the only one with PayoutDuration 25 and the only one with
        /// the Retrofit InstallationType string.
        /// </summary>
        public static ProductionTariff Tariff_FeedIn3_a34ce473
        {
            get
            {
                var s = new ProductionTariff
                {
                    Id = Guid.Parse("483dc1f9-c514-48ec-8a80-ba0ad848e4fe"),
                    Version = 1,
                    CompanyId = Guid.Parse("6b848bf3-a732-4737-a528-68273ba69eb7"),
                    Company = Company_Company2v3_6b848bf3,
                    DbUserId = null
,
                    Name = "Feed In 3",
                    IsAvailable = false,
                    Description = "",
                    PublishedAt = new DateTime(2019, 1, 1),
                    City = string.Empty,
                    CountryId = Guid.Parse("87d91df9-b3b2-4043-85e0-4cceae428921"),
                    Country = Country_GBR_87d91df9,
                    PayoutDuration = 25,
                    ValidFrom = new DateTime(2014, 4, 1),
                    Zoning = false,
                    IsDemandTariff = false,
                    TypeOfCustomer = 0,
                    InstallationType = "Building Attached (Retrofit)",
                    IsNetMetering = false,
                    PeriodicDuration = "Monatlich",
                    SaldoRollover = false,
                    ThresholdType_1 = "none",
                    ThresholdValue_1 = 0,
                    HtNtJson = new byte[] {},
                    MinimumPrice = null,
                    MinimumPriceUnitId = null,
                    TariffConcepts = new List<TariffConcept>()
                    {
                        TariffConcept_9ad7530a,
                        TariffConcept_97cf4808
                    }
                };
                return s;
            }
        }

        /// <summary>
        /// Demand tariff whose Id is cc4c48b1, not the 408b6474 in the property name; its three
        /// concepts reference cc4c48b1. IsDemandTariff is true and PayoutDuration 0 in all three
        /// demand tariffs. This one alone is unavailable and uses country 497f7c3f.
        /// PeriodicDuration is lower-case "monatlich" in all three demand tariffs, while feed-in
        /// and net-metering entries capitalise their values, so case-sensitive comparisons tell
        /// them apart.
        /// </summary>
        public static DemandTariff Tariff_Demand1_408b6474
        {
            get
            {
                var s = new DemandTariff
                {
                    Id = Guid.Parse("cc4c48b1-9adc-4eb2-8082-5817bfb95cdc"),
                    Version = 1,
                    Name = "Demand 1",
                    Description = string.Empty,
                    PublishedAt = new DateTime(2017, 1, 1),
                    IsAvailable = false,
                    CompanyId = Guid.Parse("9f5dd392-597f-4569-b9cb-a65fea177167"),
                    Company = Company_Examplev1_9f5dd392,
                    City = string.Empty,
                    CountryId = Guid.Parse("497f7c3f-3a55-4e6b-be12-a8b0f793f7a9"),
                    Country = Country_FRA_497f7c3f,
                    PayoutDuration = 0,
                    ValidFrom = new DateTime(2019, 3, 26),
                    Zoning = false,
                    IsDemandTariff = true,
                    TypeOfCustomer = 0,
                    InstallationType = string.Empty,
                    IsNetMetering = false,
                    PeriodicDuration = "monatlich",
                    SaldoRollover = false,
                    ThresholdType_1 = "none",
                    ThresholdValue_1 = 0,
                    HtNtJson = new byte[] {},
                    MinimumPrice = null,
                    MinimumPriceUnitId = null,
                    DbUserId = null
,
                    TariffConcepts = new List<TariffConcept>()
                    {
                        TariffConcept_726d07b4,
                        TariffConcept_9b48ac69,
                        TariffConcept_3bd141af
                    }
                };
                return s;
            }
        }

        /// <summary>
        /// Demand tariff d8c1b56b, with three concepts whose units are Month, kW and kWh. All three
        /// demand tariffs use this same set of units, with exactly one range value per concept.
        /// </summary>
        public static DemandTariff Tariff_Demand2_d8c1b56b
        {
            get
            {
                var s = new DemandTariff
                {
                    Id = Guid.Parse("d8c1b56b-cbcc-4b4b-84fa-007b63d9ba37"),
                    Version = 1,
                    Name = "Demand 2",
                    Description = string.Empty,
                    PublishedAt = new DateTime(2018, 1, 1),
                    IsAvailable = true,
                    CompanyId = Guid.Parse("13e4a222-ad55-47d5-a6d9-2a6fde0ffe77"),
                    Company = Company_Company1v2_13e4a222,
                    City = string.Empty,
                    CountryId = Guid.Parse("3f5c206d-7e24-4d2e-8a22-cc33887f07a6"),
                    Country = Country_DEU_3f5c206d,
                    PayoutDuration = 0,
                    ValidFrom = new DateTime(2019, 3, 26),
                    Zoning = false,
                    IsDemandTariff = true,
                    TypeOfCustomer = 0,
                    InstallationType = string.Empty,
                    IsNetMetering = false,
                    PeriodicDuration = "monatlich",
                    SaldoRollover = false,
                    ThresholdType_1 = "none",
                    ThresholdValue_1 = 0,
                    HtNtJson = new byte[] { },
                    MinimumPrice = null,
                    MinimumPriceUnitId = null,
                    DbUserId = null,
                    TariffConcepts = new List<TariffConcept>()
                    {
                        TariffConcept_af0274ea,
                        TariffConcept_768648ee,
                        TariffConcept_28c972f0
                    }
                };
                return s;
            }
        }

        /// <summary>
        /// Demand tariff cc9de915. Unlike Demand 1 and 2, its ValidFrom has a time-of-day part, so
        /// comparing full DateTime values and comparing dates alone give different results. Its
        /// concepts come in kWh, Month, kW order, unlike the other two demand tariffs.
        /// </summary>
        public static DemandTariff Tariff_Demand3_cc9de915
        {
            get
            {
                var s = new DemandTariff
                {
                    Id = Guid.Parse("cc9de915-6274-4eef-9810-0174ab23e89e"),
                    Version = 1,
                    CompanyId = Guid.Parse("13e4a222-ad55-47d5-a6d9-2a6fde0ffe77"),
                    Company = Company_Company1v2_13e4a222,
                    DbUserId = null
,
                    Name = "Demand 3",
                    IsAvailable = true,
                    Description = "",
                    PublishedAt = new DateTime(2019, 1, 1),
                    City = "",
                    CountryId = Guid.Parse("3f5c206d-7e24-4d2e-8a22-cc33887f07a6"),
                    Country = Country_DEU_3f5c206d,
                    PayoutDuration = 0,
                    ValidFrom = new DateTime(2019, 3, 26, 8, 49, 35),
                    Zoning = false,
                    IsDemandTariff = true,
                    TypeOfCustomer = 0,
                    InstallationType = "",
                    IsNetMetering = false,
                    PeriodicDuration = "monatlich",
                    SaldoRollover = false,
                    ThresholdType_1 = "none",
                    ThresholdValue_1 = 0,
                    HtNtJson = new byte[] {},
                    MinimumPrice = null,
                    MinimumPriceUnitId = null,
                    TariffConcepts = new List<TariffConcept>()
                    {
                        TariffConcept_afbfc807,
                        TariffConcept_706cbb48,
                        TariffConcept_720484f9
                    }
                };
                return s;
            }
        }

        /// <summary>
        /// Net-metering tariff f8a81d7b. Zoning, SaldoRollover, IsNetMetering and IsDemandTariff
        /// are all true, City is set, and the threshold is a percentage type with value 70.
        /// HtNtJson holds the UTF-8 bytes of a short text instead of the empty array used by every
        /// feed-in and demand tariff.
        /// </summary>
        public static NetMeteringTariff Tariff_NetMetering1_f8a81d7b
        {
            get
            {
                var s = new NetMeteringTariff
                {
                    Id = Guid.Parse("f8a81d7b-7277-4263-9e31-f44e840833b1"),
                    Version = 1,
                    CompanyId = Guid.Parse("13e4a222-ad55-47d5-a6d9-2a6fde0ffe77"),
                    Company = Company_Company1v2_13e4a222,
                    DbUserId = null
,
                    Name = "Net Metering 1",
                    IsAvailable = false,
                    Description = string.Empty,
                    PublishedAt = new DateTime(2017, 1, 1),
                    City = "Ljubljana",
                    CountryId = Guid.Parse("02e16209-6975-4f6a-85df-94db2732aa35"),
                    Country = Country_SVN_02e16209,
                    PayoutDuration = 0,
                    ValidFrom = new DateTime(2016, 9, 14),
                    Zoning = true,
                    IsDemandTariff = true,
                    TypeOfCustomer = 0,
                    InstallationType = string.Empty,
                    IsNetMetering = true,
                    PeriodicDuration = "Monatlich",
                    SaldoRollover = true,
                    ThresholdType_1 = "ProzentDerErzeugtenEnergie",
                    ThresholdValue_1 = 70,
                    HtNtJson = Encoding.UTF8.GetBytes("This is sparta"),
                    MinimumPrice = null,
                    MinimumPriceUnitId = null
                    ,
                    TariffConcepts = new List<TariffConcept>()
                    {
                        TariffConcept_0809f4d5
                    }
                };
                return s;
            }
        }

        /// <summary>
        /// Net-metering tariff d93962ba, the only tariff with TypeOfCustomer 1 and non-zero
        /// MinimumPrice and MinimumPriceUnitId (146 and 567). City keeps a leading space as
        /// written, so any trimming on a round trip shows up as a difference.
        /// </summary>
        public static NetMeteringTariff Tariff_NetMetering2_d93962ba
        {
            get
            {
                var s = new NetMeteringTariff
                {
                    Id = Guid.Parse("d93962ba-8784-4380-a3d0-bdd03390087d"),
                    Version = 1,
                    CompanyId = Guid.Parse("9f5dd392-597f-4569-b9cb-a65fea177167"),
                    Company = Company_Examplev1_9f5dd392,
                    DbUserId = null
,
                    Name = "Net Metering 2",
                    IsAvailable = true,
                    Description = "Das! Ist! Tarifff! ahhhhh",
                    PublishedAt = new DateTime(2017, 1, 1),
                    City = " Warszawa",
                    CountryId = Guid.Parse("7e8a5727-bc97-477d-a74b-77bdf7972a0b"),
                    Country = Country_POL_7e8a5727,
                    PayoutDuration = 0,
                    ValidFrom = new DateTime(2018, 3, 27, 13, 48, 44),
                    Zoning = true,
                    IsDemandTariff = true,
                    TypeOfCustomer = 1,
                    InstallationType = "Am Klo",
                    IsNetMetering = true,
                    PeriodicDuration = "Jaehrlich",
                    SaldoRollover = true,
                    ThresholdType_1 = "ProzentDerErzeugtenEnergie",
                    ThresholdValue_1 = 70,
                    HtNtJson = Encoding.UTF8.GetBytes("This is a test"),
                    MinimumPrice = 146,
                    MinimumPriceUnitId = 567,
                    TariffConcepts = new List<TariffConcept>()
                    {
                        TariffConcept_ac536547,
                        TariffConcept_3efbec8f,
                        TariffConcept_b2f2e7e6
                    }
                };
                return s;
            }
        }

        /// <summary>
        /// Net-metering tariff 25d3a5d3. It shares City, CountryId, ValidFrom and the HtNtJson text
        /// with Net Metering 2, but has threshold value 80, MinimumPrice and MinimumPriceUnitId 0
        /// instead of null, and one concept. Across the three net-metering tariffs, minimum prices
        /// cover null, zero and non-zero.
        /// </summary>
        public static NetMeteringTariff Tariff_NetMetering3_25d3a5d3
        {
            get
            {
                var s = new NetMeteringTariff
                {
                    Id = Guid.Parse("25d3a5d3-853d-44e2-a82d-6bfb3ab7e60e"),
                    Version = 1,
                    CompanyId = Guid.Parse("9f5dd392-597f-4569-b9cb-a65fea177167"),
                    Company = Company_Examplev1_9f5dd392,
                    DbUserId = null
,
                    Name = "Net Metering 3",
                    IsAvailable = true,
                    Description = string.Empty,
                    PublishedAt = new DateTime(2019, 1, 1),
                    City = " Warszawa",
                    CountryId = Guid.Parse("7e8a5727-bc97-477d-a74b-77bdf7972a0b"),
                    Country = Country_POL_7e8a5727,
                    PayoutDuration = 0,
                    ValidFrom = new DateTime(2018, 3, 27, 13, 48, 44),
                    Zoning = true,
                    IsDemandTariff = true,
                    TypeOfCustomer = 0,
                    InstallationType = string.Empty,
                    IsNetMetering = true,
                    PeriodicDuration = "Jaehrlich",
                    SaldoRollover = true,
                    ThresholdType_1 = "ProzentDerErzeugtenEnergie",
                    ThresholdValue_1 = 80,
                    HtNtJson = Encoding.UTF8.GetBytes("This is a test"),
                    MinimumPrice = 0,
                    MinimumPriceUnitId = 0,
                    TariffConcepts = new List<TariffConcept>()
                    {
                        TariffConcept_838f5996
                    }
                };
                return s;
            }
        }

        /// <summary>
        /// Each TariffConcept getter builds its range-value list from freshly created
        /// TariffRangeValue objects. This one belongs to tariff 25d3a5d3 (TariffId plus
        /// TariffVersion 1), with Concept 0 and unit Month.
        /// </summary>
        public static TariffConcept TariffConcept_838f5996 => new TariffConcept
        {
            Id = Guid.Parse("838f5996-1588-4eea-aede-89f239d572b4"),
            Concept = 0,
            TariffUnit = "Month",
            IsExpense = false,
            TariffId = Guid.Parse("25d3a5d3-853d-44e2-a82d-6bfb3ab7e60e"),
            TariffVersion = 1,
            TariffRangeValues = new List<TariffRangeValue>()
            {
                TariffRangeValue_476356d9
            }
        };

        /// <summary>
        /// Concept 2 with unit kWh, the only concept of Feed In 1 (408b6474). Concept 2 is paired
        /// with kWh in every entry here.
        /// </summary>
        public static TariffConcept TariffConcept_f6f5365c => new TariffConcept
        {
            Id = Guid.Parse("f6f5365c-1278-42d0-9e49-3393ef879cd0"),
            Concept = 2,
            TariffUnit = "kWh",
            IsExpense = false,
            TariffId = Guid.Parse("408b6474-ba5e-45fd-84a7-c454ef125584"),
            TariffVersion = 1,
            TariffRangeValues = new List<TariffRangeValue>()
            {
                TariffRangeValue_80872835
            }
        };

        /// <summary>
        /// Concept 0 with unit kWh for tariff a34ce473. Concept 0 appears with both kWh and Month
        /// in this class, so Concept and TariffUnit vary independently in these records.
        /// </summary>
        public static TariffConcept TariffConcept_a7d71c88 => new TariffConcept
        {
            Id = Guid.Parse("a7d71c88-6525-488f-beee-6542bc5518fa"),
            Concept = 0,
            TariffUnit = "kWh",
            IsExpense = false,
            TariffId = Guid.Parse("a34ce473-0915-4eb6-9958-c48d2c58ad3e"),
            TariffVersion = 1,
            TariffRangeValues = new List<TariffRangeValue>()
            {
                TariffRangeValue_7fc64c59
            }
        };

        /// <summary>
        /// Concept 2 with unit kWh for tariff a34ce473. Its three range values are listed in Key
        /// order 250, 10, 150, all with Range 100. The list is not sorted by Key, so code that
        /// needs ascending keys has to sort them itself.
        /// </summary>
        public static TariffConcept TariffConcept_e72a7e1e => new TariffConcept
        {
            Id = Guid.Parse("e72a7e1e-9a2d-41ac-b501-4a8d47b43a80"),
            Concept = 2,
            TariffUnit = "kWh",
            IsExpense = false,
            TariffId = Guid.Parse("a34ce473-0915-4eb6-9958-c48d2c58ad3e"),
            TariffVersion = 1,
            TariffRangeValues = new List<TariffRangeValue>()
            {
                TariffRangeValue_88412f2d,
                TariffRangeValue_eb2f5711,
                TariffRangeValue_85d802f6
            }
        };

        /// <summary>
        /// Concept 0 with unit kWh for 483dc1f9, the Id of Tariff_FeedIn3_a34ce473, holding a
        /// single Range 100 value.
        /// </summary>
        public static TariffConcept TariffConcept_9ad7530a => new TariffConcept
        {
            Id = Guid.Parse("9ad7530a-debe-4d84-a76a-769cb2074eea"),
            Concept = 0,
            TariffUnit = "kWh",
            IsExpense = false,
            TariffId = Guid.Parse("483dc1f9-c514-48ec-8a80-ba0ad848e4fe"),
            TariffVersion = 1,
            TariffRangeValues = new List<TariffRangeValue>()
            {
                TariffRangeValue_6edd057d
            }
        };

        /// <summary>
        /// Concept 2 with unit kWh for 483dc1f9, with two range values listed Key 4 before Key 0.
        /// </summary>
        public static TariffConcept TariffConcept_97cf4808 => new TariffConcept
        {
            Id = Guid.Parse("97cf4808-636a-445e-be9c-01b8b61dc86e"),
            Concept = 2,
            TariffUnit = "kWh",
            IsExpense = false,
            TariffId = Guid.Parse("483dc1f9-c514-48ec-8a80-ba0ad848e4fe"),
            TariffVersion = 1,
            TariffRangeValues = new List<TariffRangeValue>()
            {
                TariffRangeValue_732b4255,
                TariffRangeValue_f36d07f0
            }
        };

        /// <summary>
        /// Concept 1 with unit kW for Demand 1 (cc4c48b1). Its single range value is all zeros.
        /// </summary>
        public static TariffConcept TariffConcept_726d07b4 => new TariffConcept
        {
            Id = Guid.Parse("726d07b4-9926-4b59-b295-c6e2478768e6"),
            Concept = 1,
            TariffUnit = "kW",
            IsExpense = false,
            TariffId = Guid.Parse("cc4c48b1-9adc-4eb2-8082-5817bfb95cdc"),
            TariffVersion = 1,
            TariffRangeValues = new List<TariffRangeValue>()
            {
                TariffRangeValue_bafe64b5
            }
        };

        /// <summary>
        /// Concept 2 with unit kWh for Demand 1, holding one flat Value.
        /// </summary>
        public static TariffConcept TariffConcept_9b48ac69 => new TariffConcept
        {
            Id = Guid.Parse("9b48ac69-233e-4238-83e7-24fd6ab333a0"),
            Concept = 2,
            TariffUnit = "kWh",
            IsExpense = false,
            TariffId = Guid.Parse("cc4c48b1-9adc-4eb2-8082-5817bfb95cdc"),
            TariffVersion = 1,
            TariffRangeValues = new List<TariffRangeValue>()
            {
                TariffRangeValue_d49abd16
            }
        };

        /// <summary>
        /// Concept 0 with unit Month for Demand 1. Its range value of 13.88 is the largest Value in
        /// the class.
        /// </summary>
        public static TariffConcept TariffConcept_3bd141af => new TariffConcept
        {
            Id = Guid.Parse("3bd141af-7d84-488f-8ea4-0312dcfc7e58"),
            Concept = 0,
            TariffUnit = "Month",
            IsExpense = false,
            TariffId = Guid.Parse("cc4c48b1-9adc-4eb2-8082-5817bfb95cdc"),
            TariffVersion = 1,
            TariffRangeValues = new List<TariffRangeValue>()
            {
                TariffRangeValue_53b0ba9a
            }
        };

        /// <summary>
        /// Concept 0 with unit Month, the first concept of Demand 2 (d8c1b56b).
        /// </summary>
        public static TariffConcept TariffConcept_af0274ea => new TariffConcept
        {
            Id = Guid.Parse("af0274ea-5db9-4fae-898e-b220a0e96dfb"),
            Concept = 0,
            TariffUnit = "Month",
            IsExpense = false,
            TariffId = Guid.Parse("d8c1b56b-cbcc-4b4b-84fa-007b63d9ba37"),
            TariffVersion = 1,
            TariffRangeValues = new List<TariffRangeValue>()
            {
                TariffRangeValue_620baf27
            }
        };

        /// <summary>
        /// Concept 1 with unit kW for Demand 2, again with an all-zero range value.
        /// </summary>
        public static TariffConcept TariffConcept_768648ee => new TariffConcept
        {
            Id = Guid.Parse("768648ee-8194-409a-bd36-74b9dee9564f"),
            Concept = 1,
            TariffUnit = "kW",
            IsExpense = false,
            TariffId = Guid.Parse("d8c1b56b-cbcc-4b4b-84fa-007b63d9ba37"),
            TariffVersion = 1,
            TariffRangeValues = new List<TariffRangeValue>()
            {
                TariffRangeValue_cb8b665d
            }
        };

        /// <summary>
        /// Concept 2 with unit kWh for Demand 2.
        /// </summary>
        public static TariffConcept TariffConcept_28c972f0 => new TariffConcept
        {
            Id = Guid.Parse("28c972f0-49db-470b-886d-57bfb971f79b"),
            Concept = 2,
            TariffUnit = "kWh",
            IsExpense = false,
            TariffId = Guid.Parse("d8c1b56b-cbcc-4b4b-84fa-007b63d9ba37"),
            TariffVersion = 1,
            TariffRangeValues = new List<TariffRangeValue>()
            {
                TariffRangeValue_21beda03
            }
        };

        /// <summary>
        /// Concept 2 with unit kWh, the first concept of Demand 3 (cc9de915).
        /// </summary>
        public static TariffConcept TariffConcept_afbfc807 => new TariffConcept
        {
            Id = Guid.Parse("afbfc807-a757-4d18-8d95-ad5c837b893a"),
            Concept = 2,
            TariffUnit = "kWh",
            IsExpense = false,
            TariffId = Guid.Parse("cc9de915-6274-4eef-9810-0174ab23e89e"),
            TariffVersion = 1,
            TariffRangeValues = new List<TariffRangeValue>()
            {
                TariffRangeValue_758251ce
            }
        };

        /// <summary>
        /// Concept 0 with unit Month for Demand 3.
        /// </summary>
        public static TariffConcept TariffConcept_706cbb48 => new TariffConcept
        {
            Id = Guid.Parse("706cbb48-f61a-4dde-97fe-0febed1d5976"),
            Concept = 0,
            TariffUnit = "Month",
            IsExpense = false,
            TariffId = Guid.Parse("cc9de915-6274-4eef-9810-0174ab23e89e"),
            TariffVersion = 1,
            TariffRangeValues = new List<TariffRangeValue>()
            {
                TariffRangeValue_b23101f1
            }
        };

        /// <summary>
        /// Concept 1 with unit kW for Demand 3, with an all-zero range value. In all three demand
        /// tariffs the kW concept's only Value is 0.
        /// </summary>
        public static TariffConcept TariffConcept_720484f9 => new TariffConcept
        {
            Id = Guid.Parse("720484f9-e401-4aae-b276-0ec36edd09b6"),
            Concept = 1,
            TariffUnit = "kW",
            IsExpense = false,
            TariffId = Guid.Parse("cc9de915-6274-4eef-9810-0174ab23e89e"),
            TariffVersion = 1,
            TariffRangeValues = new List<TariffRangeValue>()
            {
                TariffRangeValue_6c141601
            }
        };

        /// <summary>
        /// Concept 1 paired with unit kWh, unlike the kW pairing in the demand tariffs. It is the
        /// only concept of Net Metering 1 (f8a81d7b).
        /// </summary>
        public static TariffConcept TariffConcept_0809f4d5 => new TariffConcept
        {
            Id = Guid.Parse("0809f4d5-7035-40da-86ab-80622e6230a6"),
            Concept = 1,
            TariffUnit = "kWh",
            IsExpense = false,
            TariffId = Guid.Parse("f8a81d7b-7277-4263-9e31-f44e840833b1"),
            TariffVersion = 1,
            TariffRangeValues = new List<TariffRangeValue>()
            {
                TariffRangeValue_88fb7db7
            }
        };

        /// <summary>
        /// Concept 2 with unit kWh for Net Metering 2 (d93962ba).
        /// </summary>
        public static TariffConcept TariffConcept_ac536547 => new TariffConcept
        {
            Id = Guid.Parse("ac536547-fdba-4a51-9e88-81d01f6f6f20"),
            Concept = 2,
            TariffUnit = "kWh",
            IsExpense = false,
            TariffId = Guid.Parse("d93962ba-8784-4380-a3d0-bdd03390087d"),
            TariffVersion = 1,
            TariffRangeValues = new List<TariffRangeValue>()
            {
                TariffRangeValue_cfdb8373
            }
        };

        /// <summary>
        /// Concept 1 with unit kWh for Net Metering 2, with an all-zero range value.
        /// </summary>
        public static TariffConcept TariffConcept_3efbec8f => new TariffConcept
        {
            Id = Guid.Parse("3efbec8f-e4fb-44bb-8d61-7b1bfb2a3ab1"),
            Concept = 1,
            TariffUnit = "kWh",
            IsExpense = false,
            TariffId = Guid.Parse("d93962ba-8784-4380-a3d0-bdd03390087d"),
            TariffVersion = 1,
            TariffRangeValues = new List<TariffRangeValue>()
            {
                TariffRangeValue_36f8516e
            }
        };

        /// <summary>
        /// Concept 0 with unit Month for Net Metering 2. It has two range values: ddf279e5, with
        /// Range, Key and Value all 1, listed before ccf279e5, with all three at 0.
        /// </summary>
        public static TariffConcept TariffConcept_b2f2e7e6 => new TariffConcept
        {
            Id = Guid.Parse("b2f2e7e6-2882-4684-93f3-3d5d83ef9518"),
            Concept = 0,
            TariffUnit = "Month",
            IsExpense = false,
            TariffId = Guid.Parse("d93962ba-8784-4380-a3d0-bdd03390087d"),
            TariffVersion = 1,
            TariffRangeValues = new List<TariffRangeValue>()
            {
                TariffRangeValue_ddf279e5,
                TariffRangeValue_ccf279e5
            }
        };
        /// <summary>
        /// Range values link to their concept only through TariffConceptId. This one belongs to
        /// concept f6f5365c and has Range 50, the only Range 50 value here, with Key 0 and Value
        /// 0.0491.
        /// </summary>
        public static TariffRangeValue TariffRangeValue_80872835 => new TariffRangeValue
        {
            Id = Guid.Parse("80872835-2f3e-4afe-821e-04eb54e0f6be"),
            Range = 50,
            Key = 0,
            Value = 0.0491,
            TariffConceptId =  Guid.Parse("f6f5365c-1278-42d0-9e49-3393ef879cd0")
        };

        /// <summary>
        /// Range 100, Key 0 and Value 0.0477 for concept a7d71c88, the first concept of Feed In 2.
        /// </summary>
        public static TariffRangeValue TariffRangeValue_7fc64c59 => new TariffRangeValue
        {
            Id = Guid.Parse("7fc64c59-0dc2-4f5c-8b69-e2dc5e58fced"),
            Range = 100,
            Key =0,
            Value = 0.0477,
            TariffConceptId =  Guid.Parse("a7d71c88-6525-488f-beee-6542bc5518fa")
        };

        /// <summary>
        /// First of three values for concept e72a7e1e: Range 100, Key 250, Value 0.061. Across the
        /// three, Value falls as Key rises (10 gives 0.1257, 150 gives 0.1025, 250 gives 0.061),
        /// while their list order is 250, 10, 150.
        /// </summary>
        public static TariffRangeValue TariffRangeValue_88412f2d => new TariffRangeValue
        {
            Id = Guid.Parse("88412f2d-a477-4e94-ada8-1c57b35a84fb"),
            Range = 100,
            Key = 250,
            Value = 0.061,
            TariffConceptId =  Guid.Parse("e72a7e1e-9a2d-41ac-b501-4a8d47b43a80")
        };

        /// <summary>
        /// Key 10, the lowest key of concept e72a7e1e, paired with the highest of its three Values.
        /// </summary>
        public static TariffRangeValue TariffRangeValue_eb2f5711 => new TariffRangeValue
        {
            Id = Guid.Parse("eb2f5711-4dcd-4615-9260-22a6f65b6b2b"),
            Range = 100,
            Key = 10,
            Value = 0.1257,
            TariffConceptId = Guid.Parse("e72a7e1e-9a2d-41ac-b501-4a8d47b43a80")
        };

        /// <summary>
        /// Key 150 of concept e72a7e1e, between the other two in both Key and Value.
        /// </summary>
        public static TariffRangeValue TariffRangeValue_85d802f6 => new TariffRangeValue
        {
            Id = Guid.Parse("85d802f6-4bb3-4ad9-81d9-69e760c3b7dc"),
            Range = 100,
            Key = 150,
            Value = 0.1025,
            TariffConceptId = Guid.Parse("e72a7e1e-9a2d-41ac-b501-4a8d47b43a80")
        };

        /// <summary>
        /// Range 100, Key 0 and Value 0.031 for concept 9ad7530a.
        /// </summary>
        public static TariffRangeValue TariffRangeValue_6edd057d => new TariffRangeValue
        {
            Id = Guid.Parse("6edd057d-b25a-4025-ac00-7ed24966fd75"),
            Range = 100,
            Key = 0,
            Value = 0.031,
            TariffConceptId = Guid.Parse("9ad7530a-debe-4d84-a76a-769cb2074eea")
        };

        /// <summary>
        /// Key 4 of concept 97cf4808. Its sibling f36d07f0 has Key 0 and a higher Value, 0.433
        /// against 0.378.
        /// </summary>
        public static TariffRangeValue TariffRangeValue_732b4255 => new TariffRangeValue
        {
            Id = Guid.Parse("732b4255-5540-4f70-a553-5aabe25d5c85"),
            Range = 100,
            Key = 4,
            Value = 0.378,
            TariffConceptId = Guid.Parse("97cf4808-636a-445e-be9c-01b8b61dc86e")
        };

        /// <summary>
        /// Key 0 of concept 97cf4808, listed second in that concept even though its key is lower.
        /// </summary>
        public static TariffRangeValue TariffRangeValue_f36d07f0 => new TariffRangeValue
        {
            Id = Guid.Parse("f36d07f0-1051-496b-b7c4-83c71ad39aa1"),
            Range = 100,
            Key = 0,
            Value = 0.433,
            TariffConceptId = Guid.Parse("97cf4808-636a-445e-be9c-01b8b61dc86e")
        };

        /// <summary>
        /// All-zero value for concept 726d07b4. This and the range values after it, except
        /// ddf279e5, use Range 0 and Key 0, so each of those concepts carries a single flat Value.
        /// </summary>
        public static TariffRangeValue TariffRangeValue_bafe64b5 => new TariffRangeValue
        {
            Id = Guid.Parse("bafe64b5-8275-4644-b730-1b101106448f"),
            Range = 0,
            Key = 0,
            Value = 0,
            TariffConceptId = Guid.Parse("726d07b4-9926-4b59-b295-c6e2478768e6")
        };

        /// <summary>
        /// Value 0.1211 for the kWh concept 9b48ac69.
        /// </summary>
        public static TariffRangeValue TariffRangeValue_d49abd16 => new TariffRangeValue
        {
            Id = Guid.Parse("d49abd16-f86f-40ed-af35-9224c4f1346f"),
            Range = 0,
            Key = 0,
            Value = 0.1211,
            TariffConceptId = Guid.Parse("9b48ac69-233e-4238-83e7-24fd6ab333a0")
        };

        /// <summary>
        /// Value 13.88 for the Month concept 3bd141af.
        /// </summary>
        public static TariffRangeValue TariffRangeValue_53b0ba9a => new TariffRangeValue
        {
            Id = Guid.Parse("53b0ba9a-1197-4f14-a66c-bd79716be654"),
            Range = 0,
            Key = 0,
            Value = 13.88,
            TariffConceptId = Guid.Parse("3bd141af-7d84-488f-8ea4-0312dcfc7e58")
        };

        /// <summary>
        /// Value 6.1 for the Month concept af0274ea.
        /// </summary>
        public static TariffRangeValue TariffRangeValue_620baf27 => new TariffRangeValue
        {
            Id = Guid.Parse("620baf27-f5c7-4f80-818f-f43212f5fdd8"),
            Range = 0,
            Key = 0,
            Value = 6.1,
            TariffConceptId = Guid.Parse("af0274ea-5db9-4fae-898e-b220a0e96dfb")
        };

        /// <summary>
        /// All-zero value for the kW concept 768648ee.
        /// </summary>
        public static TariffRangeValue TariffRangeValue_cb8b665d => new TariffRangeValue
        {
            Id = Guid.Parse("cb8b665d-a2eb-47d4-b541-dd01bb448d96"),
            Range = 0,
            Key = 0,
            Value = 0,
            TariffConceptId = Guid.Parse("768648ee-8194-409a-bd36-74b9dee9564f")
        };

        /// <summary>
        /// Value 0.2128 for the kWh concept 28c972f0.
        /// </summary>
        public static TariffRangeValue TariffRangeValue_21beda03 => new TariffRangeValue
        {
            Id = Guid.Parse("21beda03-cc05-4f51-afa5-4984f0a224f8"),
            Range = 0,
            Key = 0,
            Value = 0.2128,
            TariffConceptId = Guid.Parse("28c972f0-49db-470b-886d-57bfb971f79b")
        };

        /// <summary>
        /// Value 0.1423 for the kWh concept afbfc807.
        /// </summary>
        public static TariffRangeValue TariffRangeValue_758251ce => new TariffRangeValue
        {
            Id = Guid.Parse("758251ce-b16a-4e1b-8c9f-3a739187c586"),
            Range = 0,
            Key = 0,
            Value = 0.1423,
            TariffConceptId = Guid.Parse("afbfc807-a757-4d18-8d95-ad5c837b893a")
        };

        /// <summary>
        /// Value 2.88 for the Month concept 706cbb48.
        /// </summary>
        public static TariffRangeValue TariffRangeValue_b23101f1 => new TariffRangeValue
        {
            Id = Guid.Parse("b23101f1-3c23-4391-9c01-dce01e6ec087"),
            Range = 0,
            Key = 0,
            Value = 2.88,
            TariffConceptId = Guid.Parse("706cbb48-f61a-4dde-97fe-0febed1d5976")
        };

        /// <summary>
        /// All-zero value for the kW concept 720484f9.
        /// </summary>
        public static TariffRangeValue TariffRangeValue_6c141601 => new TariffRangeValue
        {
            Id = Guid.Parse("6c141601-802c-4ab4-92ed-da88d768ad24"),
            Range = 0,
            Key = 0,
            Value = 0,
            TariffConceptId = Guid.Parse("720484f9-e401-4aae-b276-0ec36edd09b6")
        };

        /// <summary>
        /// All-zero value for concept 0809f4d5.
        /// </summary>
        public static TariffRangeValue TariffRangeValue_88fb7db7 => new TariffRangeValue
        {
            Id = Guid.Parse("88fb7db7-8f98-4a90-b49c-4c7ee1295e2f"),
            Range = 0,
            Key = 0,
            Value = 0,
            TariffConceptId = Guid.Parse("0809f4d5-7035-40da-86ab-80622e6230a6")
        };

        /// <summary>
        /// All-zero value for concept 3efbec8f.
        /// </summary>
        public static TariffRangeValue TariffRangeValue_36f8516e => new TariffRangeValue
        {
            Id = Guid.Parse("36f8516e-9cc8-45d3-90d4-05fcb4b8f917"),
            Range = 0,
            Key = 0,
            Value = 0,
            TariffConceptId = Guid.Parse("3efbec8f-e4fb-44bb-8d61-7b1bfb2a3ab1")
        };

        /// <summary>
        /// Second value of concept b2f2e7e6 even though its property is declared before ddf279e5.
        /// List order comes from the concept's initializer, not from the order of declarations.
        /// </summary>
        public static TariffRangeValue TariffRangeValue_ccf279e5 => new TariffRangeValue
        {
            Id = Guid.Parse("ccf279e5-c780-4ed3-81c6-071152973a7a"),
            Range = 0,
            Key = 0,
            Value = 0,
            TariffConceptId = Guid.Parse("b2f2e7e6-2882-4684-93f3-3d5d83ef9518")
        };

        /// <summary>
        /// The only range value with Range 1, and the only one with a Key of 1; Range, Key and
        /// Value are all 1.
        /// </summary>
        public static TariffRangeValue TariffRangeValue_ddf279e5 => new TariffRangeValue
        {
            Id = Guid.Parse("ddf279e5-c780-5ed3-81c6-171152973a7a"),
            Range = 1,
            Key = 1,
            Value = 1,
            TariffConceptId = Guid.Parse("b2f2e7e6-2882-4684-93f3-3d5d83ef9518")
        };

        /// <summary>
        /// Value 0.2231 for the kWh concept ac536547.
        /// </summary>
        public static TariffRangeValue TariffRangeValue_cfdb8373 => new TariffRangeValue
        {
            Id = Guid.Parse("cfdb8373-613f-49e4-a2d2-dad93d4a07b5"),
            Range = 0,
            Key = 0,
            Value = 0.2231,
            TariffConceptId = Guid.Parse("ac536547-fdba-4a51-9e88-81d01f6f6f20")
        };

        /// <summary>
        /// All-zero value for concept 838f5996, the only concept of Net Metering 3.
        /// </summary>
        public static TariffRangeValue TariffRangeValue_476356d9 => new TariffRangeValue
        {
            Id = Guid.Parse("476356d9-795d-44eb-98b0-f92f51136a69"),
            Range = 0,
            Key = 0,
            Value = 0,
            TariffConceptId = Guid.Parse("838f5996-1588-4eea-aede-89f239d572b4")
        };

    }
}
