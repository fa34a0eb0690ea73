/*
 * Keeps the event name "openInSecureBrowser" as a shared constant so that code does not repeat the
 * literal.
 */
using FenvaRex.Mobile.Libs.Miscellaneous.Attributes;

namespace FenvaRex.Mobile.Core.Constants
{
    [ModularMonolithMigrationWorkaround("Will be moved to dedicated project")]
    public static class SecureBrowserEvents
    {
        public const string OpenInSecureBrowser = "openInSecureBrowser";
    }
}
