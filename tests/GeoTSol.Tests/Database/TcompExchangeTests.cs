/*
 * Round trips through the .tcomp exchange file. A copy of a listed product is written to a file in
 * the fixture's folder, deleted from the database, imported again and compared with its state
 * before export. The import must restore the product under its old ID, because the tests fetch it
 * by copy.ID afterwards. Each test changes only its own copy.
 */
using System;
using System.IO;
using System.Linq;
using QuareTix.GeoTSol.Database;
using Xunit;

namespace GeoTSol.Tests.Database
{
    [Collection("Database")]
    public class TcompExchangeTests
    {
        /// <summary>
        /// The shared fixture supplies the folder the export files are written to.
        /// </summary>
        private readonly DatabaseFixture _db;

        public TcompExchangeTests(DatabaseFixture db)
        {
            _db = db;
        }

        [Fact]
        public void ExportsAHeatPumpAndImportsItBack()
        {
            var copy = FbDataModule.CopyProduct(FbDataModule.GetProductIdByNameAndCompanyName("Calora LW 14", "Thermo Süd AG"), true);
            var original = FbDataModule.GetProduct<FbWaermepumpe>(copy.ID);
            var file = Path.Combine(_db.Folder, "export.tcomp");

            Assert.True(FbImportExport.ExportToTCOMP(new[] { copy.ID }, file));
            // Deleting before the import makes sure the product that is read back comes from the
            // file and not from the old row.
            FbDataModule.DeleteProduct(copy.ID);
            Assert.Null(FbDataModule.GetProduct(copy.ID));
            Assert.True(FbImportExport.ImportFromTCOMP(file));

            var imported = FbDataModule.GetProduct<FbWaermepumpe>(copy.ID);
            Assert.Equal(original.Name, imported.Name);
            Assert.Equal(FbProductClass.LuftWasserWaermepumpe, imported.ProductClass);
            Assert.Equal(original.Pruefpunkte.Count, imported.Pruefpunkte.Count);
            Assert.Equal(original.Einsatzgrenzen.Count, imported.Einsatzgrenzen.Count);
            // Heating output is compared to one decimal and COP to two, the most the round trip
            // may change them.
            Assert.Equal(original.Nennheizleistung, imported.Nennheizleistung, 1);
            Assert.Equal(original.GetPruefpunkt("A-7/W55").COP, imported.GetPruefpunkt("A-7/W55").COP, 2);
        }

        [Fact]
        public void ExportsACollectorsSmallA2CoefficientUnrounded()
        {
            var copy = FbDataModule.CopyProduct(FbDataModule.GetProductIdByNameAndCompanyName("Sola Pool", "Solaris Technik"), true);
            var absorber = FbDataModule.GetProduct<FbKollektor>(copy.ID);
            // A small a2 of 0.0087 is stored before export and must return to six places, so the
            // file may not round it to fewer decimals.
            absorber.Koeff_a2 = 0.0087;
            FbDataModule.UpdateProduct(absorber, false);
            var file = Path.Combine(_db.Folder, "absorber.tcomp");

            Assert.True(FbImportExport.ExportToTCOMP(new[] { copy.ID }, file));
            FbDataModule.DeleteProduct(copy.ID);
            Assert.True(FbImportExport.ImportFromTCOMP(file));

            Assert.Equal(0.0087, FbDataModule.GetProduct<FbKollektor>(copy.ID).Koeff_a2, 6);
        }
    }
}
