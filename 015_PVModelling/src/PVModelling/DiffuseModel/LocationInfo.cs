/*
 * Holds one site's latitude, longitude, time zone and height as public fields and checks them
 * against fixed ranges on request. The parameterless constructor sets every field to negative
 * infinity, which fails every range check, so AllValuesSetAndGood keeps reporting a field until it
 * is given a value in range.
 */
using System;

namespace PVModelling.DiffuseModel
{
    public class LocationInfo
    {
        public LocationInfo()
        {
            this.unsetValue = double.NegativeInfinity;
            this.Latitude = this.unsetValue;
            this.Longitude = this.unsetValue;
            this.Timezone = this.unsetValue;
            this.Height = this.unsetValue;
        }

        public LocationInfo(double lat, double lon, double tz, double height)
        {
            this.unsetValue = double.NegativeInfinity;
            this.Latitude = lat;
            this.Longitude = lon;
            this.Timezone = tz;
            this.Height = height;
        }

        /// <summary>
        /// Concatenates one message per failing field, each ending in a newline; an empty string
        /// means all four passed. NaN fails as well, because every comparison with NaN is false.
        /// </summary>
        public string AllValuesSetAndGood()
        {
            return string.Concat(new string[]
            {
                "",
                this.CheckLatitude(this.Latitude),
                this.CheckLongitude(this.Longitude),
                this.CheckTimezone(this.Timezone),
                this.CheckHeight(this.Height)
            });
        }

        private string CheckLatitude(double value)
        {
            if (!(value >= -90.0 && value <= 90.0))
            {
                return "Has invalid value for Latitude!" + value.ToString() + Environment.NewLine;
            }
            return "";
        }

        private string CheckLongitude(double value)
        {
            if (!(value >= -180.0 && value <= 180.0))
            {
                return "Has invalid value for Longitude!" + value.ToString() + Environment.NewLine;
            }
            return "";
        }

        /// <summary>
        /// The range is not symmetric: -12 and +14 both pass, -12.5 and 14.5 fail.
        /// </summary>
        private string CheckTimezone(double value)
        {
            if (!(value >= -12.0 && value <= 14.0))
            {
                return "Has invalid value for Timezone!" + value.ToString() + Environment.NewLine;
            }
            return "";
        }

        /// <summary>
        /// The lower bound is exclusive and the upper inclusive: -500 fails, -499.9 passes, and
        /// 10000 passes.
        /// </summary>
        private string CheckHeight(double value)
        {
            if (!(value > -500.0 && value <= 10000.0))
            {
                return "Has invalid value for Height!" + value.ToString() + Environment.NewLine;
            }
            return "";
        }

        /// <summary>
        /// Only the constructors use this; the range checks never compare against it.
        /// </summary>
        private double unsetValue;

        public double Latitude;

        public double Longitude;

        public double Timezone;

        public double Height;
    }
}
