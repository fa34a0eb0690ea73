using System;
using UIKit;

namespace FenvaRex.Mobile.iOS.UILibrary.NavigationBarItems
{
    /// <summary>
    /// Empty UI tab button.
    /// </summary>
    public class EmptyUITabButton : UIBarButtonItem
    {
        #region Class lifecycle
        /// <summary>
        /// Initialize a new instance of <see cref="EmptyUITabButton"/>.
        /// </summary>
        public EmptyUITabButton(UIImage image, UIBarButtonItemStyle style, EventHandler handler)
        {
            // The handler argument is never attached, and Enabled is false, so this button only
            // shows its image and ignores taps.
            Image = image;
            Style = style;
            Enabled = false;
        }        
        #endregion
    }
}
