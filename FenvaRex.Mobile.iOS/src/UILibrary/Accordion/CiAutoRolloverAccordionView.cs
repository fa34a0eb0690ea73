/*
 * Declares an accordion view registered for Objective-C under its class name and shown in the
 * designer. Its switch handler just passes through to CiAccordion.
 */
using System.ComponentModel;
using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.UILibrary.Accordion
{
    /// <inheritdoc />
    [Register("CiAutoRolloverAccordionView")]
    [DesignTimeVisible(true)]
    public class CiAutoRolloverAccordionView : CiAccordion
    {
        /// <inheritdoc/>
        protected override void OnSwitchStateChanged()
        {
            base.OnSwitchStateChanged();
        }
    }
}
