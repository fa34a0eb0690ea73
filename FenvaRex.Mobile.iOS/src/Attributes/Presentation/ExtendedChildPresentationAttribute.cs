/*
 * Child presentation attribute with a write-only slot for an action tied to dismissing a modal
 * view controller, kept in a private field.
 */
namespace FenvaRex.Mobile.iOS.Attributes.Presentation
{
    using MvvmCross.Platforms.Ios.Presenters.Attributes;

    using Action = System.Action;

    public class ExtendedChildPresentationAttribute : MvxChildPresentationAttribute
    {
        private Action _onDismissModalViewControllerAction;

        public Action OnDismissModalViewControllerAction
        {
            set => this._onDismissModalViewControllerAction = value;
        }
    }
}
