using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Config.BrandConfig
{
    /// <summary>
    /// Brand links for one country and region. Each string holds the link for one account type or
    /// platform; setters are write-only for deserialization.
    /// </summary>
    public class BrandRegionalLinkSet : IBrandRegionalLinkSet
    {
        private string _languageISO;
        private string _country;
        private string _region;
        private string _regionISO;
        private bool _isDefaultForCountry;
        private string _demo;
        private string _standard;
        private string _commission;
        private string _dma;
        private string _demoMT4;
        private string _demoMT5;
        private string _mt4;
        private string _mt5;

        public string Country
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public string Region
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public string RegionISO
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public string LanguageISO
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Marks the entry used when a country has several region entries.
        /// </summary>
        public bool IsDefaultForCountry
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public string Demo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public string Standard
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public string Commission
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public string DMA
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public string DemoMT4
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public string DemoMT5
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public string MT4
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public string MT5
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }
    }
}
