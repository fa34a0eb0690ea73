/*
 * Declares a view-model contract that also handles account switching and exposes a read-only
 * IsNIGO flag.
 */
using FenvaRex.Mobile.Core.ViewModels.Base;
using SOLRIRO.Shared.Abstractions.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    public interface IShellViewModel : IViewModelBase, ISwitchAccountHandler
    {
        bool IsNIGO { get; }
    }
}
