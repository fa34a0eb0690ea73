/*
 * Keeps a spinner's selected item and a view model property in step in both directions, under the
 * name SelectedItem. SetValueImpl moves the selection to the adapter position of a bound value.
 * SpinnerItemSelected, attached weakly in SubscribeToEvents, reports user choices back through
 * FireValueChanged. Both paths share _currentValue, which stops a change from echoing back to
 * where it came from.
 */
using System;
using Android.Widget;
using FenvaRex.Mobile.Droid.Bindings.Base;
using FenvaRex.Mobile.Droid.Controls.Charts;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Exceptions;
using MvvmCross.WeakSubscription;

namespace FenvaRex.Mobile.Droid.Bindings
{
    public class MvxSpinnerSelectedItemBinding : CiAndroidTargetBinding<CiSpinnerModeMvxSpinner, object>
    {
        public const string BindingName = "SelectedItem";

        /// <summary>
        /// Holds the last value seen from either side. For example, after the view model sets B,
        /// the spinner's ItemSelected event for B finds it equal and does not fire it back.
        /// </summary>
        private object _currentValue;

        private IDisposable _subscription;

        public MvxSpinnerSelectedItemBinding(CiSpinnerModeMvxSpinner spinner)
            : base(spinner)
        {
        }

        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        public override void SubscribeToEvents()
        {
            _subscription = Target.WeakSubscribe<AdapterView, AdapterView.ItemSelectedEventArgs>("ItemSelected", SpinnerItemSelected);
        }

        protected override void SetValueImpl(CiSpinnerModeMvxSpinner target, object value)
        {
            if (value == null)
            {
                MvxBindingLog.Warning("Null values not permitted in spinner SelectedItem binding currently");
                return;
            }

            if (value.Equals(_currentValue))
            {
                return;
            }

            // A negative position means the adapter has no such item, and the selection is left as
            // it was.
            int position = target.Adapter.GetPosition(value);

            if (position < 0)
            {
                MvxBindingLog.Warning("Value not found for spinner {0}", value.ToString());
                return;
            }

            _currentValue = value;
            target.SetSelection(position);
        }

        protected override void Dispose(bool isDisposing)
        {
            _subscription?.Dispose();
            _subscription = null;
            base.Dispose(isDisposing);
        }

        private void SpinnerItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            var value = Target.Adapter.GetRawItem(e.Position);
            // Nulls are compared by hand because Equals cannot be called on a null item.
            bool unchanged = value == null ? _currentValue == null : value.Equals(_currentValue);
            if (unchanged)
            {
                return;
            }

            _currentValue = value;
            FireValueChanged(value);
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(
                new MvxCustomBindingFactory<CiSpinnerModeMvxSpinner>(BindingName,
                    view => new MvxSpinnerSelectedItemBinding(view)));
        }
    }
}
