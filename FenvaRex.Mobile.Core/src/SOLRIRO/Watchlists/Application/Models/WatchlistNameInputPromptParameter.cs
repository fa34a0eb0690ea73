/*
 * Passes the watchlist name prompt's title, button text, placeholder and optional current name to
 * the base text prompt, with the app's maximum watchlist name length as the limit.
 */
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Models.Dialogs.TextInputPrompt;

namespace SOLRIRO.Watchlists.Application.Models
{
    public class WatchlistNameInputPromptParameter : TextInputPromptParameter, IWatchlistNameInputPromptParameter
    {
        public WatchlistNameInputPromptParameter(string title, string buttonTitle, string placeholder, string currentName = null)
            : base(title, buttonTitle, placeholder, currentName, PresentationValueConstants.MaxWatchlistNameLength)
        {
        }
    }
}
