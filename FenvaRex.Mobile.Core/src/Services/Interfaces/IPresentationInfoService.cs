using System;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    /// <summary>
    /// Answers whether a view model type is shown as a root screen.
    /// </summary>
    public interface IPresentationInfoService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IsRootViewModel(Type viewModelType);

        /// <summary>
        /// Shows (or replaces) a line of the debug overlay under its key.
        /// </summary>
        void AddOverlayInfo(string key, string info);

        void RemoveOverlayInfo(string key);

        void RemoveAllOverlayInfo();
    }
}
