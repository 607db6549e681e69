/*
 * Two WPF value converters turn a latitude or longitude into display text and back, depending on a
 * Units setting. In Meters they convert plainly with System.Convert; otherwise they defer to a
 * latitude or longitude safe converter held in a field. ConvertBack turns format and argument
 * errors into null instead of throwing.
 */
using System;
using System.Windows.Data;
using WELNEVEL.NAVIS.Commons;

namespace WELNEVEL.NAVIS.Plugins.NavisMyShipPlugin
{
    /// <summary>
    /// Converts Latitudes between "Degrees" and "Meters" representation (and back)
    /// </summary>
    [ValueConversion(typeof(Double), typeof(String))]
    public class MultiUnitsLatitudeConverter : IValueConverter
    {
        /// <summary>
        /// Defaults to Degrees; a change affects only later conversions, since each call reads the
        /// field again.
        /// </summary>
        public CoordinateUnits Units
        {
            get
            {
                return _units;
            }
            set
            {
                _units = value;
            }
        }

        /// <summary>
        /// In Meters the culture parameter is ignored and the number is formatted with the current
        /// culture, so 1234.5 becomes "1234.5" under a culture that uses a dot as the decimal
        /// point.
        /// </summary>
        public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            if (_units == CoordinateUnits.Meters)
            {
                return System.Convert.ToString(value); //latitude (y) is not looped annd is displayed "as is"
            }
            //else DEGREES
            return baseConverter.Convert(value, targetType, parameter, culture);
        }

        /// <summary>
        /// Parsing back in Meters also uses the current culture; a null value yields 0, while text
        /// that cannot be parsed, such as "abc", throws FormatException and ends as null.
        /// </summary>
        public Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (_units == CoordinateUnits.Meters)
                {
                    return System.Convert.ToDouble(value);
                }
                return baseConverter.ConvertBack(value, targetType, parameter, culture);
            }
            catch (FormatException)
            {
                return null;
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        private CoordinateUnits _units = CoordinateUnits.Degrees;
        private IValueConverter baseConverter = new LatitudeSafeConverter();
    }

    /// <summary>
    /// Converts Longitudes between "Degrees" and "Meters" representation (and back)
    /// </summary>
    [ValueConversion(typeof(Double), typeof(String))]
    public class MultiUnitsLongitudeConverter : IValueConverter
    {
        public CoordinateUnits Units
        {
            get
            {
                return _units;
            }
            set
            {
                _units = value;
            }
        }
        /// <summary>
        /// Same branching as the latitude converter; only the base converter used for degrees
        /// differs.
        /// </summary>
        public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            if (_units == CoordinateUnits.Meters)
            {
                return System.Convert.ToString(value); //longitude (x) is displayed as is
            }
            return baseConverter.Convert(value, targetType, parameter, culture);
        }

        /// <summary>
        /// Error handling matches the latitude converter: FormatException and ArgumentException
        /// become null, and other exceptions pass through.
        /// </summary>
        public Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (_units == CoordinateUnits.Meters)
                {
                    return System.Convert.ToDouble(value);
                }
                return baseConverter.ConvertBack(value, targetType, parameter, culture);
            }
            catch (FormatException)
            {
                return null;
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        private CoordinateUnits _units = CoordinateUnits.Degrees;
        private IValueConverter baseConverter = new LongitudeSafeConverter();
    }
}
