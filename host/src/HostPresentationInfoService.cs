using System;
using System.Collections.Concurrent;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;

namespace FenvaRex.Host
{
    /// <summary>
    /// The console's presentation info (a head's PresentationInfoService): its one root screen is the
    /// shell, and the debug overlay's lines are kept by key, as the console draws no overlay.
    /// </summary>
    public class HostPresentationInfoService : IPresentationInfoService
    {
        private readonly ConcurrentDictionary<string, string> _overlay = new();

        public bool IsRootViewModel(Type viewModelType) => viewModelType == typeof(ShellViewModel);

        public void AddOverlayInfo(string key, string info) => _overlay[key] = info;

        public void RemoveOverlayInfo(string key) => _overlay.TryRemove(key, out _);

        public void RemoveAllOverlayInfo() => _overlay.Clear();
    }
}
