/*
 * Views container that can hand a shared dialog service to views that declare they use one.
 */
namespace FenvaRex.Mobile.iOS.Configuration
{
    using FenvaRex.Mobile.iOS.Services.UI;

    using DryIoc;

    using MvvmCross.Platforms.Ios.Views;

    public class CiiOSViewsContainer : MvxIosViewsContainer
    {
        private readonly iOSDialogService _dialogService;

        public CiiOSViewsContainer(IResolver resolver)
        {
            // ReturnDefault gives null when the dialog service is not registered, so the null
            // check below is needed.
            this._dialogService = resolver.Resolve<iOSDialogService>(IfUnresolved.ReturnDefault);
        }

        private void AttachDialogService(IMvxIosView mvxIosView)
        {
            if (mvxIosView is IUsesDialog usesDialog && this._dialogService != null)
            {
                usesDialog.AttachedDialogService = this._dialogService;
            }
        }
    }
}
