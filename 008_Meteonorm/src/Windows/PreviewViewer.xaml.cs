using System.Windows;
using C1.C1Preview;
using Meteonorm.Models;
using Meteonorm.Views;

namespace Meteonorm.Windows
{
    /// <summary>
    /// Preview of one calculated location: the report (OriginalDocument, set by the caller and
    /// shown in documentViewer) beside the six result charts, which the report takes as images.
    /// </summary>
    public partial class PreviewViewer : Window
    {
        public C1PrintDocument OriginalDocument { get; set; }

        public PreviewViewer(Location location)
        {
            InitializeComponent();
            var result = location.CalculationResult;
            GraphGenerator.FillRadiationChart(RadiationChart, result);
            RadiationLegend.DataContext = RadiationChart;
            GraphGenerator.FillTemperatureChart(TemperatureChart, result);
            GraphGenerator.FillPrecipitationChart(PrecipitationChart, result);
            PrecipitationLegend.DataContext = PrecipitationChart;
            GraphGenerator.FillSunshineChart(SunshineChart, result);
            SunshineLegend.DataContext = SunshineChart;
            GraphGenerator.FillDailyGlobalRadiationChart(DailyGlobalRadiationChart, result);
            GraphGenerator.FillDailyTemperatureChart(DailyTemperatureChart, result);
            DailyTemperatureLegend.DataContext = DailyTemperatureChart;
        }
    }
}
