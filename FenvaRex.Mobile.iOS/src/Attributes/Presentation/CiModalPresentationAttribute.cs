/*
 * Marks a view model for modal presentation and adds a write-only flag, kept in a private field,
 * for concealing the view model beneath it; the flag defaults to false.
 */
namespace FenvaRex.Mobile.iOS.Attributes.Presentation
{
    using MvvmCross.Navigation.EventArguments;
    using MvvmCross.Platforms.Ios.Presenters.Attributes;
    using MvvmCross.Presenters.Hints;
    using MvvmCross.ViewModels;

    public class CiModalPresentationAttribute : MvxModalPresentationAttribute
    {
        public const bool DefaultShouldConcealViewModelBeneath = false;

        private bool _shouldConcealViewModelBeneath;

        /// <summary>
        /// Write-only; the value is stored in the private field.
        /// </summary>
        public bool ShouldConcealViewModelBeneath
        {
            set => this._shouldConcealViewModelBeneath = value;
        }
    }
}
