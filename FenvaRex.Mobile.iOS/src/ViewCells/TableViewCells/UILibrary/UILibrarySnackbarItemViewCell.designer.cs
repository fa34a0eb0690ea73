using Foundation;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.UILibrary
{
    partial class UILibrarySnackbarItemViewCell
    {
        [Outlet]
        FenvaRex.Mobile.iOS.UILibrary.CiSnackbar Snackbar { get; set; }

        void ReleaseDesignerOutlets ()
        {
            if (Snackbar != null) {
                Snackbar.Dispose ();
                Snackbar = null;
            }
        }
    }
}
