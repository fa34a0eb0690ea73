using FenvaRex.Mobile.Core.Models.Dialogs.Interfaces;

namespace SOLRIRO.Watchlists.Application.Models
{
    /// <summary>
    /// What the watchlist name prompt shows: its title, placeholder and button, and (on a rename)
    /// the current name as its Prompt.
    /// </summary>
    public interface IWatchlistNameInputPromptParameter : ITextInputPromptParameter
    {
    }
}
