/*
 * Reads and writes a Firebird product database: rows for FbWaermepumpe, FbKollektor, FbKessel,
 * FbSpeicher and FbSystemTemplate, plus their companies, WAERMEPUMPEN_BODENARTEN rows and a
 * VES_INFO version row. Every query runs through CreateCommand, which binds to the FbConnection
 * stored for the calling thread, so Connect or Reconnect must have run on that same thread before
 * any data method, and Disconnect ends it. Settings and open connections live in two concurrent
 * maps keyed by managed thread id, so several threads can each hold a connection through one
 * instance. Bulk loaders fill DataTables first and then build product objects from the rows, in
 * parallel for some kinds, while single-product reads and all product writes are delegated to the
 * product types through the CreateCommand delegate. The file-based helpers swap the thread's
 * connection to an embedded one for a single read and then restore the previous settings.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using QuareTix.GeoTSol.Deklarationen.Properties;
using FirebirdSql.Data.FirebirdClient;
using FirebirdSql.Data.Isql;

namespace QuareTix.GeoTSol.Database
{
    /// <summary>
    /// One instance can serve several threads because all per-connection state sits in the two maps
    /// below, keyed by the calling thread's managed id; the class holds no other instance fields.
    /// </summary>
    public class FbDatabase : IDatabase, IDatabaseConversion
    {
        /// <summary>
        /// Connection settings per thread id. AddOrUpdateConfiguration replaces the entry, Connect
        /// then writes DataSource and Database into the stored builder, and Reconnect and the
        /// Datasource and Database properties read it back. Disconnect leaves this entry in place,
        /// which is what lets Reconnect reopen the same database later.
        /// </summary>
        readonly ConcurrentDictionary<int, FbConnectionStringBuilder> _configurations = new ConcurrentDictionary<int, FbConnectionStringBuilder>();
        /// <summary>
        /// Open connections per thread id; an entry exists from the moment Connect or Reconnect
        /// registers it (before Open is called) until Disconnect removes it. CreateCommand indexes
        /// this map directly, so a thread without an entry gets a KeyNotFoundException on its first
        /// query.
        /// </summary>
        readonly ConcurrentDictionary<int, FbConnection> _connections = new ConcurrentDictionary<int, FbConnection>();
        #region Datenbankmethoden

        /// <summary>
        /// Hands the whole clean-up to the DELETE_ALL_CONTENT stored procedure; this method issues
        /// nothing else, so what gets emptied is decided in the database.
        /// </summary>
        public void DeleteAllContent()
        {
            using (var cmd = CreateCommand())
            {
                cmd.CommandText = "execute procedure DELETE_ALL_CONTENT";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs a multi-statement script: FbScript.Parse splits the text into single statements,
        /// which are executed one by one on the same command and connection in script order. If a
        /// statement fails, the exception leaves the loop, so statements before it have already run
        /// and the rest are not executed.
        /// </summary>
        public void ExecuteSql(string sql)
        {
            using (var cmd = CreateCommand())
            {
                var fbs = new FbScript(sql);
                // Parse must run before Results is read, because it is what fills Results with the
                // split statements.
                fbs.Parse();
                foreach (var statement in fbs.Results)
                {
                    cmd.CommandText = statement.Text;
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Loads only the PRODUCTS head columns for one class, without any class-specific detail
        /// rows. Guid.Empty as companyId means no company filter; any other id restricts the rows
        /// to that company. Each column is read with a direct cast, so a NULL in any mapped column
        /// raises InvalidCastException.
        /// </summary>
        public IEnumerable<FbProduct> GetProductsHeadPropertiesOnly(FbProductClass productClass, Guid companyId)
        {
            var products = new List<FbProduct>();
            using (var cmd = CreateCommand())
            {
                using (var da = new FbDataAdapter(cmd))
                {
                    using (var db = new DataTable())
                    {
                        if (companyId.Equals(Guid.Empty))
                            cmd.CommandText = $"select * from PRODUCTS where PRODUCT_CLASS_ID={(int)productClass}";
                        else
                            cmd.CommandText =
                                $"select * from PRODUCTS where (PRODUCT_CLASS_ID={(int)productClass}) and (COMPANY_ID='{companyId}')";
                        // The adapter's select command is cmd itself, so the CommandText set just
                        // above is what Fill runs.
                        da.Fill(db);
                        foreach (DataRow row in db.Rows)
                        {
                            // USERDEFINED and VISIBLE are smallint columns unboxed as short and
                            // count as true only when equal to 1; PRODUCT_CLASS_ID and
                            // DATASOURCE_ID are unboxed as int and then cast to their enums.
                            var product = new FbProduct
                            {
                                ID = new Guid((string)row["ID"]),
                                Name = (string)row["NAME"],
                                ProductClass = (FbProductClass)(int)row["PRODUCT_CLASS_ID"],
                                UserDefined = (short)row["USERDEFINED"] == 1,
                                CreatedBy = (string)row["CREATED_BY"],
                                CreatedAt = (DateTime)row["CREATED_AT"],
                                UpdatedBy = (string)row["UPDATED_BY"],
                                UpdatedAt = (DateTime)row["UPDATED_AT"],
                                Visible = (short)row["VISIBLE"] == 1,
                                CompanyID = new Guid((string)row["COMPANY_ID"]),
                                Datasource = (FbDatasource)(int)row["DATASOURCE_ID"],
                                DateOfDatasource = (DateTime)row["DATASOURCE_DATE"]
                            };
                            products.Add(product);
                        }
                    }
                }
            }
            return products;
        }

        /// <summary>
        /// Returns the ids of the rows flagged USERDEFINED=1 in the order the server returns them;
        /// an empty selection yields an empty list.
        /// </summary>
        public IEnumerable<Guid> GetUserDefinedProducts()
        {
            using (var cmd = CreateCommand())
            {
                using (var da = new FbDataAdapter(cmd))
                {
                    using (var db = new DataTable())
                    {
                        var ids = new List<Guid>();
                        cmd.CommandText = "select ID from PRODUCTS where USERDEFINED=1";
                        da.Fill(db);
                        foreach (DataRow row in db.Rows)
                        {
                            ids.Add(new Guid((string)row["ID"]));
                        }
                        return ids;
                    }
                }
            }
        }

        /// <summary>
        /// Expands the group into its classes through GetProductClasses and runs one query per
        /// class, appending results class by class. NichtDefiniert yields no classes and so an
        /// empty list; groups that GetProductClasses does not handle throw NotImplementedException
        /// from there.
        /// </summary>
        public IEnumerable<FbProduct> GetProductsHeadPropertiesOnly(FbProductGroup productGroup,
            Guid companyId)
        {
            var products = new List<FbProduct>();
            var classes = GetProductClasses(productGroup);
            foreach (var productClass in classes)
            {
                products.AddRange(GetProductsHeadPropertiesOnly(productClass, companyId));
            }
            return products;
        }

        /// <summary>
        /// Loads full base objects for one product class. The company filter goes to the GET_ALL_*
        /// procedures as one comma-separated string of GUIDs; how the procedure reads that string,
        /// or the empty one used when companies is null, is decided in the database. Most cases
        /// then keep only rows whose PRODUCT_CLASS_ID matches; Kessel and SystemTemplates keep
        /// every row. Classes without a case throw ArgumentOutOfRangeException.
        /// </summary>
        public IEnumerable<FbProduct> GetBaseProducts(FbProductClass productClass, IEnumerable<Guid> companies = null)
        {
            var products = new List<FbProduct>();

            var companiesString = string.Empty;
            if (companies != null)
            {
                // Example: two ids a and b become "a,b" in Guid's default hyphenated format; an
                // empty sequence gives the same empty string as null.
                companiesString = string.Join(",", companies.Select(g => g.ToString()).ToList());
            }

            using (var cmd = CreateCommand())
            {
                using (var da = new FbDataAdapter(cmd))
                {
                    using (var dwp = new DataTable())
                    {
                        switch (productClass)
                        {
                            case FbProductClass.SoleWasserWaermepumpe:
                            case FbProductClass.WasserWasserWaermepumpe:
                            case FbProductClass.LuftWasserWaermepumpe:
                                {
                                    // The three queries in this case share one adapter; setting
                                    // cmd.CommandText before each Fill is what switches the query,
                                    // so the order text-then-Fill has to be kept.
                                    cmd.CommandText = $"select * from GET_ALL_WAERMEPUMPEN('{companiesString}')";
                                    // BeginLoadData suspends notifications, index maintenance and
                                    // constraint checks while the adapter loads rows, and
                                    // EndLoadData restores them; the two child tables below get
                                    // the same treatment.
                                    dwp.BeginLoadData();
                                    da.Fill(dwp);
                                    dwp.EndLoadData();
                                    cmd.CommandText = "select * from WAERMEPUMPEN_PRUEFPUNKTE";
                                    // WAERMEPUMPEN_PRUEFPUNKTE and WAERMEPUMPEN_EINSATZGRENZEN are
                                    // loaded in full rather than per pump, so the parallel loop
                                    // can pick each pump's child rows from memory without further
                                    // database calls.
                                    var dbPruefpunkte = new DataTable();
                                    dbPruefpunkte.BeginLoadData();
                                    da.Fill(dbPruefpunkte);
                                    dbPruefpunkte.EndLoadData();
                                    cmd.CommandText = "select * from WAERMEPUMPEN_EINSATZGRENZEN";
                                    var dbEinsatzgrenzen = new DataTable();
                                    dbEinsatzgrenzen.BeginLoadData();
                                    da.Fill(dbEinsatzgrenzen);
                                    dbEinsatzgrenzen.EndLoadData();

                                    // Rows are built on pool threads, so results go into a
                                    // ConcurrentQueue rather than the List; the order in products
                                    // follows completion order, not the order in which the
                                    // procedure returned rows.
                                    var concurrentList = new ConcurrentQueue<FbProduct>();
                                    Parallel.ForEach(dwp.AsEnumerable(), row =>
                                    {
                                        // Rows whose class differs from the requested one are
                                        // dropped, so asking for LuftWasserWaermepumpe keeps only
                                        // those rows even if the procedure also returns the other
                                        // two pump classes.
                                        if ((int)row["PRODUCT_CLASS_ID"] != (int)productClass) return;

                                        var id = (string)row["ID"];
                                        // DataTable.Select filters the preloaded table by this
                                        // pump's id, quoted as text in the filter expression. The
                                        // loop body uses no database command, which matters
                                        // because pool threads other than the caller have no entry
                                        // in the connection map, so CreateCommand could not be
                                        // used here.
                                        var rowsPruefpunkte = dbPruefpunkte.Select($"WAERMEPUMPE_ID='{id}'");
                                        var rowsEinsatzgrenzen =
                                            dbEinsatzgrenzen.Select($"WAERMEPUMPE_ID='{id}'");
                                        var wp = new FbWaermepumpe();
                                        wp.ReadBase(row, rowsPruefpunkte, rowsEinsatzgrenzen);
                                        concurrentList.Enqueue(wp);
                                    });
                                    // AddRange runs only after Parallel.ForEach has returned, so
                                    // each product enqueued by the loop is present.
                                    products.AddRange(concurrentList);
                                }
                                break;
                            case FbProductClass.Flachkollektor:
                            case FbProductClass.Roehrenkollektor:
                            case FbProductClass.Absorbermatte:
                            case FbProductClass.Luftkollektor:
                            case FbProductClass.Fresnelkollektor:
                                {
                                    // Collectors are built sequentially in this overload and keep
                                    // the order the procedure returned; rows of other collector
                                    // classes are skipped.
                                    cmd.CommandText = $"select * from GET_ALL_KOLLEKTOREN('{companiesString}')";
                                    da.Fill(dwp);
                                    foreach (DataRow row in dwp.Rows)
                                    {
                                        if ((int)row["PRODUCT_CLASS_ID"] != (int)productClass) continue;

                                        var k = new FbKollektor();
                                        k.ReadBase(row);
                                        products.Add(k);
                                    }
                                }
                                break;
                            case FbProductClass.Kessel:
                                {
                                    // Only one class maps to this case, so no class check is made
                                    // and each returned row becomes an FbKessel.
                                    cmd.CommandText = $"select * from GET_ALL_KESSEL('{companiesString}')";
                                    dwp.BeginLoadData();
                                    da.Fill(dwp);
                                    dwp.EndLoadData();

                                    foreach (DataRow row in dwp.Rows)
                                    {
                                        var k = new FbKessel();
                                        k.ReadBase(row);
                                        products.Add(k);
                                    }
                                }
                                break;
                            case FbProductClass.HeizungspufferspeicherOhneWT:
                            case FbProductClass.HeizungspufferspeicherMitWT:
                            case FbProductClass.TrinkwasserspeicherOhneWT:
                            case FbProductClass.TrinkwasserspeicherMonovalent:
                            case FbProductClass.TrinkwasserspeicherBivalent:
                            case FbProductClass.Kombispeicher:
                                {
                                    // SPEICHER_ANSCHLUESSE is loaded once in full and split per
                                    // storage row by SPEICHER_ID below, again reusing the same
                                    // adapter with new CommandText.
                                    cmd.CommandText = $"select * from GET_ALL_SPEICHER('{companiesString}')";
                                    da.Fill(dwp);
                                    cmd.CommandText = "select * from SPEICHER_ANSCHLUESSE";
                                    var anschluesse = new DataTable();
                                    anschluesse.BeginLoadData();
                                    da.Fill(anschluesse);
                                    anschluesse.EndLoadData();
                                    foreach (DataRow row in dwp.Rows)
                                    {
                                        if ((int)row["PRODUCT_CLASS_ID"] != (int)productClass) continue;

                                        var id = (string)row["ID"];
                                        // The filter quotes the id, so SPEICHER_ID is compared as
                                        // text against the row's ID string.
                                        var rowsAnschluesse = anschluesse.Select($"SPEICHER_ID='{id}'");
                                        var s = new FbSpeicher();
                                        s.ReadBase(row, rowsAnschluesse);
                                        products.Add(s);
                                    }
                                }
                                break;
                            // SystemTemplates rows are taken as they come, with no class check and
                            // no child table.
                            case FbProductClass.SystemTemplates:
                                {
                                    cmd.CommandText = $"select * from GET_ALL_SYSTEMTEMPLATES('{companiesString}')";
                                    da.Fill(dwp);
                                    foreach (DataRow row in dwp.Rows)
                                    {
                                        var s = new FbSystemTemplate();
                                        s.ReadBase(row);
                                        products.Add(s);
                                    }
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
        /// Group counterpart of GetBaseProducts: one procedure call per group, and unlike the class
        /// overload no row is filtered by PRODUCT_CLASS_ID, so the result holds whatever classes
        /// the procedure returns. The Waermepumpen, Kollektoren, Kessel and Speicher cases build
        /// objects in parallel, so their order is not the procedure's; SystemTemplates is built
        /// sequentially. Groups without a case, such as NichtDefiniert or Luftkollektoren, throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public IEnumerable<FbProduct> GetBaseProducts(FbProductGroup productGroup, IEnumerable<Guid> companies = null)
        {
            var products = new List<FbProduct>();
            // Declared for all cases, but only the one case that runs enqueues into it, so groups
            // are never mixed in the result.
            var concurrentList = new ConcurrentQueue<FbProduct>();

            var companiesString = string.Empty;
            if (companies != null)
            {
                companiesString = string.Join(",", companies.Select(g => g.ToString()).ToList());
            }

            using (var cmd = CreateCommand())
            {
                using (var da = new FbDataAdapter(cmd))
                {
                    using (var dwp = new DataTable())
                    {
                        switch (productGroup)
                        {
                            case FbProductGroup.Waermepumpen:
                                {
                                    cmd.CommandText = $"select * from GET_ALL_WAERMEPUMPEN('{companiesString}')";
                                    dwp.BeginLoadData();
                                    da.Fill(dwp);
                                    dwp.EndLoadData();
                                    cmd.CommandText = "select * from WAERMEPUMPEN_PRUEFPUNKTE";
                                    var dbPruefpunkte = new DataTable();
                                    dbPruefpunkte.BeginLoadData();
                                    da.Fill(dbPruefpunkte);
                                    dbPruefpunkte.EndLoadData();
                                    cmd.CommandText = "select * from WAERMEPUMPEN_EINSATZGRENZEN";
                                    var dbEinsatzgrenzen = new DataTable();
                                    dbEinsatzgrenzen.BeginLoadData();
                                    da.Fill(dbEinsatzgrenzen);
                                    dbEinsatzgrenzen.EndLoadData();

                                    // No class filter here: each row of GET_ALL_WAERMEPUMPEN
                                    // becomes an FbWaermepumpe with its child rows selected from
                                    // the two preloaded tables.
                                    Parallel.ForEach(dwp.AsEnumerable(), row =>
                                    {
                                        var id = (string)row["ID"];
                                        var rowsPruefpunkte = dbPruefpunkte.Select($"WAERMEPUMPE_ID='{id}'");
                                        var rowsEinsatzgrenzen = dbEinsatzgrenzen.Select($"WAERMEPUMPE_ID='{id}'");
                                        var wp = new FbWaermepumpe();
                                        wp.ReadBase(row, rowsPruefpunkte, rowsEinsatzgrenzen);
                                        concurrentList.Enqueue(wp);
                                    });
                                    products.AddRange(concurrentList);
                                }
                                break;
                            case FbProductGroup.Kollektoren:
                                {
                                    cmd.CommandText = $"select * from GET_ALL_KOLLEKTOREN('{companiesString}')";
                                    da.Fill(dwp);

                                    // Kollektoren here takes every row the procedure returns,
                                    // whereas GetProductClasses maps this group to only three
                                    // collector classes.
                                    Parallel.ForEach(dwp.AsEnumerable(), row =>
                                    {
                                        var k = new FbKollektor();
                                        k.ReadBase(row);
                                        concurrentList.Enqueue(k);
                                    });
                                    products.AddRange(concurrentList);
                                }
                                break;
                            case FbProductGroup.Kessel:
                                {
                                    cmd.CommandText = $"select * from GET_ALL_KESSEL('{companiesString}')";
                                    dwp.BeginLoadData();
                                    da.Fill(dwp);
                                    dwp.EndLoadData();

                                    Parallel.ForEach(dwp.AsEnumerable(), row =>
                                    {
                                        var k = new FbKessel();
                                        k.ReadBase(row);
                                        concurrentList.Enqueue(k);
                                    });
                                    products.AddRange(concurrentList);
                                }
                                break;
                            case FbProductGroup.Speicher:
                                {
                                    cmd.CommandText = $"select * from GET_ALL_SPEICHER('{companiesString}')";
                                    da.Fill(dwp);
                                    cmd.CommandText = "select * from SPEICHER_ANSCHLUESSE";
                                    var anschluesse = new DataTable();
                                    anschluesse.BeginLoadData();
                                    da.Fill(anschluesse);
                                    anschluesse.EndLoadData();
                                    // The lambda only reads the preloaded anschluesse table and
                                    // writes to the concurrent queue; nothing in it touches the
                                    // connection.
                                    Parallel.ForEach(dwp.AsEnumerable(), row =>
                                    {
                                        var id = (string)row["ID"];
                                        var rowsAnschluesse = anschluesse.Select($"SPEICHER_ID='{id}'");
                                        var s = new FbSpeicher();
                                        s.ReadBase(row, rowsAnschluesse);
                                        concurrentList.Enqueue(s);
                                    });
                                    products.AddRange(concurrentList);
                                }
                                break;
                            case FbProductGroup.SystemTemplates:
                                {
                                    cmd.CommandText = $"select * from GET_ALL_SYSTEMTEMPLATES('{companiesString}')";
                                    da.Fill(dwp);
                                    foreach (DataRow row in dwp.Rows)
                                    {
                                        var s = new FbSystemTemplate();
                                        s.ReadBase(row);
                                        products.Add(s);
                                    }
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
        /// Fixed mapping from a group to its classes; each call returns a new list, so callers may
        /// change it freely. NichtDefiniert gives an empty list, so aggregating callers return 0,
        /// false or an empty result for it. Groups not listed, including SystemTemplates, throw
        /// NotImplementedException, which GetProductsHeadPropertiesOnly, CompanyHasProducts and the
        /// count methods pass on. Fresnelkollektor appears in no group, so methods that expand
        /// groups through this mapping never cover it.
        /// </summary>
        public IEnumerable<FbProductClass> GetProductClasses(FbProductGroup group)
        {
            switch (group)
            {
                case FbProductGroup.NichtDefiniert:
                    return new List<FbProductClass>();
                case FbProductGroup.Kollektoren:
                    return new List<FbProductClass>
                               {
                                   FbProductClass.Flachkollektor,
                                   FbProductClass.Roehrenkollektor,
                                   FbProductClass.Absorbermatte
                               };
                case FbProductGroup.Kessel:
                    return new List<FbProductClass> { FbProductClass.Kessel };
                case FbProductGroup.Waermepumpen:
                    return new List<FbProductClass>
                               {
                                   FbProductClass.LuftWasserWaermepumpe,
                                   FbProductClass.SoleWasserWaermepumpe,
                                   FbProductClass.WasserWasserWaermepumpe
                               };
                // Luftkollektor forms a group of its own and is not part of Kollektoren.
                case FbProductGroup.Luftkollektoren:
                    return new List<FbProductClass>
                               {
                                   FbProductClass.Luftkollektor
                               };
                case FbProductGroup.Speicher:
                    return new List<FbProductClass>
                               {
                                   FbProductClass.Kombispeicher,
                                   FbProductClass.HeizungspufferspeicherOhneWT,
                                   FbProductClass.HeizungspufferspeicherMitWT,
                                   FbProductClass.TrinkwasserspeicherOhneWT,
                                   FbProductClass.TrinkwasserspeicherMonovalent,
                                   FbProductClass.TrinkwasserspeicherBivalent
                               };
                default:
                    throw new NotImplementedException("Productgruppe nicht implementiert");
            }
        }

        /// <summary>
        /// Optionally stamps UpdatedAt with local DateTime.Now, then lets the product write itself;
        /// CreateCommand is passed as a delegate, so the product creates its own commands on the
        /// calling thread's connection.
        /// </summary>
        public void UpdateProduct(FbProduct product, bool updateDate = false)
        {
            if (updateDate)
            {
                product.UpdatedAt = DateTime.Now;
            }
            product.Update(CreateCommand);
        }

        /// <summary>
        /// Existence test used by GetProduct before it dispatches; any number of matching rows
        /// above zero counts as present.
        /// </summary>
        private bool ProductExists(Guid id)
        {
            using (var cmd = CreateCommand())
            {
                using (var da = new FbDataAdapter(cmd))
                {
                    using (var dt = new DataTable())
                    {
                        cmd.CommandText = "select * from PRODUCTS where ID='" + id + "'";
                        da.Fill(dt);
                        return dt.Rows.Count > 0;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the class id of one product. Rows[0] throws IndexOutOfRangeException when the id
        /// is unknown; GetProduct checks ProductExists first, while CopyProduct calls this
        /// directly, so an unknown id makes CopyProduct throw here.
        /// </summary>
        private FbProductClass GetProductClass(Guid id)
        {
            using (var cmd = CreateCommand())
            {
                using (var da = new FbDataAdapter(cmd))
                {
                    using (var dt = new DataTable())
                    {
                        cmd.CommandText = "select PRODUCT_CLASS_ID from PRODUCTS where ID='" + id + "'";
                        da.Fill(dt);
                        return (FbProductClass)dt.Rows[0]["PRODUCT_CLASS_ID"];
                    }
                }
            }
        }

        /// <summary>
        /// Deletes only the PRODUCTS row; this method issues no other delete, so any detail rows
        /// are handled by the database alone.
        /// </summary>
        public void DeleteProduct(Guid id)
        {
            using (var cmd = CreateCommand())
            {
                cmd.CommandText = "delete from PRODUCTS where ID='" + id + "'";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Removes each product of one class for one company in a single statement; no matching
        /// rows is not an error.
        /// </summary>
        public void DeleteProducts(Guid companyId, FbProductClass productClass)
        {
            using (var cmd = CreateCommand())
            {
                cmd.CommandText = "delete from PRODUCTS where (COMPANY_ID='" + companyId + "') and (PRODUCT_CLASS_ID=" +
                                   ((int)productClass) + ")";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns null when no PRODUCTS row has this id, otherwise looks up the class and lets the
        /// matching product type load itself, which costs two round trips before the actual load.
        /// The as T cast gives null, not an exception, when the loaded type does not derive from T,
        /// e.g. GetProduct&lt;FbKessel&gt; on a collector id. Luftkollektor and Fresnelkollektor
        /// have no case and throw ArgumentOutOfRangeException.
        /// </summary>
        public T GetProduct<T>(Guid id) where T : FbProduct
        {
            if (!ProductExists(id))
            {
                return null;
            }
            var productClass = GetProductClass(id);
            switch (productClass)
            {
                case FbProductClass.Kessel:
                    return FbKessel.Select(id, CreateCommand) as T;
                case FbProductClass.Flachkollektor:
                case FbProductClass.Roehrenkollektor:
                case FbProductClass.Absorbermatte:
                    return FbKollektor.Select(id, productClass, CreateCommand) as T;
                case FbProductClass.SoleWasserWaermepumpe:
                case FbProductClass.WasserWasserWaermepumpe:
                case FbProductClass.LuftWasserWaermepumpe:
                    return FbWaermepumpe.Select(id, productClass, CreateCommand) as T;
                case FbProductClass.SystemTemplates:
                    return FbSystemTemplate.Select(id, CreateCommand) as T;
                case FbProductClass.HeizungspufferspeicherOhneWT:
                case FbProductClass.HeizungspufferspeicherMitWT:
                case FbProductClass.TrinkwasserspeicherOhneWT:
                case FbProductClass.TrinkwasserspeicherMonovalent:
                case FbProductClass.TrinkwasserspeicherBivalent:
                case FbProductClass.Kombispeicher:
                    return FbSpeicher.Select(id, CreateCommand) as T;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Resolves a product id through the GET_PRODUCT_ID procedure: the product name is inlined
        /// after FbHelper.StringToSql, while the company name goes in as a parameter, with null
        /// sent as an empty string. If the procedure returns no row, Rows[0] throws; a NULL
        /// PRODUCT_ID makes the string cast throw.
        /// </summary>
        public Guid GetProductIdByNameAndCompanyName(string name, string hersteller)
        {
            using (var cmd = CreateCommand())
            {
                using (var da = new FbDataAdapter(cmd))
                {
                    using (var dt = new DataTable())
                    {
                        cmd.CommandText = $"select * from GET_PRODUCT_ID('{FbHelper.StringToSql(name)}', @hersteller)";
                        cmd.Parameters.AddWithValue("@hersteller", hersteller ?? string.Empty);
                        da.Fill(dt);
                        return new Guid((string)dt.Rows[0]["PRODUCT_ID"]);
                    }
                }
            }
        }

        /// <summary>
        /// Duplicates a product: loads the source through its type's Select, calls Init on it,
        /// appends the RS_ProduktKopie resource text in parentheses to its name, sets UserDefined
        /// and saves through Update. Example: a source named X becomes "X (" + RS_ProduktKopie +
        /// ")". Unlike GetProduct there is no SystemTemplates case, so copying a template throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public FbProduct CopyProduct(Guid sourceID, bool userDefined)
        {
            var productClass = GetProductClass(sourceID);
            FbProduct product;
            switch (productClass)
            {
                case FbProductClass.Kessel:
                    product = FbKessel.Select(sourceID, CreateCommand);
                    break;
                case FbProductClass.Flachkollektor:
                case FbProductClass.Roehrenkollektor:
                case FbProductClass.Absorbermatte:
                    product = FbKollektor.Select(sourceID, productClass, CreateCommand);
                    break;
                case FbProductClass.SoleWasserWaermepumpe:
                case FbProductClass.WasserWasserWaermepumpe:
                case FbProductClass.LuftWasserWaermepumpe:
                    product = FbWaermepumpe.Select(sourceID, productClass, CreateCommand);
                    break;
                case FbProductClass.HeizungspufferspeicherOhneWT:
                case FbProductClass.HeizungspufferspeicherMitWT:
                case FbProductClass.TrinkwasserspeicherOhneWT:
                case FbProductClass.TrinkwasserspeicherMonovalent:
                case FbProductClass.TrinkwasserspeicherBivalent:
                case FbProductClass.Kombispeicher:
                    product = FbSpeicher.Select(sourceID, CreateCommand);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            // The object returned by Select is modified in place, passed to Update and also handed
            // back to the caller.
            product.Init();
            product.Name = product.Name + " (" + Resources.RS_ProduktKopie + ")";
            product.UserDefined = userDefined;
            // Update receives the same CreateCommand delegate, so the write goes through the
            // calling thread's connection.
            product.Update(CreateCommand);
            return product;
        }

        /// <summary>
        /// Reads one WAERMEPUMPEN_BODENARTEN row by integer id, written into the SQL as a quoted
        /// literal. An unknown id makes Rows[0] throw, and a NULL in any numeric column fails its
        /// double cast.
        /// </summary>
        public FbBodenart GetBodenart(int id)
        {
            var bodenart = new FbBodenart();
            using (var cmd = CreateCommand())
            {
                using (var da = new FbDataAdapter(cmd))
                {
                    using (var dt = new DataTable())
                    {
                        cmd.CommandText = "select * from WAERMEPUMPEN_BODENARTEN where ID='" + id + "'";
                        da.Fill(dt);
                        bodenart.ID = (int)dt.Rows[0]["ID"];
                        bodenart.Name = (string)dt.Rows[0]["NAME"];
                        bodenart.Dichte = (double)dt.Rows[0]["DICHTE"];
                        bodenart.Waermekapazitaet =
                            (double)dt.Rows[0]["WAERMEKAPAZITAET"];
                        bodenart.Leitfaehigkeit = (double)dt.Rows[0]["LEITFAEHIGKEIT"];
                        bodenart.Wasseranteil = (double)dt.Rows[0]["WASSERANTEIL"];
                    }
                }
            }
            return bodenart;
        }

        /// <summary>
        /// Returns all rows ordered by ID. ToList runs the projection before the using blocks
        /// dispose the table, so the caller gets a finished list rather than a query over a
        /// disposed DataTable.
        /// </summary>
        public IEnumerable<FbBodenart> GetBodenarten()
        {
            using (var cmd = CreateCommand())
            {
                using (var da = new FbDataAdapter(cmd))
                {
                    using (var dt = new DataTable())
                    {
                        cmd.CommandText = "select * from WAERMEPUMPEN_BODENARTEN order by ID";
                        da.Fill(dt);
                        return (from DataRow row in dt.Rows
                                select new FbBodenart
                                       {
                                           ID = (int)row["ID"],
                                           Name =
                                               (string)
                                                   row["NAME"],
                                           Dichte =
                                               (double)row["DICHTE"],
                                           Waermekapazitaet =
                                               (double)
                                                   row["WAERMEKAPAZITAET"],
                                           Leitfaehigkeit =
                                               (double)
                                                   row["LEITFAEHIGKEIT"],
                                           Wasseranteil =
                                               (double)
                                                   row["WASSERANTEIL"]
                                       }).ToList();
                    }
                }
            }
        }

        /// <summary>
        /// Loads one company with all columns. NAME is cast directly and must not be NULL, while
        /// the optional text columns go through FbHelper.SqlToString. Rows[0] throws
        /// IndexOutOfRangeException for an unknown id, so a missing company ends in an exception
        /// rather than a null result.
        /// </summary>
        public FbCompany GetCompany(Guid id)
        {
            using (var cmd = CreateCommand())
            {
                using (var da = new FbDataAdapter(cmd))
                {
                    using (var db = new DataTable())
                    {
                        cmd.CommandText = "select * from COMPANIES where ID='" + id + "'";
                        da.Fill(db);
                        var row = db.Rows[0];
                        return new FbCompany
                               {
                                   ID = new Guid((string)row["ID"]),
                                   Name = (string)row["NAME"],
                                   Webseite = FbHelper.SqlToString(row["WEBSEITE"]),
                                   UserDefined = (short)row["USERDEFINED"] == 1,
                                   Description = FbHelper.SqlToString(row["DESCRIPTION"]),
                                   UpdatedAt = (DateTime)row["UPDATED_AT"],
                                   UpdatedBy = FbHelper.SqlToString(row["UPDATED_BY"]),
                                   CreatedAt = (DateTime)row["CREATED_AT"],
                                   CreatedBy = FbHelper.SqlToString(row["CREATED_BY"])
                               };
                    }
                }
            }
        }

        /// <summary>
        /// Same mapping as GetCompany but matched by exact NAME through a parameter, with null sent
        /// as an empty string. When names repeat only the first returned row is used, and no match
        /// throws at Rows[0]. Unlike CompanyExists(string), the name is not trimmed.
        /// </summary>
        public FbCompany GetCompanyByName(string hersteller)
        {
            using (var cmd = CreateCommand())
            {
                using (var da = new FbDataAdapter(cmd))
                {
                    using (var db = new DataTable())
                    {
                        cmd.CommandText = "select * from COMPANIES where Name=@name";
                        cmd.Parameters.AddWithValue("@name", hersteller ?? string.Empty);
                        da.Fill(db);
                        var row = db.Rows[0];
                        return new FbCompany
                               {
                                   ID = new Guid((string)row["ID"]),
                                   Name = (string)row["NAME"],
                                   Webseite = FbHelper.SqlToString(row["WEBSEITE"]),
                                   UserDefined = (short)row["USERDEFINED"] == 1,
                                   Description = FbHelper.SqlToString(row["DESCRIPTION"]),
                                   UpdatedAt = (DateTime)row["UPDATED_AT"],
                                   UpdatedBy = FbHelper.SqlToString(row["UPDATED_BY"]),
                                   CreatedAt = (DateTime)row["CREATED_AT"],
                                   CreatedBy = FbHelper.SqlToString(row["CREATED_BY"])
                               };
                    }
                }
            }
        }

        /// <summary>
        /// Counts any matching row as existing; the Guid is inlined in its default hyphenated form,
        /// the same form new Guid(string) parses back elsewhere in this class.
        /// </summary>
        public bool CompanyExists(Guid id)
        {
            using (var cmd = CreateCommand())
            {
                using (var da = new FbDataAdapter(cmd))
                {
                    using (var db = new DataTable())
                    {
                        cmd.CommandText = "select * from COMPANIES where ID='" + id + "'";
                        da.Fill(db);
                        return db.Rows.Count > 0;
                    }
                }
            }
        }

        /// <summary>
        /// Name lookup with surrounding whitespace trimmed first, e.g. " X " matches a stored "X";
        /// a null name throws NullReferenceException at Trim.
        /// </summary>
        public bool CompanyExists(string name)
        {
            using (var cmd = CreateCommand())
            {
                using (var da = new FbDataAdapter(cmd))
                {
                    using (var db = new DataTable())
                    {
                        cmd.CommandText = "select * from COMPANIES where NAME=@name";
                        cmd.Parameters.AddWithValue("@name", name.Trim());
                        da.Fill(db);
                        return db.Rows.Count > 0;
                    }
                }
            }
        }

        /// <summary>
        /// Maps an alternate company name to its company id. Returns Guid.Empty when the trimmed
        /// name has no entry, so callers test for Guid.Empty instead of catching an exception; with
        /// several rows the first returned row wins.
        /// </summary>
        public Guid GetCompanyIdByAlternateName(string alternateName)
        {
            using (var cmd = CreateCommand())
            {
                using (var da = new FbDataAdapter(cmd))
                {
                    using (var db = new DataTable())
                    {
                        cmd.CommandText = "select * from COMPANY_ALTERNATE_NAMES where NAME=@name";
                        cmd.Parameters.AddWithValue("@name", alternateName.Trim());
                        da.Fill(db);
                        return db.Rows.Count > 0
                                   ? new Guid((string)db.Rows[0]["COMPANY_ID"])
                                   : Guid.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Adds or refreshes one alternate name with Firebird's UPDATE OR INSERT, which without a
        /// MATCHING clause chooses between update and insert by the table's primary key. The name
        /// passes through FbHelper.StringToSql before it is embedded in the literal.
        /// </summary>
        public void AddAlternateCompanyName(Guid companyID, string alternateCompanyName)
        {
            var cmd = CreateCommand();
            cmd.CommandText = "update or insert into COMPANY_ALTERNATE_NAMES (COMPANY_ID, NAME) " +
                               " values('" + companyID + "', '" + FbHelper.StringToSql(alternateCompanyName) + "')";
            cmd.ExecuteNonQuery();
            cmd.Dispose();
        }

        /// <summary>
        /// Returns all companies ordered by NAME on the server, with the same column mapping as
        /// GetCompany and an empty list for an empty table.
        /// </summary>
        public IEnumerable<FbCompany> GetCompanies()
        {
            using (var cmd = CreateCommand())
            {
                using (var da = new FbDataAdapter(cmd))
                {
                    using (var db = new DataTable())
                    {
                        cmd.CommandText = "select * from COMPANIES order by NAME";
                        da.Fill(db);
                        return (from DataRow row in db.Rows
                                select new FbCompany
                                       {
                                           ID = new Guid((string)row["ID"]),
                                           Name = (string)row["NAME"],
                                           Webseite =
                                               FbHelper.SqlToString(
                                                   row["WEBSEITE"]),
                                           UserDefined = (short)row["USERDEFINED"] == 1,
                                           Description =
                                               FbHelper.SqlToString(
                                                   row["DESCRIPTION"]),
                                           UpdatedAt = (DateTime)row["UPDATED_AT"],
                                           UpdatedBy =
                                               FbHelper.SqlToString(
                                                   row["UPDATED_BY"]),
                                           CreatedAt = (DateTime)row["CREATED_AT"],
                                           CreatedBy =
                                               FbHelper.SqlToString(
                                                   row["CREATED_BY"])
                                       }).ToList();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the ids of all products of one class; the class value is written inside quotes,
        /// e.g. a class value of 3 becomes PRODUCT_CLASS_ID='3'.
        /// </summary>
        public IEnumerable<Guid> GetProductIdsForProductClass(FbProductClass productClass)
        {
            using (var cmd = CreateCommand())
            {
                using (var da = new FbDataAdapter(cmd))
                {
                    using (var db = new DataTable())
                    {
                        cmd.CommandText = $"select * from PRODUCTS where PRODUCT_CLASS_ID='{(int)productClass}'";
                        da.Fill(db);
                        return (from DataRow row in db.Rows
                                select new Guid((string)row["ID"])).ToList();
                    }
                }
            }
        }

        /// <summary>
        /// Companies from GET_COMPANIES_FOR_PRODUCTCLASS carry only ID, Name and UserDefined; the
        /// other FbCompany fields stay at their defaults.
        /// </summary>
        public IEnumerable<FbCompany> GetCompaniesForProductClass(FbProductClass productClass)
        {
            using (var cmd = CreateCommand())
            {
                using (var da = new FbDataAdapter(cmd))
                {
                    using (var db = new DataTable())
                    {
                        cmd.CommandText = "select * from GET_COMPANIES_FOR_PRODUCTCLASS('" +
                                           ((int)productClass) + "')";
                        da.Fill(db);
                        var companies = (from DataRow row in db.Rows
                                         select new FbCompany
                                                {
                                                    ID = new Guid((string)row["ID"]),
                                                    Name = (string)row["NAME"],
                                                    UserDefined =
                                                        (short)row["USERDEFINED"] == 1
                                                }).ToList();
                        // Sorted on the client with ordinal comparison, which is case-sensitive by
                        // character code: "Zeta" sorts before "alpha" because 'Z' (90) is below
                        // 'a' (97).
                        companies.Sort(
                            (c1, c2) => string.Compare(c1.Name, c2.Name, StringComparison.Ordinal));
                        return companies;
                    }
                }
            }
        }

        /// <summary>
        /// Loads the full company columns for rows with USERDEFINED='1', building the list row by
        /// row; the order is whatever the server returns.
        /// </summary>
        public IEnumerable<FbCompany> GetUserDefinedCompanies()
        {
            var companies = new List<FbCompany>();
            using (var cmd = CreateCommand())
            {
                using (var da = new FbDataAdapter(cmd))
                {
                    using (var db = new DataTable())
                    {
                        cmd.CommandText = "select * from COMPANIES where USERDEFINED='1'";
                        da.Fill(db);
                        foreach (DataRow row in db.Rows)
                        {
                            companies.Add(
                                new FbCompany
                                {
                                    ID = new Guid((string)row["ID"]),
                                    Name = (string)row["NAME"],
                                    Webseite = FbHelper.SqlToString(row["WEBSEITE"]),
                                    UserDefined = (short)row["USERDEFINED"] == 1,
                                    Description =
                                        FbHelper.SqlToString(row["DESCRIPTION"]),
                                    UpdatedAt = (DateTime)row["UPDATED_AT"],
                                    UpdatedBy = FbHelper.SqlToString(row["UPDATED_BY"]),
                                    CreatedAt = (DateTime)row["CREATED_AT"],
                                    CreatedBy = FbHelper.SqlToString(row["CREATED_BY"])
                                });
                        }
                    }
                }
            }
            return companies;
        }

        /// <summary>
        /// Passes the group by enum name, e.g. FbProductGroup.Kessel is sent as 'Kessel', so
        /// renaming an enum member changes what the procedure receives. The result carries only ID,
        /// Name and UserDefined and is sorted ordinally like GetCompaniesForProductClass.
        /// </summary>
        public IEnumerable<FbCompany> GetCompaniesForProductGroup(FbProductGroup group)
        {
            using (var cmd = CreateCommand())
            {
                using (var da = new FbDataAdapter(cmd))
                {
                    using (var db = new DataTable())
                    {
                        cmd.CommandText = "select * from GET_COMPANIES_FOR_PRODUCTGROUP('" +
                                           Enum.GetName(group.GetType(), group) + "')";
                        da.Fill(db);
                        var companies = (from DataRow row in db.Rows
                                         select new FbCompany
                                                {
                                                    ID = new Guid((string)row["ID"]),
                                                    Name = (string)row["NAME"],
                                                    UserDefined =
                                                        (short)row["USERDEFINED"] == 1
                                                }).ToList();
                        companies.Sort(
                            (c1, c2) => string.Compare(c1.Name, c2.Name, StringComparison.Ordinal));
                        return companies;
                    }
                }
            }
        }

        /// <summary>
        /// Writes a company with UPDATE OR INSERT, matched on the table's primary key. For an empty
        /// ID, company.InitNew runs before the statement is built, so whatever it assigns is
        /// included in the values written.
        /// </summary>
        public void UpdateCompany(FbCompany company)
        {
            var cmd = CreateCommand();
            if (company.ID.Equals(Guid.Empty))
            {
                company.InitNew();
            }
            // UserDefined is written as 0 or 1 via Convert.ToInt32, the same convention the
            // readers use when they compare USERDEFINED with 1.
            cmd.CommandText =
                "update or insert into COMPANIES (ID, Name, Description, Webseite, UserDefined, Created_At, Created_By, Updated_At, Updated_By) " +
                " values('" + company.ID + "', '" + FbHelper.StringToSql(company.Name) + "', '" +
                FbHelper.MultiLineTextToSql(company.Description) + "', " +
                "@webseite, '" +
                Convert.ToInt32(company.UserDefined) + "', '" +
                FbHelper.DateTimeToSql(company.CreatedAt) + "', " +
                "@createdBy, '" +
                FbHelper.DateTimeToSql(company.UpdatedAt) + "', " +
                "@updatedBy)";
            // Webseite, CreatedBy and UpdatedBy are bound as parameters with null replaced by an
            // empty string; the other values are embedded as literals after FbHelper conversion.
            cmd.Parameters.AddWithValue("@webseite", company.Webseite ?? string.Empty);
            cmd.Parameters.AddWithValue("@createdBy", company.CreatedBy ?? string.Empty);
            cmd.Parameters.AddWithValue("@updatedBy", company.UpdatedBy ?? string.Empty);
            cmd.ExecuteNonQuery();
            cmd.Dispose();
        }

        /// <summary>
        /// DELETE_COMPANY_WITH_PRODUCTS is a selectable procedure, so it is run through Fill; the
        /// returned rows are discarded and only the procedure's effects count.
        /// </summary>
        public void DeleteCompanyWithProducts(Guid companyID)
        {
            using (var cmd = CreateCommand())
            {
                using (var da = new FbDataAdapter(cmd))
                {
                    using (var db = new DataTable())
                    {
                        cmd.CommandText = "select * from DELETE_COMPANY_WITH_PRODUCTS('" + companyID + "')";
                        da.Fill(db);
                    }
                }
            }
        }

        /// <summary>
        /// Lists products changed strictly after sinceDate, skipping user-defined rows and rows
        /// whose class id is 9, the same two exclusions GetDateOfNewestProduct applies. Only Name,
        /// CompanyID and ProductClass are filled in each FbProduct; ID and the other fields stay at
        /// their defaults.
        /// </summary>
        public IEnumerable<FbProduct> GetProductsSince(DateTime sinceDate)
        {
            var products = new List<FbProduct>();
            using (var cmd = CreateCommand())
            {
                using (var da = new FbDataAdapter(cmd))
                {
                    using (var db = new DataTable())
                    {
                        cmd.CommandText = "select * from PRODUCTS where UPDATED_AT > '" +
                                           FbHelper.DateTimeToSql(sinceDate) + "'";
                        da.Fill(db);
                        foreach (DataRow row in db.Rows)
                        {
                            // USERDEFINED is a smallint, so it is unboxed as short before being
                            // compared with 1.
                            if ((int)row["PRODUCT_CLASS_ID"] == 9 ||
                                (short)row["USERDEFINED"] == 1) continue;

                            var product = new FbProduct
                            {
                                Name = (string)row["NAME"],
                                CompanyID = new Guid((string)row["COMPANY_ID"]),
                                ProductClass = (FbProductClass)(int)row["PRODUCT_CLASS_ID"]
                            };
                            products.Add(product);
                        }
                    }
                }
            }
            return products;
        }

        /// <summary>
        /// Reads the schema version of a database file while keeping the thread's current
        /// connection intact. It records the current connection string and whether a connection was
        /// open, closes it if so, installs an embedded configuration and connects to the file. The
        /// finally block disconnects from the file, puts the saved configuration back and reopens
        /// only if a connection had been open, so once Connect has succeeded the caller ends in the
        /// same state as on entry.
        /// </summary>
        public FbDatabaseVersion GetDatabaseVersion(string databasefile)
        {
            var config = GetCurrentConfiguration();
            if (config.Result)
            {
                // Disconnect throws when no connection is registered, so it is only called when
                // Result says one exists.
                Disconnect();
            }
            AddOrUpdateConfiguration(true);
            // An empty datasource makes Connect choose the embedded configuration, so the file is
            // opened in-process.
            Connect(string.Empty, databasefile);

            FbDatabaseVersion version;
            try
            {
                // GetVersion only uses CreateCommand, so at this point it runs against the file's
                // connection.
                version = GetVersion();
            }
            finally
            {
                Disconnect();
                // Without a saved configuration string there is nothing to restore, and the thread
                // keeps the embedded configuration used for the file.
                if (config.Configuration != null)
                {
                    // A new builder is parsed from the saved string, so the restored entry does
                    // not share state with the builder that was replaced.
                    var fbConfig = new FbConnectionStringBuilder(config.Configuration);
                    _configurations.AddOrUpdate(TaskId, fbConfig, (i, c) => fbConfig);
                    if (config.Result)
                    {
                        // Reconnect reads the restored entry, so the configuration has to be put
                        // back before this call.
                        Reconnect();
                    }
                }
            }

            return version;
        }

        /// <summary>
        /// Same save, switch, read and restore sequence as GetDatabaseVersion, here returning the
        /// newest UPDATED_AT from the given file.
        /// </summary>
        public DateTime GetDateOfNewestProduct(string databasefile)
        {
            var config = GetCurrentConfiguration();
            if (config.Result)
            {
                Disconnect();
            }
            AddOrUpdateConfiguration(true);
            Connect(string.Empty, databasefile);

            DateTime updatedAt;
            try
            {
                // Calls the parameterless overload, which now queries the file's connection.
                updatedAt = GetDateOfNewestProduct();
            }
            finally
            {
                Disconnect();
                if (config.Configuration != null)
                {
                    var fbConfig = new FbConnectionStringBuilder(config.Configuration);
                    _configurations.AddOrUpdate(TaskId, fbConfig, (i, c) => fbConfig);
                    if (config.Result)
                    {
                        Reconnect();
                    }
                }
            }
            return updatedAt;
        }

        /// <summary>
        /// Returns the calling thread's connection string, or null when no configuration is stored,
        /// together with whether a connection is currently registered. Result is false whenever no
        /// configuration exists, even if a connection entry is present.
        /// </summary>
        private (string Configuration, bool Result) GetCurrentConfiguration()
        {
            FbConnectionStringBuilder configuration;
            var getConfig = _configurations.TryGetValue(TaskId, out configuration);
            string cStr = null;
            var connectionExists = false;
            if (getConfig && configuration != null)
            {
                cStr = configuration.ConnectionString;
                connectionExists = _connections.TryGetValue(TaskId, out FbConnection c);
            }
            return (cStr, connectionExists);
        }

        /// <summary>
        /// Newest UPDATED_AT among non-user-defined products whose class id is not 9; first 1 with
        /// a descending sort yields at most one row, and an empty selection throws at Rows[0].
        /// </summary>
        public DateTime GetDateOfNewestProduct()
        {
            using (var cmd = CreateCommand())
            {
                using (var da = new FbDataAdapter(cmd))
                {
                    using (var db = new DataTable())
                    {
                        cmd.CommandText = "select first 1 UPDATED_AT from PRODUCTS where ((USERDEFINED=0) and (PRODUCT_CLASS_ID<>9)) order by UPDATED_AT desc";
                        da.Fill(db);
                        return (DateTime)db.Rows[0]["UPDATED_AT"];
                    }
                }
            }
        }

        /// <summary>
        /// Returns true as soon as any class of the group has products for the company, without
        /// querying the remaining classes; a group with no classes returns false.
        /// </summary>
        public bool CompanyHasProducts(Guid companyID, FbProductGroup productGroup)
        {
            var classes = GetProductClasses(productGroup);
            foreach (var productClass in classes)
            {
                if (CompanyHasProducts(companyID, productClass))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// COMPANY_HAS_PRODUCTS returns a flag in its first column, unboxed as short, so it has to
        /// be a smallint; only the value 1 counts as true.
        /// </summary>
        public bool CompanyHasProducts(Guid companyID, FbProductClass productClass)
        {
            using (var cmd = CreateCommand())
            {
                using (var dt = new DataTable())
                {
                    using (var da = new FbDataAdapter(cmd))
                    {
                        cmd.CommandText =
                            $"select * from COMPANY_HAS_PRODUCTS('{companyID}', {(int)productClass})";
                        da.Fill(dt);
                        return (short)dt.Rows[0][0] == 1;
                    }
                }
            }
        }
        /// <summary>
        /// Sums one COUNT query per class of the group, e.g. Kollektoren costs three queries;
        /// NichtDefiniert gives 0.
        /// </summary>
        public int GetProductCountForCompany(Guid companyID, FbProductGroup productGroup)
        {
            var classes = GetProductClasses(productGroup);
            var count = 0;
            foreach (var productClass in classes)
            {
                count += GetProductCount(companyID, productClass);
            }
            return count;
        }

        public int GetCompanyCount()
        {
            using (var cmd = CreateCommand())
            {
                using (var dt = new DataTable())
                {
                    using (var da = new FbDataAdapter(cmd))
                    {
                        cmd.CommandText = "select COUNT(*) from COMPANIES";
                        da.Fill(dt);
                        // Fill maps the server's count to whatever type the client returns; the
                        // conversion accepts any integer type.
                        return Convert.ToInt32(dt.Rows[0][0]);
                    }
                }
            }
        }

        /// <summary>
        /// Convert.ToInt32 throws OverflowException for a count above int.MaxValue (2147483647);
        /// the other count methods convert the same way.
        /// </summary>
        public int GetProductCount()
        {
            using (var cmd = CreateCommand())
            {
                using (var dt = new DataTable())
                {
                    using (var da = new FbDataAdapter(cmd))
                    {
                        cmd.CommandText = "select COUNT(*) from PRODUCTS";
                        da.Fill(dt);
                        return Convert.ToInt32(dt.Rows[0][0]);
                    }
                }
            }
        }

        /// <summary>
        /// Counts all products of one class across companies; the class value is inlined as an
        /// unquoted integer.
        /// </summary>
        public int GetProductCount(FbProductClass productClass)
        {
            using (var cmd = CreateCommand())
            {
                using (var dt = new DataTable())
                {
                    using (var da = new FbDataAdapter(cmd))
                    {
                        cmd.CommandText =
                            $"select COUNT(*) from PRODUCTS where (PRODUCT_CLASS_ID={(int)productClass})";
                        da.Fill(dt);
                        return Convert.ToInt32(dt.Rows[0][0]);
                    }
                }
            }
        }

        /// <summary>
        /// Adds up the per-class counts; a class outside the group mapping, such as
        /// Fresnelkollektor, is never counted here.
        /// </summary>
        public int GetProductCount(FbProductGroup productGroup)
        {
            var classes = GetProductClasses(productGroup);
            var count = 0;
            foreach (var productClass in classes)
            {
                count += GetProductCount(productClass);
            }
            return count;
        }

        /// <summary>
        /// Count for one company and one class; GetProductCountForCompany calls this once per class
        /// of a group.
        /// </summary>
        public int GetProductCount(Guid companyID, FbProductClass productClass)
        {
            using (var cmd = CreateCommand())
            {
                using (var dt = new DataTable())
                {
                    using (var da = new FbDataAdapter(cmd))
                    {
                        cmd.CommandText =
                            $"select COUNT(*) from PRODUCTS where (COMPANY_ID='{companyID}') and (PRODUCT_CLASS_ID={(int)productClass})";
                        da.Fill(dt);
                        return Convert.ToInt32(dt.Rows[0][0]);
                    }
                }
            }
        }

        /// <summary>
        /// Counts each product of the company regardless of class.
        /// </summary>
        public int GetProductCount(Guid companyID)
        {
            using (var cmd = CreateCommand())
            {
                using (var dt = new DataTable())
                {
                    using (var da = new FbDataAdapter(cmd))
                    {
                        cmd.CommandText = "select COUNT(*) from PRODUCTS where COMPANY_ID='" + companyID + "'";
                        da.Fill(dt);
                        return Convert.ToInt32(dt.Rows[0][0]);
                    }
                }
            }
        }

        #endregion

        #region Datenbankverbindung

        /// <summary>
        /// All per-connection state is keyed by the managed id of the calling thread, so commands
        /// have to be created on the thread that connected; code running on another thread sees a
        /// different slot.
        /// </summary>
        private int TaskId => Thread.CurrentThread.ManagedThreadId;
        /// <summary>
        /// Both properties read the thread's stored builder and throw KeyNotFoundException before
        /// any configuration was created on this thread.
        /// </summary>
        public string Datasource => _configurations[TaskId].DataSource;
        public string Database => _configurations[TaskId].Database;

        /// <summary>
        /// Builds a fresh connection-string builder and replaces any previous one for this thread.
        /// Embedded mode turns pooling off; server mode uses port 3050, a pool of 0 to 50
        /// connections and 8192-byte packets. DataSource and Database are not set here; Connect
        /// fills them in afterwards.
        /// </summary>
        private void AddOrUpdateConfiguration(bool embedded)
        {
            FbConnectionStringBuilder configuration;
            if (embedded)
            {
                configuration = new FbConnectionStringBuilder
                {
                    UserID = "SYSDBA",
                    Password = "masterkey",
                    Charset = "UTF8",
                    ServerType = FbServerType.Embedded,
                    Pooling = false
                };
            }
            else
            {
                configuration = new FbConnectionStringBuilder
                {
                    UserID = "SYSDBA",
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
            // The update factory ignores the old builder, so an existing entry is simply
            // overwritten.
            _configurations.AddOrUpdate(TaskId, configuration, (i, c) => configuration);
        }

        /// <summary>
        /// Opens the thread's connection. A blank or whitespace datasource selects the embedded
        /// configuration, anything else the server one. The connection is registered in the map
        /// before Open, so if Open throws the entry stays and Disconnect is needed before Connect
        /// will run again.
        /// </summary>
        public void Connect(string datasource, string database)
        {
            // One connection per thread: a second Connect on the same thread is refused, even for
            // a different database.
            if (_connections.ContainsKey(TaskId))
            {
                throw new Exception("Database already connected.");
            }
            // Has to run before DataSource and Database are assigned, because it replaces the
            // stored builder and the assignments below must land in the new one.
            AddOrUpdateConfiguration(string.IsNullOrWhiteSpace(datasource));
            _configurations[TaskId].DataSource = datasource;
            _configurations[TaskId].Database = database;
            // ToString on the builder gives the connection string assembled from the properties
            // set so far.
            var connection = new FbConnection(_configurations[TaskId].ToString());
            _connections.TryAdd(TaskId, connection);
            connection.Open();
        }

        private void Connection_StateChange(object sender, StateChangeEventArgs e)
        {
        }

        /// <summary>
        /// Closes and disposes the thread's connection and removes it from the map, but keeps the
        /// configuration so Reconnect can reopen the same database. Throws if no configuration
        /// exists, then if the thread is already disconnected, in that order.
        /// </summary>
        public void Disconnect()
        {
            if (!_configurations.ContainsKey(TaskId))
            {
                throw new Exception("Database connection not configured.");
            }
            if (!_connections.ContainsKey(TaskId))
            {
                throw new Exception("Database already disconnected.");
            }
            var connection = _connections[TaskId];
            connection.StateChange -= Connection_StateChange;
            connection.Close();
            connection.Dispose();
            _connections.TryRemove(TaskId, out FbConnection c);
        }

        /// <summary>
        /// Opens a new connection from the stored configuration, which still holds the DataSource
        /// and Database from the last Connect or from the restore in GetDatabaseVersion. Requires a
        /// configuration and no current connection for this thread.
        /// </summary>
        public void Reconnect()
        {
            if (!_configurations.ContainsKey(TaskId))
            {
                throw new Exception("Database connection not configured.");
            }
            if (_connections.ContainsKey(TaskId))
            {
                throw new Exception("Database already connected.");
            }
            var connection = new FbConnection(_configurations[TaskId].ToString());
            _connections.TryAdd(TaskId, connection);
            connection.Open();
        }

        /// <summary>
        /// Every data method in this class gets its command here, directly or through the delegate
        /// passed to product Select and Update calls. It throws KeyNotFoundException when the
        /// calling thread has no connection, and the command is given no explicit transaction.
        /// </summary>
        protected FbCommand CreateCommand()
        {
            var connection = _connections[TaskId];
            return new FbCommand
                   {
                       Connection = connection,
                       CommandType = CommandType.Text
                   };
        }
        #endregion

        #region Versionskontrolle
        /// <summary>
        /// Writes one VES_INFO row with UPDATE OR INSERT, matched by the table's primary key. It
        /// goes through ExecuteSql, so the text passes FbScript parsing before it runs; Description
        /// and IntroducedBy are escaped with FbHelper.StringToSql.
        /// </summary>
        public void SetVersion(FbDatabaseVersion version)
        {
            ExecuteSql("update or insert into VES_INFO (VERSION, DESCRIPTION, INTRODUCED_BY)" +
                       " values('" + version.Version + "', '" + FbHelper.StringToSql(version.Description) + "', '" + FbHelper.StringToSql(version.IntroducedBy) + "')");
        }

        /// <summary>
        /// Takes the last row in the order the server returns VES_INFO, e.g. with three rows it
        /// reads Rows[2]. An empty table gives Rows[-1], which throws IndexOutOfRangeException.
        /// </summary>
        public FbDatabaseVersion GetVersion()
        {
            using (var cmd = CreateCommand())
            {
                using (var da = new FbDataAdapter(cmd))
                {
                    using (var dt = new DataTable())
                    {
                        cmd.CommandText = "select * from VES_INFO";
                        da.Fill(dt);
                        var version = new FbDatabaseVersion((int)dt.Rows[dt.Rows.Count - 1]["VERSION"],
                                                            (string)dt.Rows[dt.Rows.Count - 1]["DESCRIPTION"],
                                                            (string)dt.Rows[dt.Rows.Count - 1]["INTRODUCED_BY"]);
                        return version;
                    }
                }
            }
        }
        #endregion

        #region Hilfsmethoden

        /// <summary>
        /// Looks up the product's company by CompanyID with one extra query through GetCompany and
        /// returns its Name.
        /// </summary>
        public string GetCompanyName(FbProduct p)
        {
            var c = GetCompany(p.CompanyID);
            return c == null ? string.Empty : c.Name;
        }
        #endregion
    }
}
