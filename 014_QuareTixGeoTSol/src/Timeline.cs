/*
 * A horizontal scroll bar spanning one year in seconds that reports positions snapped down to the
 * current step size. SetTimescale chooses step sizes from an interval and moves the bar, and
 * scrolling raises TimeChanged with the snapped value.
 */
using System;
using System.Windows.Forms;
using QuareTix.Common;

namespace QuareTix.GeoTSol
{
    public partial class Timeline : UserControl
    {

        public Timeline()
        {
            InitializeComponent();

            t1.Minimum = 0;
            // 31535999 is the last second of a 365-day year (365 × 86400 − 1).
            t1.Maximum = 31535999;
        }


        [System.ComponentModel.Category("Action")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Invoked when time has changed.")]
        public event TimelineEventHandler TimeChanged;


        public void SetTimescale(Intervall intervall, int currentSecond)
        {
            switch (intervall)
            {
                case Intervall.Tag:
                    t1.SmallChange = 3600;
                    t1.LargeChange = 86400;
                    break;
                case Intervall.Woche:
                    t1.SmallChange = 86400;
                    t1.LargeChange = 604800;
                    break;
                case Intervall.Monat:
                    t1.SmallChange = 86400;
                    t1.LargeChange = 2419200;
                    break;
                case Intervall.Jahr:
                    // Here the step equals the whole range, so Round snaps every position to 0.
                    t1.SmallChange = 31536000;
                    t1.LargeChange = 31536000;
                    break;
                default:
                    throw new ArgumentException("Unhandeled enum value: " + intervall);
            }
            t1.Value = Round(currentSecond);
        }

        private int Round(int t)
        {
            int smallChange = t1.SmallChange;
            // Truncates to a multiple of SmallChange; with daily steps, 90000 becomes 86400.
            int value = t - (t % smallChange);
            return value;
        }

        private void t1_Scroll(object sender, ScrollEventArgs e)
        {
            TimelineEventHandler handler = TimeChanged;
            if (handler != null)
            {
                handler(this, Round(e.NewValue));
            }
        }

    }
}
