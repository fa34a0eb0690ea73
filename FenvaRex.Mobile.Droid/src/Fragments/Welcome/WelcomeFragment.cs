/*
 * Builds the landing screen. Two ViewPager2 pagers, one for backgrounds and one for slide content,
 * show the same Slides list and are kept in step. A looping indicator follows the background
 * pager. OnCreateView finds the views, attaches adapters, applies bindings and then selects the
 * first page of each pager. After that it links the pagers by page-change propagation and by
 * mutual touch forwarding. OnDestroyView removes the touch listeners that OnCreateView installed
 * on the pagers' first child views.
 */
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager2.Widget;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.LogIn;
using FenvaRex.Mobile.Droid.Adapters.Welcome;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Controls.Common;
using FenvaRex.Mobile.Droid.Converters.Base;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.Listeners;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Plugin.Visibility;

namespace FenvaRex.Mobile.Droid.Fragments.Welcome;

[CiDetailPresentation(typeof(InitialLoginViewModel), Resource.Id.flyout_content, false, popBackStack: MvxPopBackStack.Immediate)]
[Register("fenvarex.mobile.droid.fragments." + nameof(WelcomeFragment))]
public class WelcomeFragment : FragmentBase<WelcomeViewModel>
{
    /// <summary>
    /// These view and adapter references are set in OnCreateView and are null before it runs.
    /// </summary>
    ViewPager2 _backgroundViewPager;
    ViewPager2 _contentViewPager;
    LoopingViewPagerIndicator _viewPagerIndicator;
    BackgroundAdapter _backgroundAdapter;
    SlideAdapter _contentAdapter;
    CiTextView _callToActionTextView;
    CiButton _openAccountButton;
    CiTextView _loginTextView;
    CiButton _disclaimerLabel;

    protected override int FragmentId => Resource.Layout.fragment_landing;

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
        base.OnCreateView(inflater, container, savedInstanceState);

        _backgroundViewPager = FragmentView.FindViewById<ViewPager2>(Resource.Id.background_view_pager);
        _contentViewPager = FragmentView.FindViewById<ViewPager2>(Resource.Id.content_view_pager);
        _viewPagerIndicator = FragmentView.FindViewById<LoopingViewPagerIndicator>(Resource.Id.view_pager_indicator);

        // Both adapters share the fragment's BindingContext, so their items bind against the same
        // view model.
        _backgroundAdapter = new BackgroundAdapter(BindingContext);
        _backgroundViewPager.Adapter = _backgroundAdapter;

        _contentAdapter = new SlideAdapter(BindingContext);
        _contentViewPager.Adapter = _contentAdapter;

        _callToActionTextView = FragmentView.FindViewById<CiTextView>(Resource.Id.call_to_action);
        _openAccountButton = FragmentView.FindViewById<CiButton>(Resource.Id.open_account_button);
        _loginTextView = FragmentView.FindViewById<CiTextView>(Resource.Id.login_hyperlink_label);
        _disclaimerLabel = FragmentView.FindViewById<CiButton>(Resource.Id.disclaimer_label);

        // A LayoutTransition with only the Changing type animates the layout when child sizes or
        // positions change, for example when the indicator or disclaimer visibility flips.
        var constraintLayout = FindViewById<ConstraintLayout>(Resource.Id.welcome_constraint_layout);
        var layoutTransition = new Android.Animation.LayoutTransition();
        layoutTransition.EnableTransitionType(Android.Animation.LayoutTransitionType.Changing);
        constraintLayout.LayoutTransition = layoutTransition;

        // Bindings are applied before the pages are selected, so the adapters already have their
        // Slides when FirstPage is read.
        Bind();

        // The initial page is set without smooth scrolling so the screen opens directly on
        // FirstPage.
        _backgroundViewPager.SetCurrentItem(_backgroundAdapter.FirstPage, false);
        _contentViewPager.SetCurrentItem(_contentAdapter.FirstPage, false);

        // A selection on the background pager is propagated to the content pager. The reverse
        // direction has no callback and relies on the touch forwarding below.
        _backgroundViewPager.RegisterOnPageChangeCallback(new PropagateSelectionCallback(_contentViewPager));

        // Each pager's first child forwards its touches to the other pager's first child, so a
        // drag on either one moves both together.
        _contentViewPager.GetChildAt(0)
            .SetOnTouchListener(new SynchronousTouchPasser(_backgroundViewPager.GetChildAt(0)));
        _backgroundViewPager.GetChildAt(0)
            .SetOnTouchListener(new SynchronousTouchPasser(_contentViewPager.GetChildAt(0)));

        // The indicator is attached to the background pager only, which the content pager follows.
        _viewPagerIndicator.SetViewPager(_backgroundViewPager);

        return FragmentView;
    }

    public override void OnDestroyView()
    {
        base.OnDestroyView();

        // The two forwarders hold references to each other's pager views, so they are cleared when
        // the view is torn down.
        _contentViewPager.GetChildAt(0).SetOnTouchListener(null);
        _backgroundViewPager.GetChildAt(0).SetOnTouchListener(null);
    }

    void Bind()
    {
        var set = this.CreateBindingSet<WelcomeFragment, WelcomeViewModel>();

        set.Bind(_contentAdapter).For(v => v.ItemsSource).To(vm => vm.Slides);
        set.Bind(_backgroundAdapter).For(v => v.ItemsSource).To(vm => vm.Slides);
        // IsScrollEnabled drives user input on both pagers and the indicator's visibility, so
        // swiping and the page dots switch together.
        set.Bind(_backgroundViewPager).For(v => v.UserInputEnabled).To(vm => vm.IsScrollEnabled);
        set.Bind(_contentViewPager).For(v => v.UserInputEnabled).To(vm => vm.IsScrollEnabled);
        set.Bind(_viewPagerIndicator).For(v => v.Visibility).To(vm => vm.IsScrollEnabled)
            .WithConversion<BoolToInvisibleConverter>(null);
        // The indicator colors come from theme keys and are converted to platform colors.
        set.Bind(_viewPagerIndicator).For(v => v.SelectedColor).To(vm =>
                vm.ThemeRepository["currentPageIndicatorColor"])
            .WithConversion<PlatformColorConverter>();
        set.Bind(_viewPagerIndicator).For(v => v.UnselectedColor).To(vm => vm.ThemeRepository["pageIndicatorColor"])
            .WithConversion<PlatformColorConverter>();
        // The call-to-action and login labels are bound as HTML text from localization keys.
        set.Bind(_callToActionTextView).For("HtmlText").To(vm => vm.LocalizationProvider["WelcomeCTA"]);
        // The open-account button's click binds to NavigateToCreateAnAccount and its text comes
        // from localization.
        set.Bind(_openAccountButton).For(v => v.BindClick()).To(vm => vm.NavigateToCreateAnAccount);
        set.Bind(_openAccountButton).For(v => v.Text).To(vm => vm.LocalizationProvider["CreateAnAccount"]);
        set.Bind(_loginTextView).For("HtmlText").To(vm => vm.LocalizationProvider["WelcomeLogInButton"]);
        // Tapping the login label runs NavigateToLoginViewModelCommand.
        set.Bind(_loginTextView).For(v => v.BindClick()).To(vm => vm.NavigateToLoginViewModelCommand);
        set.Bind(_disclaimerLabel).For(v => v.Text).To(vm => vm.Disclaimer);
        // The disclaimer's text and visibility both come from Disclaimer, with visibility derived
        // through MvxVisibilityValueConverter.
        set.Bind(_disclaimerLabel).For(v => v.Visibility).To(vm => vm.Disclaimer).WithConversion<MvxVisibilityValueConverter>();
        // None of the bindings take effect until Apply is called.
        set.Apply();
    }
}
