/*
 * Holds one shared Firebird connection and runs the program's product, manufacturer and soil-type
 * queries through it as static methods. Setup runs PrepareConnect (or Connect with a full
 * connection string), then optionally sets DataSource and Database, then calls Connect. Disconnect
 * removes both the connection and the stored settings. Each query method takes a fresh command
 * from FbGetCommand, bound to the shared connection, fills a DataTable through an FbDataAdapter
 * and maps the rows to model objects. Product types such as FbKessel or FbSpeicher receive
 * FbGetCommand as a factory so they can run their own SQL. GetDatabaseVersion and
 * GetDateOfNewestProduct(string) briefly point the shared connection at another file and then
 * restore the previous one.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using QuareTix.GeoTSol.Deklarationen.Properties;

namespace QuareTix.GeoTSol.Database
{
    /// <summary>
    /// Static, so every caller shares the same connection and builder; connecting in one place
    /// changes where all later queries in the program go.
    /// </summary>
    public static class FbDataModule
    {
        /// <summary>
        /// The one open connection. It is null until Connect and again after Disconnect, and
        /// Connect refuses to run while it is set.
        /// </summary>
        private static FbConnection _connection;
        /// <summary>
        /// Settings from PrepareConnect or Connect(string). Connect reads them once through
        /// ToString, so later edits affect only the next Connect. Null after Disconnect.
        /// </summary>
        private static FbConnectionStringBuilder _connectionstringBuilder;

        /// <summary>
        /// The installed database, relative to the program folder.
        /// </summary>
        public static string TsolDatabasePath => System.IO.Path.Combine("Database", "tsol.fdb");


        /// <summary>
        /// Removes every row of WATERCYCLE in one statement; ExecuteNonQuery is used because
        /// nothing is read back.
        /// </summary>
        public static void DeleteAllContent()
        {
            using (var cmd = FbGetCommand())
            {
                cmd.CommandText = "DELETE FROM WATERCYCLE";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns a light product list for rows changed after sinceDate. Only Name, Hersteller
        /// (the manufacturer's name, not its id) and ProductClass are set. Rows come sorted by
        /// GERAETETYP, then NAME, and that order is kept.
        /// </summary>
        public static IEnumerable<FbProduct> GetProductsSince(DateTime sinceDate)
        {
            List<FbProduct> products = new List<FbProduct>();
            using (var cmd = FbGetCommand())
            {
                using (var dt = new DataTable())
                {
                    using (var da = new FbDataAdapter(cmd))
                    {
                        // sinceDate enters the SQL as a literal formatted by
                        // FbHelper.DateTimeToSql. The comparison is strict, so a product updated
                        // exactly at sinceDate is not returned. Rows with an empty HERSTELLER are
                        // excluded here.
                        cmd.CommandText = "SELECT * FROM PRODUKT WHERE HERSTELLER <> '' " + 
                            $"AND UPDATED_AT > '{FbHelper.DateTimeToSql(sinceDate)}' ORDER BY GERAETETYP, NAME;";
                        da.Fill(dt);
                        foreach (DataRow row in dt.Rows)
                        {
                            // System templates and rows with INUSE = 1 are dropped in code, not in
                            // SQL. The casts need GERAETECLASS to arrive as int and INUSE as
                            // short, or they throw InvalidCastException.
                            if ((int)row["GERAETECLASS"] == (int)FbProductClass.SystemTemplates || (short)row["INUSE"] == 1)
                                continue;
                            var product = new FbProduct();
                            // Adds one extra query per remaining row. HERSTELLER must hold the
                            // Guid text of an existing manufacturer: GetCompany reads Rows[0], and
                            // new Guid rejects malformed text.
                            var manufacturer = GetCompany(new Guid((string)row["HERSTELLER"]));
                            product.Name = (string)row["NAME"];
                            product.Hersteller = manufacturer.Name;
                            product.ProductClass = (FbProductClass)(int)row["GERAETECLASS"];
                            products.Add(product);
                        }
                    }
                }
            }

            return products;
        }

        /// <summary>
        /// Appends user-defined manufacturers (BENUTZER = 1) to the caller's list in name order,
        /// keeping existing entries in front. Every company added here therefore has UserDefined
        /// true.
        /// </summary>
        public static void AddUserDefinedCompanies(IList<FbCompany> companies)
        {
            using (var cmd = FbGetCommand())
            {
                using (var dt = new DataTable())
                {
                    using (var da = new FbDataAdapter(cmd))
                    {
                        cmd.CommandText = $"SELECT * FROM HERSTELLER WHERE BENUTZER = 1 ORDER BY NAME";
                        da.Fill(dt);
                        foreach (DataRow row in dt.Rows)
                        {
                            var id = new Guid((string)row["ID"]);
                            // Skips ids already in the list, including ones added earlier in this
                            // loop, so a company never appears twice. With n entries in the list,
                            // each check costs up to n comparisons.
                            if (companies.Any(c => c.ID.Equals(id)))
                                continue;
                            FbCompany company = new FbCompany { ID = id, Name = (string)row["NAME"], Webseite = FbHelper.SqlToString(row["WEBSEITE"]), UserDefined = (short)row["BENUTZER"] == 1, Description = FbHelper.SqlToString(row["BEMERKUNG"]), UpdatedAt = (DateTime)row["GEAENDERT"], UpdatedBy = FbHelper.SqlToString(row["GEAENDERTVON"]), CreatedAt = (DateTime)row["ERSTELLT"], CreatedBy = FbHelper.SqlToString(row["ERSTELLTVON"]) };
                            companies.Add(company);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gibt an, ob ein Gerät mit der id in der Datenbank vorhanden ist
        /// </summary>
        private static bool GerätIdVorhanden(Guid id)
        {
            using (var cmd = FbGetCommand())
            {
                using (var dt = new DataTable())
                {
                    using (var da = new FbDataAdapter(cmd))
                    {
                        // Fetches full rows only to count them; any row with this id makes the
                        // result true.
                        cmd.CommandText = $"SELECT * FROM PRODUKT WHERE ID = '{id}';";
                        da.Fill(dt);
                        return dt.Rows.Count > 0;
                    }
                }
            }
        }

        /// <summary>
        /// Same row-count test as GerätIdVorhanden, but on HERSTELLER instead of PRODUKT; true when
        /// at least one row has this id.
        /// </summary>
        public static bool CompanyIdExists(Guid id)
        {
            using (var cmd = FbGetCommand())
            {
                using (var dt = new DataTable())
                {
                    using (var da = new FbDataAdapter(cmd))
                    {
                        cmd.CommandText = $"SELECT * FROM HERSTELLER WHERE ID = '{id}';";
                        da.Fill(dt);
                        return dt.Rows.Count > 0;
                    }
                }
            }
        }

        /// <summary>
        /// The name is trimmed before the exact comparison, so " Solar " and "Solar" give the same
        /// answer. A null name throws at Trim before any query runs.
        /// </summary>
        public static bool CompanyExists(string name)
        {
            using (var cmd = FbGetCommand())
            {
                using (var dt = new DataTable())
                {
                    using (var da = new FbDataAdapter(cmd))
                    {
                        cmd.CommandText = "SELECT * FROM HERSTELLER WHERE NAME = @name;";
                        cmd.Parameters.AddWithValue("@name", name.Trim());
                        da.Fill(dt);
                        return dt.Rows.Count > 0;
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing when no connection is open. Otherwise it closes and disposes the connection
        /// and also drops the builder, so the next Connect() needs PrepareConnect or
        /// Connect(string) first.
        /// </summary>
        public static void Disconnect()
        {
            if (_connection == null)
                return;
            _connection.Close();
            _connection.Dispose();
            _connection = null;
            _connectionstringBuilder = null;
        }

        /// <summary>
        /// Passes straight through to the builder, so it throws NullReferenceException before
        /// PrepareConnect or after Disconnect. Setting it does not change an already open
        /// connection.
        /// </summary>
        public static string DataSource
        {
            get { return _connectionstringBuilder.DataSource; }
            set { _connectionstringBuilder.DataSource = value; }
        }

        /// <summary>
        /// Like DataSource, this is set between PrepareConnect and Connect. It holds the database
        /// the next Connect opens and throws when the builder is null.
        /// </summary>
        public static string Database
        {
            get { return _connectionstringBuilder.Database; }
            set { _connectionstringBuilder.Database = value; }
        }

        /// <summary>
        /// Only replaces the builder: nothing is opened and no Database is set, so callers set
        /// Database (and DataSource for a server) before Connect. An already open connection is
        /// left untouched.
        /// </summary>
        public static void PrepareConnect(bool embedded)
        {
            // Embedded mode runs the engine in-process with pooling off. Server mode connects on
            // port 3050 with a pool of 0 to 50 connections and 8192-byte packets. Both modes use
            // UTF8.
            if (embedded)
                _connectionstringBuilder = new FbConnectionStringBuilder
                {
                    UserID = "sysdba",
                    Password = "masterkey",
                    Charset = "UTF8",
                    ServerType = FbServerType.Embedded,
                    Pooling = false
                };
            else
                _connectionstringBuilder = new FbConnectionStringBuilder
                {
                    UserID = "sysdba",
                    Password = "masterkey",
                    Charset = "UTF8",
                    ServerType = FbServerType.Default,
                    Pooling = true,
                    Port = 3050,
                    MinPoolSize = 0,
                    MaxPoolSize = 50,
                    PacketSize = 8192
                };
        }

        /// <summary>
        /// The string is parsed into a new builder before Connect() checks for an open connection.
        /// A call made while connected therefore throws but has already replaced the stored
        /// settings.
        /// </summary>
        public static void Connect(string connectionString)
        {
            _connectionstringBuilder = new FbConnectionStringBuilder(connectionString);
            Connect();
        }

        /// <summary>
        /// Requires a prepared builder. It throws InvalidOperationException with the key
        /// "CS_VorhandeneVerbindung" when a connection is already open, so callers must Disconnect
        /// first.
        /// </summary>
        public static void Connect()
        {
            if (_connection != null)
                throw new InvalidOperationException("CS_VorhandeneVerbindung");
            // The builder becomes a string here, so the opened connection keeps these settings
            // even if the builder changes later.
            _connection = new FbConnection(_connectionstringBuilder.ToString());
            _connection.Open();
        }

        /// <summary>
        /// Loads the source product with its class-specific reader, renames it, saves it through
        /// the product's own Update and returns the saved object. System templates, and any class
        /// not listed, throw ArgumentOutOfRangeException.
        /// </summary>
        public static FbProduct CopyProduct(Guid sourceID, bool userDefined)
        {
            // Throws if sourceID has no PRODUKT row, because GetGeraeteClass reads Rows[0].
            var productClass = GetGeraeteClass(sourceID);

            FbProduct product;
            switch (productClass)
            {
                case FbProductClass.Kessel:
                    product = FbKessel.Select(sourceID, FbGetCommand);
                    break;
                case FbProductClass.Flachkollektor:
                    product = FbKollektor.Select(sourceID, productClass, FbGetCommand);
                    break;
                case FbProductClass.Roehrenkollektor:
                    product = FbKollektor.Select(sourceID, productClass, FbGetCommand);
                    break;
                case FbProductClass.Absorbermatte:
                    product = FbKollektor.Select(sourceID, productClass, FbGetCommand);
                    break;
                case FbProductClass.SoleWasserWaermepumpe:
                    product = FbWaermepumpe.Select(sourceID, productClass, FbGetCommand);
                    break;
                case FbProductClass.WasserWasserWaermepumpe:
                    product = FbWaermepumpe.Select(sourceID, productClass, FbGetCommand);
                    break;
                case FbProductClass.LuftWasserWaermepumpe:
                    product = FbWaermepumpe.Select(sourceID, productClass, FbGetCommand);
                    break;
                case FbProductClass.HeizungspufferspeicherOhneWT:
                case FbProductClass.HeizungspufferspeicherMitWT:
                case FbProductClass.TrinkwasserspeicherOhneWT:
                case FbProductClass.TrinkwasserspeicherMonovalent:
                case FbProductClass.TrinkwasserspeicherBivalent:
                case FbProductClass.Kombispeicher:
                    product = FbSpeicher.Select(sourceID, FbGetCommand);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // Init runs on the loaded product before the rename and the Update call.
            product.Init();

            // The name gains a space, the RS_ProduktKopie resource text and a closing parenthesis.
            // A product named "X" becomes "X " + RS_ProduktKopie + ")".
            product.Name += " " + Resources.RS_ProduktKopie + ")";
            product.UserDefined = userDefined;

            // Passing FbGetCommand lets Update create its commands on the shared connection.
            product.Update(FbGetCommand);
            return product;
        }

        public static void DeleteProduct(Guid id)
        {
            using (var cmd = FbGetCommand())
            {
                // Removes the product; its class data, test points and tank parts go with it.
                cmd.CommandText = $"DELETE FROM PRODUKT WHERE ID = '{id}'";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Maps the single BODENARTEN row with this id; the int id goes into the SQL unquoted. An
        /// unknown id leaves the table empty, and Rows[0] then throws IndexOutOfRangeException.
        /// </summary>
        public static FbBodenart GetBodenart(int id)
        {
            var result = new FbBodenart();
            using (var cmd = FbGetCommand())
            {
                using (var dt = new DataTable())
                {
                    using (var da = new FbDataAdapter(cmd))
                    {
                        cmd.CommandText = $"SELECT * FROM BODENARTEN WHERE ID = {id};";
                        da.Fill(dt);
                        // The casts expect ID as int and the four physical values as double; any
                        // other column type throws InvalidCastException.
                        result.ID = (int)dt.Rows[0]["ID"];
                        result.Name = (string)dt.Rows[0]["NAME"];
                        result.Dichte = (double)dt.Rows[0]["DICHTE"];
                        result.Waermekapazitaet = (double)dt.Rows[0]["SPEZ_WAERMEKAPAZITAET"];
                        result.Leitfaehigkeit = (double)dt.Rows[0]["WAERMELEITFAEHIGKEIT"];
                        result.Wasseranteil = (double)dt.Rows[0]["WASSERANTEIL"];
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns every soil type in the order the server delivers, because the query has no ORDER
        /// BY. An empty table gives an empty list.
        /// </summary>
        public static List<FbBodenart> GetBodenarten()
        {
            using (var cmd = FbGetCommand())
            {
                using (var dt = new DataTable())
                {
                    using (var da = new FbDataAdapter(cmd))
                    {
                        cmd.CommandText = $"SELECT * FROM BODENARTEN;";
                        da.Fill(dt);
                        // ToList runs the mapping while the DataTable is still alive, before the
                        // using blocks dispose it.
                        return dt.Rows.Cast<DataRow>().Select((row) => new FbBodenart
                        {
                            ID = (int)row["ID"],
                            Name = (string)row["NAME"],
                            Dichte = (double)row["DICHTE"],
                            Waermekapazitaet = (double)row["SPEZ_WAERMEKAPAZITAET"],
                            Leitfaehigkeit = (double)row["WAERMELEITFAEHIGKEIT"],
                            Wasseranteil = (double)row["WASSERANTEIL"]
                        }).ToList();
                    }
                }
            }
        }

        /// <summary>
        /// Full, unsorted manufacturer list with every field filled. Nullable text columns go
        /// through FbHelper.SqlToString, while NAME and the two dates are cast directly.
        /// </summary>
        public static List<FbCompany> GetCompanies()
        {
            using (var cmd = FbGetCommand())
            {
                using (var dt = new DataTable())
                {
                    using (var da = new FbDataAdapter(cmd))
                    {
                        cmd.CommandText = "SELECT * FROM HERSTELLER;";
                        da.Fill(dt);
                        return dt.Rows.Cast<DataRow>().Select((row) => new FbCompany
                        {
                            ID = new Guid((string)row["ID"]),
                            Name = (string)row["NAME"],
                            Webseite = FbHelper.SqlToString(row["WEBSEITE"]),
                            UserDefined = (short)row["BENUTZER"] == 1,
                            Description = FbHelper.SqlToString(row["BEMERKUNG"]),
                            UpdatedAt = (DateTime)row["GEAENDERT"],
                            UpdatedBy = FbHelper.SqlToString(row["GEAENDERTVON"]),
                            CreatedAt = (DateTime)row["ERSTELLT"],
                            CreatedBy = FbHelper.SqlToString(row["ERSTELLTVON"])
                        }).ToList();
                    }
                }
            }
        }
        /// <summary>
        /// Manufacturers with at least one product of this class whose REALINUSE is not 1. Only ID,
        /// Name and UserDefined are filled; the other fields keep their defaults.
        /// </summary>
        public static List<FbCompany> GetCompaniesForProductClass(FbProductClass productClass)
        {
            using (var cmd = FbGetCommand())
            {
                using (var dt = new DataTable())
                {
                    using (var da = new FbDataAdapter(cmd))
                    {
                        cmd.CommandText =
                            $"SELECT * FROM HERSTELLER WHERE ID IN (SELECT HERSTELLER FROM PRODUKT WHERE REALINUSE <> 1 AND GERAETECLASS = {(int)productClass});";
                        da.Fill(dt);
                        var result = dt.Rows.Cast<DataRow>().Select((row) => new FbCompany
                        {
                            ID = new Guid((string)row["ID"]),
                            Name = (string)row["NAME"],
                            UserDefined = (short)row["BENUTZER"] == 1
                        }).ToList();
                        // The ordinal sort compares character codes, so uppercase letters come
                        // before lowercase: "Zeta" sorts ahead of "alpha".
                        result.Sort((c1, c2) => string.Compare(c1.Name, c2.Name, StringComparison.Ordinal));
                        return result;
                    }
                }
            }
        }
        /// <summary>
        /// For storage tanks, the list is built from the products themselves; other groups use a
        /// GRUPPENNR query. The storage branch returns full company records in first-seen product
        /// order. The other branch returns only ID, Name and UserDefined, sorted by ordinal name.
        /// </summary>
        public static List<FbCompany> GetCompaniesForProductGroup(FbProductGroup group)
        {
            // workaround wegen Deributerdaten
            if (group == FbProductGroup.Speicher)
            {
                List<FbCompany> result = new List<FbCompany>();
                // Loads every storage product with its extension tables, then runs one company
                // query per product. The cost grows with the product count.
                foreach (var p in GetProducts(FbProductGroup.Speicher, null))
                {
                    var c = GetCompanyByName(p.Hersteller);
                    if (c == null) continue;
                    // Deduplication by id keeps the first occurrence, so a manufacturer with five
                    // tanks appears once, at the position of its first tank.
                    if (!result.Any(x => x.ID.Equals(c.ID)))
                    {
                        result.Add(c);
                    }
                }
                return result;
            }
            else
            {
                using (var cmd = FbGetCommand())
                {
                    using (var dt = new DataTable())
                    {
                        using (var da = new FbDataAdapter(cmd))
                        {
                            // Same subquery shape as GetCompaniesForProductClass, filtered on
                            // GRUPPENNR; the group's int value is inserted unquoted.
                            cmd.CommandText =
                            $"SELECT * FROM HERSTELLER WHERE ID IN (SELECT HERSTELLER FROM PRODUKT WHERE REALINUSE <> 1 AND GRUPPENNR = {(int)group});";
                            da.Fill(dt);
                            var result = dt.Rows.Cast<DataRow>().Select((row) => new FbCompany
                            {
                                ID = new Guid((string)row["ID"]),
                                Name = (string)row["NAME"],
                                UserDefined = (short)row["BENUTZER"] == 1
                            }).ToList();
                            result.Sort((c1, c2) => string.Compare(c1.Name, c2.Name, StringComparison.Ordinal));
                            return result;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Exact name match; null is sent as an empty string. With no match, Rows[0] throws; with
        /// several matches, the first row returned is used.
        /// </summary>
        public static FbCompany GetCompanyByName(string hersteller)
        {
            using (var cmd = FbGetCommand())
            {
                using (var dt = new DataTable())
                {
                    using (var da = new FbDataAdapter(cmd))
                    {
                        cmd.CommandText = "SELECT * FROM HERSTELLER WHERE NAME = @hersteller";
                        cmd.Parameters.AddWithValue("@hersteller", hersteller ?? "");
                        da.Fill(dt);
                        return new FbCompany
                        {
                            ID = new Guid((string)dt.Rows[0]["ID"]),
                            Name = (string)dt.Rows[0]["NAME"],
                            Webseite = FbHelper.SqlToString(dt.Rows[0]["WEBSEITE"]),
                            UserDefined = (short)dt.Rows[0]["BENUTZER"] == 1,
                            Description = FbHelper.SqlToString(dt.Rows[0]["BEMERKUNG"]),
                            UpdatedAt = (DateTime)dt.Rows[0]["GEAENDERT"],
                            UpdatedBy = FbHelper.SqlToString(dt.Rows[0]["GEAENDERTVON"]),
                            CreatedAt = (DateTime)dt.Rows[0]["ERSTELLT"],
                            CreatedBy = FbHelper.SqlToString(dt.Rows[0]["ERSTELLTVON"]),

                        };
                    }
                }
            }
        }

        /// <summary>
        /// Same mapping as GetCompanyByName, keyed by id instead of name; an unknown id throws at
        /// Rows[0].
        /// </summary>
        public static FbCompany GetCompany(Guid id)
        {
            using (var cmd = FbGetCommand())
            {
                using (var dt = new DataTable())
                {
                    using (var da = new FbDataAdapter(cmd))
                    {
                        cmd.CommandText = $"SELECT * FROM HERSTELLER WHERE ID = '{id}'";
                        da.Fill(dt);
                        return new FbCompany
                        {
                            ID = new Guid((string)dt.Rows[0]["ID"]),
                            Name = (string)dt.Rows[0]["NAME"],
                            Webseite = FbHelper.SqlToString(dt.Rows[0]["WEBSEITE"]),
                            UserDefined = (short)dt.Rows[0]["BENUTZER"] == 1,
                            Description = FbHelper.SqlToString(dt.Rows[0]["BEMERKUNG"]),
                            UpdatedAt = (DateTime)dt.Rows[0]["GEAENDERT"],
                            UpdatedBy = FbHelper.SqlToString(dt.Rows[0]["GEAENDERTVON"]),
                            CreatedAt = (DateTime)dt.Rows[0]["ERSTELLT"],
                            CreatedBy = FbHelper.SqlToString(dt.Rows[0]["ERSTELLTVON"]),

                        };
                    }
                }
            }
        }
        /// <summary>
        /// Opens databasefile in embedded mode just long enough to run GetVersion, then reconnects
        /// with the saved connection string. The string is read before Disconnect because
        /// Disconnect nulls the builder; if the builder is already null, the first line throws.
        /// </summary>
        public static int GetDatabaseVersion(string databasefile)
        {
            var currentConnectionString = _connectionstringBuilder.ConnectionString;
            Disconnect();
            PrepareConnect(true);
            _connectionstringBuilder.Database = databasefile;
            Connect();
            var version = GetVersion();
            Disconnect();
            // Reconnects only when a connection string was saved, so afterwards the shared
            // connection points back at its earlier database.
            if (currentConnectionString != null)
                Connect(currentConnectionString);
            return version;
        }
        /// <summary>
        /// Same swap-and-restore sequence as GetDatabaseVersion, but it accepts a null builder; in
        /// that case nothing is restored and the module is left disconnected.
        /// </summary>
        public static DateTime GetDateOfNewestProduct(string databasefile)
        {
            string currentConnectionString = string.Empty;
            // An empty string marks "nothing to restore" and is checked again before reconnecting.
            if (_connectionstringBuilder != null)
                currentConnectionString = _connectionstringBuilder.ConnectionString;
            Disconnect();
            PrepareConnect(true);
            _connectionstringBuilder.Database = databasefile;
            Connect();
            var datetime = GetDateOfNewestProduct();
            Disconnect();
            if (currentConnectionString != string.Empty)
                Connect(currentConnectionString);
            return datetime;
        }

        /// <summary>
        /// Reads MAX(GEAENDERT) over all products on the current connection. With no products, MAX
        /// returns NULL, which arrives as DBNull and makes the DateTime cast throw.
        /// </summary>
        public static DateTime GetDateOfNewestProduct()
        {
            using (var cmd = FbGetCommand())
            {
                using (var dt = new DataTable())
                {
                    using (var da = new FbDataAdapter(cmd))
                    {
                        cmd.CommandText = $"SELECT MAX(p.GEAENDERT) FROM PRODUKT p;";
                        da.Fill(dt);
                        return (DateTime)dt.Rows[0][0];
                    }
                }
            }
        }

        /// <summary>
        /// When updateDate is true, UpdatedAt becomes local DateTime.Now before saving; otherwise
        /// the product keeps the timestamp it already carries.
        /// </summary>
        public static void UpdateProduct(FbProduct product, bool updateDate)
        {
            if (updateDate)
                product.UpdatedAt = DateTime.Now;
            product.Update(FbGetCommand);
        }

        /// <summary>
        /// Returns null for an unknown id instead of throwing. The existence check costs one extra
        /// query but keeps GetGeraeteClass from reading an empty table.
        /// </summary>
        public static FbProduct GetProduct(Guid id)
        {
            if (!GerätIdVorhanden(id))
                return null;
            var productClass = GetGeraeteClass(id);
            switch (productClass)
            {
                case FbProductClass.Kessel:
                    return FbKessel.Select(id, FbGetCommand);
                case FbProductClass.Flachkollektor:
                    return FbKollektor.Select(id, productClass, FbGetCommand);
                case FbProductClass.Roehrenkollektor:
                    return FbKollektor.Select(id, productClass, FbGetCommand);
                case FbProductClass.Absorbermatte:
                    return FbKollektor.Select(id, productClass, FbGetCommand);
                case FbProductClass.SoleWasserWaermepumpe:
                    return FbWaermepumpe.Select(id, productClass, FbGetCommand);
                case FbProductClass.WasserWasserWaermepumpe:
                    return FbWaermepumpe.Select(id, productClass, FbGetCommand);
                case FbProductClass.LuftWasserWaermepumpe:
                    return FbWaermepumpe.Select(id, productClass, FbGetCommand);
                // System templates are read from SYSTEMEXTENDED, using the row with the highest
                // VERSION, instead of through a product reader.
                case FbProductClass.SystemTemplates:
                    return GetSystemTemplate(id) as FbProduct;
                case FbProductClass.HeizungspufferspeicherOhneWT:
                case FbProductClass.HeizungspufferspeicherMitWT:
                case FbProductClass.TrinkwasserspeicherOhneWT:
                case FbProductClass.TrinkwasserspeicherMonovalent:
                case FbProductClass.TrinkwasserspeicherBivalent:
                case FbProductClass.Kombispeicher:
                    return FbSpeicher.Select(id, FbGetCommand);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
        /// <summary>
        /// Returns null both when the id is unknown and when the product is not a T; classes
        /// outside the switch still throw.
        /// </summary>
        public static T GetProduct<T>(Guid id) where T : FbProduct
        {
            return GetProduct(id) as T;
        }


        /// <summary>
        /// Gibt die Anzahl der Produkte zu einer Firma zurück
        /// </summary>
        public static int GetProductCountForCompany(Guid companyID)
        {
            // Counts only rows with INUSE = 0 and REALINUSE = 0, the same filter GetProducts
            // applies to most groups.
            using (var cmd = FbGetCommand())
            {
                using (var dt = new DataTable())
                {
                    using (var da = new FbDataAdapter(cmd))
                    {
                        cmd.CommandText =
                            $"SELECT COUNT(*) FROM PRODUKT WHERE INUSE = 0 AND REALINUSE = 0 AND HERSTELLER = '{companyID}';";
                        da.Fill(dt);
                        // Convert.ToInt32 accepts whichever integer type the provider returns for
                        // COUNT, where a direct cast would need that exact type.
                        return Convert.ToInt32(dt.Rows[0][0]);
                    }
                }
            }
        }

        /// <summary>
        /// Finds a product by its own name plus its manufacturer's name; null arguments are sent as
        /// empty strings.
        /// </summary>
        public static Guid GetProductIdByNameAndCompanyName(string name, string hersteller)
        {
            using (var cmd = FbGetCommand())
            {
                using (var dt = new DataTable())
                {
                    using (var da = new FbDataAdapter(cmd))
                    {
                        // The WHERE condition on H.NAME drops rows without a manufacturer, so the
                        // LEFT JOIN acts like an inner join here.
                        cmd.CommandText =
                            "SELECT p.ID FROM PRODUKT P LEFT JOIN HERSTELLER H ON H.ID = P.HERSTELLER WHERE P.NAME = @name AND H.NAME = @hersteller";
                        cmd.Parameters.AddWithValue("@name", name ?? "");
                        cmd.Parameters.AddWithValue("@hersteller", hersteller ?? "");
                        da.Fill(dt);
                        // No match throws at Rows[0]; with several matches, the first row returned
                        // wins.
                        return new Guid((string)dt.Rows[0]["ID"]);
                    }
                }
            }
        }

        /// <summary>
        /// The companies list becomes the comma-separated, quoted content of the IN clause; a null
        /// list means every manufacturer.
        /// </summary>
        public static List<FbProduct> GetProducts(FbProductGroup productGroup, List<Guid> companies = null)
        {
            // Each group reads PRODUKT rows for a fixed set of GERAETETYP values and builds the
            // matching model type per row. NichtDefiniert yields an empty list, and unlisted
            // groups throw ArgumentOutOfRangeException.
            var products = new List<FbProduct>();

            // Without a list, the IN clause uses this subquery, which admits every product whose
            // manufacturer id exists in HERSTELLER.
            var companiesString = "SELECT ID FROM HERSTELLER";
            // Each Guid is quoted and joined with commas: ids a and b give 'a','b', which is
            // placed directly inside IN (...).
            if (companies != null)
                companiesString = string.Join(",", companies.Select(g => $"'{g}'").ToList());

            using (var cmd = FbGetCommand())
            {
                using (var da = new FbDataAdapter(cmd))
                {
                    using (var dt = new DataTable())
                    {
                        switch (productGroup)
                        {
                            case FbProductGroup.Speicher:
                                // The adapter's select command is cmd, so changing CommandText and
                                // calling Fill again reads a different table through the same
                                // adapter.
                                cmd.CommandText = $"SELECT * FROM PRODUKT WHERE INUSE = 0 AND REALINUSE = 0 AND HERSTELLER IN ({companiesString}) " +
                                                  "AND (GERAETETYP IN (6,7,8,9,10,101))";
                                da.Fill(dt);
                                // The three extension tables are loaded whole, once, and handed to
                                // every FbSpeicher.Read call, rather than being queried per
                                // product.
                                cmd.CommandText = "SELECT * FROM TRINKWASSER_SPEICHER;";
                                var dtExtTws = new DataTable();
                                da.Fill(dtExtTws);
                                // Speicher
                                cmd.CommandText = "SELECT * FROM PUFFER_SPEICHER;";
                                var dtExtPuf = new DataTable();
                                da.Fill(dtExtPuf);
                                // Kombispeicher
                                cmd.CommandText = "SELECT * FROM KOMBI_SPEICHER;";
                                var dtExtKombi = new DataTable();
                                da.Fill(dtExtKombi);

                                // Each PRODUKT row becomes an FbSpeicher. Read receives the row
                                // and all three extension tables and fills the product from them.
                                foreach (DataRow row in dt.Rows)
                                {
                                    var product = new FbSpeicher();
                                    product.Read(row, dtExtTws, dtExtPuf, dtExtKombi);
                                    products.Add(product);
                                }
                                break;
                            case FbProductGroup.Kollektoren:
                                cmd.CommandText = $"SELECT * FROM PRODUKT WHERE INUSE = 0 AND REALINUSE = 0 AND HERSTELLER IN ({companiesString}) " +
                                                   "AND (GERAETETYP IN (1,2,3,4,100))";
                                da.Fill(dt);
                                foreach (DataRow row in dt.Rows)
                                {
                                    var product = new FbKollektor();
                                    product.Read(row);
                                    products.Add(product);
                                }
                                break;
                            case FbProductGroup.Kessel:
                                cmd.CommandText = $"SELECT * FROM PRODUKT WHERE INUSE = 0 AND REALINUSE = 0 AND HERSTELLER IN ({companiesString}) " +
                                                   "AND (GERAETETYP IN (5,13,14,15,16,17))";
                                da.Fill(dt);
                                foreach (DataRow row in dt.Rows)
                                {
                                    var product = new FbKessel();
                                    product.Read(row);
                                    products.Add(product);
                                }
                                break;
                            case FbProductGroup.Waermepumpen:
                                cmd.CommandText = $"SELECT * FROM PRODUKT WHERE INUSE = 0 AND REALINUSE = 0 AND HERSTELLER IN ({companiesString}) " +
                                                  "AND (GERAETETYP IN (18,19,20))";
                                da.Fill(dt);
                                // Wärmepumpen
                                cmd.CommandText = "SELECT * FROM WAERMEPUMPEN;";
                                var dtExtWp = new DataTable();
                                da.Fill(dtExtWp);

                                foreach (DataRow row in dt.Rows)
                                {
                                    var product = new FbWaermepumpe();
                                    product.Read(row, dtExtWp);
                                    products.Add(product);
                                }
                                break;
                            case FbProductGroup.SystemTemplates:
                                // Templates skip the REALINUSE filter that the other groups apply,
                                // and their GERAETETYP comes from the enum value.
                                cmd.CommandText = $"SELECT * FROM PRODUKT WHERE INUSE = 0 AND HERSTELLER IN ({companiesString}) "
                                    + $"AND (GERAETETYP IN ({(int)FbProductClass.SystemTemplates}))";
                                da.Fill(dt);
                                foreach (DataRow row in dt.Rows)
                                {
                                    var product = new FbSystemTemplate();
                                    product.Read(row);
                                    products.Add(product);
                                }
                                break;
                            default:
                                throw new ArgumentOutOfRangeException();
                            // Placed after default, which is fine in C#: case labels match by
                            // value, so NichtDefiniert still lands here and the empty list is
                            // returned.
                            case FbProductGroup.NichtDefiniert:
                                // tue nix
                                break;
                        }
                    }
                }
            }


            return products;
        }

        /// <summary>
        /// Narrower variant for a single heat-pump or collector class; any other class throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static List<FbProduct> GetProducts(FbProductClass productClass, List<Guid> companies = null)
        {
            var products = new List<FbProduct>();

            var companiesString = "SELECT ID FROM HERSTELLER";
            if (companies != null)
                companiesString =
                    string.Join(",", companies.Select(delegate (Guid g) { return $"'{g}'"; }).ToList());

            using (var cmd = FbGetCommand())
            {
                using (var da = new FbDataAdapter(cmd))
                {
                    using (var dt = new DataTable())
                    {
                        // The SQL selects the whole family by GERAETETYP; the exact class is
                        // filtered in code below.
                        switch (productClass)
                        {
                            case FbProductClass.SoleWasserWaermepumpe:
                            case FbProductClass.WasserWasserWaermepumpe:
                            case FbProductClass.LuftWasserWaermepumpe:
                                cmd.CommandText = $"SELECT * FROM PRODUKT WHERE INUSE = 0 AND REALINUSE = 0 AND HERSTELLER IN ({companiesString}) " +
                                                   "AND (GERAETETYP IN (18,19,20,21,22,23,24,25))";
                                da.Fill(dt);
                                // Wärmepumpen
                                cmd.CommandText = "SELECT * FROM WAERMEPUMPEN;";
                                var dtExtWp = new DataTable();
                                da.Fill(dtExtWp);

                                foreach (DataRow row in dt.Rows)
                                {
                                    // For LuftWasserWaermepumpe, the query also returns rows of
                                    // the other heat-pump classes, and they are skipped here.
                                    // GERAETECLASS must arrive as int or the cast throws.
                                    if ((int)row["GERAETECLASS"] != (int)productClass)
                                        continue;

                                    var product = new FbWaermepumpe();
                                    product.Read(row, dtExtWp);
                                    products.Add(product);
                                }
                                break;
                            case FbProductClass.Flachkollektor:
                            case FbProductClass.Roehrenkollektor:
                            case FbProductClass.Absorbermatte:
                            case FbProductClass.Luftkollektor:
                            case FbProductClass.Fresnelkollektor:
                                cmd.CommandText = $"SELECT * FROM PRODUKT WHERE INUSE = 0 AND REALINUSE = 0 AND HERSTELLER IN ({companiesString}) " +
                                                  "AND (GERAETETYP IN (1,2,3,4,26,27,100))";
                                da.Fill(dt);
                                foreach (DataRow row in dt.Rows)
                                {
                                    if ((int)row["GERAETECLASS"] != (int)productClass)
                                        continue;

                                    var product = new FbKollektor();
                                    product.Read(row);
                                    products.Add(product);
                                }
                                break;
                            default:
                                throw new ArgumentOutOfRangeException();
                        }
                    }
                }
            }

            return products;
        }

        /// <summary>
        /// Reads the row with the highest VERSION for this id; when no row exists, Rows[0] throws.
        /// </summary>
        public static FbSystemTemplate GetSystemTemplate(Guid id)
        {
            var product = new FbSystemTemplate();
            using (var cmd = FbGetCommand())
            {
                using (var dt = new DataTable())
                {
                    using (var da = new FbDataAdapter(cmd))
                    {
                        // ORDER BY VERSION DESC places the newest version first, and only that row
                        // is passed to Read.
                        cmd.CommandText = $"SELECT * FROM SYSTEMEXTENDED WHERE ID = '{id}' ORDER BY VERSION DESC;";
                        da.Fill(dt);
                        product.Read(dt.Rows[0]);
                    }
                }
            }
            return product;
        }

        /// <summary>
        /// DBINFO is read without ORDER BY, and the last row's VERSION is returned, meaning the
        /// last row the server delivers. An empty table makes index -1 throw.
        /// </summary>
        public static int GetVersion()
        {
            using (var cmd = FbGetCommand())
            {
                using (var dt = new DataTable())
                {
                    using (var da = new FbDataAdapter(cmd))
                    {
                        cmd.CommandText = $"SELECT * FROM DBINFO;";
                        da.Fill(dt);
                        return (int)dt.Rows[dt.Rows.Count - 1]["VERSION"];
                    }
                }
            }
        }
        /// <summary>
        /// Upsert: UPDATE OR INSERT with MATCHING(ID) updates the HERSTELLER row with the same ID
        /// or inserts a new one. A company whose ID is Guid.Empty goes through InitNew before the
        /// statement is built.
        /// </summary>
        public static void UpdateCompany(FbCompany company)
        {
            var cmd = FbGetCommand();
            if (company.ID.Equals(Guid.Empty))
            {
                company.InitNew();
            }

            // The ID and the 0/1 BENUTZER flag are written as literals. Text and dates go as
            // parameters, nulls become empty strings and the description is trimmed.
            cmd.CommandText =
                $"UPDATE OR INSERT INTO HERSTELLER (ID, NAME, BEMERKUNG, WEBSEITE, BENUTZER, ERSTELLT, ERSTELLTVON, GEAENDERT, GEAENDERTVON)"
                + $" VALUES ('{company.ID}', @name, @bemerkung, @webseite, {Convert.ToInt32(company.UserDefined)}, "
                + $"@erstellt, @createdBy, @geaendert, @updatedBy)"
                + " MATCHING(ID)";
            cmd.Parameters.AddWithValue("@name", company.Name ?? "");
            cmd.Parameters.AddWithValue("@webseite", company.Webseite ?? "");
            cmd.Parameters.AddWithValue("@bemerkung", (company.Description ?? "").Trim());
            cmd.Parameters.AddWithValue("@erstellt", company.CreatedAt);
            cmd.Parameters.AddWithValue("@geaendert", company.UpdatedAt);
            cmd.Parameters.AddWithValue("@createdBy", company.CreatedBy ?? "");
            cmd.Parameters.AddWithValue("@updatedBy", company.UpdatedBy ?? "");
            cmd.ExecuteNonQuery();
            cmd.Dispose();
        }

        /// <summary>
        /// Deletes the manufacturer's products and then the HERSTELLER row itself.
        /// </summary>
        public static void DeleteCompanyWithProducts(Guid companyID)
        {
            // Both DELETE statements reuse one command; changing CommandText between them switches
            // which statement the adapter runs.
            using (var cmd = FbGetCommand())
            {
                using (var dt = new DataTable())
                {
                    using (var da = new FbDataAdapter(cmd))
                    {
                        cmd.CommandText = $"DELETE FROM PRODUKT WHERE HERSTELLER = '{companyID}';";
                        // Fill executes the DELETE through the adapter's select command; no rows
                        // come back, so dt stays empty.
                        da.Fill(dt);
                        cmd.CommandText = $"DELETE FROM HERSTELLER WHERE ID = '{companyID}';";
                        da.Fill(dt);
                    }
                }
            }
        }

        /// <summary>
        /// Every query method takes its command from here. The command is bound to whatever
        /// connection is current, so it must be used while connected and before the next
        /// Disconnect.
        /// </summary>
        private static FbCommand FbGetCommand()
        {
            return new FbCommand
            {
                Connection = _connection,
                CommandType = CommandType.Text
            };
        }

        /// <summary>
        /// Returns the stored GERAETECLASS for this product id; an unknown id throws at Rows[0].
        /// </summary>
        private static FbProductClass GetGeraeteClass(Guid id)
        {
            using (var cmd = FbGetCommand())
            {
                using (var dt = new DataTable())
                {
                    using (var da = new FbDataAdapter(cmd))
                    {
                        cmd.CommandText = $"SELECT * FROM PRODUKT WHERE ID = '{id}';";
                        da.Fill(dt);
                        // The value is unboxed straight to the enum, which only works when
                        // GERAETECLASS arrives as an int.
                        return (FbProductClass)dt.Rows[0]["GERAETECLASS"];
                    }
                }
            }
        }
    }
}
