/*
 * Strips at most one leading slash, so "//a" becomes "/a" and "a" is unchanged.
 */
namespace Ixdavan.Infra.Extensions
{
    public static class StringExtensions
    {
        public static string RemoveLeadingSlashIfExist(this string value)
        {
            return value.StartsWith("/") ? value.Substring(1) : value;
        }
    }
}
