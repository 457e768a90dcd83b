using System.IO;
using System.Linq;
using DllAccess;
using mnd_70;
using Xunit;

namespace Meteonorm.Tests.Climate
{
    [Collection("ClimateEngine")]
    public class OutputFormatTests : ClimateTestBase
    {
        public OutputFormatTests()
        {
            // the writers open (not read) the location databases when first used
            File.WriteAllBytes(Path.Combine(Root, "data", "meteonorm8_small.sqlite"), new byte[0]);
            File.WriteAllBytes(Path.Combine(Root, "user", "stnuser2013.sqlite"), new byte[0]);
            ClimateModel.globaldefinitions.datadir = Path.Combine(Root, "data");
            ClimateModel.globaldefinitions.userdir = Path.Combine(Root, "user");
        }

        private string[] Save(int format, OutputDataTimeFormatCodes time, string name)
        {
            var result = DLLAccess.Calculate(Bern(format, time));
            result.CalculationSettings.OutputFileName = Path.Combine(Root, "out", name);
            DLLAccess.Output(result);
            return File.ReadAllLines(result.CalculationSettings.OutputFileName);
        }

        [Fact]
        public void SavesStandardTmy3AndTmy2Files()
        {
            var standard = Save(LegacyAccess.StandardFormat, OutputDataTimeFormatCodes.Month, "bern-mon.txt");
            var header = standard.First(l => l.StartsWith("Month"));
            Assert.Contains("Gh", header);
            var rows = standard.SkipWhile(l => l != header).Skip(2).TakeWhile(l => l.Trim().Length > 0).ToList();
            Assert.Equal(new[] {"Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec"}, rows.Take(12).Select(r => r.Split('\t', ' ', ';')[0]));

            var tmy3 = Save(LegacyAccess.Tmy3Format, OutputDataTimeFormatCodes.Month, "bern-tmy3.txt");
            Assert.Contains(tmy3, l => l.Contains("Bern"));
            Assert.Equal(12, tmy3.Count(l => new[] {"Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec"}.Any(l.StartsWith)));

            var tmy2 = Save(LegacyAccess.Tmy2Format, OutputDataTimeFormatCodes.Hour, "bern.tm2");
            Assert.Contains("BERN", tmy2[0].ToUpperInvariant());
            Assert.Equal(8761, tmy2.Length);
        }
    }
}
