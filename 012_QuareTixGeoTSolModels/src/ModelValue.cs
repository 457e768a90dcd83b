/*
 * Binds one numeric property of an owner object through getter and setter delegates and formats it
 * for display or export. The delegates read and write the SI value. Quantity, Places and
 * WithSignificantPlaces control how GetGuiText*, GetUserValue and SetUserValue convert between
 * that and the user's unit and current culture. TSolUnit and the ToTSolValue methods produce
 * culture-invariant text without group separators. == compares formatted display text, not the raw
 * double.
 */
using QuareTix.Common.UnitConversion;
using System;
using System.Globalization;

namespace QuareTix.GeoTSol.Models
{
    public class ModelValue<T>
    {
        private Quantity _quantity;
        private Unit _tsolUnit;
        private int _places;
        private bool _withSignificantPlaces;
        private bool _withThousandSeperator;

        public Quantity Quantity { get { return _quantity; } set { _quantity = value; } }

        public Unit TSolUnit { get { return _tsolUnit; } set { _tsolUnit = value; } }

        public int Places { get { return _places; } set { _places = value; } }
        
        public bool WithSignificantPlaces { get { return _withSignificantPlaces; } set { _withSignificantPlaces = value; } }
        
        public bool WithThousandSeperator { get { return _withThousandSeperator; } set { _withThousandSeperator = value; } }

        private readonly Func<T, double> _getter;
        
        private readonly Action<T, double> _setter;

        private readonly T _owner;

        public ModelValue(T owner, Func<T, double> getter, Action<T, double> setter)
        {
            _owner = owner;
            _getter = getter;
            _setter = setter;

            // Starts dimensionless with zero decimals, decimal-place rounding and thousands
            // separators on, until the caller changes them.
            Quantity = Quantity.Dimensionslos;
            Places = 0;
            WithSignificantPlaces = false;
            WithThousandSeperator = true;
        }

        public string GetGuiText()
        {
            string text;
            this.GetGuiText(out text);
            return text;
        }

        public void GetGuiText(out string text)
        {
            // WithSignificantPlaces decides whether Places counts significant digits or decimal
            // places; the same switch drives GetGuiTextAndUnit and SetUserValue.
            if (WithSignificantPlaces)
            {
                text = UnitConvert.ToUserValueWithSignificantPlaces(GetValue(), Quantity, Places, CultureInfo.CurrentCulture);
            }
            else
            {
                text = UnitConvert.ToUserValueWithDecimalPlaces(GetValue(), Quantity, Places, CultureInfo.CurrentCulture);
            }
        }

        public string GetGuiTextAndUnit()
        {
            string text;

            string unit;

            this.GetGuiTextAndUnit(out text, out unit);

            return text + " " + unit;
        }

        public void GetGuiTextAndUnit(out string text, out string unit)
        {
            if (WithSignificantPlaces)
            {
                UnitConvert.ToUserValueAndUnitWithSignificantPlaces(GetValue(), Quantity, Places, out text, out unit, CultureInfo.CurrentCulture);
            }
            else
            {
                UnitConvert.ToUserValueAndUnitWithDecimalPlaces(GetValue(), Quantity, Places, out text, out unit, CultureInfo.CurrentCulture);
            }
        }

        public static String ToTSolValueAsInt(double value, Unit tsolUnit)
        {
            // UnitConvert.WithGroupSeparator is shared static state, so it is saved, turned off
            // for this conversion and put back, leaving other formatting with its setting.
            var savedValue = UnitConvert.WithGroupSeparator;
            UnitConvert.WithGroupSeparator = false;

            var v = UnitConvert.ToUserValue(value, tsolUnit);
            UnitConvert.WithGroupSeparator = savedValue;

            // Math.Round rounds midpoints to even by default, so 2.5 becomes 2 and 3.5 becomes 4
            // before F0 formatting in the invariant culture.
            return (Math.Round(v)).ToString("F0", CultureInfo.InvariantCulture);
        }

        public static String ToTSolValue(double value, Unit tsolUnit)
        {
            var savedValue = UnitConvert.WithGroupSeparator;
            UnitConvert.WithGroupSeparator = false;

            // Ten significant places in the invariant culture keep the text independent of the
            // user's locale.
            var returnValue = UnitConvert.ToUserValueWithSignificantPlaces(value, tsolUnit, 10, CultureInfo.InvariantCulture);
            UnitConvert.WithGroupSeparator = savedValue;

            return returnValue;
        }

        public String ToTSolValue()
        {
            return ModelValue<T>.ToTSolValue(GetValue(), TSolUnit);
        }

        public String ToTSolValueAsInt()
        {
            return ModelValue<T>.ToTSolValueAsInt(GetValue(), TSolUnit);
        }

        public double GetValue()
        {
            // Exceptions from the getter pass through here; TryGetValue and HasValue turn an
            // InvalidOperationException into no value.
            return _getter(_owner);
        }

        public bool HasValue
        {
            get
            {
                double value;
                return TryGetValue(out value);
            }
        }

        public bool TryGetValue(out double value)
        {
            // value stays 0 when the getter fails with InvalidOperationException; any other
            // exception propagates to the caller.
            value = 0;
            try
            {
                value = GetValue();
                return true;
            }
            catch(InvalidOperationException) 
            {
                return false;
            }
        }

        public void SetSIValue(double v)
        {
            _setter(_owner, v);
        }

        public double GetUserValue()
        {
            // Reads through the getter and converts from SI into the user unit of Quantity.
            return UnitConvert.ToUserValue(_getter(_owner), Quantity);
        }

        public void SetUserValue(double v)
        {
            // The number is taken to be in the standard unit of Quantity and is converted to SI
            // before the setter runs.
            SetSIValue(UnitConvert.ToSIvalue(v, UnitConvert.GetStandardUnit(Quantity)));
        }

        public void SetUserValue(string text)
        {
            double value;
            
            // Text that does not parse in the current culture is ignored and leaves the value
            // unchanged; NumberStyles.Number also accepts group separators and a sign.
            if (!double.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out value))
                return;

            // Only in decimal-place mode is the input rounded to Places first, e.g. with Places 1,
            // 12.36 becomes 12.4.
            if(!WithSignificantPlaces)
                value = Math.Round(value, Places);

            SetUserValue(value);
        }

        public override bool Equals(object obj)
        {
            return ReferenceEquals(this, obj) || this == (ModelValue<T>)obj;
        }

        public override int GetHashCode()
        {
            string text, unit;

            // Hashes only the display text, matching == which compares display text, so instances
            // that compare equal hash alike.
            this.GetGuiTextAndUnit(out text, out unit);

            return text.GetHashCode();
        }

        public static bool operator ==(ModelValue<T> obj1, ModelValue<T> obj2)
        {
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            if (ReferenceEquals(obj1, obj2))
                return true;
            
            if (obj1._getter == null || obj2._getter == null)
                return true;

            string text1, unit1, text2, unit2;

            obj1.GetGuiTextAndUnit(out text1, out unit1);
            obj2.GetGuiTextAndUnit(out text2, out unit2);

            // Units are not compared, only formatted numbers: with Places 0, 19.6 and 20.4 both
            // show 20 and count as equal.
            return text1.Equals(text2);
        }

        public static bool operator !=(ModelValue<T> obj1, ModelValue<T> obj2)
        {
            return !(obj1 == obj2);
        }
    }
}
