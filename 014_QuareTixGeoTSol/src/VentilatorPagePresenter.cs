/*
 * Fills the heat source page with fan data of an air-to-water heat pump. UpdateView casts the
 * model's heat pump to WpLuftWasserInfo and converts its rated fan power and nominal source volume
 * flow into text and unit strings. It sets these on the view and ends with ResumeEvents.
 */
using QuareTix.GeoTSol.Deklarationen.Properties;
using QuareTix.GeoTSol.Models;

namespace QuareTix.GeoTSol
{
    public class VentilatorPagePresenter : AbstractPagePresenter
    {
        /// <summary>
        /// Typed reference to the view, kept alongside the base one for the setters used in
        /// UpdateView.
        /// </summary>
        private readonly IVentilatorPageView _view;

        /// <summary>
        /// Gets whether this page view needs simulation.
        /// </summary>
        public override bool NeedsSimulation => false;

        public override string HelpTopicId => HelpIDs.GetUrl(HelpIDs.PageHeatSource);

        public VentilatorPagePresenter(int position, IVentilatorPageView view) : base(position, view)
        {
            IsEnabled = true;

            _view = view;
            _view.SetPresenter(this);
            _caption = Resources.RS_HeatSource;
            TooltipForButton = Resources.RS_HeatSource;
            _buttonBitmap = Resources.waermequelle;
            HoverButtonBitmap = Resources.waermequelle_ro;
            PressedButtonBitmap = Resources.waermequelle_ch;
        }

        public override void UpdateView()
        {
            // The cast throws InvalidCastException when the model holds another heat pump type.
            WpLuftWasserInfo waermepumpe = (WpLuftWasserInfo)_model.WaermepumpeInfo;
            waermepumpe.NennleistungVentilator.GetGuiTextAndUnit(out string value, out string unit1);
            _view.NennleistungVentilator = value;
            _view.NennleistungVentilator_Unit = unit1;
            waermepumpe.VolumenstromNennQuelle.GetGuiTextAndUnit(out string value2, out string unit2);
            _view.VolumenstromVentilator = value2;
            _view.VolumenstromVentilator_Unit = unit2;
            _view.ResumeEvents();
        }
    }
}
