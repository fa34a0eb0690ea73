/*
 * Two-way binding of an int view-model property to the selected tab of a CiTabView, registered
 * under "SelectedTab". Source values set SelectedIndex. Changes of the view's SelectedIndicies
 * observable are reported back through OnValueChanged once SubscribeToEvents has run.
 */
using System;
using FenvaRex.Mobile.iOS.UILibrary.TabViews;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;

namespace FenvaRex.Mobile.iOS.Bindings
{
    public class CiTabViewSelectedTabBinding : MvxTargetBinding
    {
        public CiTabViewSelectedTabBinding(object target)
            : base(target)
        {
        }

        public override Type TargetValueType => typeof(int);

        /// <summary>
        /// Convert.ToInt32 accepts boxed numbers or numeric strings, so "2" selects index 2, and a
        /// null value becomes 0.
        /// </summary>
        public override void SetValue(object value)
        {
            ((CiTabView) Target).SelectedIndex = Convert.ToInt32(value);
        }

        public override void SubscribeToEvents()
        {
            ((CiTabView) Target).SelectedIndicies.ValueChanged += OnValueChanged;
        }

        public void OnValueChanged(object sender, EventArgs eventArgs)
        {
            // The sender is the SelectedIndicies observable, so the view is read from Target.
            FireValueChanged(((CiTabView) Target).SelectedIndicies.Value);
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                ((CiTabView)this.Target).SelectedIndicies.ValueChanged -= OnValueChanged;
                base.Dispose(isDisposing);
            }
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(new MvxCustomBindingFactory<CiTabView>("SelectedTab", view => new CiTabViewSelectedTabBinding(view)));
        }
    }
}
