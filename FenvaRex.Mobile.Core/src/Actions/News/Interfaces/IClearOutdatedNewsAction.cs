using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.News.Interfaces
{
    /// <summary>
    /// Forgets read news older than a month.
    /// </summary>
    public interface IClearOutdatedNewsAction : IGuardedAction
    {
    }
}
