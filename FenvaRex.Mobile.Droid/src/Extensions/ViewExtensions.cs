/*
 * Android view helpers. The theme-key variants resolve a key through
 * ThemeRepositoryLocator.Repository and forward to the color overloads. Background helpers build
 * or reuse GradientDrawable instances for fills, strokes, rounded corners and pressed states.
 * Other helpers cover flip and fade animations, visible-area checks, recursive searches of the
 * view tree, a cached FindViewById, layout size updates and null-tolerant visibility changes.
 * Methods that reuse a background edit the existing GradientDrawable in place and then reassign
 * it, so corner radii or strokes set earlier survive. How other background types are treated
 * differs from method to method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Animation;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight.Interfaces;
using FenvaRex.Mobile.Core.Schemes.Common;
using FenvaRex.Mobile.Core.Services.Themes;
using FenvaRex.Mobile.Droid.Bindings;
using FenvaRex.Mobile.Droid.Controls;
using FenvaRex.Mobile.Droid.Extensions.CurrentActivityExtensions;
using FenvaRex.Mobile.Droid.UILibrary;
using Java.Lang;
using Microsoft.Maui.ApplicationModel;
using AndroidRect = Android.Graphics.Rect;
using AndroidTextView = Android.Widget.TextView;
using AndroidColor = Android.Graphics.Color;
using NLog;

namespace FenvaRex.Mobile.Droid.Extensions
{
    public static class ViewExtensions
    {
        /// <summary>
        /// Only the cached FindViewById writes to this logger, when it reports null arguments.
        /// </summary>
        private static Logger AnotarLogger = LogManager.GetLogger(typeof(ViewExtensions).FullName);

        public static void SetColor(this GradientDrawable view, string colorKey)
        {
            view.SetColor(ThemeRepositoryLocator.Repository[colorKey].ToAndroidColor());
        }

        public static void SetBackgroundColor(this View view, string colorKey)
        {
            view.SetBackgroundColor(ThemeRepositoryLocator.Repository[colorKey].ToAndroidColor());
        }

        /// <summary>
        /// Both key-based SetBorderTheme overloads resolve the color first and defer to the
        /// AndroidColor overloads further down.
        /// </summary>
        public static void SetBorderTheme(this View view, string colorKey, string parameter)
        {
            view.SetBorderTheme(ThemeRepositoryLocator.Repository[colorKey].ToAndroidColor(), parameter);
        }

        public static void SetBorderTheme(this View view, string colorKey, BorderProperties borderProperties)
        {
            view.SetBorderTheme(ThemeRepositoryLocator.Repository[colorKey].ToAndroidColor(), borderProperties);
        }

        public static void SetBackgroundTint(this View view, string colorKey)
        {
            // A single-color tint list applies the same tint in every view state.
            view.BackgroundTintList = Android.Content.Res.ColorStateList.ValueOf(ThemeRepositoryLocator.Repository[colorKey].ToAndroidColor());
        }

        public static void SetFadeInBackgroundColor(this View view, string colorKey)
        {
            AndroidColor colorBase = ThemeRepositoryLocator.Repository[colorKey].ToAndroidColor();
            // Eleven stops share one RGB, with alpha rising from 0 to 255. The steps are small at
            // both ends and large in the middle, so the color fades in toward the bottom edge.
            int[] colors = new int[]
            {
                new AndroidColor(colorBase.R, colorBase.G, colorBase.B, 0),
                new AndroidColor(colorBase.R, colorBase.G,colorBase.B, 5) ,
                new AndroidColor(colorBase.R, colorBase.G,colorBase.B,20) ,
                new AndroidColor(colorBase.R, colorBase.G,colorBase.B,60),
                new AndroidColor(colorBase.R, colorBase.G,colorBase.B,100),
                new AndroidColor(colorBase.R, colorBase.G,colorBase.B,150),
                new AndroidColor(colorBase.R, colorBase.G,colorBase.B,200),
                new AndroidColor(colorBase.R, colorBase.G,colorBase.B,225),
                new AndroidColor(colorBase.R, colorBase.G,colorBase.B,235),
                new AndroidColor(colorBase.R, colorBase.G,colorBase.B,245),
                new AndroidColor(colorBase.R, colorBase.G,colorBase.B,255)
            };
            view.Background = new GradientDrawable(GradientDrawable.Orientation.TopBottom, colors);
        }

        public static void SetDrawableStrokeColor(this View view, string colorKey)
        {
            if (view != null)
            {
                GradientDrawable drawableToModify;
                // An existing GradientDrawable keeps its fill and corners and only gets a new
                // stroke. A missing background gets a blank drawable, and any other background
                // type is left untouched.
                if (view.Background is GradientDrawable gradientDrawable)
                {
                    drawableToModify = gradientDrawable;
                }
                else if (view.Background == null)
                {
                    drawableToModify = new GradientDrawable();
                }
                else
                {
                    return;
                }

                // The stroke width is a fixed 2 pixels and is not scaled for screen density.
                drawableToModify.SetStroke(2, ThemeRepositoryLocator.Repository[colorKey].ToAndroidColor());
                view.Background = drawableToModify;
            }
        }

        public static bool IsJavaPeerDisposed(this IJavaObject javaObject)
        {
            // Note: JavaPeerHandle is not available in MAUI. Checking Handle == IntPtr.Zero to determine this
            return javaObject.Handle == IntPtr.Zero;
        }

        /// <summary>
        /// Make a flip animation
        /// </summary>
        /// <param name="view">The handled view</param>
        /// <param name="middleAnimation">Indermediate animation action</param>
        /// <param name="onFlipFinished">Optional - When the whole flip finished, the optional action will be called here</param>
        public static void AnimateFlip(this View view, Action middleAnimation, Action onFlipFinished = null)
        {
            // Both halves of the flip share this handler, which copies the animated angle into
            // RotationY on each frame.
            EventHandler<ValueAnimator.AnimatorUpdateEventArgs> onRotationUpdate = (s, e) =>
            {
                view.RotationY = (float)e.Animation.AnimatedValue;
            };

            var animatorFlipOut = ValueAnimator.OfFloat(0f, 90f);
            animatorFlipOut.SetDuration(150);
            animatorFlipOut.Update += onRotationUpdate;

            EventHandler onFlipOutEnd = null;
            // At 90 degrees the view is edge-on and cannot be seen. Jumping to 270, also edge-on,
            // lets the second half keep turning in the same direction up to 360 instead of
            // rotating back.
            onFlipOutEnd = (s, e) =>
            {
                // Each phase removes its handlers when it ends, so the finished animator keeps no
                // handler that refers to the view.
                animatorFlipOut.Update -= onRotationUpdate;
                animatorFlipOut.AnimationEnd -= onFlipOutEnd;

                // Set the side view to back
                view.RotationY = 270f;

                // flip in animation
                var animatorFlipIn = ValueAnimator.OfFloat(270f, 360f);
                animatorFlipIn.SetDuration(150);
                animatorFlipIn.Update += onRotationUpdate;

                EventHandler onFlipInEnd = null;
                onFlipInEnd = (sender, args) =>
                {
                    animatorFlipIn.Update -= onRotationUpdate;
                    animatorFlipIn.AnimationEnd -= onFlipInEnd;

                    // Don't delete !!! View need to be reset
                    view.RotationY = 0;
                    // onFlipFinished runs after the reset, so it sees RotationY at 0.
                    onFlipFinished?.Invoke();
                };
                animatorFlipIn.AnimationEnd += onFlipInEnd;

                // middleAnimation runs while the view is edge-on, so content changed here appears
                // only as the flip-in turns it into view. The whole flip takes about 300 ms.
                middleAnimation?.Invoke();
                animatorFlipIn.Start();
            };
            animatorFlipOut.AnimationEnd += onFlipOutEnd;

            animatorFlipOut.Start();
        }

        public static int ShortAnimationDuration(this View view)
        {
            // This is the platform's short animation time in milliseconds, read from system
            // resources.
            return view.Resources.GetInteger(Android.Resource.Integer.ConfigShortAnimTime);
        }

        public static int NoAnimationDuration(this View view)
        {
            // Ignores the view and always returns 0.
            return 0;
        }

        /// <summary>
        /// Checks if view is presented fully inside of another (shifting bottom if one is higher)
        /// </summary>
        /// <param name="view"></param>
        /// <param name="anotherView"></param>
        /// <returns></returns>
        public static bool IsFullyPresentedInside(this View view, View anotherView, out int overlap)
        {
            // overlap stays 0 on every early return and whenever the child's bottom lies inside
            // the frame.
            overlap = 0;
            var child = view;
            var parent = anotherView;

            if (child == null || parent == null)
                return false;

            if (!child.IsShown || !parent.IsShown)
                return false;

            AndroidRect childRect = new AndroidRect();
            child.GetGlobalVisibleRect(childRect);

            // Should dynamically change, when menu is moved to top, on short screen (e.g. Samsung s8)
            AndroidRect parentRect = new AndroidRect();
            // The window's visible display frame excludes areas covered by system bars or the
            // keyboard. It is not the parent's own bounds.
            parent.GetWindowVisibleDisplayFrame(parentRect);

            // Only the bottom edges are compared. When the child fits, the result is whether the
            // two rectangles intersect at all, and Intersect also shrinks childRect to the shared
            // area. For example, a child bottom of 2000 against a frame bottom of 1900 returns
            // false with overlap 100.
            if (childRect.Bottom <= parentRect.Bottom)
                return childRect.Intersect(parentRect);
            else
            {
                overlap = childRect.Bottom - parentRect.Bottom;
                return false;
            }
        }

        public static View[] GetChildren(this ViewGroup viewGroup)
        {
            // Children come back in index order, and an empty group yields an empty array.
            return Enumerable.Range(0, viewGroup.ChildCount).Select(x => viewGroup.GetChildAt(x)).ToArray();
        }

        public static List<View> FindViewsWithTag(this View root, string tag)
        {
            List<View> views = new List<View>();

            // For a ViewGroup root only its descendants are tested, never the root itself. A plain
            // View root is tested directly.
            List<View> children = root is ViewGroup group ? group.GetChildren().ToList() : new List<View>() { root };

            foreach (View child in children)
            {
                // The search is depth-first: matches inside a child group are added before the
                // group itself.
                if (child is ViewGroup subGroup)
                    views.AddRange(FindViewsWithTag(subGroup, tag));

                // Only views whose Visibility is Visible count. Invisible and Gone views are
                // dropped, but their descendants are still searched.
                if (child.Tag != null && child.Tag.Equals(tag) && child.Visibility == ViewStates.Visible)
                {
                    views.Add(child);
                }
            }

            return views;
        }

        public static List<View> FindViews(this View root, Predicate<View> predicate)
        {
            List<View> views = new List<View>();

            // Uses the same traversal as FindViewsWithTag with the predicate as the only filter,
            // so hidden views are included.
            List<View> children = root is ViewGroup group ? group.GetChildren().ToList() : new List<View>() { root };

            foreach (View child in children)
            {
                if (child is ViewGroup subGroup)
                    views.AddRange(FindViews(subGroup, predicate));

                if (predicate(child))
                {
                    views.Add(child);
                }
            }

            return views;
        }

        public static T FindView<T>(this View view, Predicate<T> searchedView = null) where T : View
        {
            // A null predicate accepts any view of type T. Each view is tested before its
            // children, so the first match in pre-order wins.
            if (view is T viewAsT && (searchedView?.Invoke(viewAsT) ?? true))
            {
                return viewAsT;
            }

            if (!(view is ViewGroup viewGroup))
            {
                return null;
            }

            T interestedView = null;
            var children = viewGroup.GetChildren();
            foreach (var child in children)
            {
                // The search stops at the first child subtree that returns a match.
                interestedView = child.FindView(searchedView);
                if (interestedView != null)
                {
                    break;
                }
            }

            return interestedView;
        }

        // https://stackoverflow.com/questions/5068025/background-border-that-doesnt-cut-off-the-corners
        public static void SetRoundedBackground(this View view,
              float topLeft,
              float topRight,
              float bottomRight,
              float bottomLeft,
              int backgroundColor,
              int border = 0,
              int borderColor = 0,
              bool removeLeftBorder = false,
              bool removeTopBorder = false,
              bool removeRightBorder = false,
              bool removeBottomBorder = false)
        {
            // GradientDrawable takes an x and a y radius for each corner, in the order top-left,
            // top-right, bottom-right, bottom-left.
            var outerRadii = new[]
            {
                topLeft, topLeft,
                topRight, topRight,
                bottomRight, bottomRight,
                bottomLeft, bottomLeft
            };

            var background = new GradientDrawable();
            background.SetShape(ShapeType.Rectangle);
            background.SetCornerRadii(outerRadii);
            background.SetColor(backgroundColor);

            // The color is rebuilt from its ARGB components to turn the packed int into the
            // AndroidColor that SetStroke takes.
            var androidColor = AndroidColor.Argb(
                AndroidColor.GetAlphaComponent(borderColor),
                AndroidColor.GetRedComponent(borderColor),
                AndroidColor.GetGreenComponent(borderColor),
                AndroidColor.GetBlueComponent(borderColor));
            // With the default border of 0, no visible stroke is drawn.
            background.SetStroke(border, androidColor);

            // A negative inset equal to the border width pushes that edge, stroke included, past
            // the view bounds, where it is clipped. For example, border 3 with removeTopBorder
            // shifts the top edge by -3.
            view.Background = new InsetDrawable(background,
                removeLeftBorder ? -border : 0, removeTopBorder ? -border : 0,
                removeRightBorder ? -border : 0, removeBottomBorder ? -border : 0);
        }

        /// <summary>
        /// This replaces any existing background, whereas the state helpers below reuse a
        /// GradientDrawable.
        /// </summary>
        public static void SetBackgroundColorWithCornerRadius(this View view, int color, float cornerRadius)
        {
            var background = new GradientDrawable();
            background.SetCornerRadius(cornerRadius);
            background.SetColor(color);

            view.Background = background;
        }

        public static GradientDrawable GetBackgroundGradientDrawable(this View view)
        {
            // A newly created drawable is not attached to the view until the caller assigns it.
            return view.Background as GradientDrawable ?? new GradientDrawable();
        }

        public static void SetBackgroundColorsForStates(this View view, IDictionary<int, AndroidColor> colorsForStates)
        {
            if (colorsForStates == null)
            {
                return;
            }

            // Reusing the current GradientDrawable keeps its corners and stroke. Any other
            // background type is replaced by a new drawable.
            var background = view.GetBackgroundGradientDrawable();
            var (states, colors) = colorsForStates.GetStatesAndColors();
            background.SetColor(new ColorStateList(states, colors));
            view.Background = background;
        }

        public static void SetBackgroundColorsForStates(this View view, AndroidColor normalColor, AndroidColor pressedColor)
        {
            // -StatePressed matches every non-pressed state, so one of the two colors always
            // applies.
            view.SetBackgroundColorsForStates(new Dictionary<int, AndroidColor>
            {
                {-Android.Resource.Attribute.StatePressed, normalColor},
                {Android.Resource.Attribute.StatePressed, pressedColor}
            });
        }

        public static (int x, int y) GetLocationOnScreen(this View view)
        {
            int[] location = new int[2];
            view.GetLocationOnScreen(location);
            // Screen coordinates are in pixels, with x at index 0 and y at index 1.
            return (location[0], location[1]);
        }

        public static CiRect ToCiRectInRoot(this View view)
        {
            // The current activity's base activity must implement IStatusBarHeightProvider,
            // otherwise the cast throws InvalidCastException.
            var statusBarHeight = ((Interfaces.IStatusBarHeightProvider)Microsoft.Maui.ApplicationModel.Platform.CurrentActivity.GetBaseActivity()).StatusBarHeight;
            var (x, y) = view.GetLocationOnScreen();
            // Subtracting the status bar height measures y from below the status bar. A view at
            // screen y 300 with a 72-pixel bar gets y 228.
            return new CiRect(x, y - statusBarHeight, view.Width, view.Height);
        }

        public static CiBogusView ToCiBogusView(this View view, ISpotlightPO spotlightPO)
        {
            // A null view yields null instead of a wrapper.
            if (view is null)
            {
                return null;
            }

            return new CiBogusView(view, spotlightPO);
        }

        public static T FindViewById<T>(this View root, int id, Dictionary<int, View> cache) where T : View
        {
            if (root is null)
            {
                string error = "FindViewById: root is null";
                AnotarLogger.Error(error);
                return null;
            }

            if (cache is null)
            {
                string error = "FindViewById: cache is null";
                AnotarLogger.Error(error);
                return null;
            }

            // A cached entry of a different type is ignored, and the fresh lookup below replaces
            // it.
            if (cache.TryGetValue(id, out var viewFromCache))
            {
                if (viewFromCache is T cachedView)
                {
                    return cachedView;
                }
            }

            T view = root.FindViewById<T>(id);

            // Misses are not cached, so a view added later can still be found by the same id.
            if (view != null)
            {
                cache[id] = view;
            }

            return view;
        }

        public static void UpdateHeight(this View view, int height)
        {
            var layoutParameters = view.LayoutParameters;

            if (layoutParameters is null)
            {
                return;
            }

            // Skipping equal values avoids reassigning LayoutParameters, which requests a new
            // layout pass.
            if (layoutParameters.Height == height)
            {
                return;
            }

            layoutParameters.Height = height;
            // Reassigning the same object makes the view pick up the change and lay itself out
            // again.
            view.LayoutParameters = layoutParameters;
        }

        public static void UpdateWidth(this View view, int width)
        {
            var layoutParameters = view.LayoutParameters;

            if (layoutParameters is null)
            {
                return;
            }

            if (layoutParameters.Width == width)
            {
                return;
            }

            layoutParameters.Width = width;
            view.LayoutParameters = layoutParameters;
        }

        public static void SetVisibilityIfNotNull(this View view, ViewStates desiredState)
        {
            if (view is null)
            {
                return;
            }

            view.Visibility = desiredState;
        }

        /// <summary>
        /// Null elements are skipped, and the views after them are still processed.
        /// </summary>
        public static void SetVisibilityIfNotNull(this View[] views, bool isVisible)
        {
            foreach (var view in views)
            {
                if (view is null)
                {
                    continue;
                }

                view.SetVisibilityIfNotNull(isVisible);
            }
        }

        public static void SetVisibilityIfNotNull(this View view, bool isVisible)
        {
            // false maps to Gone, so the view also gives up its layout space.
            var desiredState = isVisible ? ViewStates.Visible : ViewStates.Gone;
            view.SetVisibilityIfNotNull(desiredState);
        }

        public static void SetAnimatedVisibility(this View view, ViewStates desiredState)
        {
            // Add fade animation
            var visible = desiredState == ViewStates.Visible;
            var alpha = visible ? 1 : 0;
            if (visible)
            {
                // When showing, the view becomes visible before the fade starts, so the rise in
                // alpha can be seen.
                view.Visibility = ViewStates.Visible;
            }

            // The end action applies desiredState only after the 300 ms fade. A hide to Gone or
            // Invisible therefore takes effect at the end, and Invisible leaves alpha at 0.
            view.Animate()
                .Alpha(alpha)
                .SetDuration(300)
                .WithEndAction(
                    new Java.Lang.Runnable(
                        () => view.Visibility = desiredState))
                .Start();
        }

        public static void SetBorderTheme(this View view, AndroidColor color, string parameter)
        {
            // BorderProperties.FromString parses the parameter using the view's context.
            var properties = BorderProperties.FromString(view.Context, parameter);
            view.SetBorderTheme(color, properties);
        }

        public static void SetBorderTheme(this View view, AndroidColor color, BorderProperties borderProperties)
        {
            GradientDrawable drawableToModify;

            // A plain ColorDrawable becomes a GradientDrawable carrying the same color, so the
            // fill survives adding a border.
            if (view.Background is ColorDrawable colorDrawable)
            {
                drawableToModify = new GradientDrawable();
                drawableToModify.SetColor(colorDrawable.Color);
            }
            else
            {
                // An existing GradientDrawable is edited in place, and any other background type
                // is replaced by a blank one.
                drawableToModify = view.Background as GradientDrawable ?? new GradientDrawable();
            }

            // A null thickness leaves any existing stroke unchanged. Dashes apply only when both
            // dash width and gap are set.
            if (borderProperties.BorderThickness != null)
            {
                if (borderProperties.DashGap != null && borderProperties.DashWidth != null)
                {
                    drawableToModify.SetStroke(borderProperties.BorderThickness.Value, color,
                        borderProperties.DashWidth.Value, (float)borderProperties.DashGap.Value);
                }
                else
                {
                    drawableToModify.SetStroke(borderProperties.BorderThickness.Value, color);
                }
            }

            // A null radius keeps the drawable's current corners.
            if (borderProperties.BorderRadius != null)
            {
                drawableToModify.SetCornerRadius((float)borderProperties.BorderRadius.Value);
            }

            view.Background = drawableToModify;
        }

        public static void InflateView(this ViewGroup view, Android.Content.Context context, int layoutId)
        {
            // Passing the view as root attaches the inflated layout to it as children.
            var inflater = context.GetSystemService(Android.Content.Context.LayoutInflaterService) as Android.Views.LayoutInflater;
            inflater.Inflate(layoutId, view);
        }
    }
}
