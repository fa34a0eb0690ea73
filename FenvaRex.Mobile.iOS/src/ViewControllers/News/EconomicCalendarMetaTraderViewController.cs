/*
 * Presents the MetaTrader economic calendar as a bottom tab inside a non-cached web browser
 * controller. The title is not bound and no close button is added; everything else comes from the
 * base.
 */
using FenvaRex.Mobile.Core.ViewModels.MetaTrader;
using MvvmCross.Platforms.Ios.Presenters.Attributes;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.iOS.UILibrary;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.News
{
    using Core.Common;
    using WebBrowser;
    using Controls;

    /// <summary>
    /// nameof makes the tab name the text "Calendar", not the value of StringConstants.Calendar.
    /// </summary>
    [MvxTabPresentation(ViewModelType = typeof(EconomicCalendarMetaTraderViewModel), TabName = nameof(StringConstants.Calendar), TabIconName = "Calendar", TabSelectedIconName = "Calendar", TabAccessibilityIdentifier = "BottomTabEconomicCalendarMetaTrader")]
    public class EconomicCalendarMetaTraderViewController : WebBrowserNonCachedViewControllerBase<EconomicCalendarMetaTraderViewModel>
    {
        protected override bool ShouldBindTitle => false;

        /// <summary>
        /// Turned off together with title binding, so the page shows as a plain tab.
        /// </summary>
        protected override bool ShouldAddCloseButton => false;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EconomicCalendarMetaTraderViewController()
        {
        }
    }
}
