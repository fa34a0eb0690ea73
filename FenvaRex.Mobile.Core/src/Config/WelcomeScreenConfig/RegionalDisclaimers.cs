/*
 * Stores one disclaimer string with its region and language as plain get/set pairs. Setters keep
 * values exactly as given, and any property that is never set stays null.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Config.WelcomeScreenConfig
{
    /// <summary>
    /// One disclaimer text keyed by region and language; the properties suit deserialization.
    /// </summary>
    public class RegionalDisclaimers
    {
        private string _region;
        private string _language;
        private string _disclaimer;

        /// <summary>
        /// Region and Language are free strings, and nothing here checks their format or case
        /// before they are stored.
        /// </summary>
        public string Region
        {
            get => _region;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _region = value;
        }

        public string Language
        {
            get => _language;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _language = value;
        }

        public string Disclaimer
        {
            get => _disclaimer;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _disclaimer = value;
        }
    }
}
