/*
 * A placeholder view that carries an ISpotlightPO and reports a location. It either mirrors an
 * existing view's bounds and position or uses fixed coordinates and size. Code that needs a View
 * with a location can therefore point at any screen region.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using FenvaRex.Mobile.Core.Spotlight;
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight.Interfaces;
using View = Android.Views.View;

namespace FenvaRex.Mobile.Droid.UILibrary;

public class CiBogusView
    : View,
      ISpotlightPOHolder
{
    private readonly int _x;
    private readonly int _y;

    /// <summary>
    /// The bounds are copied once, but location queries are passed on to the original view each
    /// time they are made.
    /// </summary>
    public CiBogusView(View originalView, ISpotlightPO spotlightPO)
        : base(originalView.Context)
    {
        OriginalView = originalView;
        SpotlightPO = spotlightPO;
        Right = originalView.Right;
        Left = originalView.Left;
        Top = originalView.Top;
        Bottom = originalView.Bottom;
    }

    /// <summary>
    /// Left and Top stay 0, so Right and Bottom equal the size. For example, width 120 and height
    /// 40 give a 120×40 rectangle, with its position taken from x and y.
    /// </summary>
    public CiBogusView(
        Context? context,
        int x,
        int y,
        int width,
        int height,
        ISpotlightPO spotlightPO)
        : base(context)
    {
        _x = x;
        _y = y;

        SpotlightPO = spotlightPO;

        Right = width;
        Bottom = height;
    }

    public ISpotlightPO SpotlightPO { get; set; }

    private View OriginalView { get; }

    public override void GetLocationOnScreen(int[] outLocation)
    {
        // OriginalView is null only after the coordinate constructor. outLocation needs at least
        // two elements.
        if (OriginalView is null)
        {
            outLocation[0] = _x;
            outLocation[1] = _y;
            return;
        }

        OriginalView.GetLocationOnScreen(outLocation);
    }

    public override void GetLocationInWindow(int[] outLocation)
    {
        if (OriginalView is null)
        {
            outLocation[0] = _x;
            outLocation[1] = _y;
            return;
        }

        OriginalView.GetLocationInWindow(outLocation);
    }
}
