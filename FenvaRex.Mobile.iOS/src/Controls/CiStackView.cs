/*
 * Shows one arranged subview for each non-null item of a bound source and keeps the stack in step
 * with the source's collection change events. A provider makes each view; when a source is set
 * without one, a new CiStackViewProvider is created, and setting a provider later rebuilds every
 * view. A dictionary maps each item to its view, so removals and clears can find a view from its
 * item alone. Each view gets a tap recognizer that passes its item to the selection command, and
 * views that own a binding context get the item as their data context.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using FenvaRex.Mobile.iOS.ValueConverter;
using FenvaRex.Mobile.iOS.Views.Providers;
using FenvaRex.Mobile.iOS.Views.Providers.Interfaces;
using Foundation;
using MvvmCross.Base;
using MvvmCross.Binding;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Commands;
using UIKit;
using MvvmCross.WeakSubscription;
using System.Linq;
using MvvmCross.Platforms.Ios.Binding.Views;
using FenvaRex.Mobile.Core.Analytics;

namespace FenvaRex.Mobile.iOS.Controls
{
    [Register("CiStackView"), DesignTimeVisible(true)]
    public class CiStackView : UIStackView
    {
        #region ItemsSource

        /// <summary>
        /// The old subscription is dropped before the new value is stored, so changes in an earlier
        /// source no longer reach this view. Only sources that raise collection change events get a
        /// subscription, and it is a weak one. A null source leaves the stack empty and
        /// unsubscribed.
        /// </summary>
        [MvxSetToNullAfterBinding]
        public virtual IEnumerable ItemsSource
        {
            get
            {
                return _itemsSource;
            }
            set
            {
                InitializeContainer();

                if (_collectionChangedSubscription != null)
                {
                    _collectionChangedSubscription.Dispose();
                    _collectionChangedSubscription = null;
                }

                _itemsSource = value;

                if (_itemsSource is INotifyCollectionChanged newSource)
                {
                    _collectionChangedSubscription = newSource.WeakSubscribe(OnCollectionChanged);
                }

                ClearSubviews();

                if (_itemsSource != null)
                {
                    foreach (var item in _itemsSource)
                        AddView(item, -1);
                }
            }
        }

        #endregion

        #region Fields

        private ICiStackViewProvider _ciStackViewProvider;
        private IMvxCommand _itemSelectedCommand;

        private IEnumerable _itemsSource;
        /// <summary>
        /// Holds an entry only for items that got a view, so null items and items added while no
        /// provider was set are absent.
        /// </summary>
        private IDictionary<object, UIView> _modelToViewModelDict;
        private MvxNotifyCollectionChangedEventSubscription _collectionChangedSubscription;

        #endregion

        #region Constructors

        public CiStackView() : base()
        {
            Initialize();
        }

        public CiStackView(IntPtr handler) : base(handler)
        {
            Initialize();
        }

        #endregion

        #region Bindable Properties   

        /// <summary>
        /// Rebuilds every view with the new provider only when a source is already set; otherwise
        /// the provider is just stored and used for the next source.
        /// </summary>
        public ICiStackViewProvider CiStackViewProvider
        {
            set
            {
                _ciStackViewProvider = value;

                if (_itemsSource != null)
                {
                    ClearSubviews();

                    if (_itemsSource != null)
                    {
                        foreach (var item in _itemsSource)
                            AddView(item, -1);
                    }
                }
            }
        }

        /// <summary>
        /// The field is read only when a tap fires, so a command set after the views exist still
        /// applies to them.
        /// </summary>
        public IMvxCommand ItemSelectedCommand
        {
            set
            {
                _itemSelectedCommand = value;
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Dropping the subscription stops any further collection change callbacks to this view.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_collectionChangedSubscription != null)
            {
                _collectionChangedSubscription.Dispose();
                _collectionChangedSubscription = null;
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods

        private void Initialize()
        {
            _modelToViewModelDict = new Dictionary<object, UIView>();
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
        {
            // Collection change events can arrive on any thread, but UIKit views must be changed
            // on the main thread, so the whole update runs there.
            InvokeOnMainThread(() =>
            {
                switch (notifyCollectionChangedEventArgs.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        {
                            // An insert index past the current subview count becomes -1, which
                            // appends the item. Several new items are inserted at consecutive
                            // indexes, which keeps them in source order.
                            var index = notifyCollectionChangedEventArgs.NewStartingIndex;
                            if (index >= Subviews.Length)
                                index = -1;

                            foreach (var item in notifyCollectionChangedEventArgs.NewItems)
                            {
                                AddView(item, index);
                                if (index != -1)
                                    index++;
                            }
                        }
                        break;
                    case NotifyCollectionChangedAction.Remove:
                        {
                            // Each removed item's view is looked up in the dictionary, and items
                            // that have no view are skipped.
                            foreach (var view in notifyCollectionChangedEventArgs.OldItems)
                                RemoveView(view);
                        }
                        break;
                    case NotifyCollectionChangedAction.Move:
                    // A move or replace rebuilds every view from the whole source, in source order.
                    case NotifyCollectionChangedAction.Replace:
                        {
                            ClearSubviews();

                            var index = 0;

                            foreach (var item in _itemsSource)
                                AddView(item, index++);
                        }
                        break;

                    // A reset clears the views and re-adds any items the source still holds.
                    case NotifyCollectionChangedAction.Reset:
                        {
                            ClearSubviews();

                            if (_itemsSource != null)
                            {
                                foreach (var item in _itemsSource)
                                    AddView(item, -1);
                            }
                        }
                        break;

                    default:
                        // ignored

                        break;
                }
            });
        }

        /// <summary>
        /// Runs on every source assignment, but it keeps a provider that was set earlier and only
        /// fills in a missing one.
        /// </summary>
        private void InitializeContainer()
        {
            if (_ciStackViewProvider == null)
            {
                _ciStackViewProvider = new CiStackViewProvider();
            }
        }

        /// <summary>
        /// Index -1 appends the view; any other value inserts it at that arranged position. A null
        /// item or a missing provider adds nothing.
        /// </summary>
        private void AddView(object item, int index)
        {
            if (item == null)
            {
                return;
            }

            if (_ciStackViewProvider == null)
            {
                return;
            }

            var view = _ciStackViewProvider.GetView(item);
            // The closure captures the item, and CanExecute is checked first, so a null command or
            // one that refuses the item does nothing.
            var tapGesture = new UITapGestureRecognizer(() =>
            {
                if (_itemSelectedCommand?.CanExecute(item) == true)
                    _itemSelectedCommand.Execute(item);
            });
            // Touches still reach the item view's own controls while the tap is being recognized.
            tapGesture.CancelsTouchesInView = false;
            view.AddGestureRecognizer(tapGesture);

            // Dictionary.Add throws when an equal item is already shown, so each item can appear
            // only once in the source.
            _modelToViewModelDict.Add(item, view);
            if (view is IMvxBindingContextOwner bindingContextOwner)
            {
                bindingContextOwner.BindingContext.DataContext = item;
            }

            if (index != -1)
            {
                InsertArrangedSubview(view, index);
            }
            else
            {
                AddArrangedSubview(view);
            }
        }

        private void RemoveView(object viewModel)
        {
            var view = _modelToViewModelDict.ContainsKey(viewModel) ? _modelToViewModelDict[viewModel] : null;
            if (view != null)
            {
                _modelToViewModelDict.Remove(viewModel);

                // RemoveArrangedSubview only takes the view out of the stack's layout, so
                // RemoveFromSuperview is also needed to take it out of the view hierarchy.
                RemoveArrangedSubview(view);
                view.RemoveFromSuperview();
            }
        }

        private void ClearSubviews()
        {
            // The keys are copied to a list first because RemoveView changes the dictionary, and
            // changing it while enumerating it would throw.
            foreach (var item in _modelToViewModelDict.Select(x => x.Key).ToList())
            {
                RemoveView(item);
            }
        }

        #endregion
    }
}
