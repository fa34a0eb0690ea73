/*
 * Wraps the UIBarButtonItem passed to the constructor behind IDialogSource and exposes it
 * read-only through BarButtonItem.
 */
using FenvaRex.Mobile.Core.Common.Interfaces;
using UIKit;

namespace FenvaRex.Mobile.iOS.Dialogs
{
    public class UIBarButtonItemDialogSource : IDialogSource
    {
        private readonly UIBarButtonItem _barButtonItem;

        public UIBarButtonItemDialogSource(UIBarButtonItem barButtonItem)
        {
            _barButtonItem = barButtonItem;
        }

        public UIBarButtonItem BarButtonItem => _barButtonItem;
    }
}
