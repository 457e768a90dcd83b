/*
 * Holds a time value with the left and right horizontal edges of its slot; Mitte is their average
 * and Breite their difference, so Links 10 and Rechts 30 give Mitte 20 and Breite 20, and Breite
 * turns negative if Rechts is less than Links.
 */
using QuareTix.Drawing;
namespace QuareTix.Drawing.DiagramBuilder
{
    public class XTickmark
    {
        private int time;
        private double links;
        private double rechts;
        public int Time
        {
            get
            {
                return this.time;
            }
            set
            {
                this.time = value;
            }
        }
        public double Links
        {
            get
            {
                return this.links;
            }
            set
            {
                this.links = value;
            }
        }
        public double Mitte
        {
            get
            {
                return (this.Links + this.Rechts) / 2.0;
            }
        }
        public double Rechts
        {
            get
            {
                return this.rechts;
            }
            set
            {
                this.rechts = value;
            }
        }
        public double Breite
        {
            get
            {
                return this.Rechts - this.Links;
            }
        }
    }
}
