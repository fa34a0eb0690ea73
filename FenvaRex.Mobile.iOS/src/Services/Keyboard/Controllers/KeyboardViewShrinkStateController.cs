/*
 * Pins the first subview of a view controller's root view to the bottom, leading and trailing
 * edges of that subview's superview, with a 5-point bottom gap while the keyboard is shown and
 * none while it is hidden. The root view is fetched once, in the constructor. Each update
 * deactivates the previous set of constraints before activating the new one, so only one set is
 * active at a time. The constraint work is queued on the main queue from inside the animation
 * block, so it runs after that block has returned.
 */
using System;
using System.Linq;
using FenvaRex.Mobile.iOS.Services.Keyboard.Controllers.Base;
using CoreAnimation;
using CoreFoundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.Services.Keyboard.Controllers
{
    public sealed class KeyboardViewShrinkStateController : KeyboardStateController
    {
        private readonly UIView _view;
        /// <summary>
        /// Null until the first update. Later it holds the one active set, which the next update
        /// deactivates.
        /// </summary>
        private NSLayoutConstraint[] _constraints;

        /// <summary>
        /// Provides shrink of view if keyboard is present
        /// </summary>
        /// <param name="viewProvider">Delegate must not create a controler's view</param>
        public KeyboardViewShrinkStateController(Func<UIViewController> viewProvider)
        {
            // The provider is called only here, and the root view is kept for the controller's
            // lifetime.
            _view = viewProvider().View;
        }

        /// <summary>
        /// With no arguments it builds Hide arguments with a default curve and a rect of the view's
        /// current height, then runs the hide path with a null sender.
        /// </summary>
        public void ForceViewToDefaultState(KeyboardToggleEventArgs keyboardToggleEventArgs = null)
        {
            var e = keyboardToggleEventArgs ?? new KeyboardToggleEventArgs(KeyboardToggleAnimationType.Hide, 0, 0,
                new UIViewAnimationCurve(), new CoreGraphics.CGRect(0, 0, 0, _view.Frame.Height));

            OnKeyboardHidden(null, e);
        }

        protected override void OnKeyboardHidden(object sender, KeyboardToggleEventArgs e)
        {
            UIView.Animate(e.AnimationDuration, () =>
            {
                DispatchQueue.MainQueue.DispatchAsync(() =>
                {
                    var _searchBar = _view.Subviews.FirstOrDefault();
                    // A view with no subviews is left as it is, and _constraints keeps its
                    // previous set.
                    if (_searchBar != null)
                    {
                        // Turned off so that the anchor constraints, not the autoresizing mask,
                        // decide the subview's frame.
                        _searchBar.TranslatesAutoresizingMaskIntoConstraints = false;
                        if (_constraints != null) NSLayoutConstraint.DeactivateConstraints(_constraints);
                        _constraints = new[]
                        {
                            _searchBar.BottomAnchor.ConstraintEqualTo(_searchBar.Superview.BottomAnchor, 0),
                            _searchBar.LeadingAnchor.ConstraintEqualTo(_searchBar.Superview.LeadingAnchor, 0),
                            _searchBar.TrailingAnchor.ConstraintEqualTo(_searchBar.Superview.TrailingAnchor, 0)
                        };
                        NSLayoutConstraint.ActivateConstraints(_constraints);
                    }
                });
            });
        }

        protected override void OnKeyboardShown(object sender, KeyboardToggleEventArgs e)
        {
            UIView.Animate(e.AnimationDuration, () =>
            {
                DispatchQueue.MainQueue.DispatchAsync(() =>
                {
                    var _searchBar = _view.Subviews.FirstOrDefault();
                    if (_searchBar != null)
                    {
                        _searchBar.TranslatesAutoresizingMaskIntoConstraints = false;
                        if (_constraints != null) NSLayoutConstraint.DeactivateConstraints(_constraints);
                        _constraints = new[]
                        {
                            _searchBar.BottomAnchor.ConstraintEqualTo(_searchBar.Superview.BottomAnchor, -5),
                            _searchBar.LeadingAnchor.ConstraintEqualTo(_searchBar.Superview.LeadingAnchor, 0),
                            _searchBar.TrailingAnchor.ConstraintEqualTo(_searchBar.Superview.TrailingAnchor, 0)
                        };
                        NSLayoutConstraint.ActivateConstraints(_constraints);
                    }
                });
            });
        }
    }
}
