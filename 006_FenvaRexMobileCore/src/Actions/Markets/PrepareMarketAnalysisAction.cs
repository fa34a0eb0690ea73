using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Markets.Interfaces;
using FenvaRex.Mobile.Core.Factories.Other.Interfaces;
using FenvaRex.Mobile.Core.Models.Menu.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.MarketDetails.Extended;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Actions.Markets
{
    /// <summary>
    /// Builds the analysis menu on the view model from the extended menu item factory and user
    /// data.
    /// </summary>
    public class PrepareMarketAnalysisAction : GuardedDataContextAction<IMarketAnalysisViewModel>, IPrepareMarketAnalysisAction
    {
        private readonly IExtendedMenuItemsFactory _extendedMenuItemsFactory;
        private readonly IUserRepository _userRepository;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PrepareMarketAnalysisAction(IExtendedMenuItemsFactory extendedMenuItemsFactory,
                                           IUserRepository userRepository)
        {
            _extendedMenuItemsFactory = extendedMenuItemsFactory;
            _userRepository = userRepository;
        }
    }
}
