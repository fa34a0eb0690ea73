/*
 * Query-string pairs for app URLs, in the KeyValuePair shape that AddQueryValues accepts.
 */
namespace SOLRIRO.Shared.Abstractions.Constants;

public class AppUrlQueryConstants
{
    public static KeyValuePair<string, string> IsAppUser = new("isappuser", "true");
    public static KeyValuePair<string, string> UtmMedium = new("utm_medium", "inappuser");
    /// <summary>
    /// Builds a new pair on each call, and the value defaults to "true".
    /// </summary>
    public static KeyValuePair<string, string> TrackingEnabled(string value = "true") =>
        new("tracking_enab", value);
}
