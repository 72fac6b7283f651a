/*
 * Value converters for WPF bindings that turn a date into relative text, a byte count into a size
 * with a unit, and a count into a label with a trailing slash, and that pass booleans through or
 * invert them. Each Convert casts its value straight to the expected type, so a value of any other
 * type throws instead of converting. Back conversions return a fixed value or throw, so these
 * converters only work one way.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace App
{
    [ValueConversion(typeof(DateTime), typeof(string))]
    public sealed class DateToTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return GetRelativeDateTime((DateTime)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return "";
        }

        private static string GetRelativeDateTime(DateTime dt)
        {
            // Days are counted against the local clock and truncated, so 36 hours ago gives 1 and
            // a future date gives a negative count, which returns the empty text.
            TimeSpan ts = DateTime.Now - dt;
            int delta = (int)ts.TotalDays;
            if (delta < 1)
            {
                return "";
            }
            else if (delta <= 30)
            {
                return "Within the past month";
            }
            return $"{delta} day{((delta == 1) ? "" : "s")} ago";
        }
    }

    [ValueConversion(typeof(long), typeof(string))]
    public sealed class ByteSizeConverter : IValueConverter
    {
        static readonly string[] suffixes = new string[] { "B", "KB", "MB", "GB", "TB", "PB", "EB", "ZB", "YB" };

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return GetHumanSize((long)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return 0;
        }

        private static string GetHumanSize(long byteCount)
        {
            if (byteCount < 0)
            {
                return "-" + GetHumanSize(-byteCount);
            }
            else if (byteCount == 0)
            {
                return "0";
            }

            // The power of 1024 below the value picks both the unit and the divisor: for 1536 the
            // logarithm is about 1.06, so place is 1, num is 1.5 and the text is 1.5 KB, while 500
            // stays at place 0 and prints as 500 B.
            int place = (int)Math.Floor(Math.Log(byteCount, 1024));
            decimal num = (decimal)byteCount / (1L << place * 10);
            if (place == 0)
            {
                return $"{num} {suffixes[place]}";
            }

            return $"{num:n1} {suffixes[place]}";
        }
    }

    [ValueConversion(typeof(bool), typeof(bool))]
    public sealed class InverseBooleanConverter : IValueConverter
    {
        public object Convert(Object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a bool target is accepted, and any other target type throws before the value is
            // read.
            if (targetType != typeof(bool))
                throw new InvalidOperationException(string.Format("The target type {0}, is not boolean", targetType));
            if ((bool)value == true)
            {
                return false;
            }
            return true;
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    [ValueConversion(typeof(bool), typeof(bool))]
    public sealed class BooleanConverter : IValueConverter
    {
        public object Convert(Object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (targetType != typeof(bool))
                throw new InvalidOperationException(string.Format("The target type {0}, is not boolean", targetType));
            else
                return (bool)value;
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    [ValueConversion(typeof(int), typeof(string))]
    public sealed class AbbreviatedCountConverter : IValueConverter
    {
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
            // An input of 5 gives "5 / ", with the trailing space kept.
            return string.Concat((int)value, " / ");
		}

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return 0;
        }

        private static string GetHumanSize(long byteCount)
        {
            string[] suffixes = new string[] { "B", "KB", "MB", "GB", "TB", "PB", "EB", "ZB", "YB" };
            int place = 0;
            // Whole-number division by 1024 drops the remainder, so 1536 gives 1 KB rather than
            // 1.5 KB.
            for (; byteCount >= 1024; byteCount /= 1024)
            {
                place += 1;
            }

            return $"{byteCount} {suffixes[place]}";
        }
    }
}
