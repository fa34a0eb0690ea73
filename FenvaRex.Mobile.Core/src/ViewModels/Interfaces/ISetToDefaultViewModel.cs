using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    /// <summary>
    /// A view model that can return to its default state.
    /// </summary>
    public interface ISetToDefaultViewModel
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetToDefaultViewModel();
    }
}
