/*
 * Checks whether a deep-link Uri is supported and maps one Uri to another.
 */
using System;

namespace FenvaRex.Mobile.Droid.Services.Interfaces
{
    public interface IDroidExternalDeepLinksService
    {
        Uri ProcessUri(Uri uri);
        bool IsDeepLinkSupported(Uri uri);
    }
}
