/*
 * Accepts URIs whose scheme matches one of two listed schemes, ignoring case, and processes a URI
 * by rewriting intent: to https: in its text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FenvaRex.Mobile.Droid.Services.Interfaces;

namespace FenvaRex.Mobile.Droid.Services;

public class DroidExternalDeepLinksService : IDroidExternalDeepLinksService
{
    private static readonly List<string> SupportedDeepLinkSchemes = new()
    {
        "upwrp",
        "intent",
    };

    public Uri ProcessUri(Uri uri)
    {
        return ReplaceSchemeForSingpass(uri);
    }

    public bool IsDeepLinkSupported(Uri uri)
    {
        return SupportedDeepLinkSchemes.Any(scheme =>
            string.Equals(scheme, uri.Scheme, StringComparison.CurrentCultureIgnoreCase));
    }

    private Uri ReplaceSchemeForSingpass(Uri uri)
    {
        return new Uri(uri.ToString()?.Replace("intent:", "https:"));
    }
}
