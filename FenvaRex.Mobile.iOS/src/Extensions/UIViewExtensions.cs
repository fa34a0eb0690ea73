/*
 * UIView helpers. Colours are looked up by key in the current app scheme, and the colour setters
 * leave the existing value untouched when the key yields no colour. Other helpers set a corner
 * radius or a shadow on the backing layer and load a view's nib by its type name. The Auto Layout
 * helpers add a subview pinned to the parent's edges or margins or centred in it, remove
 * constraints, clear subviews and find descendants by tag. LoadXib picks between the fill and
 * centre helpers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CoreAnimation;
using CoreGraphics;
using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.Extensions
{
    public static class UIViewExtensions
    {
        public static void SetBackgroundColor(this UIView view, string colorKey)
        {
            var color = AppContext.Current.Scheme.Colors.GetColorAsUIColor(colorKey);
            if (color != null)
                view.BackgroundColor = color;
        }

        public static void SetBorderColor(this UIView view, string colorKey)
        {
            var color = AppContext.Current.Scheme.Colors.GetColorAsUIColor(colorKey);
            if (color != null)
                view.Layer.BorderColor = color.CGColor;
        }

        public static void SetTintColor(this UIBarButtonItem view, string colorKey)
        {
            var color = AppContext.Current.Scheme.Colors.GetColorAsUIColor(colorKey);
            if (color != null)
                view.TintColor = color;
        }

        /// <summary>
        /// The default mask lists all four corners, so omitting it rounds every corner. Passing
        /// MinXMinYCorner | MaxXMinYCorner rounds only the top two.
        /// </summary>
        public static void SetCornerRadius(this UIView view, float cornerRadius, CACornerMask cornerMask = CACornerMask.MinXMinYCorner | CACornerMask.MaxXMinYCorner | CACornerMask.MinXMaxYCorner | CACornerMask.MaxXMaxYCorner)
        {
            view.Layer.CornerRadius = cornerRadius;
            view.Layer.MaskedCorners = cornerMask;
        }

        public static void SetShadow(this UIView view, int x, int y, int radius, UIColor color = null)
        {
            view.Layer.ShadowOffset = new CGSize(x, y);
            view.Layer.ShadowRadius = radius;
            // Without a colour, the shadow uses new CGColor(0, 0), a greyscale colour with gray 0
            // and alpha 0. The shadow is then invisible even at opacity 1.
            view.Layer.ShadowColor = color == null ? new CGColor(0, 0) : color.CGColor;
            view.Layer.ShadowOpacity = 1;
        }

        /// <summary>
        /// Same as the overload above, except that the caller sets the opacity instead of it being
        /// fixed at 1.
        /// </summary>
        public static void SetShadow(this UIView view, int x, int y, int radius, float opacity, UIColor color = null)
        {
            view.Layer.ShadowOffset = new CGSize(x, y);
            view.Layer.ShadowRadius = radius;
            view.Layer.ShadowColor = color == null ? new CGColor(0, 0) : color.CGColor;
            view.Layer.ShadowOpacity = opacity;
        }

        /// <summary>
        /// Loads the nib named after the runtime type, with owner as File's Owner. Because GetType
        /// returns the runtime type, a subclass looks for a nib under its own name. Only the first
        /// top-level object is attached, and it must be a UIView or the cast throws.
        /// </summary>
        public static void LoadXib(this UIView owner, bool shouldAttachConstraints = false, NSDictionary options = null)
        {
            var type = owner.GetType();
            var name = type.Name;
            var nib = UINib.FromName(name, null);
            var arr = nib.Instantiate(owner, options);
            // With shouldAttachConstraints, the loaded view fills the owner. Otherwise it keeps
            // its nib size and is centred.
            if (shouldAttachConstraints)
                AddAndAutosizeToFullView(owner, (UIView)arr[0]);
            else
                AddAndCenterInView(owner, (UIView)arr[0]);
        }

        public static void AddAndAutosizeToFullView(this UIView parent, UIView subview)
        {
            // Layout comes from explicit constraints. Once
            // TranslatesAutoresizingMaskIntoConstraints is false, the autoresizing mask set next
            // produces no constraints.
            subview.TranslatesAutoresizingMaskIntoConstraints = false;
            subview.AutoresizingMask = UIViewAutoresizing.All;

            // The subview is added before the constraints because a constraint between two views
            // needs them to share an ancestor.
            parent.AddSubview(subview);
            parent.AddConstraints(new NSLayoutConstraint[]
            {
                NSLayoutConstraint.Create(subview, NSLayoutAttribute.Leading, NSLayoutRelation.Equal, parent, NSLayoutAttribute.Leading, 1, 0),
                NSLayoutConstraint.Create(subview, NSLayoutAttribute.Trailing, NSLayoutRelation.Equal, parent, NSLayoutAttribute.Trailing, 1, 0),
                NSLayoutConstraint.Create(subview, NSLayoutAttribute.Top, NSLayoutRelation.Equal, parent, NSLayoutAttribute.Top, 1, 0),
                NSLayoutConstraint.Create(subview, NSLayoutAttribute.Bottom, NSLayoutRelation.Equal, parent, NSLayoutAttribute.Bottom, 1, 0),
            });
        }

        public static void AddAndCenterInView(this UIView parent, UIView subview)
        {
            subview.TranslatesAutoresizingMaskIntoConstraints = false;
            subview.AutoresizingMask = UIViewAutoresizing.All;

            // Size is read from the layer frame before adding, so the design size becomes fixed
            // width and height constraints. For example, a 320×80 view stays 320×80 and is centred
            // even in a larger parent.
            var height = subview.Layer.Frame.Height;
            var width = subview.Layer.Frame.Width;

            parent.AddSubview(subview);
            parent.AddConstraints(new NSLayoutConstraint[]
            {
                NSLayoutConstraint.Create(subview, NSLayoutAttribute.Height, NSLayoutRelation.Equal, null, NSLayoutAttribute.NoAttribute, 1, height),
                NSLayoutConstraint.Create(subview, NSLayoutAttribute.Width, NSLayoutRelation.Equal, null, NSLayoutAttribute.NoAttribute, 1, width),
                NSLayoutConstraint.Create(subview, NSLayoutAttribute.CenterY, NSLayoutRelation.Equal, parent, NSLayoutAttribute.CenterY, 1, 0),
                NSLayoutConstraint.Create(subview, NSLayoutAttribute.CenterX, NSLayoutRelation.Equal, parent, NSLayoutAttribute.CenterX, 1, 0),
            });
        }

        public static void SetHiddenIfNeeded(this UIView view, bool isHidden)
        {
            // Writes the property only when the value changes. Repeated calls with the same value
            // leave it untouched.
            if (view.Hidden != isHidden)
                view.Hidden = isHidden;
        }

        /// <summary>
        /// Looks only at constraints stored on the view itself. It removes any that relate the view
        /// to its superview through a bottom or bottom-margin attribute on either side.
        /// </summary>
        public static void RemoveBottomConstraintWithSuperview(this UIView view)
        {
            var constraints = view.Constraints;
            foreach (var constraint in constraints)
                if (constraint.FirstItem == view.Superview || constraint.SecondItem == view.Superview)
                {
                    if (constraint.FirstAttribute == NSLayoutAttribute.Bottom ||
                        constraint.FirstAttribute == NSLayoutAttribute.BottomMargin ||
                        constraint.SecondAttribute == NSLayoutAttribute.Bottom ||
                        constraint.SecondAttribute == NSLayoutAttribute.BottomMargin)
                        view.RemoveConstraint(constraint);
                }
        }

        public static void RemoveConstraintWith(this UIView view, UIView view2, NSLayoutAttribute attribute)
        {
            // Matches are copied into an array first, so removing constraints does not disturb the
            // enumeration. A match on either the first or second attribute is enough.
            var constraints = view.Constraints.Where(c => c.FirstItem == view2 || c.SecondItem == view2).ToArray();
            foreach (var item in constraints)
                if (item.FirstAttribute == attribute || item.SecondAttribute == attribute)
                    view.RemoveConstraint(item);
        }

        public static void RemoveAllSubviews(this UIView view)
        {
            // Subviews is read once into an array, so removing views does not shift the indices
            // being walked.
            var oldViews = view.Subviews;
            for (var i = 0; i < oldViews.Count(); i++)
                oldViews[i].RemoveFromSuperview();
        }

        /// <summary>
        /// Pins the subview to the parent's layout margins, not its edges, offset by the insets
        /// with the same sign on every side. Insets of 8 on each side therefore put the left and
        /// top edges 8 points inside the margins, and the right and bottom edges 8 points outside
        /// them.
        /// </summary>
        public static void AddSubviewWithMargins(this UIView uiView, UIView subview, UIEdgeInsets edgeInsets)
        {
            subview.TranslatesAutoresizingMaskIntoConstraints = false;

            uiView.AddSubview(subview);
            var constraints = new NSLayoutConstraint[4];

            constraints[0] = NSLayoutConstraint.Create(subview, NSLayoutAttribute.Left, NSLayoutRelation.Equal, uiView, NSLayoutAttribute.LeftMargin, multiplier: 1, constant: edgeInsets.Left);
            constraints[1] = NSLayoutConstraint.Create(subview, NSLayoutAttribute.Right, NSLayoutRelation.Equal, uiView, NSLayoutAttribute.RightMargin, multiplier: 1, constant: edgeInsets.Right);
            constraints[2] = NSLayoutConstraint.Create(subview, NSLayoutAttribute.Top, NSLayoutRelation.Equal, uiView, NSLayoutAttribute.TopMargin, multiplier: 1, constant: edgeInsets.Top);
            constraints[3] = NSLayoutConstraint.Create(subview, NSLayoutAttribute.Bottom, NSLayoutRelation.Equal, uiView, NSLayoutAttribute.BottomMargin, multiplier: 1, constant: edgeInsets.Bottom);

            uiView.AddConstraints(constraints);
        }

        /// <summary>
        /// Adds the receiver to targetView and pins it to all four of targetView's edges. The
        /// constraints are activated directly rather than added to a chosen view. Left and Right
        /// anchors are used, so the pinning does not flip in right-to-left layouts.
        /// </summary>
        public static void AddAsSubview(this UIView view, UIView targetView)
        {
            targetView.AddSubview(view);
            view.TranslatesAutoresizingMaskIntoConstraints = false;
            NSLayoutConstraint.ActivateConstraints(new[]
            {
                view.TopAnchor.ConstraintEqualTo(targetView.TopAnchor),
                view.BottomAnchor.ConstraintEqualTo(targetView.BottomAnchor),
                view.LeftAnchor.ConstraintEqualTo(targetView.LeftAnchor),
                view.RightAnchor.ConstraintEqualTo(targetView.RightAnchor)
            });
        }

        /// <summary>
        /// Lazy depth-first search that never yields the receiver itself. For each direct subview,
        /// its own matching descendants come first, then the subview if its tag matches. For
        /// example, if A contains B (tag 5) and B contains C (tag 5), searching A for 5 yields C,
        /// then B.
        /// </summary>
        public static IEnumerable<UIView> GetViewsWithTag(this UIView view, int tag)
        {
            for (var index = 0; index < view.Subviews.Length; index++)
            {
                var subView = view.Subviews[index];
                if (subView.Subviews.Length > 0)
                    foreach (var internalSubView in subView.GetViewsWithTag(tag))
                        yield return internalSubView;

                if (subView.Tag == tag)
                    yield return subView;
            }
        }
    }
}
