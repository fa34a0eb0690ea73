using System.Runtime.CompilerServices;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Helpers;
using SOLRIRO.FenvaRex.Common;
using Humanizer;

using Xamarin.Essentials;
using NLog;

namespace FenvaRex.Mobile.Core.Services
{
    #pragma warning disable S101
    public class RegionalDisclaimerProvider : IRegionalDisclaimerProvider
    {
        /// <summary>
        /// The language to use when no regional version is chosen.
        /// </summary>
        private const string DefaultLanguage = "en";
        private readonly IFileHelper _fileHelper;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RegionalDisclaimerProvider(IFileHelper fileHelper)
        {
            _fileHelper = fileHelper;
        }
    }
}
