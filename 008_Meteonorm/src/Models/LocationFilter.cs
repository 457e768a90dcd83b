/*
 * Holds eleven show/hide switches, four for location types and seven for regions, and decides from
 * them whether a location is shown. Each setter raises PropertyChanged with its property name, and
 * only when the value actually changes. Shows combines the type switch with a region derived from
 * coordinates. Every switch starts on, so a new filter hides nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using DllAccess;
using Meteonorm.Helpers.Misc;

namespace Meteonorm.Models
{
    public class LocationFilter : INotifyPropertyChanged
    {
        private bool _showWeatherstations;
        private bool _showWeatherstationsWithoutGlobalRadiation;
        private bool _showInterpolatedCities;
        private bool _showDRY;
        private bool _showEurope;
        private bool _showSwitzerland;
        private bool _showUSA;
        private bool _showAmericas;
        private bool _showAfrica;
        private bool _showAsia;
        private bool _showOceania;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Takes the property name from a lambda such as () =&gt; ShowDRY, so the notified name
        /// follows a renamed property. A body that is not a member access throws.
        /// </summary>
        protected virtual void OnPropertyChanged<T>(Expression<Func<T>> selectorExpression)
        {
            if (selectorExpression == null)
                throw new ArgumentNullException("selectorExpression");
            var body = selectorExpression.Body as MemberExpression;
            if (body == null)
                throw new ArgumentException("The body must be a member expression");
            OnPropertyChanged(body.Member.Name);
        }

        /// <summary>
        /// Returns false and raises nothing when the new value equals the current one; otherwise it
        /// stores the value and then notifies.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, Expression<Func<T>> selectorExpression)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;
            field = value;
            OnPropertyChanged(selectorExpression);
            return true;
        }

        public bool ShowWeatherstations
        {
            get => _showWeatherstations;
            set => SetField(ref _showWeatherstations, value, () => ShowWeatherstations);
        }

        public bool ShowWeatherstationsWithoutGlobalRadiation
        {
            get => _showWeatherstationsWithoutGlobalRadiation;
            set => SetField(ref _showWeatherstationsWithoutGlobalRadiation, value, () => ShowWeatherstationsWithoutGlobalRadiation);
        }

        public bool ShowInterpolatedCities
        {
            get => _showInterpolatedCities;
            set => SetField(ref _showInterpolatedCities, value, () => ShowInterpolatedCities);
        }

        public bool ShowDRY
        {
            get => _showDRY;
            set => SetField(ref _showDRY, value, () => ShowDRY);
        }

        public bool ShowEurope
        {
            get => _showEurope;
            set => SetField(ref _showEurope, value, () => ShowEurope);
        }

        public bool ShowSwitzerland
        {
            get => _showSwitzerland;
            set => SetField(ref _showSwitzerland, value, () => ShowSwitzerland);

        }

        public bool ShowUSA
        {
            get => _showUSA;
            set => SetField(ref _showUSA, value, () => ShowUSA);
        }

        public bool ShowAmericas
        {
            get => _showAmericas;
            set => SetField(ref _showAmericas, value, () => ShowAmericas);
        }

        public bool ShowAfrica
        {
            get => _showAfrica;
            set => SetField(ref _showAfrica, value, () => ShowAfrica);
        }

        public bool ShowAsia
        {
            get => _showAsia;
            set => SetField(ref _showAsia, value, () => ShowAsia);
        }

        public bool ShowOceania
        {
            get => _showOceania;
            set => SetField(ref _showOceania, value, () => ShowOceania);
        }

        /// <summary>
        /// If filter settings deviate from showing everything
        /// </summary>
        public bool FilterActive => !(ShowAfrica && ShowAmericas && ShowAsia && ShowDRY && ShowEurope && ShowInterpolatedCities && ShowOceania && ShowSwitzerland && ShowUSA && ShowWeatherstations && ShowWeatherstationsWithoutGlobalRadiation);

        /// <summary>
        /// If the location's type and its region are both shown. The region goes by coordinates:
        /// Switzerland by its map rectangle, west of 30°W North America from 15°N and Central and
        /// South America below, west of 60°E Europe from 35°N and Africa below (without Arabia, east
        /// of 35°E from 12°N), east of 60°E Oceania below 10°S and Asia above.
        /// </summary>
        public bool Shows(Location location)
        {
            // Location types other than these four are not filtered by type.
            bool type;
            switch (location.type)
            {
                case LocationTypes.Weatherstation: type = ShowWeatherstations; break;
                case LocationTypes.WeatherstationWithoutGlobalRadiation: type = ShowWeatherstationsWithoutGlobalRadiation; break;
                case LocationTypes.City: type = ShowInterpolatedCities; break;
                case LocationTypes.DRY: type = ShowDRY; break;
                default: type = true; break;
            }
            double lat = location.Coordinates.Latitude, lon = location.Coordinates.Longitude;
            // Switzerland is tested first, so its rectangle takes precedence over the Europe rule.
            // Example: lat 47.0, lon 8.0 gives ShowSwitzerland.
            if (lat >= 45.75 && lat <= 47.86 && lon >= 5.91 && lon <= 10.71) return type && ShowSwitzerland;
            // Example: lat 40, lon -75 uses ShowUSA; lat -23, lon -46 uses ShowAmericas. A
            // longitude of exactly -30 falls through to the next rule.
            if (lon < -30) return type && (lat >= 15 ? ShowUSA : ShowAmericas);
            // Example: lat 25, lon 45 is below 35°N but east of 35°E and at or north of 12°N, so
            // it uses ShowAsia; lat 25, lon 20 uses ShowAfrica.
            if (lon < 60) return type && (lat >= 35 ? ShowEurope : lon >= 35 && lat >= 12 ? ShowAsia : ShowAfrica);
            // Example: lat -33, lon 151 uses ShowOceania; lat 35, lon 139 uses ShowAsia.
            return type && (lat < -10 ? ShowOceania : ShowAsia);
        }

        /// <summary>
        /// With all switches on, FilterActive is false and Shows passes every location until one
        /// switch is turned off.
        /// </summary>
        public LocationFilter()
        {
            ShowAfrica = true;
            ShowAmericas = true;
            ShowAsia = true;
            ShowDRY = true;
            ShowEurope = true;
            ShowInterpolatedCities = true;
            ShowOceania = true;
            ShowSwitzerland = true;
            ShowUSA = true;
            ShowWeatherstations = true;
            ShowWeatherstationsWithoutGlobalRadiation = true;
        }
    }
}
