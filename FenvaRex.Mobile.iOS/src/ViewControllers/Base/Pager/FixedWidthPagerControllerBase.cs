/*
 * A pager base whose top bar uses fixed-width tabs. The view model's items are bound into
 * ItemsSource, and SelectedItem drives both SelectTab and UserDidTap. BeforeBinding builds the tab
 * layout from the screen width and the visible-tab count. While the items collection raises change
 * events, a replaced item that was selected passes its selection to its replacement.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using FenvaRex.Mobile.Abstraction.Interfaces.Constants;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.iOS.Cells.CollectionViewCells.Base;
using FenvaRex.Mobile.iOS.Controls.Base;
using FenvaRex.Mobile.iOS.Resources;
using FenvaRex.Mobile.iOS.ViewControllers.Base.Interfaces;
using FenvaRex.Mobile.iOS.Views;
using FenvaRex.Mobile.iOS.Views.CollectionViewLayouts;
using Foundation;
using MvvmCross.Binding.BindingContext;
using UIKit;
using static System.String;

namespace FenvaRex.Mobile.iOS.ViewControllers.Base.Pager
{
    public abstract class FixedWidthPagerControllerBase<TViewModel, TItem> : PagerWithTabsControllerBase<TViewModel, TItem> 
        where TViewModel : ViewModelBase, ICollectionViewModel<TItem> 
        where TItem : ICollectionItem
    {
        #region Class Variables

        /// <summary>
        /// Created in BeforeBinding, so TopBarCollectionViewLayout returns null until then.
        /// </summary>
        TopBarFixedWidthCollectionViewLayout _topBarFixedWidthCollectionViewLayout;
        /// <summary>
        /// The bound item collection. It is kept so the collection-change handler can be detached
        /// when a new source arrives.
        /// </summary>
        IEnumerable _itemsSource;
        IDisposable _subscription;

        #endregion

        #region Properties

        public IEnumerable ItemsSource
        {
            // Detaching from the old source before storing the new one keeps each source
            // subscribed at most once, so a replaced collection stops reaching this controller.
            // Sources that do not raise change events are stored without a handler.
            set
            {
                if (_itemsSource is INotifyCollectionChanged c)
                {
                    c.CollectionChanged -= CollectionChangedOnCollectionChanged;
                }

                _itemsSource = value;

                if (_itemsSource is INotifyCollectionChanged cc)
                {
                    cc.CollectionChanged += CollectionChangedOnCollectionChanged;
                }
            }
        }

        protected virtual int MaxVisibleTabs
        {
            get
            {
                // The item count is capped at the default maximum. For example, 2 items under a
                // larger cap gives 2, and no source gives 0.
                return _itemsSource != null ? Math.Min(_itemsSource.Cast<object>().Count(), PagerTabIdiomConstants.MaximumNumberOfTabsVisibleDefaultValue) : 0;
            }
        }

        protected override UICollectionViewFlowLayout TopBarCollectionViewLayout
        {
            get
            {
                return _topBarFixedWidthCollectionViewLayout;
            }
        }

        protected override NSString TopBarCollectionViewCellKey
        {
            get
            {
                return CollectionViewCellBase<TItem>.CellId;
            }
        }

        #endregion

        #region Methods

        protected override void BeforeBinding()
        {
            base.BeforeBinding();

            // Uses the base's static visible-tab count, not MaxVisibleTabs.
            var numberOfCellsOnScreen = PagerWithTabsControllerBase<TViewModel, TItem>.NumberOfVisibleTabs;

            // Tab width comes from the full screen width divided among the visible tabs, not from
            // this view's own bounds.
            _topBarFixedWidthCollectionViewLayout = new TopBarFixedWidthCollectionViewLayout(UIScreen.MainScreen.Bounds.Width, numberOfCellsOnScreen);
        }

        protected override void Bind(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, TViewModel> set)
        {
            base.Bind(set);

            set.Bind(this).For(p => p.ItemsSource).To(vm => vm.Items);

            set.Bind(this).For(p => p.SelectTab).To(vm => vm.SelectedItem);

            set.Bind(this).For(p => p.UserDidTap).To(vm => vm.SelectedItem);
        }

        #endregion

        /// <summary>
        /// Reacts only to Replace, so Add, Remove, Move and Reset leave the selection alone.
        /// </summary>
        private void CollectionChangedOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action != NotifyCollectionChangedAction.Replace)
            {
                return;
            }

            // Assumes a Replace carries exactly one new and one old item, because Single throws
            // otherwise.
            var newItem = e.NewItems.Cast<TItem>().Single();
            var oldItem = e.OldItems.Cast<TItem>().Single();

            // Selection follows the replacement only when the old item was the selected one.
            // Equals here is the static object.Equals.
            if (Equals(ViewModel.SelectedItem, oldItem))
            {
                ViewModel.SelectedItem = newItem;
            }
        }
    }
}
