using System;
using System.Net;

namespace App
{
    /// <summary>
    /// Reads the parts of a link that the clipboard import needs.
    /// </summary>
    internal static class UrlHelper
    {
        /// <summary>
        /// True for an absolute http or https link.
        /// </summary>
        internal static bool IsUrl(string text)
        {
            Uri uri;
            return Uri.TryCreate(text, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>
        /// Finds key, such as "&amp;list=", and returns true with the text after it up to the next
        /// '&amp;' or the end; that value may be empty.
        /// </summary>
        internal static bool TryGetParameter(string url, string key, ref string value)
        {
            int start = url.IndexOf(key, StringComparison.Ordinal);
            if (start < 0)
            {
                return false;
            }
            start += key.Length;
            int end = url.IndexOf('&', start);
            value = end < 0 ? url.Substring(start) : url.Substring(start, end - start);
            return true;
        }

        /// <summary>
        /// Drops the fragment, from '#' on.
        /// </summary>
        internal static string Clean(string url)
        {
            int hash = url.IndexOf('#');
            return hash < 0 ? url : url.Substring(0, hash);
        }

        /// <summary>
        /// Drops the scheme, such as "https://", when there is one.
        /// </summary>
        internal static string RemoveScheme(string url)
        {
            int separator = url.IndexOf("://", StringComparison.Ordinal);
            return separator < 0 ? url : url.Substring(separator + 3);
        }

        /// <summary>
        /// Decodes HTML entities, such as "&amp;amp;" in a link copied from a page's source.
        /// </summary>
        internal static string Decode(string url)
        {
            return WebUtility.HtmlDecode(url);
        }
    }
}
