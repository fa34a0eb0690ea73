using System.Collections.Generic;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.PresentationObjects.App;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;

namespace FenvaRex.Mobile.Core.ViewModels.App
{
    /// <summary>
    /// Lists third-party licences loaded from the licences service when the screen starts.
    /// </summary>
    [Title("Licenses")]
    public class LicensesViewModel : ViewModelBase
    {
        #region Private fields

        private readonly ILicensesInfoService _licensesInfoService;

        #endregion

        #region Properties

        public IList<LicenseInfoPO> Licenses { get; private set; }

        #endregion

        #region Constructors

        public LicensesViewModel(ILicensesInfoService licensesInfoService)
        {
            _licensesInfoService = licensesInfoService;
        }

        #endregion

        #region Lifecycle methods

        public override async Task Initialize()
        {
            IsBusy = true;

            await base.Initialize();

            // A licences file that yields nothing leaves the list null rather than empty, so the view has to
            // allow for a missing list.
            Licenses = _licensesInfoService.GetLicenses();

            IsBusy = false;
        }

        #endregion
    }
}
