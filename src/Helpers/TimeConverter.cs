namespace ObnoNix.Helpers
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    /// <summary>
    /// Turns an hour of the quiet-hour lists into its short time text, as
    /// SettingsViewModel.ConvertToLocalized does, and such a text back into the hour.
    /// </summary>
    public class TimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is TimeSpan)
            {
                return new DateTime(((TimeSpan)value).Ticks).ToShortTimeString();
            }

            // With no choice there is nothing to show or to hand on.
            return value == null ? Binding.DoNothing : DateTime.Parse((string)value, CultureInfo.CurrentCulture).TimeOfDay;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return this.Convert(value, targetType, parameter, culture);
        }
    }
}
