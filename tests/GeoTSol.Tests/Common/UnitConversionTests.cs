using System;
using System.Globalization;
using QuareTix.Common;
using QuareTix.Common.UnitConversion;
using Xunit;

namespace GeoTSol.Tests.Common
{
    public class UnitConversionTests
    {
        [Fact]
        public void ConvertsToAndFromUserUnitsWithUnitString()
        {
            // kWh to J and back, with the standard unit of the quantity.
            double joule = UnitConvert.ToSIvalue(2.5, Unit.Kilowattstunde);
            Assert.Equal(9.0e6, joule, 6);
            Assert.Equal("2.5 kWh", UnitConvert.ToUserValueAndUnitWithDecimalPlaces(joule, Quantity.ThermischeEnergie, 1, CultureInfo.InvariantCulture));

            // °C to K and back.
            double kelvin = 20.0.ToSIvalue(Unit.Celsius);
            Assert.Equal(293.15, kelvin, 9);
            Assert.Equal(20.0, UnitConvert.ToUserValue(kelvin, Quantity.Temperatur), 9);
            Assert.Equal("°C", UnitConvert.GetStandardUnit(Quantity.Temperatur).Symbol);

            // Unit strings as the engine results carry them.
            Assert.Equal(5.4e6, UnitConvert.ToSIvalue(1.5, "kWh"), 6);
            Assert.Equal(0.25, UnitConvert.ToSIvalue(25, "%"), 9);
            Assert.Throws<ArgumentOutOfRangeException>(() => UnitConvert.ToSIvalue(1.0, "furlong"));
        }

        [Fact]
        public void FormatsWithSignificantPlaces()
        {
            // The engine's input values are written this way: the digits after the point make up
            // the significant places, and zero keeps its decimals.
            Assert.Equal("3.14", UnitConvert.ToUserValueWithSignificantPlaces(3.14159, Unit.Dimensionslos, 3, CultureInfo.InvariantCulture));
            Assert.Equal("0.00", UnitConvert.ToUserValueWithSignificantPlaces(0.0, Unit.Dimensionslos, 3, CultureInfo.InvariantCulture));
        }

        [Fact]
        public void DatenreiheSumsEnergiesAndAveragesTemperatures()
        {
            var energie = new Datenreihe("E") { Quantity = Quantity.ThermischeEnergie, Aggregation = DatenreiheAggregation.Kumuliert };
            var temperatur = new Datenreihe("T") { Quantity = Quantity.Temperatur, Aggregation = DatenreiheAggregation.Gemittelt };
            energie.Prepare(2, 3, 3600);
            temperatur.Prepare(2, 3, 3600);
            foreach (double v in new[] { 1.0, double.NaN, 5.0 })
            {
                energie.Log(v, 3600);
                energie.Write();
                temperatur.Log(v + 273.15, 3600);
                temperatur.Write();
            }

            // NaN values are left out of both aggregations.
            Assert.Equal(6.0, energie.CalculateSIValue(0, 2), 9);
            Assert.Equal(276.15, temperatur.CalculateSIValue(0, 2), 9);
            Assert.Equal(274.15, temperatur.MinSiValue, 9);
            Assert.True(double.IsNaN(energie.CalculateSIValue(1, 1)));
        }
    }
}
