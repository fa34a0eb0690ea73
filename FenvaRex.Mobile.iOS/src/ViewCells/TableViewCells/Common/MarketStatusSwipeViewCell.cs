/*
 * A base for swipeable table cells that show or hide a market status view according to the current
 * market status summary. Setting the summary stores it and pushes its status straight into the
 * view, while a spotlight change only raises a flag. That flag makes the cell reapply visibility
 * and layout right away if the cell is visible, on every later RefreshCell, and whenever the cell
 * is attached to a superview again. Derived cells supply the status view and may adjust their
 * constraints through the empty virtual hook.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models;
using FenvaRex.Mobile.iOS.Controls;
using FenvaRex.Mobile.iOS.DataSources.Interfaces;
using FenvaRex.Mobile.iOS.Helpers;
using FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Common;
using FenvaRex.Mobile.iOS.ViewCells.TableViewCells.MyPositions;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Common
{
    public abstract class MarketStatusSwipeViewCell : SwipeableViewCell, IMarketStatusSwipeViewCell
    {
        #region Fields

        private MarketStatusSummary _marketStatusSummary;
        /// <summary>
        /// Once set by OnSpotlightStatusChanged it is never cleared here, so every later refresh or
        /// reattach reapplies the status visibility.
        /// </summary>
        private bool _shouldUpdateMarketStatus;

        #endregion

        #region Properties

        public MarketStatusSummary MarketStatusSummary
        {
            set
            {
                _marketStatusSummary = value;
                ViewMarketStatus.UpdateData(_marketStatusSummary.MarketStatus);
            }
        }

        /// <summary>
        /// Derived cells override this to return their status view; nothing in this class assigns
        /// it.
        /// </summary>
        protected virtual MarketStatusView ViewMarketStatus { get; }

        #endregion

        #region Methods

        public void OnSpotlightStatusChanged(bool isSpotlightFinished)
        {
            _shouldUpdateMarketStatus = true;

            if (IsVisible())
            {
                HandleMarketStatusChanged();
            }
        }

        public override void RefreshCell()
        {
            base.RefreshCell();

            if (_shouldUpdateMarketStatus)
            {
                HandleMarketStatusChanged();
            }
        }

        public override void MovedToSuperview()
        {
            base.MovedToSuperview();

            if (_shouldUpdateMarketStatus && Superview != null)
            {
                // The check is needed, if Superview is null, it means the cell is being hidden (user started scrolling it)
                HandleMarketStatusChanged();
            }
        }

        protected virtual void SetMarketStatusConstraints(bool isMarketStatusVisible)
        {
        }

        private void HandleMarketStatusChanged()
        {
            // Only MarketStatus.Default hides the view; every other status shows it.
            var isMarketStatusVisible = _marketStatusSummary.MarketStatus != MarketStatus.Default;

            // Constraints are adjusted before the view's Hidden flag changes, so subclasses can
            // make room for it or collapse it.
            SetMarketStatusConstraints(isMarketStatusVisible);
            ViewMarketStatus.Hidden = !isMarketStatusVisible;
        }

        #endregion
    }
}
