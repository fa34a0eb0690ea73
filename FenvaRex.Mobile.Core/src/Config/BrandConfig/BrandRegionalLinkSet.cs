/*
 * Holds one set of brand link strings along with the country, region and language that identify
 * the set, as plain get/set pairs over private fields. The class has no logic of its own: each
 * setter stores its value as given and each getter returns it, with no checks, trimming or
 * defaults. Any property that is never set stays null, or false for the flag. Code that reads it
 * through IBrandRegionalLinkSet must pick which link it needs and handle a missing one.
 */
using FenvaRex.Mobile.Core.Config.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Config.BrandConfig
{
    /// <summary>
    /// Brand links for one country and region. Each string holds the link for one account type or
    /// platform; filled by deserialization.
    /// </summary>
    public class BrandRegionalLinkSet : IBrandRegionalLinkSet
    {
        /// <summary>
        /// Each backing field maps to exactly one public property below, and only that property's
        /// setter writes it.
        /// </summary>
        private string _languageISO;
        private string _country;
        private string _region;
        private string _regionISO;
        /// <summary>
        /// This flag defaults to false, so an entry counts as the country's default only when its
        /// source sets it to true.
        /// </summary>
        private bool _isDefaultForCountry;
        private string _demo;
        private string _standard;
        private string _commission;
        private string _dma;
        private string _demoMT4;
        private string _demoMT5;
        private string _mt4;
        private string _mt5;

        /// <summary>
        /// Country, Region, RegionISO and LanguageISO are independent strings, and nothing here
        /// checks that a region code matches its region name or that a language code is well
        /// formed.
        /// </summary>
        public string Country
        {
            get => _country;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _country = value;
        }

        public string Region
        {
            get => _region;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _region = value;
        }

        public string RegionISO
        {
            get => _regionISO;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _regionISO = value;
        }

        public string LanguageISO
        {
            get => _languageISO;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _languageISO = value;
        }

        /// <summary>
        /// Marks the entry used when a country has several region entries.
        /// </summary>
        public bool IsDefaultForCountry
        {
            get => _isDefaultForCountry;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _isDefaultForCountry = value;
        }

        /// <summary>
        /// Demo through MT5 each hold one link string stored as given, so an empty string and null
        /// both pass through unchanged to readers.
        /// </summary>
        public string Demo
        {
            get => _demo;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _demo = value;
        }

        public string Standard
        {
            get => _standard;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _standard = value;
        }

        public string Commission
        {
            get => _commission;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _commission = value;
        }

        public string DMA
        {
            get => _dma;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _dma = value;
        }

        public string DemoMT4
        {
            get => _demoMT4;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _demoMT4 = value;
        }

        public string DemoMT5
        {
            get => _demoMT5;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _demoMT5 = value;
        }

        public string MT4
        {
            get => _mt4;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _mt4 = value;
        }

        public string MT5
        {
            get => _mt5;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _mt5 = value;
        }
    }
}
