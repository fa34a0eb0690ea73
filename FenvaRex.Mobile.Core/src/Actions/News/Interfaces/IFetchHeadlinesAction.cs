using FenvaRex.Mobile.Core.PresentationObjects.News.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.News.Interfaces
{
    /// <summary>
    /// What callers of FetchHeadlinesAction use of it.
    /// </summary>
    public interface IFetchHeadlinesAction : IGuardedDataContextAction<INewsPO, IMarket>
    {
    }
}
