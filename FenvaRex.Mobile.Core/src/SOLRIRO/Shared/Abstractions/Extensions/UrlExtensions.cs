/*
 * String helpers for URLs: merging query pairs into an absolute URL, and checking for an http or
 * https scheme.
 */
using System.Diagnostics.CodeAnalysis;
using System.Web;

namespace SOLRIRO.Shared.Abstractions.Extensions;

public static class UrlExtensions
{
    public static string AddQueryValues(this string url, List<KeyValuePair<string, string>> queries)
    {
        // Relative, empty or malformed URLs come back unchanged, with no queries added.
        if (string.IsNullOrEmpty(url) || !Uri.IsWellFormedUriString(url, UriKind.Absolute))
        {
            return url;
        }

        try
        {
            var uriBuilder = new UriBuilder(url);
            var query = HttpUtility.ParseQueryString(uriBuilder.Query);

            foreach (var pair in queries)
            {
                // Indexer assignment replaces an existing key instead of adding a duplicate, so
                // the last pair with a given key wins.
                query[pair.Key] = pair.Value;
            }

            uriBuilder.Query = query.ToString();

            return uriBuilder.Uri.ToString();
        }
        catch (Exception)
        {
            // Any failure while rebuilding returns the original string untouched.
            return url;
        }
    }

    public static bool IsValidHttpUrlScheme([NotNullWhen(true)] this string? url)
    {
        // Only absolute http or https URIs pass, and null or relative input gives false.
        return Uri.TryCreate(url, UriKind.Absolute, out var parsedUri) && (parsedUri.Scheme == Uri.UriSchemeHttps ||
                                                                           parsedUri.Scheme == Uri.UriSchemeHttp);
    }
}
