/*
 * Grows a table view's bottom content inset by the keyboard height when the keyboard shows, and
 * clears it when the keyboard hides, animating each change over the event's duration. Show and
 * hide share one flag, so a hide only undoes a show that came before it. Optionally, the table
 * footer's height is subtracted from the inset, with a floor of zero.
 */
using System;
using FenvaRex.Mobile.iOS.Services.Keyboard.Controllers.Base;
using UIKit;

namespace FenvaRex.Mobile.iOS.Services.Keyboard.Controllers
{
    public class ExpandFooterByKeyboardHeightController : KeyboardStateController
    {
        private readonly UITableView _tableView;
        private readonly bool _exchangeFootersHeightForKeyboardsHeight;
        /// <summary>
        /// The flag makes repeated show events apply the inset only once and lets hide undo it only
        /// once.
        /// </summary>
        private bool _frameHasBeenModified;

        public ExpandFooterByKeyboardHeightController(UITableView tableView, bool exchangeFootersHeightForKeyboardsHeight = false)
        {
            _tableView = tableView;
            _exchangeFootersHeightForKeyboardsHeight = exchangeFootersHeightForKeyboardsHeight;
        }

        protected override void OnKeyboardHidden(object sender, KeyboardToggleEventArgs e)
        {
            if (_frameHasBeenModified)
            {
                UIView.Animate(e.AnimationDuration, () =>
                {
                    // The top inset is kept, and only the bottom inset is cleared.
                    _tableView.ContentInset = new UIEdgeInsets(_tableView.ContentInset.Top, 0, 0, 0);
                });
                _frameHasBeenModified = false;
            }
        }

        protected override void OnKeyboardShown(object sender, KeyboardToggleEventArgs e)
        {
            if (!_frameHasBeenModified)
            {
                UIView.Animate(e.AnimationDuration, () =>
                {
                    if (_exchangeFootersHeightForKeyboardsHeight)
                    {
                        // Example: a 300-point keyboard and an 80-point footer give an inset of
                        // 220, and a 400-point footer gives 0. With no footer, the full keyboard
                        // height is used.
                        _tableView.ContentInset = new UIEdgeInsets(_tableView.ContentInset.Top,
                            0,
                            Math.Max(e.KeyboardFrame.Height - (_tableView.TableFooterView?.Frame.Height ?? 0), 0),
                            0);
                    }
                    else
                    {
                        _tableView.ContentInset = new UIEdgeInsets(_tableView.ContentInset.Top, 0, e.KeyboardFrame.Height, 0);
                    }
                });
                // The flag is set as soon as the animation is scheduled, not when it completes.
                _frameHasBeenModified = true;
            }
        }
    }
}
