/*
 * Keeps a CiSearchBar's query text in step with a bound string in both directions. The constructor
 * weakly subscribes to AfterTextChanged on the bar's SearchEditText, so each edit reaches the
 * source through FireValueChanged. SetValueImpl writes incoming strings into the same field, and
 * Dispose drops the subscription before the base disposal runs.
 */
using System;
using Android.Text;
using Android.Widget;
using FenvaRex.Mobile.Droid.Bindings.Base;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Platforms.Android.WeakSubscription;
using Object = Java.Lang.Object;

namespace FenvaRex.Mobile.Droid.Bindings
{
    public class CiSearchBarQueryTargetBinding : CiAndroidTargetBinding<CiSearchBar, string>
    {
        public const string BindingName = "Query";

        /// <summary>
        /// Held so that Dispose can end the weak subscription; it is null once disposed.
        /// </summary>
        private MvxAndroidTargetEventSubscription<TextView, AfterTextChangedEventArgs>? _subscription;

        public CiSearchBarQueryTargetBinding(CiSearchBar ciSearchBar) : base(ciSearchBar)
        {
            // The cast types the event source as a TextView to match the generic subscription.
            _subscription = ((TextView)ciSearchBar.SearchEditText).WeakSubscribe<TextView, AfterTextChangedEventArgs>(nameof(EditText.AfterTextChanged), EditTextOnAfterTextChanged);
        }

        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        protected override void SetValueImpl(CiSearchBar target, string value)
        {
            Target.SearchEditText.Text = value;
        }

        protected override void Dispose(bool isDisposing)
        {
            _subscription?.Dispose();
            _subscription = null;

            base.Dispose(isDisposing);
        }

        private void EditTextOnAfterTextChanged(object? sender, AfterTextChangedEventArgs e)
        {
            // The sender is the edit field that raised the event, so its current text is the value
            // reported.
            FireValueChanged((sender as EditText)!.Text);
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(new
                MvxCustomBindingFactory<CiSearchBar>(BindingName, ciSearchBar =>
                    new CiSearchBarQueryTargetBinding(ciSearchBar)));
        }
    }
}
