namespace Profiler.Tools
{
    /// <summary>
    /// Temperature units and conversions. NaN, the panels' "no value", goes through as NaN.
    /// </summary>
    public static class Temperature
    {
        /// <summary>
        /// Celsius comes first: a panel starts in the default value and labels itself in °C.
        /// </summary>
        public enum Unit
        {
            Celsius,
            Fahrenheit
        }

        public static double convertToFahrenheit(double aCelsius)
        {
            return aCelsius * 9.0 / 5.0 + 32.0;
        }

        public static double convertToCelsius(double aFahrenheit)
        {
            return (aFahrenheit - 32.0) * 5.0 / 9.0;
        }

        /// <summary>
        /// Converts a temperature difference (a rate), so 9/5 with no offset.
        /// </summary>
        public static double convertDiffToFahrenheit(double aCelsiusDiff)
        {
            return aCelsiusDiff * 9.0 / 5.0;
        }
    }
}
