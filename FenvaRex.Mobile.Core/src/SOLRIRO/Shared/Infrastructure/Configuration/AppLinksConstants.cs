/*
 * URI scheme names. CallbackDataScheme forms the web authenticator's callback URI.
 */
namespace SOLRIRO.Shared.Infrastructure.Configuration;

public static class AppLinksConstants
{ 
    public const string HttpsDataScheme = "https";
    public const string CallbackDataScheme = "xmdcallback";
}
