using System;
using System.Collections.Concurrent;
using System.Linq;

namespace FenvaRex.Mobile.Core.Services
{
    public abstract partial class PresentationInfoService
    {
        private readonly ConcurrentDictionary<string, string> _overlayInfo = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// A screen is a root one when the head's view for it carries one of the root presentation attributes the head
        /// names; the excluded screens never are.
        /// </summary>
        public bool IsRootViewModel(Type viewModelType)
        {
            if (_viewModelsTypesToExclude.Contains(viewModelType))
            {
                return false;
            }

            var viewType = _lazyViewsContainer.Value.GetViewType(viewModelType);
            return viewType != null && viewType.GetCustomAttributes(true).Any(attribute => _rootAttributes.Contains(attribute.GetType()));
        }

        /// <summary>
        /// The debug overlay's lines are kept by key for the head to draw.
        /// </summary>
        public void AddOverlayInfo(string key, string info) => _overlayInfo[key] = info;

        public void RemoveOverlayInfo(string key) => _overlayInfo.TryRemove(key, out _);

        public void RemoveAllOverlayInfo() => _overlayInfo.Clear();
    }
}
