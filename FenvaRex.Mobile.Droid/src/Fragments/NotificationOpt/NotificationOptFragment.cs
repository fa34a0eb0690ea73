/*
 * Shows a cancelable dialog that asks the user to turn on push notifications. It has a themed
 * logo, a title, two subtitles and two buttons. The enable and skip buttons are bound to commands
 * on the notification view model. The base class drives the steps: BeforeBinding resolves the
 * views into fields, and SetupTexts, Bind and SetBackground then use those fields. So view lookup
 * has to happen before any of the other steps.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using FenvaRex.Mobile.Droid.Converters.Common;

namespace FenvaRex.Mobile.Droid.Fragments.NotificationOpt;

/// <summary>
/// Shown as a dialog over the ShellViewModel activity. It can be dismissed by the user and is added
/// to the back stack.
/// </summary>
[Register("fenvarex.mobile.droid.fragments.NotificationOptFragment")]
[MvxDialogFragmentPresentation(Cancelable = true, AddToBackStack = true, ActivityHostViewModelType = typeof(ShellViewModel))]
public class NotificationOptFragment : DialogFragmentBase<SOLRIRO.Notifications.PushNotifications.ViewModels.NotificationOpt.NotificationOptViewModel>
{
    /// <summary>
    /// View references filled in by BeforeBinding; they stay null until the base class has inflated
    /// the layout and called it.
    /// </summary>
    private ImageView _logoImageView;
    private ConstraintLayout _rootConstraintLayout;
    private CiTextView _titleTextView;
    private CiTextView _firstSubtitleTextView;
    private CiTextView _secondSubtitleTextView;
    private CiButton _enableNotificationButton;
    private CiButton _skipForNowButton;

    /// <summary>
    /// Layout that the base class inflates; every resource id looked up in BeforeBinding must exist
    /// in it.
    /// </summary>
    protected override int FragmentId => Resource.Layout.fragment_notification_opt_layout;

    /// <summary>
    /// Returns the FragmentView built by the base call rather than inflating again.
    /// </summary>
    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
        base.OnCreateView(inflater, container, savedInstanceState);

        // Must follow the base call, because _rootConstraintLayout is only assigned in
        // BeforeBinding and would still be null before it.
        this.SetBackground();

        return this.FragmentView;
    }

    /// <summary>
    /// Each FindViewById uses an id from fragment_notification_opt_layout; a missing id leaves the
    /// matching field null and later steps would fail on it.
    /// </summary>
    protected override void BeforeBinding()
    {
        _rootConstraintLayout = this.FindViewById<ConstraintLayout>(Resource.Id.view_notification_opt_layout);
        _logoImageView = this.FindViewById<ImageView>(Resource.Id.logo_image_view);

        _titleTextView = this.FindViewById<CiTextView>(Resource.Id.notification_opt_title_text_view);
        _firstSubtitleTextView = this.FindViewById<CiTextView>(Resource.Id.notification_opt_first_subtitle_text_view);
        _secondSubtitleTextView = this.FindViewById<CiTextView>(Resource.Id.notification_opt_second_subtitle_text_view);

        _enableNotificationButton = this.FindViewById<CiButton>(Resource.Id.notification_opt_enable_notification_button);
        _skipForNowButton = this.FindViewById<CiButton>(Resource.Id.notification_opt_skip_now_button);
    }

    private void SetBackground()
    {
        // The colour is passed as a theme key name; the extension method resolves it to an actual
        // colour.
        _rootConstraintLayout.SetBackgroundColor("notificationOptBackgroundColor");
    }

    protected override void SetupTexts()
    {
        // Texts are read once from the localization provider at setup and are not bound, so a
        // language change needs the screen rebuilt.
        _titleTextView.Text = LocalizationProviderLocator.LocalizationProvider["NotificationOptTitle"];
        _firstSubtitleTextView.Text = LocalizationProviderLocator.LocalizationProvider["NotificationOptFirstSubtitle"];
        // The second subtitle is a format template; the localized brand name fills its
        // placeholder, for example "{0}" becomes the brand text.
        _secondSubtitleTextView.Text = string.Format(LocalizationProviderLocator.LocalizationProvider["NotificationOptSecondSubtitle"], LocalizationProviderLocator.LocalizationProvider["BrandName"]);

        _enableNotificationButton.Text = LocalizationProviderLocator.LocalizationProvider["NotificationOptEnableNotificationText"];
        _skipForNowButton.Text = LocalizationProviderLocator.LocalizationProvider["NotificationOptSkipNowText"];
    }

    protected override void Bind()
    {
        // All bindings below are collected in one set and take effect only when Apply is called at
        // the end.
        var set = this.CreateBindingSet<NotificationOptFragment, SOLRIRO.Notifications.PushNotifications.ViewModels.NotificationOpt.NotificationOptViewModel>();

        // Picks the logo drawable name from the current theme, using the notification logo prefix;
        // OneTime means a later theme change does not swap the image.
        set.Bind(_logoImageView)
            .For("DrawableName")
            .WithConversion<CurrentThemeToImageNameConverter>(ThemeImagesNamePrefixes.NotificationLogo.Droid)
            .OneTime();

        // Tapping runs the view model command that turns notifications on; skip runs the separate
        // skip command.
        set.Bind(_enableNotificationButton)
            .To(vm => vm.EnablePushNotificationCommand);

        set.Bind(_skipForNowButton)
            .To(vm => vm.SkipForNowPushNotificationCommand);

        set.Apply();
    }
}
