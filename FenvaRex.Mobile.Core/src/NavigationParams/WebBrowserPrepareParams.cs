/*
 * Holds the settings for opening a web browser screen: a title, an address given either as a fixed
 * string or as an asynchronous function, and optional close handlers, a target view model type and
 * string-keyed handlers. The two Create overloads pick the address mode and with it whether a
 * progress bar shows before navigation. GetUrl resolves the address, preferring the function.
 * Other properties stay settable after creation.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using System.Collections.Generic;

namespace FenvaRex.Mobile.Core.NavigationParams
{
    public class WebBrowserPrepareParams : IWebBrowserPrepareParams
    {
        #region Fields

        /// <summary>
        /// Set only by the function-based constructor; when present it overrides Url in GetUrl.
        /// </summary>
        private readonly Func<Task<string>> _urlFunc;

        private string _url;
        /// <summary>
        /// Readonly and set only by the private constructors: true for a fixed address, false for a
        /// computed one, and false when the public parameterless constructor is used.
        /// </summary>
        private readonly bool _showProgressBarBeforeNavigation;
        private string _title;
        private Type _openInViewModelType;
        private Func<Task<bool>> _closeConfirmationFunc;
        private Func<Task<bool>> _customCloseFunc;
        private IDictionary<string, Action<string>> _javaScriptEventHandlers;

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves no address function and the progress-bar flag false; the address must then come
        /// through the Url setter.
        /// </summary>
        public WebBrowserPrepareParams()
        {
        }

        private WebBrowserPrepareParams(string title, string url)
        {
            this._title = title;
            this._url = url;
            this._showProgressBarBeforeNavigation = true;
        }

        private WebBrowserPrepareParams(string title, Func<Task<string>> urlFunc)
        {
            this._title = title;
            this._urlFunc = urlFunc;
            this._showProgressBarBeforeNavigation = false;
        }

        #endregion

        #region Properties

        public string Url
        {
            get => this._url;
            // Setting Url on a function-based instance does not change what GetUrl returns, since
            // the function is checked first.
            set { this._url = value; }
        }

        public bool ShowProgressBarBeforeNavigation => this._showProgressBarBeforeNavigation;

        public string Title
        {
            get => this._title;
            set { this._title = value; }
        }

        public Type OpenInViewModelType
        {
            get => this._openInViewModelType;
            set { this._openInViewModelType = value; }
        }

        public Func<Task<bool>> CloseConfirmationFunc
        {
            get => this._closeConfirmationFunc;
            set { this._closeConfirmationFunc = value; }
        }

        public Func<Task<bool>> CustomCloseFunc
        {
            get => this._customCloseFunc;
            set { this._customCloseFunc = value; }
        }

        public IDictionary<string, Action<string>> JavaScriptEventHandlers
        {
            get => this._javaScriptEventHandlers;
            set { this._javaScriptEventHandlers = value; }
        }

        #endregion
    
        #region Factory Methods

        /// <summary>
        /// Params for a fixed address.
        /// </summary>
        public static WebBrowserPrepareParams Create(string title, string url) =>
            new WebBrowserPrepareParams(title, url);

        /// <summary>
        /// Params whose address is computed by <paramref name="urlFunc"/> when GetUrl is called.
        /// </summary>
        public static WebBrowserPrepareParams Create(string title, Func<Task<string>> urlFunc) =>
            new WebBrowserPrepareParams(title, urlFunc);

        #endregion

        #region Methods

        /// <summary>
        /// The URL function wins when one was given; otherwise the plain address is returned.
        /// </summary>
        public async Task<string> GetUrl()
        {
            if (_urlFunc != null)
            {
                // ConfigureAwait(false) means the code after this await does not resume on the
                // caller's captured context.
                return await _urlFunc().ConfigureAwait(false);
            }

            // May be null when neither an address nor a function was supplied.
            return _url;
        }

        #endregion
}
}
