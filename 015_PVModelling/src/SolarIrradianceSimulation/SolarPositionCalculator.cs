/*
 * Produces one SolarRecord per sampled interval, holding sun elevation, azimuth and
 * extraterrestrial irradiance for one fixed location. The constructor converts latitude and
 * longitude to radians, caches the latitude sine and cosine, and computes a constant time offset.
 * BuildSample evaluates the interval midpoint and calls UpdateDay only when the day of year
 * changes. It then derives hour angle, elevation and azimuth from the cached values. Angles are
 * radians throughout.
 */
using TimeSeries.Sampling;
using SolarData;
using PVModelling.DiffuseModel;
using System;
using Calendar.Position;

namespace SolarIrradianceSimulation
{
    class SolarPositionCalculator : SeriesSampler
    {
        private LocationInfo location;
        private CalendarPosition calendar;
        private double extraterrestrialIrradiance;
        private double solarConstant;
        private double declination;
        private double equationOfTime;
        private double cosDeclination;
        private double sinDeclination;
        private double currentDayOfYear;
        private double timeOffset;
        private double sinLatitude;
        private double cosLatitude;

        public SolarPositionCalculator(LocationInfo location)
        {
            solarConstant = 1367;
            currentDayOfYear = -1;
            this.location = location;
            calendar = new CalendarPosition();
            // 0.017453292519943295 is π/180, the degree-to-radian factor. Longitude and time zone
            // are negated before GetTimeOffset; with time zone 1 and longitude 15°, the offset is
            // -1 - (-0.261799 / 0.261799388) ≈ 0.
            double latitude = 0.017453292519943295 * this.location.Latitude;
            double longitude = -0.017453292519943295 * this.location.Longitude;
            sinLatitude = Math.Sin(latitude);
            cosLatitude = Math.Cos(latitude);
            timeOffset = GetTimeOffset(-this.location.Timezone, longitude);
        }

        protected override SolarRecord BuildSample(double start, double length)
        {
            // Sampling at the midpoint places each record at the centre of its interval rather
            // than its start.
            double time = start + length / 2.0;
            int hour = calendar.GetHourOfDay(time);
            int minute = calendar.GetMinuteOfHour(time);
            int dayOfYear = calendar.GetDayOfYear(time);
            // currentDayOfYear starts at -1, which no real day matches, so the first sample always
            // fills the per-day fields before they are read.
            if (dayOfYear != currentDayOfYear)
            {
                currentDayOfYear = dayOfYear;
                UpdateDay(dayOfYear);
            }
            // Seconds are dropped: 10:30 with an offset of 0 gives 10.5.
            double solarTime = hour + minute / 60.0 + timeOffset;
            double elevation = GetSolarElevation(solarTime, equationOfTime, cosLatitude, cosDeclination, sinLatitude, sinDeclination);
            double azimuth = GetAzimuth(elevation, solarTime, equationOfTime, sinLatitude, cosLatitude, sinDeclination);
            return new SolarRecord
            {
                Elevation = elevation,
                Azimuth = azimuth,
                ExtraterrestrialIrradiance = extraterrestrialIrradiance
            };
        }

        private void UpdateDay(int dayOfYear)
        {
            // Day 0 gives 1367 * 1.033 ≈ 1412.1, and a day near 182.5 gives about 1367 * 0.967 ≈
            // 1321.9.
            extraterrestrialIrradiance = solarConstant * (1.0 + 0.033 * Math.Cos(2.0 * Math.PI * dayOfYear / 365.0));
            double dayAngle;
            declination = GetDeclination(dayOfYear, out dayAngle);
            equationOfTime = GetEquationOfTime(dayAngle);
            cosDeclination = Math.Cos(declination);
            sinDeclination = Math.Sin(declination);
        }

        /// <summary>
        /// The series is evaluated in degrees and then converted to radians; dayAngle is passed out
        /// so the equation of time uses the same angle.
        /// </summary>
        private double GetDeclination(int dayOfYear, out double dayAngle)
        {
            dayAngle = dayOfYear * 2.0 * Math.PI / 365.0;
            return (0.3948 - 23.2559 * Math.Cos(dayAngle + 0.158824961931484) - 0.3915 * Math.Cos(2.0 * dayAngle + 0.09424777960769379) - 0.1764 * Math.Cos(3.0 * dayAngle + 0.4537856055185257)) * Math.PI / 180.0;
        }

        private double GetAzimuth(double elevation, double solarTime, double equationOfTime, double sinLatitude, double cosLatitude, double sinDeclination)
        {
            double result;
            // Splits at apparent noon: morning azimuths are π minus the arccos, so at most π;
            // afternoon azimuths are π plus it, so above π.
            if (solarTime + equationOfTime <= 12.0)
            {
                result = Math.PI - Math.Acos((Math.Sin(elevation) * sinLatitude - sinDeclination) / (Math.Cos(elevation) * cosLatitude));
            }
            else
            {
                result = Math.PI + Math.Acos((Math.Sin(elevation) * sinLatitude - sinDeclination) / (Math.Cos(elevation) * cosLatitude));
            }
            return result;
        }

        private double GetEquationOfTime(double dayAngle)
        {
            // The series is in minutes; dividing by 60 gives hours, so the result adds directly to
            // solar time.
            return (0.0066 + 7.3525 * Math.Cos(dayAngle + 1.499237827463129) + 9.9359 * Math.Cos(2.0 * dayAngle + 1.9006635554218252) + 0.3387 * Math.Cos(3.0 * dayAngle + 1.8360863730980346)) / 60.0;
        }

        private double GetTimeOffset(double timezone, double longitude)
        {
            return timezone - longitude / 0.261799388;
        }

        private double GetElevation(double cosLatitude, double cosDeclination, double sinLatitude, double sinDeclination, double hourAngle)
        {
            return Math.Asin(cosLatitude * cosDeclination * Math.Cos(hourAngle) + sinLatitude * sinDeclination);
        }

        private double GetSolarElevation(double solarTime, double equationOfTime, double cosLatitude, double cosDeclination, double sinLatitude, double sinDeclination)
        {
            double hourAngle = GetHourAngle(solarTime, equationOfTime);
            return GetElevation(cosLatitude, cosDeclination, sinLatitude, sinDeclination, hourAngle);
        }

        private double GetHourAngle(double solarTime, double equationOfTime)
        {
            // Twelve minus apparent solar time, converted at 2π per 24 hours: 9.0 gives 3 hours,
            // about 0.785 rad; noon gives 0, and afternoons give negative angles.
            return (12.0 - (solarTime + equationOfTime)) * 2.0 * Math.PI / 24.0;
        }
    }
}
