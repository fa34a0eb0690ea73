/*
 * Loads the app's licence list from a JSON resource file and gives each entry a command that opens
 * its licence URL in the in-app web browser. The navigation command is built once in the
 * constructor and shared by all entries. Each GetLicenses call reads the file again and creates
 * new per-item commands. GetPaymentCompanyLicense searches that list by package name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Commands.Common.Interfaces;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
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
            // Built once; every licence item's command calls this same instance.
            _navigateToWebBrowserCommand = navigateToWebBrowserCommandBuilder.BuildCommand();
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Reads the licence list from the licences file and attaches a
        /// navigation command to each item. Returns null when the file yields nothing.
        /// </summary>
        public IList<LicenseInfoPO> GetLicenses()
        {
            var licensesInfo = _fileHelper.DeserializeJsonFile<List<LicenseInfoPO>>(
                ConfigResourcesNames.Licenses, ConfigResourcesNames.CorePrefix);
            if (licensesInfo == null) return default(IList<LicenseInfoPO>);

            // The Select result is not kept: ToList only forces the lambda to run for each item so
            // that its command is set.
            licensesInfo.Select(license =>
            {
                // The lambda captures the item, so each command opens that item's LicenseUrl with
                // its PackageName as the title.
                license.OpenLicenseUrlCommand = new MvxAsyncCommand(async () =>
                    await _navigateToWebBrowserCommand.ExecuteAsync(new WebBrowserPrepareParams
                    {
                        Title = license.PackageName,
                        Url = license.LicenseUrl
                    }));

                return license;
            }).ToList();
            
            return licensesInfo;
        }

        public LicenseInfoPO GetPaymentCompanyLicense(string paymentCompanyName)
        {
            // Returns null when the file yields no list or when no package name contains the
            // argument.
            var licensesInfo = GetLicenses();
            // Matching is case-sensitive on the caller side: the package name is upper-cased, so
            // paymentCompanyName must be upper case to match.
            var license = licensesInfo?.FirstOrDefault(l => l.PackageName.ToUpper().Contains(paymentCompanyName));

            return license;
        }
        #endregion
    }
}
