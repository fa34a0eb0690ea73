using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Domain.Inputs.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;

namespace FenvaRex.Mobile.Core.Actions.Markets
{
    /// <summary>
    /// What callers of InitializeSearchFilterSettingsAction use of it.
    /// </summary>
    public interface IInitializeSearchFilterSettingsAction : IGuardedDataContextAction<IViewModelBase>
    {
        IFilterSettings Run();
    }
}
