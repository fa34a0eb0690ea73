/*
 * Prepares a web browser view model from its navigation parameters. It sets the title, gets the
 * address on a worker thread and then assigns it to Url.
 */
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross.Commands;
using System;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.ViewModels
{
    public class WebBrowserViewModel : WebBrowserViewModelBase<IWebBrowserPrepareParams>, INavigableWebBrowserViewModel
    {
        /// <summary>
        /// The method is async void, so callers cannot await it, and Url is set only after GetUrl
        /// finishes. Any exception, including from a null parameter, is caught and discarded, which
        /// leaves Url unchanged.
        /// </summary>
        public override async void Prepare(IWebBrowserPrepareParams parameter)
        {
            try
            {
                base.Prepare(parameter);
                Title = parameter.Title;

                // The address (or page body) is computed off the calling thread.
                var htmlResult =  await Task.Run(() => parameter.GetUrl());

                Load(htmlResult);
            }
            catch
            {
            }
        }

        private void Load(string html)
        {
            Url = html;
        }
    }
}
