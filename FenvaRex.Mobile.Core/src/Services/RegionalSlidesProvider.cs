/*
 * Reads the brand's regional slide sets from a JSON config file and picks one set by region and
 * language, falling back step by step until a set matches, or returns an empty list. The file is
 * read again on every call, so nothing is kept between calls.
 */
using FenvaRex.Mobile.Core.Constants;
using Anotar.NLog;
using FenvaRex.Mobile.Core.Config.BrandRegionalSlides;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.Providers.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Commands;
using MvvmCross.Localization;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using FenvaRex.Domain.Repositories.Interfaces;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Endpoints.SynevelRegistration;
using SOLRIRO.FenvaRex.Endpoints.SynevelRegistration.DTO;

namespace FenvaRex.Mobile.Core.Services
{
    public class RegionalSlidesProvider : IRegionalSlidesProvider
    {
        private readonly IFileHelper _fileHelper;
        const string DefaultLanguage = "en";
        const string DefaultRegion = "Default";
        public RegionalSlidesProvider(IFileHelper fileHelper)
        {
            _fileHelper = fileHelper;
        }

        /// <summary>
        /// The slides for the region in the language; the region's default-language slides, then
        /// the default region's, when there are none.
        /// </summary>
        public List<RegionalSlide> GetRegionalSlides(string innerRegion, string innerLanguage = "en")
        {
            var regionalSlides = _fileHelper.DeserializeJsonFile<List<BrandRegionalSlide>>(
                ConfigResourcesNames.BrandRegionalSlides, ConfigResourcesNames.CorePrefix);

            // Four lookups run in order and the first hit wins. For example, region "FR" with
            // language "fr" and no such entry tries "FR" in "en", then "Default" in "fr", then
            // "Default" in "en". When the file has several entries for one pair, FirstOrDefault
            // takes the earliest.
            return (regionalSlides.FirstOrDefault(x => x.Region == innerRegion && x.Language == innerLanguage)
                    ?? regionalSlides.FirstOrDefault(x => x.Region == innerRegion && x.Language == DefaultLanguage)
                    ?? regionalSlides.FirstOrDefault(x => x.Region == DefaultRegion && x.Language == innerLanguage)
                    ?? regionalSlides.FirstOrDefault(x => x.Region == DefaultRegion && x.Language == DefaultLanguage))
                ?.Slides ?? new List<RegionalSlide>();
        }
    }

}
