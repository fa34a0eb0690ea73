/*
 * Holds key-path strings in lower camel case, each matching its constant's name except for the
 * case of the first letter.
 */
namespace FenvaRex.Mobile.iOS.Constants
{
    public static class KeyPaths
    {
        public const string ContentSize = "contentSize";
        public const string New = "new";
        public const string View = "view";
        public const string EstimatedProgress = "estimatedProgress";
    }
}
