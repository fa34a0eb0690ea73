using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Commands.Common.Interfaces;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.App;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using MapsterMapper;
using MvvmCross.Commands;
using NLog;
namespace FenvaRex.Mobile.Core.Services
{
    public class LicenseInfoService : ILicensesInfoService
    {
        #region Private Fields

        private readonly IFileHelper _fileHelper;
        private readonly IMapper _mapper;
        private readonly IMvxAsyncCommand<IWebBrowserPrepareParams> _navigateToWebBrowserCommand;
        private readonly ILocalizationProvider _localizationProvider;
        #endregion

        #region Constructor

        public LicenseInfoService(IFileHelper fileHelper,
            IMapper mapper,
            ILocalizationProvider localizationProvider,
            INavigateToViewModelCommandBuilder<WebBrowserViewModel, IWebBrowserPrepareParams> navigateToWebBrowserCommandBuilder)
        {
            _fileHelper = fileHelper;
            _mapper = mapper;
            _localizationProvider = localizationProvider;
            _navigateToWebBrowserCommand = navigateToWebBrowserCommandBuilder.Build();
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Reads the licence list from a file whose name comes from localisation and attaches a
        /// navigation command to each item. Returns null when the file yields nothing.
        /// </summary>
        public async Task<IEnumerable<LicenseInfoPO>> GetLicensesInfo()
        {
            var licensesInfo = await _fileHelper.ReadObjectFromFile<IEnumerable<LicenseInfoPO>>(
                _localizationProvider.GetValue(PlatformLocalizedKeysProvider.PaymentLicenses));
            if (licensesInfo == null) return default(IEnumerable<LicenseInfoPO>);

            // ToList forces the Select so every licence gets its command; the lambda changes the
            // objects in place, and the original sequence is returned.
            licensesInfo.Select(license =>
            {
                license.OnLicenseSelectionCommand = new MvxAsyncCommand(async () =>
                    await _navigateToWebBrowserCommand.ExecuteAsync(new WebBrowserPrepareParams
                    {
                        Title = license.ReadableText,
                        LinkUrl = license.URL
                    }));

                return license;
            }).ToList();
            
            return licensesInfo;
        }

        public async Task<LicenseInfoPO> GetPaymentCompanyLicense(string paymentCompanyName)
        {
            var licensesInfo = await GetLicensesInfo();
            // Matching is case-sensitive on the caller side: the readable text is upper-cased, so
            // paymentCompanyName must be upper case to match.
            var license = licensesInfo?.FirstOrDefault(l => l.ReadableText.ToUpper().Contains(paymentCompanyName));

            return license;
        }
        #endregion
    }
}
