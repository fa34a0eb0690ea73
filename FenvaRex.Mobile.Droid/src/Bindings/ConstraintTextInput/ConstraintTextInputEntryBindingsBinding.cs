/*
 * Pushes a bound string into a constraint text input's EntryBindingString under the binding name
 * used in layouts. Register must be called on the binding registry during setup, or the name is
 * not recognised.
 */
using System;
using FenvaRex.Mobile.Droid.Bindings.Base;
using FenvaRex.Mobile.Droid.Controls.Common;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target.Construction;

namespace FenvaRex.Mobile.Droid.Bindings.ConstraintTextInput
{
    public class ConstraintTextInputEntryBindingsBinding : CiAndroidTargetBinding
    {
        public const string BindingName = "ConstraintTextInputEntryBindString";

        private readonly ConstraintTextInputLayout _view;

        public ConstraintTextInputEntryBindingsBinding(ConstraintTextInputLayout view) : base(view)
        {
            _view = view;
        }
        
        public override Type TargetValueType => typeof(string);
        /// <summary>
        /// Declared two-way, but this class raises no change events, so values only flow from the
        /// source into the view here.
        /// </summary>
        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        protected override void SetValueImpl(object target, object value)
        {
            // Null and non-string values are ignored, leaving the previous string in place rather
            // than clearing it.
            if (!(value is string entryBindStrings)) return;
        
            _view.EntryBindingString = entryBindStrings;
        }
        
        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(new MvxCustomBindingFactory<ConstraintTextInputLayout>(BindingName,
                view => new ConstraintTextInputEntryBindingsBinding(view)));
        }
    }
}
