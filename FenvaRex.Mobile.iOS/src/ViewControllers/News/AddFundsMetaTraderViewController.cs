/*
 * Presents the MetaTrader add-funds view model as a bottom tab inside a non-cached web browser
 * controller. It turns off two features of that base class: title binding and the close button.
 */
using MvvmCross.Platforms.Ios.Presenters.Attributes;
using FenvaRex.Mobile.Core.ViewModels.MetaTrader;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.iOS.ViewControllers.News
{
    using Core.Common;
    using WebBrowser;
    using Controls;

    [MvxTabPresentation(ViewModelType = typeof(AddFundsMetaTraderViewModel), TabName = "AddFunds", TabIconName = "Add_Funds", TabSelectedIconName = "Add_Funds", TabAccessibilityIdentifier = "BottomTabAddFundsMetaTrader")]
    public class AddFundsMetaTraderViewController : WebBrowserNonCachedViewControllerBase<AddFundsMetaTraderViewModel>
    {
        /// <summary>
        /// The tab name is the fixed text "AddFunds", and no close button is added because the
        /// screen sits in a tab.
        /// </summary>
        protected override bool ShouldBindTitle => false;

        protected override bool ShouldAddCloseButton => false;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AddFundsMetaTraderViewController()
        {
        }
    }
}
