/*
 * Extends CachedViewModel<TParameter> as a collection item: setting Selected raises a change
 * notification, IsSelectable is true unless a subclass overrides it, and IsOpenedWithIntention is
 * a plain settable flag.
 */
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.Base
{
    public class CollectionItemCachedViewModelBase<TParameter> : CachedViewModel<TParameter>, ICollectionItem
    {
        private bool _selected;

        public bool Selected
        {
            set
            {
                _selected = value;
                RaisePropertyChanged(nameof(Selected));
            }
        }

        public virtual bool IsSelectable
        {
            get { return true; }
        }

        public bool IsOpenedWithIntention { get; set; }
    }
}
