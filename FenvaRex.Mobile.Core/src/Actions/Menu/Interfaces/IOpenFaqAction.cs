using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Menu.Interfaces
{
    /// <summary>
    /// What callers of OpenFaqAction use of it.
    /// </summary>
    public interface IOpenFaqAction : IOpenWebLinkActionBase
    {
    }
}
