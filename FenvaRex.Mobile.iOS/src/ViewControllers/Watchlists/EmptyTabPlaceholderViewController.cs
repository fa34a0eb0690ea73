/*
 * A plain UIViewController registered with the Objective-C runtime under its own name so nibs and
 * storyboards can create it; it adds no behavior.
 */
using Foundation;
using UIKit;
using FenvaRex.Mobile.Core.Statics;
using FenvaRex.Mobile.Core.Statics.Constants;
using FenvaRex.Mobile.Core.Statics.Constants.Tags;
using FenvaRex.Mobile.iOS.Extensions;
using FenvaRex.Mobile.iOS.UILibrary;

namespace FenvaRex.Mobile.iOS.ViewControllers.Watchlists
{
    [Register("EmptyTabPlaceholderViewController")]
    public class EmptyTabPlaceholderViewController : UIViewController
    {
        void ReleaseDesignerOutlets()
        {
        }
    }
}
