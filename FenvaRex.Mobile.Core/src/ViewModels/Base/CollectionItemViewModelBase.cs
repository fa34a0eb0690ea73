/*
 * Two collection-item base view models, one plain and one taking a navigation parameter, each
 * adding the same three ICollectionItem members. Setting Selected raises a change notification,
 * IsSelectable defaults to true, and IsOpenedWithIntention is an auto-property.
 */
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.Base
{
    public class CollectionItemViewModelBase : ViewModelBase, ICollectionItem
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

        /// <summary>
        /// A subclass returns false here for items that must not be selectable; the base accepts
        /// every item.
        /// </summary>
        public virtual bool IsSelectable
        {
            get { return true; }
        }

        public bool IsOpenedWithIntention { get; set; }
    }

    public class CollectionItemViewModelBase<TParameter> : ViewModelBase<TParameter>, ICollectionItem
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
