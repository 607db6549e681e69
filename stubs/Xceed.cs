// Stand-in for the Xceed Extended WPF Toolkit editors (Xceed.Wpf.Toolkit): IntegerUpDown, DoubleUpDown and
// ColorPicker, built on WPF's TextBox. Only the members that the plug-in calls.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// A text box that edits a nullable value: the text typed is read into Value when Enter is pressed or the
    /// box loses focus, and Value shows as text. Value binds two-way by default.
    /// </summary>
    public abstract class ValueTextBox<T> : TextBox where T : struct
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(T?), typeof(ValueTextBox<T>),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged, CoerceValue));

        public T? Value
        {
            get { return (T?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Reads the text; null when it can't be read.
        /// </summary>
        protected abstract T? Parse(string text);

        protected abstract string Format(T value);

        protected virtual T? Coerce(T? value)
        {
            return value;
        }

        protected void ShowValue()
        {
            Text = Value.HasValue ? Format(Value.Value) : String.Empty;
        }

        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnLostKeyboardFocus(e);
            ReadText();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
                ReadText();
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Empty text clears the value; text that can't be read leaves it as it was.
        /// </summary>
        private void ReadText()
        {
            if (String.IsNullOrWhiteSpace(Text))
                Value = null;
            else
                Value = Parse(Text) ?? Value;
            ShowValue();
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ValueTextBox<T>)d).ShowValue();
        }

        private static object CoerceValue(DependencyObject d, object value)
        {
            return ((ValueTextBox<T>)d).Coerce((T?)value);
        }
    }

    /// <summary>
    /// A number editor: Value is kept between Minimum and Maximum where they are set, the Up and Down keys
    /// step it by Increment, and FormatString formats it.
    /// </summary>
    public abstract class NumericUpDown<T> : ValueTextBox<T> where T : struct, IComparable<T>, IFormattable
    {
        private T? _minimum;
        private T? _maximum;

        public string FormatString { get; set; }

        public T? Increment { get; set; }

        public T? Minimum
        {
            get { return _minimum; }
            set { _minimum = value; CoerceValue(ValueProperty); }
        }

        public T? Maximum
        {
            get { return _maximum; }
            set { _maximum = value; CoerceValue(ValueProperty); }
        }

        protected override T? Parse(string text)
        {
            double number;
            if (!Double.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out number))
                return null;
            return ToValue(number);
        }

        protected override string Format(T value)
        {
            return value.ToString(FormatString, CultureInfo.CurrentCulture);
        }

        protected override T? Coerce(T? value)
        {
            if (value.HasValue && _minimum.HasValue && value.Value.CompareTo(_minimum.Value) < 0)
                return _minimum;
            if (value.HasValue && _maximum.HasValue && value.Value.CompareTo(_maximum.Value) > 0)
                return _maximum;
            return value;
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Up || e.Key == Key.Down)
            {
                double step = Increment.HasValue ? Convert.ToDouble(Increment.Value) : 1;
                double current = Value.HasValue ? Convert.ToDouble(Value.Value) : 0;
                Value = ToValue(current + (e.Key == Key.Up ? step : -step));
                e.Handled = true;
            }
            base.OnPreviewKeyDown(e);
        }

        private static T ToValue(double number)
        {
            return (T)Convert.ChangeType(number, typeof(T), CultureInfo.InvariantCulture);
        }
    }

    public class IntegerUpDown : NumericUpDown<int>
    {
    }

    public class DoubleUpDown : NumericUpDown<double>
    {
    }

    /// <summary>
    /// A colour editor: reads a colour name or #AARRGGBB, and shows its colour as #AARRGGBB.
    /// </summary>
    public class ColorPicker : ValueTextBox<Color>
    {
        public static readonly DependencyProperty SelectedColorProperty = ValueProperty;

        public Color? SelectedColor
        {
            get { return Value; }
            set { Value = value; }
        }

        protected override Color? Parse(string text)
        {
            try
            {
                return (Color)ColorConverter.ConvertFromString(text.Trim());
            }
            catch (FormatException)
            {
                return null;
            }
        }

        protected override string Format(Color value)
        {
            return value.ToString();
        }
    }
}
