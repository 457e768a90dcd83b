/*
 * Shows twelve monthly values from a ModelValueArray<Heizung> in an IMonatswerteView and writes
 * each edit straight back into that array. FillGridWithModelValues must run first, because it
 * stores the array, copies each month into _oldMonthlyValues and sends every month's text and
 * validity flag to the view. Each edit goes through OnMonatswertChanged, which updates the model,
 * redraws that month, refreshes the annual sum and enables closing only while all twelve values
 * are valid. Ok_button_Clicked rolls the array back to the saved copy.
 */
using QuareTix.GeoTSol.Models;
using QuareTix.Common.UnitConversion;
using System.Globalization;
using QuareTix.GeoTSol;
using Unit = QuareTix.Common.UnitConversion.Unit;

namespace GeoTSolClient.Presenters
{
    internal class MonthlyValuesPresenter
    {
        private readonly IMonatswerteView _view;

        private ModelValueArray<Heizung> _monthlyValues;

        /// <summary>
        /// Filled by FillGridWithModelValues and read only by the rollback in Ok_button_Clicked.
        /// </summary>
        private readonly double[] _oldMonthlyValues;

        private readonly Unit _userUnit;

        /// <summary>
        /// Starts true and is cleared only after the rollback in Ok_button_Clicked.
        /// </summary>
        public bool IsAccepted;

        public MonthlyValuesPresenter(IMonatswerteView view)
        {
            _oldMonthlyValues = new double[12];
            _view = view;
            // Registered before any values arrive, so the view can pass cell edits back to this
            // presenter.
            _view.SetPresenter(this);
            _userUnit = Unit.Kilowattstunde;
            IsAccepted = true;
        }

        public void FillGridWithModelValues(ModelValueArray<Heizung> modelValues)
        {
            _monthlyValues = modelValues;
            for (int i = 0; i < 12; i++)
            {
                _oldMonthlyValues[i] = modelValues.GetValue(i);
                _monthlyValues.GetGuiTextAndUnit(out string text, out _, i);
                _view.SetMonatswert(i, text, IsModelValueValid(_monthlyValues.GetValue(i)));
            }
            SetSumToGui();
            _view.EnableCloseButton(AreModelValuesValid());
        }

        private bool IsModelValueValid(double modelValue)
        {
            // Both bounds are inclusive, so 0.0 passes and -0.5 fails.
            return modelValue >= 0.0 && modelValue <= 360000000000.0;
        }

        private bool AreModelValuesValid()
        {
            bool result = true;
            for (int i = 0; i < 12; i++)
            {
                result &= IsModelValueValid(_monthlyValues.GetValue(i));
            }
            return result;
        }

        public void OnMonatswertChanged(int monat)
        {
            // The cell text goes to the model tagged with the _userUnit symbol, and the cell is
            // then rewritten from the model's own GUI text.
            _monthlyValues.SetValue(_view.GetMonatswert(monat), _userUnit.Symbol, monat);
            _monthlyValues.GetGuiTextAndUnit(out string text, out _, monat);
            _view.SetMonatswert(monat, text, IsModelValueValid(_monthlyValues.GetValue(monat)));
            SetSumToGui();
            _view.EnableCloseButton(AreModelValuesValid());
        }

        private void SetSumToGui()
        {
            // A single invalid month replaces the sum with "---" rather than showing a partial
            // total.
            if (!AreModelValuesValid())
            {
                _view.SetJahreswert("---");
                return;
            }
            double num = 0.0;
            for (int i = 0; i < 12; i++)
            {
                num += _monthlyValues.GetValue(i);
            }
            _view.SetJahreswert(UnitConvert.ToUserValueWithDecimalPlaces(num, Quantity.ThermischeEnergie, 0, CultureInfo.CurrentCulture));
        }

        public void Ok_button_Clicked()
        {
            for (int i = 0; i < 12; i++)
            {
                // Overwrites every edit made since FillGridWithModelValues with the saved value.
                _monthlyValues.SetValue(_oldMonthlyValues[i], i);
            }
            _view.Close();
            IsAccepted = false;
        }
    }
}
