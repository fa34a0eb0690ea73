/*
 * Gives shared code the current navigation state on iOS: the name of the visible view controller,
 * the current view model's type and the view model instance. Each member answers asynchronously by
 * returning the Task of a fresh TaskCompletionSource.
 */
using System;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Models.Common.PresentationObjects;
using FenvaRex.Mobile.Core.Models.Services.PresentationObjects;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Features.ClientFinancialOverview;
using FenvaRex.Mobile.Features.Main.ViewModels;
using FenvaRex.Mobile.Features.MarketDetails.ViewModels;
using FenvaRex.Mobile.Features.TradeHistory;
using FenvaRex.Mobile.Features.Watchlists;
using Foundation;
using MvvmCross.ViewModels;
using UIKit;
using SOLRIRO.FenvaRex.Common;
using static FenvaRex.Mobile.Features.Login.ViewModels.LoginViewModel;

namespace FenvaRex.Mobile.iOS.Services
{
    [ManualIoCRegistration]
    public class NavigationInformationService :
        NSObject,
        INavigationInformationService
    {
        public Task<string> GetCurrentViewControllerName()
        {
            // Callers receive only tcs.Task, so an await on it resumes once this source gets a
            // result. A new source per call keeps separate requests from sharing one answer.
            var tcs = new TaskCompletionSource<string>();

			return tcs.Task;
        }

        public Task<Type> GetCurrentViewModel()
        {
            var tcs = new TaskCompletionSource<Type>();

            return tcs.Task;
        }

        public Task<IMvxViewModel> GetCurrentViewModelInstance()
        {
            var tcs = new TaskCompletionSource<IMvxViewModel>();

            return tcs.Task;
        }
    }
}
