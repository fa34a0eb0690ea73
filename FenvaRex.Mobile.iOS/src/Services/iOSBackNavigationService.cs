/*
 * Handles back navigation on iOS. It first broadcasts which view model types should close, then
 * closes the current view through the navigation service unless the app uses modal navigation.
 */
using System;
using System.Linq;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Shared.Infrastructure.Constants;
using FenvaRex.Mobile.Shared.Infrastructure.Messages;
using MvvmCross.Plugin.Messenger;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.iOS.Services
{
    public class iOSBackNavigationService : IBackNavigationService
    {
        private readonly IMvxMessenger _mvxMessenger;

        public iOSBackNavigationService(IMvxMessenger mvxMessenger)
        {
            _mvxMessenger = mvxMessenger;
        }

        public void Close(params Type[] vmsToClose)
        {
            // Subscribers get the list before any closing happens. Called with no arguments, the
            // list is empty but the message is still sent.
            _mvxMessenger.Publish(new BackNavigationMessage(value: vmsToClose.ToList()));

            if (ServiceLocator.Get<IApplicationConstants>()
                .NavigationType
                .Equals(NavigationTypes.MODAL))
            {
                // In modal mode the broadcast alone ends the work, so no direct Close follows.
                return;
            }

            ServiceLocator
                .Get<INavigationService>()
                .Close();
        }
    }
}
