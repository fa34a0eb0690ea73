using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Config.WelcomeScreenConfig
{
    /// <summary>
    /// One disclaimer text keyed by region and language; the properties are write-only and suit
    /// deserialization.
    /// </summary>
    public class RegionalDisclaimers
    {
        private string _region;
        private string _language;
        private string _disclaimer;

        public string Region
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public string Language
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public string Disclaimer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }
    }
}
