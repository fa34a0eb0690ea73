using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.SideMenuServiceActions.Interfaces
{
    /// <summary>
    /// Creates the URL of the document verification page.
    /// </summary>
    public interface ICreateDocumentVerificationUrlAction : IGuardedResultAction<string>
    {
    }
}
