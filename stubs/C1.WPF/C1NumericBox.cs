// Stand-in for ComponentOne's C1.WPF.C1NumericBox: a text box that holds a number kept between
// Minimum and Maximum and shown with Format.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.componentone.com/winfx/2006/xaml", "C1.WPF")]

namespace C1.WPF
{
    /// <summary>
    /// This stub is a plain text box with no up and down buttons, whereas the library's numeric box
    /// offers buttons that step the value.
    /// </summary>
    public class C1NumericBox : TextBox
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(nameof(Value), typeof(double), typeof(C1NumericBox),
            new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((C1NumericBox) d).ShowValue(), (d, v) => ((C1NumericBox) d).Clamp((double) v)));

        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(nameof(Minimum), typeof(double), typeof(C1NumericBox),
            new PropertyMetadata(double.MinValue, (d, e) => d.CoerceValue(ValueProperty)));

        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register(nameof(Maximum), typeof(double), typeof(C1NumericBox),
            new PropertyMetadata(double.MaxValue, (d, e) => d.CoerceValue(ValueProperty)));

        public static readonly DependencyProperty FormatProperty = DependencyProperty.Register(nameof(Format), typeof(string), typeof(C1NumericBox),
            new PropertyMetadata("", (d, e) => ((C1NumericBox) d).ShowValue()));

        public C1NumericBox()
        {
            ShowValue();
            LostFocus += (s, e) => ReadText();
        }

        public double Value { get => (double) GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
        public double Minimum { get => (double) GetValue(MinimumProperty); set => SetValue(MinimumProperty, value); }
        public double Maximum { get => (double) GetValue(MaximumProperty); set => SetValue(MaximumProperty, value); }
        public string Format { get => (string) GetValue(FormatProperty); set => SetValue(FormatProperty, value); }

        private object Clamp(double v) => Math.Max(Minimum, Math.Min(Maximum, v));

        private void ShowValue() => Text = Value.ToString(Format, CultureInfo.CurrentCulture);

        private void ReadText()
        {
            if (double.TryParse(Text, NumberStyles.Float, CultureInfo.CurrentCulture, out var v)) Value = v;
            ShowValue();
        }
    }
}
