using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.ApplyForAccount.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.ApplyForAccount.Interfaces
{
    /// <summary>
    /// What callers of PrepareAccountTypesAction use of it.
    /// </summary>
    public interface IPrepareAccountTypesAction : IGuardedDataContextAction<IAccountTypesViewModel>
    {
    }
}
