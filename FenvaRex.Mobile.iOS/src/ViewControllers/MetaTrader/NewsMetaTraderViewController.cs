/*
 * Registers the MetaTrader news screen as a bottom tab with its name, icon and accessibility
 * identifier. All behaviour comes from NewsViewControllerBase; the empty constructor adds nothing.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Controls;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.ViewModels.MetaTrader;
using FenvaRex.Mobile.iOS.ViewControllers.News;
using FenvaRex.Mobile.iOS.ViewControllers.WebBrowser;
using Foundation;
using MvvmCross.Platforms.Ios.Presenters.Attributes;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.MetaTrader
{
    /// <summary>
    /// nameof makes the tab name the text "NewsTitle", not the value of that constant.
    /// </summary>
    [MvxTabPresentation(ViewModelType = typeof(NewsMetaTraderViewModel), TabName = nameof(StringConstants.NewsTitle), TabIconName = "News", TabSelectedIconName = "News", TabAccessibilityIdentifier = "BottomTabNewsMetaTrader")]
    public class NewsMetaTraderViewController : NewsViewControllerBase<NewsMetaTraderViewModel>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NewsMetaTraderViewController()
        {
        }
    }
}
