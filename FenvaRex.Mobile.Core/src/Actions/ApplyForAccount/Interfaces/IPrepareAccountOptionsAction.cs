using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.ApplyForAccount.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.ApplyForAccount.Interfaces
{
    /// <summary>
    /// What callers of PrepareAccountOptionsAction use of it.
    /// </summary>
    public interface IPrepareAccountOptionsAction : IGuardedDataContextAction<IAccountOptionsViewModel>
    {
    }
}
