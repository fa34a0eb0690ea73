using FenvaRex.Mobile.Core.Models.Dialogs.Interfaces;

namespace SOLRIRO.Watchlists.Application.Models
{
    /// <summary>
    /// The name entered in the watchlist name prompt; successful only when submitted.
    /// </summary>
    public interface IWatchlistNameInputPromptResult : ITextInputPromptResult
    {
    }
}
