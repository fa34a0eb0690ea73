/*
 * Base for web views that open a page by posting a token to a URL. Prepare copies the token and
 * post URL when the parameters are the secure-message kind. Html then renders a form that sends
 * them, together with the subclass's RelayStateValue, targeting the top frame.
 */
using System;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.TradeV2.Base
{
    public abstract class SecureMessageWebBrowserViewModelBase : WebBrowserViewModel
    {
        private string _token;
        private string _postUrl;
        protected abstract string RelayStateValue { get; }

        public override void Prepare(IWebBrowserPrepareParams parameter)
        {
            base.Prepare(parameter);
            if (parameter is SecureMessagesWebBrowserPrepareParams securedMessageParams)
            {
                Token = securedMessageParams.Token;
                PostUrl = securedMessageParams.PostUrl;
            }
        }

        protected string Token
        {
            get => _token;
            set
            {
                // Ordinal comparison; a changed token also announces Html, since the page text
                // depends on it.
                if (string.Equals(_token, value, StringComparison.Ordinal))
                {
                    return;
                }
                _token = value;
                RaisePropertyChanged(() => Html);
                RaisePropertyChanged(() => Token);
            }
        }
        public string PostUrl
        {
            get => _postUrl;
            protected set
            {
                if (string.Equals(_postUrl, value, StringComparison.Ordinal))
                {
                    return;
                }
                _postUrl = value;
                RaisePropertyChanged(() => Html);
                RaisePropertyChanged(() => PostUrl);
            }
        }
        /// <summary>
        /// Rebuilt on every read. Values are inserted as they are, and a null token or URL becomes
        /// an empty attribute.
        /// </summary>
        public string Html => $@"<!DOCTYPE html>
<html>
<body>

<form id=""smPostForm"" method=""post"" action=""{PostUrl}"" target=""_top"">
<input type=""hidden"" name=""SAMLResponse"" value=""{Token}"" />
<input type=""hidden"" name=""RelayState"" value=""{RelayStateValue}"" />
<input type=""hidden"" value=""Submit"" />
</form>

</body>
</html>";
    }
}
