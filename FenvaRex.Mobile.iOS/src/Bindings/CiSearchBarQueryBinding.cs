/*
 * Two-way binding between a string on the view model and the SearchText of a CiSearchBar,
 * registered as "SearchText". Writes from the source set SearchText, and every QueryChanged raised
 * by the bar sends the current SearchText back.
 */
using System;
using FenvaRex.Mobile.iOS.UILibrary;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;

namespace FenvaRex.Mobile.iOS.Bindings
{
    public class CiSearchBarQueryBinding : MvxTargetBinding<CiSearchBar, string>
    {
        public CiSearchBarQueryBinding(CiSearchBar target)
            : base(target)
        {
        }

        protected override void SetValue(string value)
        {
            // Detaching before setting SearchText stops a QueryChanged raised by this write from
            // echoing the value back to the source. The handler is attached only after the first
            // write.
            Target.QueryChanged -= TextFieldOnEditingChanged;

            Target.SearchText = value;

            Target.QueryChanged += TextFieldOnEditingChanged;
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                Target.QueryChanged -= TextFieldOnEditingChanged;
            }

            base.Dispose(isDisposing);
        }

        private void TextFieldOnEditingChanged(object sender, EventArgs e)
        {
            FireValueChanged(Target.SearchText);
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(new MvxCustomBindingFactory<CiSearchBar>(nameof(Target.SearchText), view => new CiSearchBarQueryBinding(view)));
        }
    }
}
