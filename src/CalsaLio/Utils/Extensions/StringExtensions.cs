namespace CalsaLio.Utils.Extensions
{
    /// <summary>
    /// Null-safe emptiness checks that read as calls on the string itself.
    /// </summary>
    public static class StringExtensions
    {
        public static bool IsNullOrEmpty(this string value) => string.IsNullOrEmpty(value);

        public static bool IsNotEmpty(this string value) => !string.IsNullOrEmpty(value);
    }
}
