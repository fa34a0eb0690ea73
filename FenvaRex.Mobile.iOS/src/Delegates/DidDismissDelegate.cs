/*
 * Delegate type for a callback that receives a presentation controller and returns nothing.
 */
using UIKit;

namespace FenvaRex.Mobile.iOS.Delegates
{
    public delegate void DidDismissDelegate(UIPresentationController presentationController);
}
