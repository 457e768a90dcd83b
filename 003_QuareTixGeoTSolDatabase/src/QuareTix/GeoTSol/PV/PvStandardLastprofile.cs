/*
 * Loads consumption load profiles from a SQL Server Compact database file and keeps them in a
 * static list sorted by name. Each stored row holds a gzip-compressed block of doubles, which is
 * unpacked, reduced to one value per hour and scaled by 3600. Display names and descriptions come
 * from resource strings looked up through two dictionaries keyed by the fixed Guids below; rows
 * whose Guid is not in a dictionary keep their database name or get "-" as description.
 * LadeLastprofile must run before AlleLastprofile, because AlleLastprofile iterates the list that
 * LadeLastprofile fills. DeleteEntry writes to the same database but leaves the cached list
 * untouched.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace QuareTix.GeoTSol.PV
{
    public static class PvStandardLastprofile
    {
        /// <summary>
        /// Shared cache of loaded profiles. LadeLastprofile replaces it with a new list, fills it
        /// and stores a sorted copy. AlleLastprofile returns this same instance rather than a copy,
        /// so a caller that edits the list or its profiles changes what every later caller sees.
        /// </summary>
        private static List<Lastprofil> _alleLastprofile;

        /// <summary>
        /// Fixed identifiers compared against the ID column of the imported rows; they serve only
        /// as keys in the name and description dictionaries. Each value must be distinct, because a
        /// collection initializer with a duplicate key throws ArgumentException when the dictionary
        /// is built.
        /// </summary>
        static Guid LastProfile1pHaushalt = new Guid("891F7043-63D1-4BCE-AE56-01D0DFFFB43C");
        static Guid LastProfile2p1kHaushalt = new Guid("17230BB3-314C-449E-B28E-9D709AEE7CFA");
        static Guid LastProfile2p2kHaushalt = new Guid("81078CF2-4EB0-41D3-99B9-904D7AD813CE");
        static Guid LastProfile2pHaushalt = new Guid("0CEF95B1-D2BC-49E9-A99D-69A6613B3622");
        static Guid LastProfile5000kWhHaushalt = new Guid("bb3f4674-c1ac-4b8a-8646-ce5d84ae2b5e");
        static Guid LastProfileG0 = new Guid("09039E5E-E2D1-4A19-995F-AECABAB1E5AC");
        static Guid LastProfileG1 = new Guid("D0A98BF6-39E4-4E98-B757-5E9A89588E0E");
        static Guid LastProfileG2 = new Guid("A1BD7683-7712-4AC6-A8BD-1C0F99243DEF");
        static Guid LastProfileG3 = new Guid("5EBA21F7-9FCC-4AAD-8ADF-DA5CECFEDE41");
        static Guid LastProfileG4 = new Guid("49D2A3E3-510A-493A-8012-9969E681D65B");
        static Guid LastProfileG5 = new Guid("49469043-B0D2-4FE7-9D4B-A5E75A1DBF35");
        static Guid LastProfileG6 = new Guid("B70D6FC3-3088-4F59-9D5F-D9935E8AD3BD");
        static Guid LastProfileH0 = new Guid("9DDE1801-E642-4E9D-BAD0-70E3B307543B");
        static Guid LastProfileJahreszeitWieStandardLastprofil = new Guid("88f578ba-5abb-47bb-a5d6-f4e603e4df1e");
        static Guid LastProfileL0 = new Guid("29BF3815-E856-431F-B47A-F8E54F268428");
        static Guid LastProfileL1 = new Guid("C86F6BFD-1BA2-4E84-9159-6FDA9AABA506");
        static Guid LastProfileL2 = new Guid("09D90B3D-6896-4C1B-9FF2-9C96DF13AA24");
        static Guid LastProfileLpHoherNachtanteil = new Guid("8ba3cf30-ff34-486a-90fc-2d51e0d5a6e6");
        static Guid LastProfileLpHoherSommeranteil = new Guid("2ff9354f-6e32-45f6-8289-a8f44e019e03");
        static Guid LastProfileLpHoherVormittagsanteil = new Guid("df12c1c4-e6de-45e5-b6e1-2928d0a7bad4");
        static Guid LastProfileLpNiedrigerNachtanteil = new Guid("86d21455-28cf-4c26-bf92-5e8b93712960");
        static Guid LastProfileLpNiedrigerSommeranteil = new Guid("2de2270e-82c7-42d9-86be-f1fde036f6cc");
        static Guid LastProfileLpNiedrigerVormittagsanteil = new Guid("e74c3546-a0bf-4e67-affd-bf795a023e95");
        static Guid LastProfileMitKonstanterLast = new Guid("d9d48cdd-3332-419c-9854-584f7225fffb");
        static Guid LastProfileTageszeitWieStandardLastprofil = new Guid("90e621fe-c2e5-4160-a896-438c028f789a");
        /// <summary>
        /// This Guid is not a key in either lookup dictionary, so a profile with this ID keeps the
        /// name stored in the database and gets "-" as its description.
        /// </summary>
        static Guid LandgutGhana = new Guid("c6466f4d-a195-4cd7-aa6e-b370c900f2b1");
        static Guid VDI_Einfamilienhaus_Klimazone_1 = new Guid("8a28ea7c-e570-487a-ac15-09e2bf9fcc68");
        static Guid VDI_Einfamilienhaus_Klimazone_10 = new Guid("80abff41-b193-4e67-a7d3-c2bfa7904f0b");
        static Guid VDI_Einfamilienhaus_Klimazone_11 = new Guid("b5280010-c864-4776-af53-24b8e621153f");
        static Guid VDI_Einfamilienhaus_Klimazone_12 = new Guid("2af40939-6a25-4a59-91d0-ba34b0fb7ec6");
        static Guid VDI_Einfamilienhaus_Klimazone_13 = new Guid("2a621917-2fd2-4f16-80f6-eaa9cfbe8033");
        static Guid VDI_Einfamilienhaus_Klimazone_14 = new Guid("2384d40e-0015-4e45-9c0e-cf2107f4f3b7");
        static Guid VDI_Einfamilienhaus_Klimazone_15 = new Guid("25cdccd9-23cb-47dd-93fd-e343ffeafe21");
        static Guid VDI_Einfamilienhaus_Klimazone_2 = new Guid("aeca0bc9-19b1-42f1-9306-fd8a702ac4d5");
        static Guid VDI_Einfamilienhaus_Klimazone_3 = new Guid("c9f1e6aa-75d4-4d61-9237-3a05c035aec9");
        static Guid VDI_Einfamilienhaus_Klimazone_4 = new Guid("4edb8c5c-8584-41e2-b2b4-4b75489cb967");
        static Guid VDI_Einfamilienhaus_Klimazone_5 = new Guid("8d7f58de-664b-41ba-94bb-4056b9adb039");
        static Guid VDI_Einfamilienhaus_Klimazone_6 = new Guid("9e3c4b30-790c-4b45-804e-6238bc404d4b");
        static Guid VDI_Einfamilienhaus_Klimazone_7 = new Guid("032087c2-2b1e-4ac7-b037-1b0b0cb27351");
        static Guid VDI_Einfamilienhaus_Klimazone_8 = new Guid("09c57052-5f20-4cf0-9ad8-ea21512f3f9d");
        static Guid VDI_Einfamilienhaus_Klimazone_9 = new Guid("1519617d-c92f-40c7-91fd-c547143c6a9d");
        static Guid VDI_Mehrfamilienhaus_Klimazone_1 = new Guid("4b078290-bb99-4dc6-a45c-e992ee39fa92");
        static Guid VDI_Mehrfamilienhaus_Klimazone_10 = new Guid("58e36e1f-fd85-45ee-910b-229611e6e72d");
        static Guid VDI_Mehrfamilienhaus_Klimazone_11 = new Guid("ece909c1-a3dc-4447-bf21-b7a543935717");
        static Guid VDI_Mehrfamilienhaus_Klimazone_12 = new Guid("ecea05dd-2469-425f-b49a-47bbb9b7f903");
        static Guid VDI_Mehrfamilienhaus_Klimazone_13 = new Guid("3bbcf20f-d88f-46d6-bf48-23d4b7fc8f03");
        static Guid VDI_Mehrfamilienhaus_Klimazone_14 = new Guid("08240e80-1030-4ab3-b8d8-4766af07a8ec");
        static Guid VDI_Mehrfamilienhaus_Klimazone_15 = new Guid("f8b55e77-df8a-4103-a3b0-89e761b17e30");
        static Guid VDI_Mehrfamilienhaus_Klimazone_2 = new Guid("b5022fb8-4215-44dd-89f5-c72dd591c95d");
        static Guid VDI_Mehrfamilienhaus_Klimazone_3 = new Guid("be8bdaae-ef57-4e26-aa0a-c65d2fd48270");
        static Guid VDI_Mehrfamilienhaus_Klimazone_4 = new Guid("cc778507-415c-4f17-8943-e1e1e3b6e356");
        static Guid VDI_Mehrfamilienhaus_Klimazone_5 = new Guid("e09d26e1-752c-4649-87bd-4d2f4c8fcb34");
        static Guid VDI_Mehrfamilienhaus_Klimazone_6 = new Guid("0a1c10f9-c9a4-4f47-b201-a03f316a9ead");
        static Guid VDI_Mehrfamilienhaus_Klimazone_7 = new Guid("16220132-3a6e-4d4e-a00b-b8ebe506d0a2");
        static Guid VDI_Mehrfamilienhaus_Klimazone_8 = new Guid("931eee2e-e60c-494b-888c-4d8816decbb9");
        static Guid VDI_Mehrfamilienhaus_Klimazone_9 = new Guid("8aa01f6a-9cc1-4232-99c1-5b539815e764");
        static Guid VDI_Niedrigenergiehaus_Klimazone_1 = new Guid("a8efc68b-8136-49cf-8e6a-c02fcf96aa34");
        static Guid VDI_Niedrigenergiehaus_Klimazone_10 = new Guid("352042e8-63c9-49e6-8b83-9f973a8a3263");
        static Guid VDI_Niedrigenergiehaus_Klimazone_11 = new Guid("93af725a-c36c-45e9-a504-4afd003d09dd");
        static Guid VDI_Niedrigenergiehaus_Klimazone_12 = new Guid("a0ba62fd-3b6c-4e50-a760-120e4f0729aa");
        static Guid VDI_Niedrigenergiehaus_Klimazone_13 = new Guid("ea8cc863-d923-4e5f-aec1-4b4e12e250a5");
        static Guid VDI_Niedrigenergiehaus_Klimazone_14 = new Guid("f8b8ab11-8c39-4b0d-8800-687aa027fecb");
        static Guid VDI_Niedrigenergiehaus_Klimazone_15 = new Guid("5a8af92a-2bd5-427c-8140-5102bd2b9dda");
        static Guid VDI_Niedrigenergiehaus_Klimazone_2 = new Guid("fb884c71-83de-4c39-aa2f-e3ead343b310");
        static Guid VDI_Niedrigenergiehaus_Klimazone_3 = new Guid("bb8d56a0-1731-48ab-b317-bb1ae1a76311");
        static Guid VDI_Niedrigenergiehaus_Klimazone_4 = new Guid("e3a088fe-8783-43c6-b957-ffd836add8f0");
        static Guid VDI_Niedrigenergiehaus_Klimazone_5 = new Guid("777672a0-f9c1-405d-8700-ef90b9609442");
        static Guid VDI_Niedrigenergiehaus_Klimazone_6 = new Guid("e0da1e0b-671e-4201-bb70-4f8cf1307c6f");
        static Guid VDI_Niedrigenergiehaus_Klimazone_7 = new Guid("d1bdfa82-8f8f-4d89-b981-bb2702eac81d");
        static Guid VDI_Niedrigenergiehaus_Klimazone_8 = new Guid("3a225ee3-ff11-4736-a227-7755ebc0fea7");
        static Guid VDI_Niedrigenergiehaus_Klimazone_9 = new Guid("86e2c1ff-32ee-49b5-82e0-697329f1daa1");
        /// <summary>
        /// This Guid and the next one are not keys in either dictionary either; their names come
        /// from the database and their descriptions fall back to "-".
        /// </summary>
        static Guid Verwaltungsgebaeude1000Angestellte = new Guid("751147d8-e85f-44e7-8e5b-074b85d69daa");
        static Guid Verwaltungsgebaeude16000m2 = new Guid("e3d26fe7-23da-46ac-b693-69bbb7c2708b");

        /// <summary>
        /// Refreshes the name and description of every cached profile from the resource strings on
        /// each call, then returns the cached list itself. The list keeps the order set at load
        /// time; renaming here does not sort it again, so it can drift from alphabetical order if
        /// the names change.
        /// </summary>
        public static List<Lastprofil> AlleLastprofile()
        {
            foreach (var lp in _alleLastprofile)
            {
                // The profile's current name is passed as the fallback, so a profile whose Guid
                // has no entry in the table keeps whatever name it already has.
                lp.Name = GetTranslatedName(lp.Guid, lp.Name);
                lp.Description = GetTranslateDescriptionFromId(lp.Guid);
            };
            return _alleLastprofile;
        }

        /// <summary>
        /// Opens the database at path, reads every ImportedConsumption row through the entity
        /// context into a new list, and disposes the connection when the using block ends. The
        /// returned list is newly created here, so it is empty rather than null when the table has
        /// no rows.
        /// </summary>
        private static List<ImportedConsumption> LoadLastprofileFromDatabase(string path)
        {
                // The path is inserted as is into the Data Source part of the connection string,
                // so it must be a complete path to the database file.
                string dbConnection = "Data Source=" + path + ";Password=<db-password>;Persist Security Info=False";

            List<ImportedConsumption> values = new List<ImportedConsumption>();

            using (SqlCeConnection connection = new SqlCeConnection(dbConnection))
            {
                connection.Open();

                ConsumptionDbContext context = new ConsumptionDbContext(connection);
                // AddRange enumerates the set, which runs the query now. The rows have to be
                // materialized before the connection is closed below, because a deferred query
                // would need the open connection later.
                values.AddRange(context.ImportedConsumptions);

                connection.Close();
            }

            return values;
        }

        /// <summary>
        /// Removes the row whose ID matches id and saves the change at once. The static profile
        /// list is not updated, so a deleted profile stays in the list until LadeLastprofile runs
        /// again.
        /// </summary>
        public static void DeleteEntry(Guid id, string path)
        {
            string dbConnection = "Data Source=" + path + ";Password=<db-password>;Persist Security Info=False";

            using (SqlCeConnection connection = new SqlCeConnection(dbConnection))
            {
                connection.Open();

                ConsumptionDbContext context = new ConsumptionDbContext(connection);
                // FirstOrDefault takes at most one matching row, so only one row is removed even
                // if several rows shared the ID.
                var entry = (from ic in context.ImportedConsumptions
                             where ic.ID.Equals(id)
                             select ic).FirstOrDefault();

                // Marking the tracked entity as Deleted schedules the delete, and SaveChanges
                // sends it to the database; without SaveChanges nothing would be written.
                context.Entry(entry).State = System.Data.Entity.EntityState.Deleted;
                context.SaveChanges();

                connection.Close();
            }
        }

        /// <summary>
        /// Lädt die Standardlastprofile aus die angegebene Datenbank.
        /// </summary>
        /// <param name="path">Pfad zur Datenbank, die geladen werden soll</param>
        /// <returns>true -> Hat geklappt, false -> Schief gelaufen</returns>
        public static bool LadeLastprofile(string path)
        {
            // The cache is reset before loading. If the database read or the decompression throws
            // partway through, the exception reaches the caller and the cache holds only the
            // profiles added up to that point.
            _alleLastprofile = new List<Lastprofil>();
            List<ImportedConsumption> imConsumption = LoadLastprofileFromDatabase(path);

            if (imConsumption == null)
                return false;

            foreach (ImportedConsumption ic in imConsumption)
            {
                // The name is translated during loading, so the sort at the end of this method
                // orders profiles by their display names and not by the raw database names.
                Lastprofil prof = new Lastprofil()
                {
                    Name = GetTranslatedName(ic.ID, ic.Name),
                    Guid = ic.ID
                };

                // NoOfValues gives the sample count from the row's days and interval, and
                // UnzipByteArray returns exactly that many doubles. For example, 365 days at a
                // 15-minute interval gives 35040 values.
                double[] values = UnzipByteArray(ic.Values, NoOfValues(ic));

                // nsum is the number of samples that fall into one hour, found by integer division
                // by the 8760 hours of a 365-day year. For example, 35040 / 8760 = 4 for 15-minute
                // data. Hourly data gives 1, a 366-day hourly series gives 8784 / 8760 = 1, and
                // intervals longer than an hour give 0; all of these take the else branch.
                int nsum = values.Count() / 8760;
                if (nsum > 1)
                {
                    double[] tmp = new double[8760];
                    int cc = 0;
                    // The loop steps through the samples one hour at a time. The cc bound stops
                    // after 8760 outputs, so samples past 8760 * nsum are dropped. For example,
                    // 366 days at 15 minutes yields 35136 samples, but only the first 35040 are
                    // used.
                    for (int i = 0; i <= (values.Count() - nsum) && cc < tmp.Length; i += nsum)
                    {
                        double sum = 0;
                        for (int j = 0; j < nsum; j++)
                        {
                            sum += values[i + j];
                        }

                        // Dividing by 60 / interval (the samples per hour) turns the sum into the
                        // hour's mean before scaling by 3600, the same factor the hourly branch
                        // applies. The 60d keeps the division in floating point. For example, with
                        // interval 15 and samples 1, 2, 3 and 4, the sum is 10 and 10 * 3600 / 4 =
                        // 9000.
                        tmp[cc] = (sum * 3600) / (60d / ic.Intervall.Value);
                        cc++;
                    }
                    prof.Values = tmp;
                }
                else
                {
                    // For hourly or coarser data, each value is scaled by 3600 without averaging,
                    // and the array keeps its stored length, which can differ from 8760.
                    prof.Values = (from d in values
                           select d * 3600).ToArray();
                }

                _alleLastprofile.Add(prof);
            }

            // The profiles are sorted by their translated names using the default string comparer
            // and stored as a new list in the cache.
            _alleLastprofile = (from li in _alleLastprofile
                           orderby li.Name
                           select li).ToList();

            // The method reaches true whenever loading finishes without an exception; errors from
            // the database or the decompression propagate to the caller instead of turning into
            // false.
            return true;
        }

        /// <summary>
        /// Computes how many samples a row holds: days times 1440 minutes divided by the interval
        /// in minutes, or days times 24 for hourly data. The two branches agree for an interval of
        /// 60. For example, 365 days at 15 minutes gives 365 * 24 * 60 / 15 = 35040. Integer
        /// division truncates when the interval does not divide 1440 evenly. Reading .Value on an
        /// empty nullable throws InvalidOperationException.
        /// </summary>
        private static int NoOfValues(ImportedConsumption ipc)
        {
            if (ipc.Intervall.Value != 60)
            {
                return ipc.NumberOfDays.Value * 24 * 60 / ipc.Intervall.Value;
            }
            else
                return ipc.NumberOfDays.Value * 24;
        }

        /// <summary>
        /// Decompresses a gzip byte array and reads it as length doubles, eight bytes each. The
        /// read loop is needed because Read can return fewer bytes than requested. It stops when
        /// the buffer is full or the stream ends. Decompressed bytes beyond length * 8 are ignored,
        /// and if the stream is shorter, the remaining buffer bytes stay zero, so the trailing
        /// doubles are 0.
        /// </summary>
        private static double[] UnzipByteArray(byte[] values, int length)
        {
            using (var mem = new MemoryStream(values))
            {
                using (var zip = new System.IO.Compression.GZipStream(mem, System.IO.Compression.CompressionMode.Decompress))
                {

                    // Eight bytes per double; for example, 35040 samples need a 280320-byte
                    // buffer.
                    byte[] buffer = new byte[length * 8];
                    int offset = 0;
                    int read;
                    while (offset < buffer.Length && (read = zip.Read(buffer, offset, buffer.Length - offset)) > 0)
                        offset += read;

                    // convert back to double[]
                    double[] decompressed = new double[length];
                    // Buffer.BlockCopy copies the raw bytes into the double array without
                    // conversion, so the bytes are read in the machine's native double layout. The
                    // byte count equals the buffer length, so the whole buffer is copied.
                    Buffer.BlockCopy(buffer, 0, decompressed, 0, decompressed.Length * 8);

                    return decompressed;
                }
            }
        }

        /// <summary>
        /// Maps a profile Guid to its localized name and returns name when the Guid has no entry.
        /// The dictionary is built again on every call, so the resource strings are read at call
        /// time.
        /// </summary>
        private static string GetTranslatedName(Guid id, string name)
        {
            string ret = name;
            // Keys must be unique; a repeated Guid would make this initializer throw
            // ArgumentException on every call.
            Dictionary<Guid, string> identifier = new Dictionary<Guid, string>()
            {
                {LastProfileG0, Deklarationen.Properties.Resources.RS_GO},
                {LastProfileG1, Deklarationen.Properties.Resources.RS_G1},
                {LastProfileG2, Deklarationen.Properties.Resources.RS_G2},
                {LastProfileG3, Deklarationen.Properties.Resources.RS_G3},
                {LastProfileG4, Deklarationen.Properties.Resources.RS_G4},
                {LastProfileG5, Deklarationen.Properties.Resources.RS_G5},
                {LastProfileG6, Deklarationen.Properties.Resources.RS_G6},
                {LastProfileH0, Deklarationen.Properties.Resources.RS_H0},
                {LastProfileL0, Deklarationen.Properties.Resources.RS_L0},
                {LastProfileL1, Deklarationen.Properties.Resources.RS_L1},
                {LastProfileL2, Deklarationen.Properties.Resources.RS_L2},
                {LastProfile2pHaushalt, Deklarationen.Properties.Resources.RS_2Personenhaushalt},
                {LastProfile1pHaushalt, Deklarationen.Properties.Resources.RS_1Personenhaushalt},
                {LastProfile2p1kHaushalt, Deklarationen.Properties.Resources.RS_2PersonenMitEinemKind},
                {LastProfile2p2kHaushalt, Deklarationen.Properties.Resources.RS_2PersonenMit2Kindern},
                {LastProfile5000kWhHaushalt, Deklarationen.Properties.Resources.RS_Lastprofil5000Haushalt},
                {LastProfileMitKonstanterLast, Deklarationen.Properties.Resources.RS_LastprofilMitKonstanterLast},
                {LastProfileJahreszeitWieStandardLastprofil, Deklarationen.Properties.Resources.RS_Jahreszeitwie_Standardlastprofil},
                {LastProfileLpHoherNachtanteil, Deklarationen.Properties.Resources.RS_LP_hoherNachtanteil},
                {LastProfileLpHoherSommeranteil, Deklarationen.Properties.Resources.RS_LP_mitHohemSommeranteil},
                {LastProfileLpHoherVormittagsanteil, Deklarationen.Properties.Resources.RS_LP_mitHohemVormittagsanteil},
                {LastProfileLpNiedrigerNachtanteil, Deklarationen.Properties.Resources.RS_LP_mitNiedrigemNachtanteil},
                {LastProfileLpNiedrigerSommeranteil, Deklarationen.Properties.Resources.RS_LP_mitNiedrigemSommeranteil},
                {LastProfileLpNiedrigerVormittagsanteil, Deklarationen.Properties.Resources.RS_LP_mitNiedrigemVormittagsanteil},
                {LastProfileTageszeitWieStandardLastprofil, Deklarationen.Properties.Resources.RS_Tageszeitwie_Standardlastprofil},
                {VDI_Einfamilienhaus_Klimazone_1, Deklarationen.Properties.Resources.RS_VDI_Einfamilienhaus_Klimazone_1},
                {VDI_Einfamilienhaus_Klimazone_10, Deklarationen.Properties.Resources.RS_VDI_Einfamilienhaus_Klimazone_10},
                {VDI_Einfamilienhaus_Klimazone_11, Deklarationen.Properties.Resources.RS_VDI_Einfamilienhaus_Klimazone_11},
                {VDI_Einfamilienhaus_Klimazone_12, Deklarationen.Properties.Resources.RS_VDI_Einfamilienhaus_Klimazone_12},
                {VDI_Einfamilienhaus_Klimazone_13, Deklarationen.Properties.Resources.RS_VDI_Einfamilienhaus_Klimazone_13},
                {VDI_Einfamilienhaus_Klimazone_14, Deklarationen.Properties.Resources.RS_VDI_Einfamilienhaus_Klimazone_14},
                {VDI_Einfamilienhaus_Klimazone_15, Deklarationen.Properties.Resources.RS_VDI_Einfamilienhaus_Klimazone_15},
                {VDI_Einfamilienhaus_Klimazone_2, Deklarationen.Properties.Resources.RS_VDI_Einfamilienhaus_Klimazone_2},
                {VDI_Einfamilienhaus_Klimazone_3, Deklarationen.Properties.Resources.RS_VDI_Einfamilienhaus_Klimazone_3},
                {VDI_Einfamilienhaus_Klimazone_4, Deklarationen.Properties.Resources.RS_VDI_Einfamilienhaus_Klimazone_4},
                {VDI_Einfamilienhaus_Klimazone_5, Deklarationen.Properties.Resources.RS_VDI_Einfamilienhaus_Klimazone_5},
                {VDI_Einfamilienhaus_Klimazone_6, Deklarationen.Properties.Resources.RS_VDI_Einfamilienhaus_Klimazone_6},
                {VDI_Einfamilienhaus_Klimazone_7, Deklarationen.Properties.Resources.RS_VDI_Einfamilienhaus_Klimazone_7},
                {VDI_Einfamilienhaus_Klimazone_8, Deklarationen.Properties.Resources.RS_VDI_Einfamilienhaus_Klimazone_8},
                {VDI_Einfamilienhaus_Klimazone_9, Deklarationen.Properties.Resources.RS_VDI_Einfamilienhaus_Klimazone_9},
                {VDI_Mehrfamilienhaus_Klimazone_1, Deklarationen.Properties.Resources.RS_VDI_Mehrfamilienhaus_Klimazone_1},
                {VDI_Mehrfamilienhaus_Klimazone_10, Deklarationen.Properties.Resources.RS_VDI_Mehrfamilienhaus_Klimazone_10},
                {VDI_Mehrfamilienhaus_Klimazone_11, Deklarationen.Properties.Resources.RS_VDI_Mehrfamilienhaus_Klimazone_11},
                {VDI_Mehrfamilienhaus_Klimazone_12, Deklarationen.Properties.Resources.RS_VDI_Mehrfamilienhaus_Klimazone_12},
                {VDI_Mehrfamilienhaus_Klimazone_13, Deklarationen.Properties.Resources.RS_VDI_Mehrfamilienhaus_Klimazone_13},
                {VDI_Mehrfamilienhaus_Klimazone_14, Deklarationen.Properties.Resources.RS_VDI_Mehrfamilienhaus_Klimazone_14},
                {VDI_Mehrfamilienhaus_Klimazone_15, Deklarationen.Properties.Resources.RS_VDI_Mehrfamilienhaus_Klimazone_15},
                {VDI_Mehrfamilienhaus_Klimazone_2, Deklarationen.Properties.Resources.RS_VDI_Mehrfamilienhaus_Klimazone_2},
                {VDI_Mehrfamilienhaus_Klimazone_3, Deklarationen.Properties.Resources.RS_VDI_Mehrfamilienhaus_Klimazone_3},
                {VDI_Mehrfamilienhaus_Klimazone_4, Deklarationen.Properties.Resources.RS_VDI_Mehrfamilienhaus_Klimazone_4},
                {VDI_Mehrfamilienhaus_Klimazone_5, Deklarationen.Properties.Resources.RS_VDI_Mehrfamilienhaus_Klimazone_5},
                {VDI_Mehrfamilienhaus_Klimazone_6, Deklarationen.Properties.Resources.RS_VDI_Mehrfamilienhaus_Klimazone_6},
                {VDI_Mehrfamilienhaus_Klimazone_7, Deklarationen.Properties.Resources.RS_VDI_Mehrfamilienhaus_Klimazone_7},
                {VDI_Mehrfamilienhaus_Klimazone_8, Deklarationen.Properties.Resources.RS_VDI_Mehrfamilienhaus_Klimazone_8},
                {VDI_Mehrfamilienhaus_Klimazone_9, Deklarationen.Properties.Resources.RS_VDI_Mehrfamilienhaus_Klimazone_9},
                {VDI_Niedrigenergiehaus_Klimazone_1, Deklarationen.Properties.Resources.RS_VDI_Niedrigenergiehaus_Klimazone_1},
                {VDI_Niedrigenergiehaus_Klimazone_10, Deklarationen.Properties.Resources.RS_VDI_Niedrigenergiehaus_Klimazone_10},
                {VDI_Niedrigenergiehaus_Klimazone_11, Deklarationen.Properties.Resources.RS_VDI_Niedrigenergiehaus_Klimazone_11},
                {VDI_Niedrigenergiehaus_Klimazone_12, Deklarationen.Properties.Resources.RS_VDI_Niedrigenergiehaus_Klimazone_12},
                {VDI_Niedrigenergiehaus_Klimazone_13, Deklarationen.Properties.Resources.RS_VDI_Niedrigenergiehaus_Klimazone_13},
                {VDI_Niedrigenergiehaus_Klimazone_14, Deklarationen.Properties.Resources.RS_VDI_Niedrigenergiehaus_Klimazone_14},
                {VDI_Niedrigenergiehaus_Klimazone_15, Deklarationen.Properties.Resources.RS_VDI_Niedrigenergiehaus_Klimazone_15},
                {VDI_Niedrigenergiehaus_Klimazone_2, Deklarationen.Properties.Resources.RS_VDI_Niedrigenergiehaus_Klimazone_2},
                {VDI_Niedrigenergiehaus_Klimazone_3, Deklarationen.Properties.Resources.RS_VDI_Niedrigenergiehaus_Klimazone_3},
                {VDI_Niedrigenergiehaus_Klimazone_4, Deklarationen.Properties.Resources.RS_VDI_Niedrigenergiehaus_Klimazone_4},
                {VDI_Niedrigenergiehaus_Klimazone_5, Deklarationen.Properties.Resources.RS_VDI_Niedrigenergiehaus_Klimazone_5},
                {VDI_Niedrigenergiehaus_Klimazone_6, Deklarationen.Properties.Resources.RS_VDI_Niedrigenergiehaus_Klimazone_6},
                {VDI_Niedrigenergiehaus_Klimazone_7, Deklarationen.Properties.Resources.RS_VDI_Niedrigenergiehaus_Klimazone_7},
                {VDI_Niedrigenergiehaus_Klimazone_8, Deklarationen.Properties.Resources.RS_VDI_Niedrigenergiehaus_Klimazone_8},
                {VDI_Niedrigenergiehaus_Klimazone_9, Deklarationen.Properties.Resources.RS_VDI_Niedrigenergiehaus_Klimazone_9}
            };

            // On a miss, TryGetValue sets ret to null, so the else branch restores the fallback
            // name; without it, unmapped profiles would get a null name.
            if (identifier.TryGetValue(id, out ret))
            { }
            else ret = name;

            return ret;
        }

        /// <summary>
        /// Maps a profile Guid to a localized description and returns "-" when the Guid is not
        /// listed. The table is rebuilt on every call. Several Guids share a resource string; for
        /// example, the Einfamilienhaus and Niedrigenergiehaus profiles of the same zone get the
        /// same text.
        /// </summary>
        public static string GetTranslateDescriptionFromId(Guid id)
        {
            // Some entries format a number into the RS_QuelleHTW resource text with string.Format,
            // so that resource must contain a {0} placeholder for the number to appear in the
            // output.
            Dictionary<Guid, string> descriptions = new Dictionary<Guid, string>()
            {
                {LastProfileG0, Deklarationen.Properties.Resources.RS_Profile_G1_G6},
                {LastProfileG1, Deklarationen.Properties.Resources.RS_Verwaltungseinrichtungen},
                {LastProfileG2, Deklarationen.Properties.Resources.RS_Abendgaststätten},
                {LastProfileG3, Deklarationen.Properties.Resources.RS_Klaeranlagen},
                {LastProfileG4, Deklarationen.Properties.Resources.RS_Laden_Friseur},
                {LastProfileG5, Deklarationen.Properties.Resources.RS_mit_Backstube},
                {LastProfileG6, Deklarationen.Properties.Resources.RS_zB_Kinos},
                {LastProfileL0, Deklarationen.Properties.Resources.RS_L1_und_L2},
                {LastProfileL1, Deklarationen.Properties.Resources.RS_Nebenerwerbsviehzucht},
                {LastProfileL2, Deklarationen.Properties.Resources.RS_Landwirtschaftsbetriebe},
                {LastProfile5000kWhHaushalt, Deklarationen.Properties.Resources.RS_Lastprofil5000Haushalt},
                {LastProfileMitKonstanterLast, Deklarationen.Properties.Resources.RS_LastprofilMitKonstanterLastHinweis},
                {LastProfileJahreszeitWieStandardLastprofil, string.Format(Deklarationen.Properties.Resources.RS_QuelleHTW, 31)},
                {LastProfileLpHoherNachtanteil, string.Format(Deklarationen.Properties.Resources.RS_QuelleHTW, 67)},
                {LastProfileLpHoherSommeranteil, string.Format(Deklarationen.Properties.Resources.RS_QuelleHTW, 26)},
                {LastProfileLpHoherVormittagsanteil, string.Format(Deklarationen.Properties.Resources.RS_QuelleHTW, 68)},
                {LastProfileLpNiedrigerNachtanteil, string.Format(Deklarationen.Properties.Resources.RS_QuelleHTW, 61)},
                {LastProfileLpNiedrigerSommeranteil, string.Format(Deklarationen.Properties.Resources.RS_QuelleHTW, 12)},
                {LastProfileLpNiedrigerVormittagsanteil, string.Format(Deklarationen.Properties.Resources.RS_QuelleHTW, 48)},
                {LastProfileTageszeitWieStandardLastprofil, string.Format(Deklarationen.Properties.Resources.RS_QuelleHTW, 17)},
                {VDI_Einfamilienhaus_Klimazone_1, Deklarationen.Properties.Resources.RS_4_Personen_Klimazone1},
                {VDI_Einfamilienhaus_Klimazone_10, Deklarationen.Properties.Resources.RS_4_Personen_Klimazone10},
                {VDI_Einfamilienhaus_Klimazone_11, Deklarationen.Properties.Resources.RS_4_Personen_Klimazone11},
                {VDI_Einfamilienhaus_Klimazone_12, Deklarationen.Properties.Resources.RS_4_Personen_Klimazone12},
                {VDI_Einfamilienhaus_Klimazone_13, Deklarationen.Properties.Resources.RS_4_Personen_Klimazone13},
                {VDI_Einfamilienhaus_Klimazone_14, Deklarationen.Properties.Resources.RS_4_Personen_Klimazone14},
                {VDI_Einfamilienhaus_Klimazone_15, Deklarationen.Properties.Resources.RS_4_Personen_Klimazone15},
                {VDI_Einfamilienhaus_Klimazone_2, Deklarationen.Properties.Resources.RS_4_Personen_Klimazone2},
                {VDI_Einfamilienhaus_Klimazone_3, Deklarationen.Properties.Resources.RS_4_Personen_Klimazone3},
                {VDI_Einfamilienhaus_Klimazone_4, Deklarationen.Properties.Resources.RS_4_Personen_Klimazone4},
                {VDI_Einfamilienhaus_Klimazone_5, Deklarationen.Properties.Resources.RS_4_Personen_Klimazone5},
                {VDI_Einfamilienhaus_Klimazone_6, Deklarationen.Properties.Resources.RS_4_Personen_Klimazone6},
                {VDI_Einfamilienhaus_Klimazone_7, Deklarationen.Properties.Resources.RS_4_Personen_Klimazone7},
                {VDI_Einfamilienhaus_Klimazone_8, Deklarationen.Properties.Resources.RS_4_Personen_Klimazone8},
                {VDI_Einfamilienhaus_Klimazone_9, Deklarationen.Properties.Resources.RS_4_Personen_Klimazone9},
                {VDI_Mehrfamilienhaus_Klimazone_1, Deklarationen.Properties.Resources.RS_10_Wohneinheiten_Klimazone1},
                {VDI_Mehrfamilienhaus_Klimazone_10, Deklarationen.Properties.Resources.RS_10_Wohneinheiten_Klimazone10},
                {VDI_Mehrfamilienhaus_Klimazone_11, Deklarationen.Properties.Resources.RS_10_Wohneinheiten_Klimazone11},
                {VDI_Mehrfamilienhaus_Klimazone_12, Deklarationen.Properties.Resources.RS_10_Wohneinheiten_Klimazone12},
                {VDI_Mehrfamilienhaus_Klimazone_13, Deklarationen.Properties.Resources.RS_10_Wohneinheiten_Klimazone13},
                {VDI_Mehrfamilienhaus_Klimazone_14, Deklarationen.Properties.Resources.RS_10_Wohneinheiten_Klimazone14},
                {VDI_Mehrfamilienhaus_Klimazone_15, Deklarationen.Properties.Resources.RS_10_Wohneinheiten_Klimazone15},
                {VDI_Mehrfamilienhaus_Klimazone_2, Deklarationen.Properties.Resources.RS_10_Wohneinheiten_Klimazone2},
                {VDI_Mehrfamilienhaus_Klimazone_3, Deklarationen.Properties.Resources.RS_10_Wohneinheiten_Klimazone3},
                {VDI_Mehrfamilienhaus_Klimazone_4, Deklarationen.Properties.Resources.RS_10_Wohneinheiten_Klimazone4},
                {VDI_Mehrfamilienhaus_Klimazone_5, Deklarationen.Properties.Resources.RS_10_Wohneinheiten_Klimazone5},
                {VDI_Mehrfamilienhaus_Klimazone_6, Deklarationen.Properties.Resources.RS_10_Wohneinheiten_Klimazone6},
                {VDI_Mehrfamilienhaus_Klimazone_7, Deklarationen.Properties.Resources.RS_10_Wohneinheiten_Klimazone7},
                {VDI_Mehrfamilienhaus_Klimazone_8, Deklarationen.Properties.Resources.RS_10_Wohneinheiten_Klimazone8},
                {VDI_Mehrfamilienhaus_Klimazone_9, Deklarationen.Properties.Resources.RS_10_Wohneinheiten_Klimazone9},
                {VDI_Niedrigenergiehaus_Klimazone_1, Deklarationen.Properties.Resources.RS_4_Personen_Klimazone1},
                {VDI_Niedrigenergiehaus_Klimazone_10, Deklarationen.Properties.Resources.RS_4_Personen_Klimazone10},
                {VDI_Niedrigenergiehaus_Klimazone_11, Deklarationen.Properties.Resources.RS_4_Personen_Klimazone11},
                {VDI_Niedrigenergiehaus_Klimazone_12, Deklarationen.Properties.Resources.RS_4_Personen_Klimazone12},
                {VDI_Niedrigenergiehaus_Klimazone_13, Deklarationen.Properties.Resources.RS_4_Personen_Klimazone13},
                {VDI_Niedrigenergiehaus_Klimazone_14, Deklarationen.Properties.Resources.RS_4_Personen_Klimazone14},
                {VDI_Niedrigenergiehaus_Klimazone_15, Deklarationen.Properties.Resources.RS_4_Personen_Klimazone15},
                {VDI_Niedrigenergiehaus_Klimazone_2, Deklarationen.Properties.Resources.RS_4_Personen_Klimazone2},
                {VDI_Niedrigenergiehaus_Klimazone_3, Deklarationen.Properties.Resources.RS_4_Personen_Klimazone3},
                {VDI_Niedrigenergiehaus_Klimazone_4, Deklarationen.Properties.Resources.RS_4_Personen_Klimazone4},
                {VDI_Niedrigenergiehaus_Klimazone_5, Deklarationen.Properties.Resources.RS_4_Personen_Klimazone5},
                {VDI_Niedrigenergiehaus_Klimazone_6, Deklarationen.Properties.Resources.RS_4_Personen_Klimazone6},
                {VDI_Niedrigenergiehaus_Klimazone_7, Deklarationen.Properties.Resources.RS_4_Personen_Klimazone7},
                {VDI_Niedrigenergiehaus_Klimazone_8, Deklarationen.Properties.Resources.RS_4_Personen_Klimazone8},
                {VDI_Niedrigenergiehaus_Klimazone_9, Deklarationen.Properties.Resources.RS_4_Personen_Klimazone9}
             };

            // The empty initial value is always overwritten: TryGetValue stores the found text, or
            // null on a miss, which the next line replaces with "-".
            string ret = "";

            if (!descriptions.TryGetValue(id, out ret))
                ret = "-";

            return ret;
        }
    }
}
