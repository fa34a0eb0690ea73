using System;
using System.ComponentModel;
using FenvaRex.Mobile.Core.Schemes.Selectors.MarketDirectionSelector;
using FenvaRex.Mobile.Core.Services.Interfaces;
using Foundation;
using UIKit;
using CoreAnimation;

namespace FenvaRex.Mobile.iOS.UILibrary
{
    [Register("CiMarketStatusView")]
    [DesignTimeVisible(true)]
    public class CiMarketStatusView : UIView, IComponent
    {
        private CALayer[] _originalSublayer;
        private CiMarketDirectionSegmentedControlScheme _scheme;
        public CiMarketStatusView(IntPtr handle) : base(handle)
        {
        }

        public ISite Site { set; get; }

        public event EventHandler Disposed;

        public IThemeRepository ThemeRepository { get; }

        public CiMarketDirectionSegmentedControlScheme Scheme
        {
            set
            {
                this._scheme = value;
                this.SetBackground();
            }
        }

        /// <summary>
        /// Border redrawing is skipped while the frame is empty, so a view not yet laid out keeps
        /// its layers.
        /// </summary>
        public override void LayoutSubviews()
        {
            base.LayoutSubviews();
            if (!this.Frame.IsEmpty)
            {
                RedrawBorder();
            }
        }

        private void SetBackground()
        {
            this.BackgroundColor = _scheme.BackgroundColor;
        }

        /// <summary>
        /// Removes layers added since the previous pass, other than subview layers, before saving
        /// the current ones, so repeated layouts do not stack layers on top of each other.
        /// </summary>
        private void RedrawBorder()
        {
            if (_originalSublayer != null)
            {
                //remove the previous drawn border and keep subview layers
                foreach (var sublayer in Layer.Sublayers ?? new CALayer[0])
                {
                    if (Array.IndexOf(_originalSublayer, sublayer) < 0 && !Array.Exists(Subviews, v => v.Layer == sublayer))
                    {
                        sublayer.RemoveFromSuperLayer();
                    }
                }
            }

            this._originalSublayer = Layer.Sublayers;
        }
    }
}
