/*
 * Keeps every company and product from an IDatabase in two in-memory dictionaries and answers
 * queries from them once loading has finished, otherwise passing queries straight to the database.
 * Initialize connects, loads all companies, then loads the four product groups in parallel tasks
 * and merges them into one product dictionary. Two flags drive every method: _enabled marks the
 * cache as in use, and _initializing marks a load in progress. Many readers call
 * WaitIfInitializing to block until the load ends, while others bypass the cache during loading.
 * Writes always go to the database first and are then mirrored into the dictionaries under
 * _locker.
 */
using firebird = FirebirdSql.Data.FirebirdClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace QuareTix.GeoTSol.Database
{
    using System.Diagnostics;
    using System.Threading;
    using Deklarationen;

    public class FbRepository
    {
        /// <summary>
        /// Guards access to _products and _companies in the methods that take it; C# locks are
        /// re-entrant, so GetCompleteProducts can call GetProduct while already holding it.
        /// </summary>
        private readonly object _locker = new object();
        private readonly IDatabase _database;
        /// <summary>
        /// Keyed by product ID; entries may be base records whose Complete is false, and GetProduct
        /// replaces these with full records on first access.
        /// </summary>
        private Dictionary<Guid, FbProduct> _products;
        private Dictionary<Guid, FbCompany> _companies;

        /// <summary>
        /// Cache state as the methods read it: enabled and not initializing means the dictionaries
        /// are ready; enabled and initializing means a load is running; not enabled means every
        /// query goes to the database.
        /// </summary>
        private bool _initializing;
        private bool _enabled;
        /// <summary>
        /// Started by Initialize; WaitIfInitializing stops it and prints the elapsed time the first
        /// time it finds the load finished, and later calls skip the print because IsRunning is
        /// then false.
        /// </summary>
        private Stopwatch _timer;

        /// <summary>
        /// Called about once a second by any caller blocked in WaitIfInitializing.
        /// </summary>
        public Action DoEventsDuringInitialize { get; set; }

        public bool Initialized => _enabled && !_initializing;

        public FbRepository(IDatabase database)
        {
            _initializing = false;
            _database = database;
            _enabled = false;
        }

        /// <summary>
        /// Throws InvalidOperationException on a thread-pool thread; the load blocks the calling
        /// thread in Task.WaitAll until four pool tasks finish. On failure both flags are cleared
        /// and the exception is rethrown.
        /// </summary>
        public void Initialize(string datasource, string database)
        {
            if (Thread.CurrentThread.IsThreadPoolThread)
            {
                throw new InvalidOperationException(
                    "Repository.Initialize darf nicht auf dem Threadpool aufgerufen werden. Bitte Thread manuell starten.");
            }

            // Both flags are set before any loading, so concurrent callers already see a load in
            // progress and either wait or go to the database.
            _initializing = true;
            _enabled = true;
            _timer = Stopwatch.StartNew();

            try
            {
                _database.Connect(datasource, database);
                _companies = new Dictionary<Guid, FbCompany>();
                // Add throws on a duplicate company ID, which aborts initialization.
                _database.GetCompanies().ToList().ForEach(company => _companies.Add(company.ID, company));

                var alleWaermepumpen = new List<FbProduct>();
                var alleKessel = new List<FbProduct>();
                var alleSpeicher = new List<FbProduct>();
                var alleKollektoren = new List<FbProduct>();

                // Each group fills its own list, so no list is written by two tasks; if a task
                // fails, WaitAll throws an AggregateException that reaches the catch below.
                Task.WaitAll(new List<Task>
                {
                    Task.Factory.StartNew(() => { GetBaseProducts(FbProductGroup.Waermepumpen, alleWaermepumpen, datasource, database); }),
                    Task.Factory.StartNew(() => { GetBaseProducts(FbProductGroup.Kollektoren, alleKollektoren, datasource, database); }),
                    Task.Factory.StartNew(() => { GetBaseProducts(FbProductGroup.Kessel, alleKessel, datasource, database); }),
                    Task.Factory.StartNew(() => { GetBaseProducts(FbProductGroup.Speicher, alleSpeicher, datasource, database); })
                }.ToArray());

                // Add throws if the same ID appears in two groups, which also aborts
                // initialization.
                _products = new Dictionary<Guid, FbProduct>();

                alleKessel.ForEach(p => _products.Add(p.ID, p));
                alleSpeicher.ForEach(p => _products.Add(p.ID, p));
                alleKollektoren.ForEach(p => _products.Add(p.ID, p));
                alleWaermepumpen.ForEach(p => _products.Add(p.ID, p));

                // _initializing is cleared only after the database is disconnected; if anything above
                // throws, the cache is disabled and waiting callers stop polling.
                _database.Disconnect();
                _initializing = false;
            }
            catch
            {
                _enabled = false;
                _initializing = false;
                throw;
            }
        }

        /// <summary>
        /// Runs on a pool task and opens and closes its own connection around the single query.
        /// </summary>
        private void GetBaseProducts(FbProductGroup productGroup, List<FbProduct> products, string datasource, string database)
        {
            _database.Connect(datasource, database);
            products.AddRange(_database.GetBaseProducts(productGroup, null));
            _database.Disconnect();
        }

        /// <summary>
        /// After Reset the repository behaves as before Initialize: queries go to the database and
        /// the dictionaries are null until Initialize runs again.
        /// </summary>
        public void Reset()
        {
            _enabled = false;
            _initializing = false;
            _timer = null;
            _products = null;
            _companies = null;
        }

        public bool IsInitializing => _initializing;

        /// <summary>
        /// Returns at once when the cache is disabled; otherwise polls every second until the load
        /// ends, and throws if the load failed meanwhile.
        /// </summary>
        private void WaitIfInitializing()
        {
            if (!_enabled)
            {
                return;
            }

            while (_initializing)
            {
                Thread.Sleep(1000);
                DoEventsDuringInitialize?.Invoke();
            }

            // If loading failed while waiting, the cache was disabled and cannot be used.
            if (!_enabled)
            {
                throw new Exception("Datenbank konnte nicht geladen werden.");
            }

            if (_timer.IsRunning)
            {
                _timer.Stop();
                Console.WriteLine($"Datenbank geladen in {_timer.ElapsedMilliseconds} ms.");
            }
        }

        /// <summary>
        /// The null-conditional Clear covers the state before Initialize or after Reset, when the
        /// dictionaries are null.
        /// </summary>
        public void DeleteAllContent()
        {
            _database.DeleteAllContent();
            WaitIfInitializing();
            lock (_locker)
            {
                _products?.Clear();
                _companies?.Clear();
            }
        }

        /// <summary>
        /// With a ready cache the indexer throws KeyNotFoundException for an unknown company ID; on
        /// the database path a null company yields an empty string.
        /// </summary>
        public string GetCompanyName(FbProduct p)
        {
            FbCompany company;

            lock (_locker)
            {
                company = _enabled && !_initializing ? _companies[p.CompanyID] : _database.GetCompany(p.CompanyID);
            }

            return company != null ? company.Name : string.Empty;
        }

        public IEnumerable<FbBodenart> GetBodenarten()
            => _database.GetBodenarten();

        public FbBodenart GetBodenart(int id)
            => _database.GetBodenart(id);
        
        public int GetDatabaseVersion()
            => _database.GetVersion().Version;

        public DateTime GetDateOfNewestProduct()
            => _database.GetDateOfNewestProduct();

        /// <summary>
        /// Does not wait for loading: during a load or when disabled it reads from the database.
        /// From the cache, an unknown ID gives null, and an incomplete entry is fetched in full
        /// once and stored back, so later calls skip the database. The result is Copy() cast with
        /// as, so a cached product that is not a T gives null.
        /// </summary>
        public T GetProduct<T>(Guid id)
            where T : FbProduct
        {
            T result;

            lock (_locker)
            {
                if (_enabled && !_initializing)
                {
                    if (!_products.ContainsKey(id))
                    {
                        result = null;
                    }
                    else
                    {
                        if (!_products[id].Complete)
                        {
                            _products[id] = _database.GetProduct<FbProduct>(id);
                        }

                        result = _products[id].Copy() as T;
                    }
                }
                else
                {
                    result = _database.GetProduct<T>(id);
                }
            }

            return result;
        }

        /// <summary>
        /// Filters cached products by the class list the database returns for the group, then by
        /// company if a list is given; ToList runs inside the lock, so the caller gets a finished
        /// list rather than a live query.
        /// </summary>
        public IEnumerable<FbProduct> GetBaseProducts(FbProductGroup productGroup, IEnumerable<Guid> companies = null)
        {
            WaitIfInitializing();

            var productClasses = _database.GetProductClasses(productGroup);

            if (_enabled)
            {
                lock (_locker)
                {
                    var query = _products.Values.Where(p => productClasses.Contains(p.ProductClass));

                    return companies != null
                        ? query.Where(p => companies.Contains(p.CompanyID)).ToList()
                        : query.ToList();
                }
            }
            
            return _database.GetBaseProducts(productGroup, companies);
        }

        /// <summary>
        /// Same as the group overload, but compares each product's class to the single given class.
        /// </summary>
        public IEnumerable<FbProduct> GetBaseProducts(FbProductClass productClass, IEnumerable<Guid> companies = null)
        {
            WaitIfInitializing();

            if (_enabled)
            {
                lock (_locker)
                {
                    var query = _products.Values.Where(p => p.ProductClass.Equals(productClass));

                    return companies != null
                        ? query.Where(p => companies.Contains(p.CompanyID)).ToList()
                        : query.ToList();
                }
            }

            return _database.GetBaseProducts(productClass, companies);
        }

        /// <summary>
        /// IDs are collected into a list first because GetProduct may replace entries in _products,
        /// and changing a dictionary while enumerating its Values would throw.
        /// </summary>
        public IEnumerable<FbProduct> GetCompleteProducts(FbProductClass productClass)
        {
            WaitIfInitializing();

            if (_enabled)
            {
                lock (_locker)
                {
                    var ids = _products.Values.Where(p => p.ProductClass.Equals(productClass)).Select(p => p.ID).ToList();

                    var products = new List<FbProduct>();

                    foreach (var productId in ids)
                    {
                        products.Add(GetProduct<FbProduct>(productId));
                    }

                    return products;
                }
            }

            throw new NotImplementedException();
        }

        /// <summary>
        /// Same as the class overload, with the set of classes taken from the database for the
        /// group.
        /// </summary>
        public IEnumerable<FbProduct> GetCompleteProducts(FbProductGroup productGroup)
        {
            var productClasses = _database.GetProductClasses(productGroup);
            WaitIfInitializing();

            if (_enabled)
            {
                lock (_locker)
                {
                    var ids = _products.Values.Where(p => productClasses.Contains(p.ProductClass)).Select(p => p.ID).ToList();

                    var products = new List<FbProduct>();

                    foreach (var productId in ids)
                    {
                        products.Add(GetProduct<FbProduct>(productId));
                    }

                    return products;
                }
            }

            throw new NotImplementedException();
        }

        /// <summary>
        /// The cache entry is replaced, or inserted if absent, with the instance passed in.
        /// </summary>
        public void UpdateProduct(FbProduct product, bool updateDate = false)
        {
            _database.UpdateProduct(product, updateDate);

            if (_enabled)
            {
                WaitIfInitializing();
                lock (_locker)
                {
                    _products[product.ID] = product;
                }
            }
        }

        /// <summary>
        /// Removing an ID that is not cached is a no-op.
        /// </summary>
        public void DeleteProduct(Guid id)
        {
            _database.DeleteProduct(id);

            if (_enabled)
            {
                WaitIfInitializing();
                lock (_locker)
                {
                    _products.Remove(id);
                }
            }
        }

        /// <summary>
        /// Matching keys are copied to a list before removal, since the dictionary cannot be
        /// changed while it is being enumerated.
        /// </summary>
        public void DeleteProducts(Guid companyId, FbProductClass productClass)
        {
            _database.DeleteProducts(companyId, productClass);

            if (_enabled)
            {
                WaitIfInitializing();
                lock (_locker)
                {
                    _products.Where(p => p.Value.ProductClass.Equals(productClass) && p.Value.CompanyID.Equals(companyId))
                        .Select(p => p.Key).ToList().ForEach(id => _products.Remove(id));
                }
            }
        }

        /// <summary>
        /// Add throws if a product with the copy's ID is already cached.
        /// </summary>
        public FbProduct CopyProduct(Guid sourceID, bool userDefined)
        {
            var copy = _database.CopyProduct(sourceID, userDefined);

            if (_enabled)
            {
                WaitIfInitializing();
                lock (_locker)
                {
                    _products.Add(copy.ID, copy);
                }
            }

            return copy;
        }

        /// <summary>
        /// Counts cached products whose CompanyID matches; does not wait for loading.
        /// </summary>
        public int GetProductCountForCompany(Guid companyID)
        {
            lock (_locker)
            {
                if (_enabled && !_initializing)
                {
                    return _products.Values.Count(p => p.CompanyID.Equals(companyID));
                }

                return _database.GetProductCount(companyID);
            }
        }

        /// <summary>
        /// Returns a list snapshot of the cached companies, so later cache changes do not affect
        /// it.
        /// </summary>
        public IEnumerable<FbCompany> GetCompanies()
        {
            lock (_locker)
            {
                if (_enabled && !_initializing)
                {
                    return _companies.Values.ToList();
                }

                return _database.GetCompanies();
            }
        }

        /// <summary>
        /// TryGetValue leaves result null for an unknown ID, so the cache path returns null.
        /// </summary>
        public FbCompany GetCompany(Guid id)
        {
            lock (_locker)
            {
                if (_enabled && !_initializing)
                {
                    _companies.TryGetValue(id, out var result);

                    return result;
                }

                return _database.GetCompany(id);
            }
        }

        /// <summary>
        /// string.Equals compares ordinally and case-sensitively; the first match in dictionary
        /// order wins.
        /// </summary>
        public FbCompany GetCompanyByName(string name)
        {
            lock (_locker)
            {
                if (_enabled && !_initializing)
                {
                    return _companies.Values.FirstOrDefault(c => c.Name.Equals(name));
                }

                return _database.GetCompanyByName(name);
            }
        }

        /// <summary>
        /// Removes the company's products before the company itself, matching the database delete.
        /// </summary>
        public void DeleteCompanyWithProducts(Guid companyID)
        {
            _database.DeleteCompanyWithProducts(companyID);

            if (_enabled)
            {
                WaitIfInitializing();
                lock (_locker)
                {
                    _products.Where(p => p.Value.CompanyID.Equals(companyID)).Select(p => p.Key).ToList().ForEach(id => _products.Remove(id));
                    _companies.Remove(companyID);
                }
            }
        }

        /// <summary>
        /// The cache branch returns a lazy query that reads _products and _companies only when the
        /// caller enumerates it; each distinct CompanyID is looked up by indexer and throws if it
        /// is not cached.
        /// </summary>
        public IEnumerable<FbCompany> GetCompaniesForProductGroup(FbProductGroup group)
        {
            if (_enabled && !_initializing)
            {
                var productClasses = _database.GetProductClasses(group);
                return _products.Values.Where(p => productClasses.Contains(p.ProductClass))
                    .Select(c => c.CompanyID).Distinct().Select(id => _companies[id]);
            }

            return _database.GetCompaniesForProductGroup(group);
        }

        /// <summary>
        /// Works like the group variant, but compares with == against a single class.
        /// </summary>
        public IEnumerable<FbCompany> GetCompaniesForProductClass(FbProductClass productClass)
        {
            if (_enabled && !_initializing)
            {
                return _products.Values.Where(p => p.ProductClass == productClass).Select(c => c.CompanyID).Distinct()
                    .Select(id => _companies[id]);
            }

            return _database.GetCompaniesForProductClass(productClass);
        }

        /// <summary>
        /// Also lazy: the UserDefined filter runs when the result is enumerated.
        /// </summary>
        public IEnumerable<FbCompany> GetUserDefinedCompanies()
        {
            if (_enabled && !_initializing)
            {
                return _companies.Values.Where(c => c.UserDefined);
            }

            return _database.GetUserDefinedCompanies();
        }

        /// <summary>
        /// Replaces or inserts the cached company with the passed instance.
        /// </summary>
        public void UpdateCompany(FbCompany company)
        {
            _database.UpdateCompany(company);

            if (_enabled)
            {
                WaitIfInitializing();
                lock (_locker)
                {
                    _companies[company.ID] = company;
                }
            }
        }

        /// <summary>
        /// With the cache enabled it waits for loading and checks the dictionary; otherwise it asks
        /// the database directly.
        /// </summary>
        public bool CompanyExists(Guid id)
        {
            bool result;

            if (_enabled)
            {
                WaitIfInitializing();
                lock (_locker)
                {
                    result = _companies.ContainsKey(id);
                }
            }
            else
            {
                return _database.CompanyExists(id);
            }

            return result;
        }

        /// <summary>
        /// Names are matched ordinally and case-sensitively.
        /// </summary>
        public bool CompanyExists(string name)
        {
            bool result;

            if (_enabled)
            {
                WaitIfInitializing();
                lock (_locker)
                {
                    result = _companies.Values.Any(c => c.Name.Equals(name));
                }
            }
            else
            {
                return _database.CompanyExists(name);
            }

            return result;
        }

        /// <summary>
        /// The company name must match exactly, while the product name ignores case; for example
        /// "pump" matches "Pump" only under a company named exactly as hersteller. Guid.Empty means
        /// either the company or the product was not found.
        /// </summary>
        public Guid GetProductIdByNameAndCompanyName(string name, string hersteller)
        {
            if (_enabled)
            {
                WaitIfInitializing();

                lock (_locker)
                {
                    var company = _companies.FirstOrDefault(c => c.Value.Name.Equals(hersteller));

                    if (company.Value == null)
                    {
                        return Guid.Empty;
                    }

                    var product = _products.Values.FirstOrDefault(p => p.Name.Equals(name, StringComparison.OrdinalIgnoreCase) && p.CompanyID.Equals(company.Key));

                    if (product != null)
                    {
                        return product.ID;
                    }

                    return Guid.Empty;
                }
            }

            return _database.GetProductIdByNameAndCompanyName(name, hersteller);
        }
    }
}
