/*
 * Holds a geographic position as latitude, longitude and optional altitude, and raises
 * PropertyChanged when one of these three actually changes. The WGS and CH properties read and
 * write the same three fields, with CH converting through Coordinator in both directions, so a
 * position set in either form is stored only as latitude, longitude and altitude. ChX, ChY, WGS
 * and CH are computed on every read and raise no notification of their own.
 */
using System.ComponentModel;
using System.Windows;
using Meteonorm.Helpers.Coordinates;

namespace Meteonorm.Models
{
    public class Coordinates : INotifyPropertyChanged
    {
        private double _latitude;
        private double _longitude;
        private double? _altitude;

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string p)
        {
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(p));
        }

        public double Latitude
        {
            get { return _latitude; }
            set
            {
                if (_latitude == value) return;
                _latitude = value;
                OnPropertyChanged("Latitude");
            }
        }

        public double Longitude
        {
            get { return _longitude; }
            set
            {
                if (_longitude == value) return;
                _longitude = value;
                OnPropertyChanged("Longitude");
            }
        }

        public double? Altitude
        {
            get { return _altitude; }
            set
            {
                // Exact equality guard: assigning the current value raises no event, and for the
                // nullable altitude null to null also counts as unchanged.
                if (_altitude == value) return;
                _altitude = value;
                OnPropertyChanged("Altitude");
            }
        }

        public double ChX
        {
            get
            {
                // Converts without altitude, so ChX and ChY never depend on Altitude; each read
                // runs a full conversion.
                return Coordinator.WGS2CH(new WGS84(Latitude, Longitude)).X;
            }
        }

        public double ChY
        {
            get
            {
                return Coordinator.WGS2CH(new WGS84(Latitude, Longitude)).Y;
            }
        }

        public WGS84 WGS
        {
            get { return new WGS84(Latitude, Longitude, Altitude); }
            set
            {
                Latitude = value.Latitude;
                Longitude = value.Longitude;
                Altitude = value.Altitude;
            }
        }

        public CH1903 CH
        {
            get { return Coordinator.WGS2CH(new WGS84(Latitude, Longitude, Altitude)); }
            set
            {
                // Altitude comes from the CH2WGS result, so assigning a CH value replaces the
                // stored altitude too; each of the three assignments may raise its own
                // PropertyChanged.
                var tempWgs = Coordinator.CH2WGS(value);

                Latitude = tempWgs.Latitude;
                Longitude = tempWgs.Longitude;
                Altitude = tempWgs.Altitude;
            }
        }

        public Coordinates(double latitude, double longitude)
            :this(latitude, longitude, null)
        {

        }

        public Coordinates(double latitude, double longitude, double? altidue)
        {
            Latitude = latitude;
            Longitude = longitude;
            Altitude = altidue;
        }
        public Coordinates(WGS84 wgs)
        {
            WGS = wgs;
        }

        public Point ToPoint()
        {
            // Latitude becomes the point's X and longitude its Y.
            return new Point(Latitude, Longitude);
        }
    }
}
