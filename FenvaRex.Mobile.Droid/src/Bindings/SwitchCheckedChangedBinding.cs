/*
 * Runs a view model command whenever a SwitchCompat is checked or unchecked, under the name
 * SwitchCheckedChanged. The binding's value is the command itself, which SetValueImpl stores. The
 * CheckedChange handler attached in the constructor executes that command with the new state.
 * Dispose detaches the handler.
 */
using Android.Widget;
using AndroidX.AppCompat.Widget;
using FenvaRex.Mobile.Droid.Bindings.Base;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Commands;
using MvvmCross.WeakSubscription;
using System;

namespace FenvaRex.Mobile.Droid.Bindings
{
    public class SwitchCheckedChangedBinding : CiAndroidTargetBinding<SwitchCompat, IMvxCommand>
    {
        private const string BindingName = "SwitchCheckedChanged";

        private IMvxCommand _command;
        private IDisposable _checkedChangeSubscription;

        public SwitchCheckedChangedBinding(SwitchCompat view)
            : base(view)
        {
            // The weak subscription keeps the switch from holding this binding alive. It is made
            // at construction, so no separate subscribe step is needed.
            _checkedChangeSubscription = view.WeakSubscribe<SwitchCompat, Android.Widget.CompoundButton.CheckedChangeEventArgs>
                ("CheckedChange", CheckBoxOnCheckedChange);
        }

        public override MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

        protected override void Dispose(bool isDisposing)
        {
            _checkedChangeSubscription?.Dispose();
            _checkedChangeSubscription = null;

            base.Dispose(isDisposing);
        }

        protected override void SetValueImpl(SwitchCompat target, IMvxCommand value)
        {
            _command = value;
        }

        private void CheckBoxOnCheckedChange(object sender, Android.Widget.CompoundButton.CheckedChangeEventArgs e)
        {
            // Changes that happen before a command is bound, or after a null one is bound, are
            // ignored.
            if (_command == null)
            {
                return;
            }

            bool isChecked = e.IsChecked;
            // The new state is passed as the command parameter, for example true when the switch
            // is turned on.
            _command.Execute(isChecked);
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(
                new MvxCustomBindingFactory<SwitchCompat>(BindingName,
                    switchCompat => new SwitchCheckedChangedBinding(switchCompat)));
        }
    }
}
