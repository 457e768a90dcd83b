/*
 * Lets the user build a format's ordered parameter list by moving items between an available list
 * and the `_selected` collection, then saves or deletes the format. The constructor calls Load
 * only when the format has no parameters yet, and falls back to the app's initial parameter list.
 * Every change to `_selected` is followed by ShowAvailable, so the two lists never share an item.
 * Save first copies the headers box and the selected order into the format, and closes with true
 * only when saving does not throw.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using DORLATRA.Shared.Logging;
using Meteonorm.Models;
using WPFCustomMessageBox;

namespace Meteonorm.Windows
{
    /// <summary>
    /// Edits a custom output format: its name, extension, separator, units and the ordered list
    /// of parameters; Save writes the .muf file, Delete removes the file and the format from the list.
    /// </summary>
    public partial class EditUserFormatsDialog : Window
    {
        private readonly CustomOutputformat _format;
        private readonly ObservableCollection<OutputformatParameter> _allParameters;
        /// <summary>
        /// This is a working copy; the format receives it only on Save, so closing the window any
        /// other way leaves MyParameters as it was after loading.
        /// </summary>
        private readonly ObservableCollection<OutputformatParameter> _selected;
        private readonly App _myApp = (App) Application.Current;

        public EditUserFormatsDialog(CustomOutputformat format)
        {
            InitializeComponent();
            _format = format;
            _allParameters = _myApp.State.CustomFormatsParameters;
            if (_format.MyParameters == null)
            {
                // A failed load is only logged; if MyParameters is still null afterwards, the
                // initial parameters below are used instead.
                try
                {
                    _format.Load(_allParameters);
                }
                catch (Exception ex)
                {
                    Logger.Exception(ex);
                }
            }
            _selected = new ObservableCollection<OutputformatParameter>(_format.MyParameters ?? _myApp.State.CustomFormatsInitialParameters);
            HyphenCombo.ItemsSource = Enum.GetValues(typeof(Hyphen));
            MonthlyUnitCombo.ItemsSource = Enum.GetValues(typeof(UnitMonthlyValues));
            TemperatureUnitCombo.ItemsSource = Enum.GetValues(typeof(UnitTemperature));
            // Any Headers value other than none shows as checked, and Save writes back only
            // withHeaders or none.
            HeadersCheckBox.IsChecked = _format.Headers != Headers.none;
            DataContext = _format;
            SelectedList.ItemsSource = _selected;
            ShowAvailable();
        }

        /// <summary>
        /// Rebuilt as a new list on every call, holding all parameters minus those in `_selected`
        /// as found by Contains.
        /// </summary>
        private void ShowAvailable() => AvailableList.ItemsSource = _allParameters.Where(p => !_selected.Contains(p)).ToList();

        private void AddClick(object sender, RoutedEventArgs e)
        {
            foreach (var p in AvailableList.SelectedItems.Cast<OutputformatParameter>().ToList()) _selected.Add(p);
            ShowAvailable();
        }

        private void RemoveClick(object sender, RoutedEventArgs e)
        {
            // Only the single selected item is removed, even when several are highlighted.
            if (SelectedList.SelectedItem is OutputformatParameter p) _selected.Remove(p);
            ShowAvailable();
        }

        private void Move(int step)
        {
            var index = SelectedList.SelectedIndex;
            // Does nothing without a selection (-1) or when the move would pass an end: with 3
            // items, index 2 and step +1 gives 3 >= 3, so it returns.
            if (index < 0 || index + step < 0 || index + step >= _selected.Count) return;
            _selected.Move(index, index + step);
            // The moved item is selected again, so repeated Up or Down clicks keep moving the same
            // item.
            SelectedList.SelectedIndex = index + step;
        }

        private void UpClick(object sender, RoutedEventArgs e) => Move(-1);

        private void DownClick(object sender, RoutedEventArgs e) => Move(1);

        private void SaveClick(object sender, RoutedEventArgs e)
        {
            _format.Headers = HeadersCheckBox.IsChecked == true ? Headers.withHeaders : Headers.none;
            _format.MyParameters = _selected.ToList();
            try
            {
                _format.Save(_allParameters);
                DialogResult = true;
            }
            catch (Exception ex)
            {
                Logger.Exception(ex);
                CustomMessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void DeleteClick(object sender, RoutedEventArgs e)
        {
            _format.DeleteMyself();
            _myApp.State.CustomFormats.Remove(_format);
            // Delete closes with false, although the file and the list entry are already gone.
            DialogResult = false;
        }
    }
}
