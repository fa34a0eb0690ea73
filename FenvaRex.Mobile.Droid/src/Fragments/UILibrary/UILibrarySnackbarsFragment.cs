/*
 * Shows the snackbars section of the UI library, where clicking one text view flips it between two
 * theme colour schemes. AttachEvents adds the click handler and DetachEvents removes it, so the
 * two must stay paired. The handler keeps its state in the view's Tag, and colours come from the
 * theme repository through GetColor each time they are used.
 */
using System;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using FenvaRex.Mobile.Core.Services.Themes;
using FenvaRex.Mobile.Core.ViewModels.LogIn;
using FenvaRex.Mobile.Core.ViewModels.UILibrary;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Fragments.Base;

namespace FenvaRex.Mobile.Droid.Fragments.UILibrary;

/// <summary>
/// A fragment representing the Snackbars section of the UI Library
/// </summary>
[CiDetailPresentation(typeof(InitialLoginViewModel), AddToBackStack = true)]
[Register("fenvarex.mobile.droid.fragments.UILibrarySnackbarsFragment")]
public class UILibrarySnackbarsFragment : FragmentBase<UILibrarySnackbarsViewModel>
{
    /// <summary>
    /// Expression-bodied, so each access repeats the theme lookup.
    /// </summary>
    private static Color BuyPrimaryBackgroundColor => GetColor("buyPrimaryBackgroundColor");

    private static Color BuyPrimaryForegroundColor => GetColor("buyPrimaryForegroundColor");

    private static Color SellPrimaryBackgroundColor => GetColor("sellPrimaryBackgroundColor");

    private static Color SellPrimaryForegroundColor => GetColor("sellPrimaryForegroundColor");

    protected override int FragmentId => Resource.Layout.UILibrarySnackbarsFragment;

    /// <summary>
    /// Looked up on each access; the ! assumes the layout has this view, else subscribing throws.
    /// </summary>
    private TextView FirstDefaultConcealableView => FindViewById<TextView>(Resource.Id.default_concealable_text_view_one)!;

    protected override void AttachEvents()
    {
        base.AttachEvents();
        FirstDefaultConcealableView.Click += OnTextViewClick;
    }

    protected override void DetachEvents()
    {
        base.DetachEvents();
        FirstDefaultConcealableView.Click -= OnTextViewClick;
    }

    private void OnTextViewClick(object? sender, EventArgs e)
    {
        if (sender is not TextView textView)
        {
            return;
        }

        // Tag is the toggle: null gives sell colours and sets Tag, a set Tag gives buy colours and
        // clears it, so clicks alternate.
        if (textView.Tag == null)
        {
            textView.Tag = Context!.GetString(Resource.String.check_icon);
            textView.SetTextColor(SellPrimaryForegroundColor);
            textView.SetBackgroundColor(SellPrimaryBackgroundColor);
            textView.Text = "Click me to make me concealable!";
        }
        else
        {
            textView.Tag = null;
            textView.SetTextColor(BuyPrimaryForegroundColor);
            textView.SetBackgroundColor(BuyPrimaryBackgroundColor);
            textView.Text = "Click me to make me unconcealable!";
        }

        // Passes through Gone and ends Visible, so the view is shown after every click.
        textView.Visibility = ViewStates.Gone;
        textView.Visibility = ViewStates.Visible;
    }

    private static Color GetColor(string key)
    {
        return ThemeRepositoryLocator.Repository[key].ToAndroidColor();
    }
}
