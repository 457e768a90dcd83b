/*
 * Plain holder of five flags, one per exportable series, each false until set. The view fills it
 * from its check boxes. The presenter trims it to the project's available items, keeps it in the
 * preferences and hands it to ResultsExport.ElectricConsumers, which exports the checked series.
 */
namespace QuareTix.GeoTSol
{
    public class ExportPVsolDataSeries
    {
        #region Member Variables

        private bool m_waermepumpe;
        private bool m_heizstab;
        private bool m_quellenpumpe;
        private bool m_solarkreispumpe;
        private bool m_pvHaushaltsverbrauch;

        #endregion

        #region Properties

        public bool Waermepumpe
        {
            get { return m_waermepumpe; }
            set { m_waermepumpe = value; }
        }

        public bool Heizstab
        {
            get { return m_heizstab; }
            set { m_heizstab = value; }
        }

        public bool Quellenpumpe
        {
            get { return m_quellenpumpe; }
            set { m_quellenpumpe = value; }
        }

        public bool Solarkreispumpe
        {
            get { return m_solarkreispumpe; }
            set { m_solarkreispumpe = value; }
        }

        public bool PVHaushaltsVerbrauch
        {
            get { return m_pvHaushaltsverbrauch; }
            set { m_pvHaushaltsverbrauch = value; }
        }

        #endregion
    }
}
