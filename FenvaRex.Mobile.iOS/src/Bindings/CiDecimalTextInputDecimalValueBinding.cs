/*
 * Two-way MvvmCross binding between a nullable decimal on the view model and the Text of a
 * CiDecimalTextInput, registered under the name "Text". Source values are written as fixed-point
 * text. Each Text change on the control is parsed and pushed back to the source, with null sent
 * for text that does not parse.
 */
using System.ComponentModel;
using FenvaRex.Mobile.Infrastructure.Enums;
using FenvaRex.Mobile.iOS.UILibrary.TextInputs;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;

namespace FenvaRex.Mobile.iOS.Bindings
{
    public class CiDecimalTextInputDecimalValueBinding : MvxTargetBinding<CiDecimalTextInput, decimal?>
    {
        public CiDecimalTextInputDecimalValueBinding(CiDecimalTextInput target)
            : base(target)
        {
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                Target.PropertyChanged -= TargetOnPropertyChanged;
            }

            base.Dispose(isDisposing);
        }

        /// <summary>
        /// Formats with "F", which uses the current culture's default number of decimal digits.
        /// Where that default is 2, 3.5 becomes "3.50", and null clears the text. The handler is
        /// attached only here, so control edits reach the source only after the first SetValue.
        /// </summary>
        protected override void SetValue(decimal? value)
        {
            // Prevent recursion
            Target.PropertyChanged -= TargetOnPropertyChanged;

            Target.Text = value.HasValue ? value.Value.ToString("F") : string.Empty;

            Target.PropertyChanged += TargetOnPropertyChanged;
        }

        private void TargetOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Target.Text))
            {
                decimal value;
                // TryParse also uses the current culture, so empty or partial input such as "-"
                // sends null to the source.
                FireValueChanged(decimal.TryParse(Target.Text, out value) ? value : (decimal?)null);
            }
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(new MvxCustomBindingFactory<CiDecimalTextInput>(nameof(Target.Text), view => new CiDecimalTextInputDecimalValueBinding(view)));
        }
    }
}
