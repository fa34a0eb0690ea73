/*
 * A two-way MvvmCross target binding named SelectedNSDate, between a CiDateTimePicker's Date and
 * an NSDate source property. Values from the view model go into the picker through SetValue. User
 * edits come back when the picker raises ValueChanged and the binding forwards the new Date
 * through FireValueChanged. That handler is attached in SubscribeToEvents and detached on
 * disposal.
 */
using FenvaRex.Mobile.iOS.UILibrary.Pickers;
using Foundation;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using System;
using UIKit;

namespace FenvaRex.Mobile.iOS.Bindings
{
    public class CiDateTimePickerSelectedItemBinding : MvxTargetBinding<CiDateTimePicker, NSDate>
    {
        public CiDateTimePickerSelectedItemBinding(CiDateTimePicker target) : base(target)
        {
        }

        public override void SubscribeToEvents()
        {
            base.SubscribeToEvents();

            Target.ValueChanged += OnPickerValueChanged;
        }

        protected override void SetValue(NSDate value)
        {
            Target.Date = value;
        }

        protected override void Dispose(bool isDisposing)
        {
            base.Dispose(isDisposing);

            // Unhooking happens only on explicit disposal and only while Target is still set.
            if (isDisposing && Target != null)
            {
                Target.ValueChanged -= OnPickerValueChanged;
            }
        }

        void OnPickerValueChanged(object sender, EventArgs e)
        {
            if (sender is CiDateTimePicker dateTimePicker)
            {
                FireValueChanged(dateTimePicker.Date);
            }
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(new MvxCustomBindingFactory<CiDateTimePicker>("SelectedNSDate", picker => new CiDateTimePickerSelectedItemBinding(picker)));
        }
    }
}
