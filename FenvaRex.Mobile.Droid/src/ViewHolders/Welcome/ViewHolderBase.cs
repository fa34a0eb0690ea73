/*
 * A base list item holder that connects an MvvmCross binding context to a RecyclerView item and
 * runs ICommand properties on tap and long press. Setting Click or LongClick to a command
 * subscribes weakly to the item view's matching event, once. Each event then executes the current
 * command with the holder's data context. The data context is cached when the view leaves the
 * window and restored when it returns, but it is dropped for good when the holder is recycled.
 * Dispose clears the bindings and both subscriptions.
 */
using Android.Runtime;
using Android.Views;
using FenvaRex.Mobile.Droid.ViewHolders.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Bindings;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.WeakSubscription;
using System;
using System.Windows.Input;

namespace FenvaRex.Mobile.Droid.ViewHolders.Welcome
{
    public class ViewHolderBase : AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder, IMvxRecyclerViewHolder
    {
        #region Fields

        private readonly IMvxBindingContext _bindingContext;

        private object _cachedDataContext;
        private ICommand _click;
        private ICommand _longClick;
        private bool _clickOverloaded;
        private bool _longClickOverloaded;
        private IDisposable _longClickSubscription;
        private IDisposable _clickSubscription;

        #endregion

        #region Constructors

        public ViewHolderBase(View itemView, IMvxAndroidBindingContext context)
            : base(itemView)
        {
            _bindingContext = context;
        }

        public ViewHolderBase(IntPtr handle, JniHandleOwnership ownership)
            : base(handle, ownership)
		{
		}

        #endregion

        #region Properties

        /// <summary>
        /// The interface's Click and LongClick events ignore handlers. Taps reach callers only
        /// through the Click and LongClick command properties.
        /// </summary>
        event EventHandler<EventArgs> IMvxRecyclerViewHolder.Click
        {
            add { }
            remove { }
        }

        event EventHandler<EventArgs> IMvxRecyclerViewHolder.LongClick
        {
            add { }
            remove { }
        }

        public IMvxBindingContext BindingContext
        {
            get => _bindingContext;
            // The binding context is supplied by the constructor and cannot be replaced
            // afterwards.
            set => throw new NotSupportedException("BindingContext is readonly in the list item");
        }

        public int Id { get; set; }

        public object DataContext
        {
            get => _bindingContext.DataContext;
            // Assigning a non-null value discards any cached context, so a later attach will not
            // overwrite it with a stale one.
            set
            {
                _bindingContext.DataContext = value;
                if (value != null)
                    _cachedDataContext = null;
            }
        }

        public ICommand Click
        {
            get => _click;
            set
            {
                _click = value;

                if (_click != null)
                    EnsureClickOverloaded();
            }
        }

        public ICommand LongClick
        {
            get => _longClick;
            set
            {
                _longClick = value;

                if (_longClick != null)
                    EnsureLongClickOverloaded();
            }
        }

        #endregion

        #region Methods

        public virtual void OnAttachedToWindow()
        {
            if (_cachedDataContext != null && DataContext == null)
                DataContext = _cachedDataContext;
        }

        /// <summary>
        /// Example: with data X attached, detaching caches X and clears DataContext. That null
        /// assignment leaves the cache intact, so a later OnAttachedToWindow restores X.
        /// </summary>
        public virtual void OnDetachedFromWindow()
        {
            _cachedDataContext = DataContext;
            DataContext = null;
        }

        /// <summary>
        /// Clears the cache as well, so a recycled holder does not regain its previous item when it
        /// is attached again.
        /// </summary>
        public virtual void OnViewRecycled()
        {
            _cachedDataContext = null;
            DataContext = null;
        }

        /// <summary>
        /// Returns without doing anything when there is no command, no data context, or CanExecute
        /// rejects the data. Otherwise the data context is passed to the command as its parameter.
        /// </summary>
        protected virtual void ExecuteCommandOnItem(ICommand command)
        {
            if (command == null)
                return;
            
            var data = DataContext;

            if (data == null)
                return;

            if (!command.CanExecute(data))
                return;

            command.Execute(data);
        }

        protected override void Dispose(bool disposing)
        {
            _bindingContext?.ClearAllBindings();

            _cachedDataContext = null;

            _clickSubscription?.Dispose();
            _clickSubscription = null;
            _longClickSubscription?.Dispose();
            _longClickSubscription = null;

            base.Dispose(disposing);
        }

        #endregion

        #region Help methods

        private void EnsureClickOverloaded()
        {
            // Guards against subscribing twice when the command is reassigned. Setting the command
            // to null later keeps the subscription, but ExecuteCommandOnItem then does nothing.
            if (_clickOverloaded)
            {
                return;
            }

            _clickOverloaded = true;
            _clickSubscription = ItemView.WeakSubscribe(nameof(View.Click), OnItemViewOnClick);
        }

        private void EnsureLongClickOverloaded()
        {
            if (_longClickOverloaded)
            {
                return;
            }

            _longClickOverloaded = true;
            _longClickSubscription = ItemView.WeakSubscribe(nameof(View.LongClick), OnItemViewOnLongClick);
        }

        private void OnItemViewOnClick(object sender, EventArgs args)
        {
            ExecuteCommandOnItem(Click);
        }

        private void OnItemViewOnLongClick(object sender, EventArgs args)
        {
            ExecuteCommandOnItem(LongClick);
        }

        #endregion
    }
}
