/*
 * Converts a semicolon-separated SolarEdge compatibility sheet into the rule set held by
 * SolarEdgeRules and writes it out as indented JSON. LoadXLS first loads three lookup tables from
 * CSV files (inverter name to GUID, name aliases, and optimizer name to GUID). It then splits
 * SE.csv into category blocks, where a block starts at a row with a non-empty first column and
 * runs until the next such row. AddCategory turns each block into a Category, resolving names
 * through GetInverterGuid and GetOptimizerGuid, which collect unresolved names in errorList.
 * Finally every SolarEdge inverter in the online database is checked for a matching rule.
 */
using QuareTix.Common;
using QuareTix.Common.Logger;
using Moq;
using Newtonsoft.Json;
using NUnit.Framework;
using BravoMex.Infrastructure.Shared;
using BravoMex.PV.ProjectModel.Enums;
using BravoMex.PV.Tools.InverterConfiguration.Validation;

namespace BravoMex.PV.DB.Core.Tests;

[TestFixture]
internal class ImportSolarEdgeXLS
{
    /// <summary>
    /// Trimmed, lower-cased inverter names mapped to database GUIDs; GetInverterGuid looks names up
    /// here after alias mapping.
    /// </summary>
    private Dictionary<string, Guid> solarEdgeInverters;
    private Dictionary<string, Guid> solarEdgeOptimizers;
    /// <summary>
    /// Lower-cased alias mapped to a lower-cased inverter name, applied by GetInverterGuid before
    /// the GUID lookup.
    /// </summary>
    private Dictionary<string, string> WRNamesDict;
    /// <summary>
    /// Names that could not be resolved to a GUID; both lookup helpers append here and LoadXLS
    /// prints them.
    /// </summary>
    private List<string> errorList = new List<string>();
    protected IVesLogger Logger { get; private set; }
    internal OnlineDatabaseAccess OnlineDatabaseAccess { get; private set; }

    [SetUp]
    public void Init()
    {
        // NUnit runs this before each test; the mocked logger only answers IsConfigured, with
        // true.
        var loggerMock = new Mock<IVesLogger>();
        loggerMock.Setup(log => log.IsConfigured()).Returns(true);
        Logger = loggerMock.Object;
        OnlineDatabaseAccess = new OnlineDatabaseAccess(new DateTime(2099, 1, 1), "https://db-api.products.example", "API_KEY_PLACEHOLDER");
    }

    [Test]
    [Explicit]
    public void LoadXLS()
    {
        SolarEdgeRules.InitForConvert();

        // The lookup tables must be filled before the category loop, because AddCategory resolves
        // every name through them.
        solarEdgeInverters = GetSEInverters();
        WRNamesDict = GetWRNameDict();
        solarEdgeOptimizers = GetSEOptimizers();
        // Makes the relative paths below resolve from the folder holding the test assembly rather
        // than from wherever the runner started.
        Environment.CurrentDirectory = Path.GetDirectoryName(GetType().Assembly.Location);
        string semFilenameAndPath = Path.Combine(Path.GetFullPath(@"..\Test\TestData\DB"), "SE.csv");
        List<string> list = new List<string>();
        var lines = File.ReadAllLines(semFilenameAndPath);
        list.AddRange(lines);

        // StartEnde returns the index after the match, so subtracting 1 points start at the
        // US_1phase header row itself; for example, a header at index 3 gives 4 - 1 = 3.
        int start = StartEnde(list, "US_1phase") - 1;
        // end is one past the "end" marker row, so the block that closes at that marker still
        // satisfies next < end and is added.
        int end = StartEnde(list, "end");
        // next is the following header row, which is the exclusive end of the current block.
        int next = Last(list, start + 1);
        // Each pass adds rows start to next-1 as one category; the loop stops once the next header
        // index reaches end.
        do
        {
            AddCategory(list, start, next);
            start = next;
            next = Last(list, start + 1);

        } while (next < end);

        // Serializes the rule set only after every category has been added.
        var json = JsonConvert.SerializeObject(SolarEdgeRules.Get, Formatting.Indented);

        File.WriteAllText(Path.Combine(Path.GetFullPath(@"..\Out\Config"), "SE.json"), json);

        string res = string.Join(Environment.NewLine, errorList.ToArray());

        if (errorList.Count > 0)
        {
            Console.WriteLine("Inverter not found in Database:");
            foreach (string s in errorList)
            {
                Console.WriteLine(s);
            }
        }

        // Needs the rules built above, since GetRule is asked about each inverter fetched from the
        // online database.
        CheckIfAllInverterHaveRules();
    }

    private void CheckIfAllInverterHaveRules()
    {
        var excludeFlags = DatabaseAccessFlags.ExcludeFlags.None;
        var orderFlags = DatabaseAccessFlags.OrderFlags.Id | DatabaseAccessFlags.OrderFlags.SortOrder | DatabaseAccessFlags.OrderFlags.DbSchemeVersionId;
        var miscFlags = DatabaseAccessFlags.MiscFlags.ReturnNullIfNoMatch;
        List<Guid> versionGuids = null;
        SEError status = 0;
        Models.ProductsPowerOptimizer oldOptimizer = null;
        // All SolarEdge inverters in the latest version, obsolete ones included; the optimizer
        // query below leaves obsolete products out.
        var allinverter = OnlineDatabaseAccess.GetProductsOfCompanyInLatestVersion<Models.ProductsPVInverter>(DefaultGuids.CompanySolarEdge, new List<string>(), versionGuids, DatabaseAccessFlags.IncludeFlags.None, excludeFlags, orderFlags, miscFlags);
        var allOptimzer = OnlineDatabaseAccess.GetProductsOfCompanyInLatestVersion<Models.ProductsPowerOptimizer>(DefaultGuids.CompanySolarEdge, new List<string>(), versionGuids, DatabaseAccessFlags.IncludeFlags.None, DatabaseAccessFlags.ExcludeFlags.ObsoleteProducts, DatabaseAccessFlags.OrderFlags.None, DatabaseAccessFlags.MiscFlags.None);
        Console.WriteLine("Inverter without Rules:");
        foreach (var inverter in allinverter)
        {
            // Only InverterRuleNotFound is reported, so one optimizer (the first returned) is
            // enough to probe each inverter; First throws if the optimizer query comes back empty.
            if (!inverter.Name.Contains("Power optimizer"))
            {
                List<Models.ProductsPowerOptimizer> opt = new List<Models.ProductsPowerOptimizer>();
                opt.Add(allOptimzer.First());
                SolarEdgeRules.Get.GetRule(inverter.Id, opt, ref status, ref oldOptimizer);
                if (status == SEError.InverterRuleNotFound)
                {
                    Console.WriteLine(inverter.Name + " GUID:  " + inverter.Id.ToString());
                }
            }
        }

    }

    /// <summary>
    /// Reads lines as name;guid with trimmed, lower-cased keys; a duplicate key makes
    /// Dictionary.Add throw, and a malformed GUID makes the Guid constructor throw.
    /// </summary>
    private Dictionary<string, Guid> GetSEInverters()
    {
        Environment.CurrentDirectory = Path.GetDirectoryName(GetType().Assembly.Location);
        Dictionary<string, Guid> inverters = new Dictionary<string, Guid>();
        var lines = File.ReadAllLines(Path.Combine(Path.GetFullPath(@"..\Test\TestData\DB"), "DictSolarEdgeWR.csv"));
        foreach (var line in lines)
        {
            var arr = line.Split(';');
            inverters.Add(arr[0].Trim().ToLower(), new Guid(arr[1]));
        }
        return inverters;
    }

    /// <summary>
    /// Reads lines as alias;name, both trimmed and lower-cased; when an alias appears twice, the
    /// first line wins.
    /// </summary>
    private Dictionary<string, string> GetWRNameDict()
    {
        Environment.CurrentDirectory = Path.GetDirectoryName(GetType().Assembly.Location);
        Dictionary<string, string> inverters = new Dictionary<string, string>();
        var lines = File.ReadAllLines(Path.Combine(Path.GetFullPath(@"..\Test\TestData\DB"), "WRNameDict.csv"));
        foreach (var line in lines)
        {
            var arr = line.Split(';');
            if (!inverters.ContainsKey(arr[0].Trim().ToLower()))
            {
                inverters.Add(arr[0].Trim().ToLower(), arr[1].Trim().ToLower());
            }
        }
        return inverters;
    }

    /// <summary>
    /// Keeps only the part of each name before the first space and then before the first hyphen, so
    /// "P370-ABC extra" becomes "P370"; two lines that shorten to the same key make Add throw.
    /// </summary>
    private Dictionary<string, Guid> GetSEOptimizers()
    {
        Environment.CurrentDirectory = Path.GetDirectoryName(GetType().Assembly.Location);
        Dictionary<string, Guid> optimizers = new Dictionary<string, Guid>();
        var lines = File.ReadAllLines(Path.Combine(Path.GetFullPath(@"..\Test\TestData\DB"), "DictSolarEdgePowerOptimizer.csv"));
        foreach (var line in lines)
        {
            var arr = line.Split(';');
            string n = arr[0];
            n = n.Trim();
            n = StringToArray(n, ' ')[0];
            n = StringToArray(n, '-')[0];
            optimizers.Add(n, new Guid(arr[1]));
        }
        return optimizers;
    }

    /// <summary>
    /// Lower-cases the name without trimming it, maps it through the alias table if present, then
    /// looks up the GUID. Unknown names go to errorList and yield Guid.Empty, which AddCategory
    /// skips.
    /// </summary>
    private Guid GetInverterGuid(string name)
    {
        name = name.ToLower();
        if (WRNamesDict.ContainsKey(name))
        {
            name = WRNamesDict[name];
        }
        if (solarEdgeInverters.ContainsKey(name))
        {
            return solarEdgeInverters[name];
        }
        errorList.Add(name);
        return Guid.Empty;
    }

    /// <summary>
    /// Matches on the first space-separated token with a two-way, case-insensitive substring test
    /// and returns the first entry enumerated that fits; for example, "P3" would match a key
    /// "P370". Empty names return Guid.Empty without being logged.
    /// </summary>
    private Guid GetOptimizerGuid(string name)
    {
        if (name.IsEmpty())
        {
            return Guid.Empty;
        }

        name = name.Trim();
        name = StringToArray(name, ' ')[0];
        foreach (var item in solarEdgeOptimizers)
        {
            if (item.Key.ToLower().Contains(name.ToLower()) || name.ToLower().Contains(item.Key.ToLower()))
            {
                return item.Value;
            }
        }
        errorList.Add(name);
        return Guid.Empty;
    }

    /// <summary>
    /// Builds one Category from rows start to next-1, the first of which carries the name in column
    /// 0. Column 1 holds the inverter, column 2 a comma-separated optimizer list, and columns 3 to
    /// 8 the limits.
    /// </summary>
    private void AddCategory(List<string> list, int start, int next)
    {
        Category category = new Category();
        string[] arr = StringToArray(list[start], ';');
        category.Name = arr[0];
        // Over-power tolerance for rules that set an over-power value: 1000 for US_3phase_208V and
        // 2000 for every other category.
        int powerMaxDiff = 2000;
        if (category.Name == "US_3phase_208V")
        {
            powerMaxDiff = 1000;
        }

        // The header row is processed too, so it can also carry an inverter and a rule.
        for (int i = start; i < next; i++)
        {
            arr = StringToArray(list[i], ';');

            Guid g = GetInverterGuid(arr[1]);
            if (g.Equals(Guid.Empty) == false)
            {
                category.Inverters.Add(new(g, arr[1]));
            }

            // A rule is created only when column 2 is non-empty; then columns 3 to 8 must exist or
            // the indexing throws.
            if (arr[2] != String.Empty)
            {
                OptimizerRule rule = new OptimizerRule();
                foreach (var item in StringToArray(arr[2], ','))
                {
                    Guid gOptimizer = GetOptimizerGuid(item);
                    if (gOptimizer.Equals(Guid.Empty) == false)
                    {
                        rule.CompatibelOptimizers.Add(new(gOptimizer, item));
                    }
                }

                // Empty cells default to 0, except the module limits, which fall back to the
                // optimizer limits; for example, min optimizers "8" with an empty min modules cell
                // gives MinModules 8.
                rule.MinOptimizers = arr[3].Length > 0 ? arr[3].ToInt() : 0;
                rule.MaxOptimizers = arr[4].Length > 0 ? arr[4].ToInt() : 0;
                rule.MinModules = arr[5].Length > 0 ? arr[5].ToInt() : rule.MinOptimizers;
                rule.MaxModules = arr[6].Length > 0 ? arr[6].ToInt() : rule.MaxOptimizers;
                rule.MaxPower = arr[7].Length > 0 ? arr[7].ToInt() : 0;
                rule.OverPower = arr[8].Length > 0 ? arr[8].ToInt() : 0;
                // A rule with OverPower 0 gets a tolerance of 0.
                rule.OverPowerMaxDiff = rule.OverPower > 0 ? powerMaxDiff : 0;
                rule.OverPowerStringCount = 1;
                category.OptimizerRules.Add(rule);
            }
        }
        SolarEdgeRules.Get.Categories.Add(category);
    }

    /// <summary>
    /// Scans from the first row for a case-insensitive match on column 0 and returns the index
    /// after the matching row; if nothing matches, indexing past the end throws.
    /// </summary>
    private int StartEnde(List<string> list, string s)
    {
        string[] arr;
        int i = 0;
        do
        {
            arr = StringToArray(list[i], ';');
            i++;
        } while (!arr[0].ToLower().Equals(s.ToLower()));
        return i;
    }

    private string[] StringToArray(string s, char sep = ';')
    {
        return s.Split(sep);
    }

    /// <summary>
    /// Returns the index of the first row at or after index whose column 0 is non-empty, which is
    /// the next category header; an index at or beyond the list size returns the size.
    /// </summary>
    private int Last(List<string> list, int index)
    {
        string[] arr;
        int l = index;
        if (index >= list.Count)
        {
            return list.Count;
        }
        do
        {
            arr = StringToArray(list[l], ';');
            l++;
        } while (arr[0].Length == 0 || l + 1 == list.Count);
        return l - 1;

    }
}
