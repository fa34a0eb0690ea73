/*
 * A label that accepts any LabelStyle but shows one of two large styles, picked by the color type
 * ButtonsManager returns for the requested style. It has only the handle constructor, the one used
 * when the native side creates the label.
 */
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Schemes;
using FenvaRex.Mobile.Core.Utilities.UILibrary.Schemes;
using Foundation;
using System;
using System.ComponentModel;
using UIKit;

namespace FenvaRex.Mobile.iOS.UILibrary
{
    [Register("CiSegmentedPriceLabel")]
    [DesignTimeVisible(true)]
    public class CiSegmentedPriceLabel : CiLabel
    {
        #region Lifecycle

        protected internal CiSegmentedPriceLabel(IntPtr handle) : base(handle) { }

        #endregion

        #region Properties

        /// <summary>
        /// The requested value is not stored. A style whose color type is Gray, Yellow or Green
        /// becomes VeryLarge, and one whose type is Red becomes VeryLargeRed.
        /// </summary>
        public override LabelStyle LabelStyle
        {
            set
            {
                var labelStateColor = ButtonsManager.GetColorForType(value);
                switch (labelStateColor)
                {
                    case ColorType.Gray:
                    case ColorType.Yellow:
                    case ColorType.Green:
                        base.LabelStyle = LabelStyle.VeryLarge;
                        break;
                    case ColorType.Red:
                        base.LabelStyle = LabelStyle.VeryLargeRed;
                        break;
                    // None, Orange, Graydark and any other type leave the current style unchanged.
                    case ColorType.None:
                        break;
                    case ColorType.Orange:
                        break;
                    case ColorType.Graydark:
                        break;
                    default:
                        break;
                }
            }
        }

        #endregion
    }
}
