using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Markets
{
    /// <summary>
    /// What callers of InitializeSearchAndBrowseMarketsTagsAction use of it.
    /// </summary>
    public interface IInitializeSearchAndBrowseMarketsTagsAction : IGuardedDataContextAction<IMarketsSearchTagsViewModel, int>
    {
        Task Initialize();
    }
}
