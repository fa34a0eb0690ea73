using System;

namespace FenvaRex.Mobile.Core.Services
{
    /// <summary>
    /// Tells a screen to read its dirty state again (an option it holds was changed).
    /// </summary>
    public class DirtyStateService
    {
        private readonly Action _dirtyStateChanged;

        public DirtyStateService(Action dirtyStateChanged)
        {
            _dirtyStateChanged = dirtyStateChanged;
        }

        public void RefreshDirty() => _dirtyStateChanged();
    }
}
