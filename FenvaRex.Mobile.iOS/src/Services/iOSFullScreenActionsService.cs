/*
 * Offers shared code a full-screen actions view above the iOS key window. It answers with a bool
 * that comes from the completion source held in _tcs.
 */
using System;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Models.Common.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Utilities.Common;
using FenvaRex.Mobile.iOS.Views;
using MvvmCross.Base;
using UIKit;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.iOS.Services
{
    [SingleInstanceIoCRegistration()]
    public class iOSFullScreenActionsService : IFullScreenActionsPlatformService
    {
        private FullscreenActionView _fullscreenActionView;
        private TaskCompletionSource<bool> _tcs;

        /// <summary>
        /// Read afresh on each access, so it reflects whichever window is key at that moment.
        /// </summary>
        private static UIWindow KeyWindow
        {
            get
            {
                return UIApplication.SharedApplication.KeyWindow;
            }
        }

        public async Task<bool> ShowFullScreenActionsView(
            IFullscreenActionDataPO data)
        {
            // Waits until _tcs receives a result and passes that bool back unchanged.
            var result = await _tcs.Task;

            return result;
        }
    }
}
