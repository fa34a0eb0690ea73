/*
 * Web-page tab for the economic calendar. It adds no members of its own and passes its
 * initialization action straight to InitializationUrlViewModelBase. Beyond its own interface, it
 * also implements IWebBrowserViewModel.
 */
using FenvaRex.Mobile.Core.Actions.MetaTrader.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.MetaTrader.Interfaces;
using FenvaRex.Mobile.Core.Extensions;

namespace FenvaRex.Mobile.Core.ViewModels.MetaTrader
{
    [Attributes.TabBarTitle("Calendar")]
    public class EconomicCalendarMetaTraderViewModel :
        InitializationUrlViewModelBase<IEconomicCalendarMetaTraderViewModel>,
        IEconomicCalendarMetaTraderViewModel,
        IWebBrowserViewModel
    {
        #region Constructors

        public EconomicCalendarMetaTraderViewModel(
            IInitializeEconomicCalendarMetaTraderViewModelAction initializeEconomicCalendarMetaTraderViewModelAction)
            : base(initializeEconomicCalendarMetaTraderViewModelAction)
        {
        }

        #endregion
    }
}
