/*
 * Builds SQL literal text. A string becomes N'…' with each quote doubled, so O'Brien gives
 * N'O''Brien'; an empty or null string, or a null number, gives the word null.
 */
namespace Calritra.Core.Domains.Helpers
{
    public static class SqlLiteralExtensions
    {
        public static string NullIfEmpty(this string value)
        {
            return string.IsNullOrEmpty(value) ? "null" : "N'" + value.Replace("'", "''") + "'";
        }

        public static string NullIfNull(this long? value)
        {
            return value.HasValue ? value.Value.ToString() : "null";
        }
    }
}
