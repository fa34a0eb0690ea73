using Android.App;
using Android.Content;
using Android.Gms.Common;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.AppCompat.Content.Res;
using FenvaRex.Mobile.Droid.Extensions.AssetManagerExtensions;
using FenvaRex.Mobile.Droid.Extensions.StringExtensions;
using FenvaRex.Mobile.Droid.Helpers;
using NLog;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SOLRIRO.FenvaRex.Common.Extensions;
using View = Android.Views.View;

namespace FenvaRex.Mobile.Droid.Extensions
{
    public static class ContextExtensions
    {
        /// <summary>
        /// Assumed keyboard height in pixels: a height gap above this many pixels is taken to mean
        /// the keyboard is open.
        /// </summary>
        private const int KeyboardAssumedHeight = 200;
        private static readonly Logger AnotarLogger = LogManager.GetLogger(typeof(ContextExtensions).FullName);
        private const int DelayMsForFocusRequestRetry = 100;
        private const int DelayMsForGainingNewFocus = 100;
        private const int MoveEventsConsideredUserIsScrolling = 5;
        /// <summary>
        /// Cache shared by every context, so each font file is read from the assets only once per
        /// process.
        /// </summary>
        private static readonly Dictionary<string, Typeface> _loadedFonts = new();
        /// <summary>
        /// Counts Move events since the last Down, so a drag can be told apart from a tap.
        /// </summary>
        private static int _movedEvents;
        /// <summary>
        /// The view that last held or lost focus, kept by the global focus listener so
        /// HideSoftKeyboard can clear it when no view is passed.
        /// </summary>
        private static View _lastFocus;


        /// <summary>
        /// Returns true only when Play Services report success; a user-resolvable error and an
        /// unsupported device are both logged and return false.
        /// </summary>
        public static bool IsPlayServicesAvailable(this Context context)
        {
            int resultCode = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(context);
            string logMsg;
            string errorString;

            if (resultCode != ConnectionResult.Success)
            {
                if (GoogleApiAvailability.Instance.IsUserResolvableError(resultCode))
                {
                    errorString = GoogleApiAvailability.Instance.GetErrorString(resultCode);
                    AnotarLogger.Debug("Method: 'Boolean IsPlayServicesAvailable(Context)'. Line: ~42. " + errorString);
                }
                else
                {
                    errorString = "Google Play Services are not supported";
                    AnotarLogger.Debug("Method: 'Boolean IsPlayServicesAvailable(Context)'. Line: ~46. " + errorString);
                }

                return false;
            }

            logMsg = "Google Play Services are available.";
            AnotarLogger.Debug("Method: 'Boolean IsPlayServicesAvailable(Context)'. Line: ~52. " + logMsg);
            return true;
        }

        /// <summary>
        /// Focuses the field, puts the cursor after the last character, then asks for the keyboard.
        /// If focus or the show request fails, it tries once more after 100 ms, with retryOnFail
        /// false so it cannot retry again.
        /// </summary>
        public static async Task ShowSoftKeyboard(this Context context, EditText view, ShowFlags showFlags = ShowFlags.Explicit, bool retryOnFail = true)
        {
            if (view == null) return;

            var focusResponse = view.RequestFocus();

            var textLength = view.Text?.Length;
            if (textLength.HasValue)
            {
                view.SetSelection(textLength.Value);
            }

            var showResponse = GetInputMethodManager(context)?.ShowSoftInput(view, showFlags);

            if (!retryOnFail) return;
            if (!focusResponse || !showResponse.GetValueOrDefault())
            {
                await Task.Delay(DelayMsForFocusRequestRetry);
                // we may not need to recheck focusResponse, if showResponse will be true by this method then we know we have at least focus
                await ShowSoftKeyboard(context, view, showFlags, false);
            }
        }

        /// <summary>
        /// Uses the tracked focus first and falls back to viewFocus only when nothing is tracked.
        /// Returns early when neither is set. Resets the tracked focus afterwards.
        /// </summary>
        public static void HideSoftKeyboard(this Context context, View viewFocus = null)
        {
            if (_lastFocus == null && viewFocus == null) return;
            _lastFocus ??= viewFocus;

            _lastFocus.ClearFocus();

            GetInputMethodManager(context)?.HideSoftInputFromWindow(_lastFocus.WindowToken, 0);
            _lastFocus = null;
        }

        public static InputMethodManager GetInputMethodManager(this Context context)
        {
            return (InputMethodManager)context.GetSystemService(Context.InputMethodService);
        }

        /// <summary>
        /// Removing the handler before adding it keeps repeated calls from subscribing it twice.
        /// </summary>
        public static void AttachFocusChangeListener(this Activity activity)
        {
            activity.Window.DecorView.ViewTreeObserver.GlobalFocusChange -= ViewTreeObserverOnGlobalFocusChange;
            activity.Window.DecorView.ViewTreeObserver.GlobalFocusChange += ViewTreeObserverOnGlobalFocusChange;
        }

        /// <summary>
        /// Call this from the activity's DispatchTouchEvent. The normal handler always runs first
        /// and its result is always returned. Focus is cleared only on an Up that lands outside the
        /// focused EditText's vertical range and comes after at most 5 moves.
        /// </summary>
        public static bool HandleDispatchTouchEvent(this Activity activity, MotionEvent ev, Func<MotionEvent, bool> activityDispatchTouchHandler)
        {
            if (activity.CurrentFocus is not EditText currentFocusEditText)
            {
                return activityDispatchTouchHandler(ev);
            }

            var handled = activityDispatchTouchHandler(ev);

            // Lifted entire contents from https://stackoverflow.com/questions/7875276/android-hiding-soft-keyboard-when-user-taps-outside-of-the-edittext/22817686#22817686
            // There are ton of points missed for why you should not touch this code :D
            #region Don't touch this code
            if (ev.Action == MotionEventActions.Down)
            {
                _movedEvents = 0;
            }

            // we must track if user is scrolling or NOT, since touching in list view while scroll is active causes focus loss
            if (ev.Action == MotionEventActions.Move)
            {
                _movedEvents += 1;
            }

            if (ev.Action != MotionEventActions.Up)
            {
                return handled;
            }

            if (_movedEvents > MoveEventsConsideredUserIsScrolling)
            {
                return handled;
            }

            var outRect = new Rect();
            currentFocusEditText.GetGlobalVisibleRect(outRect);

            // Only the vertical position is checked, so a tap on the field's row to its left or
            // right keeps focus.
            if ((ev.RawY > outRect.Top) && (ev.RawY < outRect.Bottom))
            {
                return handled;
            }

            // Clear focus
            currentFocusEditText.ClearFocus();
            #endregion

            // The annoying part is that even tho we can hook into clearing focus but
            // the keyboard not closing for some reason, so we fire a task to close it,
            // however because the ViewTreeObserverOnGlobalFocusChange it's not easy to know if
            // focus was removed so we give it a little time to "stain" then check
            FireRemovingFocus(activity);

            return handled;
        }

        /// <summary>
        /// async void means callers cannot await it, and any exception goes to the synchronization
        /// context rather than the caller.
        /// </summary>
        public static async void HideKeyboardIfNoFocus(this Activity activity)
        {
            await Task.Delay(5);
            if (activity.CurrentFocus is not EditText)
            {
                HideSoftKeyboard(activity);
            }
        }

        /// <summary>
        /// The result is truncated, not rounded. For example, 3 dp at density 2.625 gives 7.875,
        /// which becomes 7 px.
        /// </summary>
        public static int DpToPx(this Context context, int dp)
        {
            return (int)(dp * DisplayMetricsCache.DeviceDensity);
        }

        /// <summary>
        /// Null or empty names give null. The name is lowercased before lookup because Android
        /// resource names are lowercase.
        /// </summary>
        public static Drawable GetDrawable(this Context context, string drawableName)
        {
            if (drawableName.IsNullOrEmpty())
            {
                return null;
            }

            var resourceId = drawableName.ToLower().GetDrawableId(context);
            return AppCompatResources.GetDrawable(context, resourceId);
        }

        /// <summary>
        /// rootViewHeight must be in pixels. On a 2000 px display, a 1700 px root view leaves a 300
        /// px gap, which is over 200, so the keyboard counts as visible.
        /// </summary>
        public static bool IsKeyboardVisible(this Context context, float rootViewHeight)
        {
            return DisplayMetricsCache.DeviceDisplayMetrics.HeightPixels - rootViewHeight > KeyboardAssumedHeight;
        }

        /// <summary>
        /// Determine whether a keyboard is/will be covering a specific activity view that is in question, by
        /// measurement of the height of the view, and the assumed height of the keyboard that will be displayed.
        /// </summary>
        /// <param name="view">Activity's view to check whether keyboard is/will cover view when focus / tap into a text field</param>
        /// <param name="keyboardToolBarView">View of the tool bar above keyboard view to consider as blocking keyboard, if not provided it is ignored</param>
        public static bool DoesKeyboardHideView(this Context context, View view, View keyboardToolBarView = null)
        {
            // When a toolbar is given, the view is hidden if its bottom edge lies below the
            // toolbar's top edge.
            if (keyboardToolBarView != null)
            {
                return view.Bottom > keyboardToolBarView.Top;
            }

            var viewHeight = view.Height;
            var viewTop = view.Top;
            var toolBarHeight = keyboardToolBarView?.Height;
            // Past the check above, the toolbar is always null here, so only the assumed keyboard
            // height is compared.
            return (DisplayMetricsCache.DeviceDisplayMetrics.HeightPixels - viewHeight - viewTop) < (KeyboardAssumedHeight + toolBarHeight.GetValueOrDefault());
        }

        /// <summary>
        /// Not synchronized; call this from the UI thread.
        /// </summary>
        public static Typeface GetTypeface(this Context context, string fontName)
        {
            if (!_loadedFonts.ContainsKey(fontName))
            {
                _loadedFonts[fontName] = context.Assets.CreateTypeface(fontName);
            }

            return _loadedFonts[fontName];
        }

        public static void HandlePdfUrl(this Context context, string url)
        {
            HandleUrl(context, url, "application/pdf");
        }

        /// <summary>
        /// Returns without starting anything when no app can handle the URI and type. Failures at
        /// launch are logged and swallowed, never thrown.
        /// </summary>
        public static void HandleUrl(this Context context, string url, string mimeType)
        {
            var intent = new Intent(Intent.ActionView);
            intent.SetDataAndType(Android.Net.Uri.Parse(url), mimeType);

            if (intent.ResolveActivity(context.PackageManager) == null)
            {
                AnotarLogger.Debug("Method: 'Void HandleUrl(Context, String, String)'. Line: ~222. " + "User does not have a PDF viewer installed");
                return;
            }

            try
            {
                context.StartActivity(intent);
            }
            catch (ActivityNotFoundException e)
            {
                AnotarLogger.DebugException("Method: 'Void HandleUrl(Context, String, String)'. Line: ~232. " + "User does not have a PDF viewer installed", e);
            }
            catch (Exception e)
            {
                AnotarLogger.DebugException("Method: 'Void HandleUrl(Context, String, String)'. Line: ~236. " + e.Message, e);
            }
        }

        #region Helpers for checking if loss of focus was intended
        private static void ViewTreeObserverOnGlobalFocusChange(object sender, ViewTreeObserver.GlobalFocusChangeEventArgs e)
        {
            // Keeps the old view when focus moves to nothing, so HideSoftKeyboard still has a
            // window token to use.
            _lastFocus = e.NewFocus ?? e.OldFocus;
        }

        /// <summary>
        /// This 100 ms wait plus the 5 ms in HideKeyboardIfNoFocus lets any newly tapped field take
        /// focus before the keyboard is hidden.
        /// </summary>
        private static async void FireRemovingFocus(Activity activity)
        {
            // Wait for focus to "stain"
            await Task.Delay(DelayMsForGainingNewFocus);
            if (activity.CurrentFocus is not EditText)
            {
                HideKeyboardIfNoFocus(activity);
            }
        }
        #endregion
    }
}
