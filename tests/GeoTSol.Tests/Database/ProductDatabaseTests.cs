/*
 * Tests of the product database reached through the static FbDataModule, asking for products,
 * makers, soil types and templates, and copying, editing and deleting products and companies. Each
 * test that writes starts from a copy of a standard or listed product, or from a new company, and
 * deletes what it made at its end. That keeps fixed counts asserted elsewhere, such as the 15 test
 * points of the standard air heat pump, from shifting. Equality and hash codes are checked on
 * objects built or copied in memory.
 */
using System;
using System.Linq;
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Deklarationen;
using Xunit;

namespace GeoTSol.Tests.Database
{
    /// <summary>
    /// xUnit runs the classes of one named collection one after another, so these tests and the
    /// other "Database" classes never change the shared product data at the same time.
    /// </summary>
    [Collection("Database")]
    public class ProductDatabaseTests
    {
        [Fact]
        public void ListsTheProductsOfAClassWithTheirMaker()
        {
            var pumps = FbDataModule.GetProducts(FbProductClass.SoleWasserWaermepumpe);

            Assert.All(pumps, p => Assert.Equal(FbProductClass.SoleWasserWaermepumpe, p.ProductClass));
            // Single throws when no product or more than one has this name, so the lookup also
            // requires the name to be unique within the class.
            Assert.Equal("Nordwärme GmbH", pumps.Single(p => p.Name == "Terra SW 8").Hersteller);
            // The maker of the listed pump must also be found through the product class, and other
            // makers through the storage and collector groups.
            Assert.Contains(FbDataModule.GetCompaniesForProductClass(FbProductClass.SoleWasserWaermepumpe), c => c.Name == "Nordwärme GmbH");
            Assert.Contains(FbDataModule.GetCompaniesForProductGroup(FbProductGroup.Speicher), c => c.Name == "Thermo Süd AG");
            Assert.Contains(FbDataModule.GetCompaniesForProductGroup(FbProductGroup.Kollektoren), c => c.Name == "Solaris Technik");
        }

        [Fact]
        public void EqualBoilersAndCollectorsShareAHashCode()
        {
            var kessel = new FbKessel();
            // A default boiler and one with a new ID and a rated power of 1e-12 must compare equal
            // and hash alike. The test thus requires equality to ignore the ID and to let a power
            // difference that small pass. Hashing has to agree, or sets and dictionaries would
            // keep equal objects apart.
            var andererKessel = new FbKessel { ID = Guid.NewGuid(), Nennleistung = 1e-12 };
            Assert.Equal(kessel, andererKessel);
            Assert.Equal(kessel.GetHashCode(), andererKessel.GetHashCode());
            var kollektor = new FbKollektor { ID = Guid.NewGuid(), Name = "A", Koeff_a1 = 3.5 };
            // The copy gets a new ID and must still equal the original and hash like it, so Copy
            // has to carry over the name and the a1 coefficient.
            var kopie = (FbKollektor)kollektor.Copy();
            kopie.ID = Guid.NewGuid();
            Assert.Equal(kollektor, kopie);
            Assert.Equal(kollektor.GetHashCode(), kopie.GetHashCode());
        }

        [Fact]
        public void ReadsWhatTheProgramNeedsAtStart()
        {
            Assert.Equal(7, FbDataModule.GetVersion());
            // The standard soil type must be the one stored under number 1, compared by name.
            Assert.Equal(FbDataModule.GetBodenart(1).Name, FbStandardProducts.GetStandardBodenart().Name);
            Assert.Equal(7, FbDataModule.GetBodenarten().Count);
            Assert.Equal("WPA 5.1.tpl", FbDataModule.GetSystemTemplate(new Guid("00000000-0000-0000-0000-000000000051")).Filename);
            Assert.Equal("Standard-Flachkollektor", FbStandardProducts.GetStandardKollektor().Name);
        }

        [Fact]
        public void LoadsAHeatPumpWithItsTestPointsAndLimits()
        {
            // The ID comes from the string held in FbStandardProducts; the asserts below fix the
            // stored data of that pump.
            var wp = FbDataModule.GetProduct<FbWaermepumpe>(new Guid(FbStandardProducts.StandardLuftWasserWpId));

            Assert.True(wp.Complete);
            Assert.Equal("Standard", wp.Hersteller);
            Assert.Equal(15, wp.Pruefpunkte.Count);
            Assert.Equal(5, wp.Einsatzgrenzen.Count);
            Assert.Equal("A2/W35", wp.GetNennleistungsPruefpunkt().Name);
            Assert.Equal(wp.GetPruefpunkt("A2/W35").Heizleistung, wp.Nennheizleistung, 6);
            // A test point can be asked for by filter value or by name; the COP at source +7 °C
            // must lie above that at -7 °C for the same 35 °C flow.
            Assert.True(wp.GetPruefpunkt(WpWerteFilter.A7_W35).COP > wp.GetPruefpunkt("A-7/W35").COP);
            Assert.False(wp.HatInverter);
        }

        [Fact]
        public void CopiesEditsAndDeletesAProduct()
        {
            var source = new Guid(FbStandardProducts.StandardSoleWasserWpId);
            // The copy, stored under a new ID, must come back user defined and with all 16 test
            // points of the source.
            var copy = (FbWaermepumpe)FbDataModule.CopyProduct(source, true);

            var loaded = FbDataModule.GetProduct<FbWaermepumpe>(copy.ID);
            Assert.NotEqual(source, copy.ID);
            Assert.True(loaded.UserDefined);
            Assert.Equal(16, loaded.Pruefpunkte.Count);

            // Name, inverter flag and one removed test point go into a single UpdateProduct call,
            // and all three must read back, so the test point list is saved together with the
            // product fields.
            loaded.Name = "Sole 10 geändert";
            loaded.HatInverter = true;
            loaded.Pruefpunkte.RemoveAt(0);
            FbDataModule.UpdateProduct(loaded, true);
            var edited = FbDataModule.GetProduct<FbWaermepumpe>(copy.ID);
            Assert.Equal("Sole 10 geändert", edited.Name);
            Assert.Equal(15, edited.Pruefpunkte.Count);
            Assert.True(edited.HatInverter);

            // Deleting the copy must leave the product it was copied from in place.
            FbDataModule.DeleteProduct(copy.ID);
            Assert.Null(FbDataModule.GetProduct(copy.ID));
            Assert.NotNull(FbDataModule.GetProduct(source));
        }

        [Fact]
        public void LoadsAHeatPumpWhoseTestPointsLieAtOneSinkTemperature()
        {
            var copy = (FbWaermepumpe)FbDataModule.CopyProduct(new Guid(FbStandardProducts.StandardLuftWasserWpId), true);
            // Only the five points at a 35 °C sink are kept. The loaded pump must still give a
            // point for A2/W55, and its COP must be lower than at A2/W35.
            copy.Pruefpunkte.RemoveAll(p => p.T_OutSenkeCelsius != 35);
            FbDataModule.UpdateProduct(copy, false);

            var loaded = FbDataModule.GetProduct<FbWaermepumpe>(copy.ID);
            Assert.Equal(5, loaded.Pruefpunkte.Count);
            Assert.True(loaded.GetPruefpunkt("A2/W55").COP < loaded.GetPruefpunkt("A2/W35").COP);
            FbDataModule.DeleteProduct(copy.ID);
        }

        [Fact]
        public void SavesATankWhoseDescriptionEndsWithAQuote()
        {
            var tank = FbDataModule.CopyProduct(FbDataModule.GetProductIdByNameAndCompanyName("Puffer P 300", "Nordwärme GmbH"), true);
            // Quotes in the description, here at its very end, must be written and read back
            // unchanged.
            tank.Description = "Puffer 'Eco'";
            FbDataModule.UpdateProduct(tank, true);

            Assert.Equal("Puffer 'Eco'", FbDataModule.GetProduct(tank.ID).Description);
            FbDataModule.DeleteProduct(tank.ID);
        }

        [Fact]
        public void AddsEditsAndDeletesACompany()
        {
            // The name and later the description hold apostrophes, and the description a line
            // break; both must be stored and read back as given.
            var company = new FbCompany { Name = "Wärmetechnik O'Brien", Webseite = "www.example.org", UserDefined = true };
            FbDataModule.UpdateCompany(company);
            // CompanyExists is asked with spaces around the name and must still find it.
            Assert.True(FbDataModule.CompanyExists(" Wärmetechnik O'Brien "));

            var loaded = FbDataModule.GetCompany(company.ID);
            loaded.Description = "Lager 'Süd'" + Environment.NewLine + "Zeile 2";
            FbDataModule.UpdateCompany(loaded);
            Assert.Equal(loaded.Description, FbDataModule.GetCompany(company.ID).Description);

            // A boiler copy moved to the new company gives it a product count of 1.
            // DeleteCompanyWithProducts must then remove the company and this product as well.
            var kessel = FbDataModule.CopyProduct(FbDataModule.GetProductIdByNameAndCompanyName("Calora GB 20", "Thermo Süd AG"), true);
            kessel.CompanyID = company.ID;
            FbDataModule.UpdateProduct(kessel, false);
            Assert.Equal(1, FbDataModule.GetProductCountForCompany(company.ID));

            FbDataModule.DeleteCompanyWithProducts(company.ID);
            Assert.False(FbDataModule.CompanyIdExists(company.ID));
            Assert.Null(FbDataModule.GetProduct(kessel.ID));
        }
    }
}
