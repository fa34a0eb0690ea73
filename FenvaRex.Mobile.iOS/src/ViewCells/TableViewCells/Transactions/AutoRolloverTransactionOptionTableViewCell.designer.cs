using Foundation;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions
{
    partial class AutoRolloverTransactionOptionTableViewCell
    {
        [Outlet]
        FenvaRex.Mobile.iOS.UILibrary.Accordion.CiAutoRolloverAccordionView CiAutoRolloverAccordionView { get; set; }

        void ReleaseDesignerOutlets ()
        {
            if (CiAutoRolloverAccordionView != null) {
                CiAutoRolloverAccordionView.Dispose ();
                CiAutoRolloverAccordionView = null;
            }
        }
    }
}
