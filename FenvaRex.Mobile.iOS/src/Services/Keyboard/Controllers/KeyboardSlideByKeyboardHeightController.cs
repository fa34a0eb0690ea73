/*
 * Keeps each of the given views above the keyboard through Auto Layout. On the first show, each
 * view gets leading, trailing and bottom constraints to its view controller's root view, each with
 * a fixed identifier. Later events find the bottom constraint again by that identifier and view.
 * Show sets the bottom constant to the keyboard height; hide puts it back and also sets the frame.
 * Both run inside UIView.Animate with the event's duration.
 */
using System.Collections.Generic;
using System.Linq;
using UIKit;
using SOLRIRO.FenvaRex.Common;
using MvvmCross.Plugin.Messenger;
using FenvaRex.Mobile.iOS.Services.Keyboard.Controllers.Base;
using CoreFoundation;

namespace FenvaRex.Mobile.iOS.Services.Keyboard.Controllers
{
    public class KeyboardSlideByKeyboardHeightController : KeyboardStateController
    {
        /// <summary>
        /// Holds the params array as passed; with no views, both handlers do nothing.
        /// </summary>
        private readonly IList<UIView> _viewsToSlide;

        public KeyboardSlideByKeyboardHeightController(params UIView[] viewsToSlide)
        {
            _viewsToSlide = viewsToSlide;
        }

        protected override void OnKeyboardHidden(object sender, KeyboardToggleEventArgs e)
        {
            UIView.Animate(e.AnimationDuration, () =>
            {
                foreach (var view in _viewsToSlide)
                {
                    var frame = view.Frame;

                    // Hiding sets the frames directly. The bottom pinning constraint is reset to
                    // the constant it was created with.
                    var destination = new CoreGraphics.CGRect(0, view.GetRelativeBottomYPosition(), frame.Width,
                        frame.Height);

                    // The lookup uses ?. so a view with no view controller is skipped here. It
                    // searches only the root view's own constraints, which is where the show path
                    // adds them.
                    var bottomConstraint = view.FirstAvailableViewController()?.View.Constraints.SingleOrDefault(x =>
                        x.Identifier == "KeyboardStateControllerBottomConstraint" && x.SecondItem == view);

                    if (bottomConstraint != null)
                    {
                        bottomConstraint.Constant = 1.0f;
                    }

                    // The frame is set after the constraint change, in the same animation block.
                    view.Frame = destination;
                }

            });
        }

        protected override void OnKeyboardShown(object sender, KeyboardToggleEventArgs e)
        {
            UIView.Animate(e.AnimationDuration, () =>
            {
                foreach (var view in _viewsToSlide)
                {
                    // Not null-checked, so on this path every view must have a view controller.
                    var viewController = view.FirstAvailableViewController();

                    // Looking the constraint up by identifier and view means the three constraints are
                    // created only once per view. SingleOrDefault throws if two
                    // constraints share the identifier and view.
                    var bottomConstraint = viewController.View.Constraints.SingleOrDefault(x =>
                        x.Identifier == "KeyboardStateControllerBottomConstraint" && x.SecondItem == view);

                    if (bottomConstraint == null)
                    {
                        // Root leading equals view leading, so the view's left edge sits flush
                        // with the root view's left edge.
                        var leadingConstraint = NSLayoutConstraint.Create(
                            viewController.View,
                            NSLayoutAttribute.Leading,
                            NSLayoutRelation.Equal,
                            view,
                            NSLayoutAttribute.Leading,
                            1.0f,
                            0.0f);

                        leadingConstraint.Identifier = "KeyboardStateControllerLeadingConstraint";

                        var trailingConstraint = NSLayoutConstraint.Create(
                            viewController.View,
                            NSLayoutAttribute.Trailing,
                            NSLayoutRelation.Equal,
                            view,
                            NSLayoutAttribute.Trailing,
                            1.0f,
                            0.0f);

                        trailingConstraint.Identifier = "KeyboardStateControllerTrailingConstraint";

                        // Root bottom equals view bottom plus the constant, so a positive constant
                        // raises the view's bottom edge by that much above the root's bottom.
                        bottomConstraint = NSLayoutConstraint.Create(
                            viewController.View,
                            NSLayoutAttribute.Bottom,
                            NSLayoutRelation.Equal,
                            view,
                            NSLayoutAttribute.Bottom,
                            1.0f,
                            1.0f);

                        bottomConstraint.Identifier = "KeyboardStateControllerBottomConstraint";

                        // These constraints go on the root view, the same collection that both
                        // lookups search.
                        viewController.View.AddConstraints(new[]
                        {
                            leadingConstraint,
                            trailingConstraint,
                            bottomConstraint
                        });
                    }

                    // A keyboard height of 300 places the view's bottom 300 points above the
                    // root's bottom. This runs on every show, whether the constraint was just
                    // created or found.
                    bottomConstraint.Constant = e.KeyboardFrame.Height;
                }
            });
        }
    }
}
