/*
 * Builds the chasing-returns side-menu entry, or a null result when the chasing-returns service
 * reports no valid settings. The same service gates the entry and, when the entry is tapped,
 * builds the page address from the device time zone and the configured style. Navigation then
 * opens that address in the app's web browser under the localized title.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Service.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.SideMenuServiceActions.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using FenvaRex.Mobile.Core.Config;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using MvvmCross.Commands;
using MvvmCross.Navigation;

namespace FenvaRex.Mobile.Core.Actions.SideMenuServiceActions
{
    /// <summary>
    /// Result action that yields one side-menu item. It holds the chasing-returns service, user
    /// data, configuration, navigation and device info for that purpose.
    /// </summary>
    public class AddChasingReturnsMenuItemAction : GuardedResultAction<IMenuItemPO>, IAddChasingReturnsMenuItemAction
    {
        /// <summary>
        /// Used twice: it decides whether the item exists and later builds its address.
        /// </summary>
        private readonly IChasingReturnsService _chasingReturnsService;
        private readonly IUserRepository _userRepository;
        private readonly IConfigService _configService;
        private readonly IMvxNavigationService _navigationService;
        /// <summary>
        /// Supplies only the time zone passed into the address.
        /// </summary>
        private readonly IDeviceInfoService _deviceInfoService;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AddChasingReturnsMenuItemAction(IChasingReturnsService chasingReturnsService,
                                               IUserRepository userRepository, 
                                               IConfigService configService,
                                               IMvxNavigationService navigationService,
                                               IDeviceInfoService deviceInfoService) =>
            (_chasingReturnsService, _userRepository, _configService, _navigationService, _deviceInfoService) = (chasingReturnsService, userRepository, configService, navigationService, deviceInfoService);

        /// <summary>
        /// No item while the account has no valid chasing-returns settings; otherwise an item opening
        /// the performance page for the configured style and the device's time zone.
        /// </summary>
        protected override Task<IMenuItemPO> Execute(CancellationToken cancellationToken = default)
        {
            // Callers get a null item, not an empty one, so they must skip null results.
            if (_chasingReturnsService.GetChasingReturnsInfoIfValid() == null)
                return Task.FromResult<IMenuItemPO>(null);

            // The item is created first because its own localization provider supplies its text.
            var item = new MenuItemPO();
            item.Text = item.LocalizationProvider["ChasingReturns"];
            // The address is built inside the command, so the time zone and style are read on each
            // tap, not when the item is built. The title reuses the item's localized text.
            item.ActionCommand = new MvxAsyncCommand(() => _navigationService.Navigate<WebBrowserViewModel, IWebBrowserPrepareParams>(new WebBrowserPrepareParams
            {
                Title = item.Text,
                Url = _chasingReturnsService.CreateUrl(_deviceInfoService.DeviceTimeZone, _configService[ConfigKeys.Keys.ChasingReturnsStyle])
            }));
            // The command has not run yet; navigation happens only when the user taps the item.
            return Task.FromResult<IMenuItemPO>(item);
        }
    }
}
