// Stand-in for the maker's common converters (WELNEVEL.NAVIS.Commons): latitude and longitude between degrees
// and text in degrees, minutes and seconds.
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Data;

namespace WELNEVEL.NAVIS.Commons
{
    /// <summary>
    /// Degrees (double) to text such as 50°05'16.9"N and back. Null gives an empty string; ConvertBack throws
    /// FormatException on text that it can't read.
    /// </summary>
    public abstract class CoordinateSafeConverter : IValueConverter
    {
        private static readonly Regex DmsPattern = new Regex("^\\s*(\\d{1,3})\\s*°\\s*(\\d{1,2})\\s*'\\s*(\\d{1,2}(?:[.,]\\d+)?)\\s*\"\\s*([A-Za-z])\\s*$");

        private readonly char _positive;
        private readonly char _negative;

        protected CoordinateSafeConverter(char positive, char negative)
        {
            _positive = positive;
            _negative = negative;
        }

        protected virtual double Normalize(double degrees)
        {
            return degrees;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return String.Empty;
            double degrees = Normalize(System.Convert.ToDouble(value, CultureInfo.InvariantCulture));
            long tenthsOfSecond = (long)Math.Round(Math.Abs(degrees) * 36000);
            return String.Format(CultureInfo.InvariantCulture, "{0}°{1:00}'{2:00.0}\"{3}",
                tenthsOfSecond / 36000, tenthsOfSecond / 600 % 60, tenthsOfSecond % 600 / 10.0, degrees < 0 ? _negative : _positive);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var match = DmsPattern.Match(System.Convert.ToString(value, CultureInfo.InvariantCulture));
            char hemisphere = match.Success ? Char.ToUpperInvariant(match.Groups[4].Value[0]) : ' ';
            if (hemisphere != _positive && hemisphere != _negative)
                throw new FormatException("Not a coordinate in degrees, minutes and seconds: " + value);
            int minutes = Int32.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture);
            double seconds = Double.Parse(match.Groups[3].Value.Replace(',', '.'), CultureInfo.InvariantCulture);
            if (minutes >= 60 || seconds >= 60)
                throw new FormatException("Minutes and seconds must be below 60: " + value);
            double degrees = Int32.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture) + minutes / 60.0 + seconds / 3600.0;
            return hemisphere == _negative ? -degrees : degrees;
        }
    }

    public class LatitudeSafeConverter : CoordinateSafeConverter
    {
        public LatitudeSafeConverter()
            : base('N', 'S')
        {
        }
    }

    /// <summary>
    /// Wraps the longitude into -180 to 180 before it is shown.
    /// </summary>
    public class LongitudeSafeConverter : CoordinateSafeConverter
    {
        public LongitudeSafeConverter()
            : base('E', 'W')
        {
        }

        protected override double Normalize(double degrees)
        {
            return ((degrees + 180) % 360 + 360) % 360 - 180;
        }
    }
}
