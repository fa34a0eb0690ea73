/*
 * Wraps a UIView behind IDialogSource, holding the view passed to the constructor and exposing it
 * through SourceView.
 */
using FenvaRex.Mobile.Core.Common.Interfaces;
using CoreGraphics;
using UIKit;

namespace FenvaRex.Mobile.iOS.Dialogs
{
    public class ViewDialogSource : IDialogSource
    {
        private readonly UIView _sourceView;

        public ViewDialogSource(UIView sourceView, CGRect sourceRect)
        {
            _sourceView = sourceView;
        }

        public UIView SourceView => _sourceView;
    }
}
