/*
 * Indexed counterpart of ModelValue, where one getter and setter pair addresses entry i of an
 * owner's series and the count given as anzahl fixes how many entries == compares. Values pass
 * through the delegates in SI. GetGuiTextAndUnit formats entry i for the user, SetValue with text
 * parses input in a caller-given unit, and ToTSolValue renders entry i culture-invariantly. ==
 * compares displayed numbers entry by entry, while Equals and GetHashCode look only at the
 * formatting settings.
 */
using QuareTix.Common.UnitConversion;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace QuareTix.GeoTSol.Models
{
    public class ModelValueArray<T>
    {
        private Quantity _quantity;
        private Unit _tsolUnit;
        private int _places;
        private readonly Func<T, int, double> _getter;
        private readonly Action<T, double, int> _setter;
        private readonly T _owner;
        /// <summary>
        /// Number of entries; only == reads it, looping over indices 0 to anzahl − 1.
        /// </summary>
        private readonly int _anzahl;
        private bool _withSignificantPlaces;

        public Quantity Quantity { get { return _quantity; } set { _quantity = value; } }

        public Unit TSolUnit { get { return _tsolUnit; } set { _tsolUnit = value; } }

        public int Places { get { return _places; } set { _places = value; } }

        public bool WithSignificantPlaces { get { return _withSignificantPlaces; } set { _withSignificantPlaces = value; } }

        public ModelValueArray(T owner, int anzahl, Func<T, int, double> getter, Action<T, double, int> setter)
        {
            _owner = owner;
            _getter = getter;
            _setter = setter;
            _anzahl = anzahl;

            // Same defaults as ModelValue: dimensionless, zero places and decimal-place rounding.
            Quantity = Quantity.Dimensionslos;
            Places = 0;
            WithSignificantPlaces = false;
        }

        public void GetGuiTextAndUnit(out string text, out string unit, int i)
        {
            if (WithSignificantPlaces)
            {
                UnitConvert.ToUserValueAndUnitWithSignificantPlaces(GetValue(i), Quantity, Places, out text, out unit, CultureInfo.CurrentCulture);
            }
            else
            {
                UnitConvert.ToUserValueAndUnitWithDecimalPlaces(GetValue(i), Quantity, Places, out text, out unit, CultureInfo.CurrentCulture);
            }
        }

        public double GetValue(int i)
        {
            // The index goes straight to the getter, so the valid indices are whatever the getter
            // accepts.
            return _getter(_owner, i);
        }

        public void SetValue(double value, int i)
        {
            _setter(_owner, value, i);
        }

        public void SetValue(string text, string einheit, int i)
        {
            double value;
            // Text that does not parse leaves the entry unchanged.
            if (!double.TryParse(text, System.Globalization.NumberStyles.Number, CultureInfo.CurrentCulture, out value))
                return;

            // In decimal-place mode the number is rounded to Places before conversion, e.g. with
            // Places 0, 7.5 becomes 8 and 6.5 becomes 6.
            if (!WithSignificantPlaces)
                value = Math.Round(value, Places);

            // Unlike ModelValue.SetUserValue, the source unit comes from the caller as einheit
            // rather than from the standard unit of Quantity.
            _setter(_owner, UnitConvert.ToSIvalue(value, einheit), i);
        }

        /// <summary>
        /// Compares display text of each of obj1's anzahl entries; a null operand compares unequal
        /// to a non-null one.
        /// </summary>
        public static bool operator ==(ModelValueArray<T> obj1, ModelValueArray<T> obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;

            // Runs over obj1's count and compares entry texts without units; the first mismatch
            // returns false.
            for (int i = 0; i < obj1._anzahl; i++)
            {
                string text1, unit1, text2, unit2;

                obj1.GetGuiTextAndUnit(out text1, out unit1, i);
                obj2.GetGuiTextAndUnit(out text2, out unit2, i);

                if (!text1.Equals(text2))
                    return false;
            }
            return true;
        }

        public static bool operator !=(ModelValueArray<T> obj1, ModelValueArray<T> obj2)
        {
            return !(obj1 == obj2);
        }

        public String ToTSolValue(int i)
        {
            var savedValue = UnitConvert.WithGroupSeparator;
            // The shared static group-separator flag is saved, cleared and restored around the
            // conversion, as in ModelValue.
            UnitConvert.WithGroupSeparator = false;

            var result = UnitConvert.ToUserValueWithSignificantPlaces(GetValue(i), TSolUnit, 10, CultureInfo.InvariantCulture);
            UnitConvert.WithGroupSeparator = savedValue;

            return result;
        }

        public override bool Equals(object obj)
        {
            var value = obj as ModelValueArray<T>;
            // Two arrays with the same Quantity, TSolUnit, Places and WithSignificantPlaces are
            // Equal even if their values differ; value comparison is done by ==.
            return !ReferenceEquals(value, null) &&
                   EqualityComparer<Quantity>.Default.Equals(Quantity, value.Quantity) &&
                   EqualityComparer<Unit>.Default.Equals(TSolUnit, value.TSolUnit) &&
                   Places == value.Places &&
                   WithSignificantPlaces == value.WithSignificantPlaces;
        }

        public override int GetHashCode()
        {
            var hashCode = 2082184106;
            // Folds in the same four settings that Equals compares, so Equal instances hash alike.
            hashCode = hashCode * -1521134295 + EqualityComparer<Quantity>.Default.GetHashCode(Quantity);
            hashCode = hashCode * -1521134295 + EqualityComparer<Unit>.Default.GetHashCode(TSolUnit);
            hashCode = hashCode * -1521134295 + Places.GetHashCode();
            hashCode = hashCode * -1521134295 + WithSignificantPlaces.GetHashCode();
            return hashCode;
        }
    }
}
