/*
 * Carries the prompt's entered text and how it was closed (submit, or cancel and dismiss) back to
 * the caller.
 */
using FenvaRex.Mobile.Core.Models.Dialogs.TextInputPrompt;

namespace SOLRIRO.Watchlists.Application.Models
{
    public class WatchlistNameInputPromptResult : TextInputPromptResult, IWatchlistNameInputPromptResult
    {
        public WatchlistNameInputPromptResult(string result, TextInputCloseOrigin closeOrigin) : base(result, closeOrigin)
        {
        }
    }
}
