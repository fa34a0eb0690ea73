/*
 * Shows a client financial overview panel that slides down from above its position when the dialog
 * first resumes, and slides back up before closing or before running an add or withdraw funds
 * command. The panel starts invisible, and OnResume waits briefly before SlideDown animates it in
 * and shows the spotlight when the animation ends. Close clicks, the back key and the funds
 * buttons go through SlideUp, which stores an action and runs it when the upward animation ends.
 * The flags _isViewShown and _isAnimationInProgress ensure only one slide runs at a time and that
 * sliding up only follows a completed slide down. A margin details view, converted from the view
 * model's UserRoles, is swapped into _marginContainer by its property setter.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using FenvaRex.Mobile.Core.Attributes.Commands;
using FenvaRex.Mobile.Core.ViewModels.ClientFinancialOverview;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Fragments.Base;
using Android.Widget;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;
using MvvmCross.Commands;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.Enums.ClientFinancialOverview;
using FenvaRex.Mobile.Droid.Interfaces;
using FenvaRex.Mobile.Droid.Converters.ClientFinancial;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;
using Android.Graphics;
using AndroidX.Fragment.App;
using Android.App;
using Android.Views.Animations;
using FenvaRex.Mobile.Droid.Extensions;
using AndroidX.Core.Content;
using FenvaRex.Mobile.Core.Enums.UILibrary.Components;
using FenvaRex.Mobile.Droid.Controls.Account;
using FenvaRex.Mobile.Droid.Controls.ClientFinancialOverview;

namespace FenvaRex.Mobile.Droid.Fragments.ClientFinancialOverview
{
    [CiDialogPresentation(
        animationEnter: Resource.Animation.fenvarex_fade_in,
        animationExit: Resource.Animation.fenvarex_fade_out,
        animationPopEnter: Resource.Animation.fenvarex_fade_in,
        animationPopExit: Resource.Animation.fenvarex_fade_out,
        activityHostViewModelType: typeof(ShellViewModel),
        cancelable: true,
        addToBackStack: false)]
    public class ClientFinancialOverviewFragment : FadeInOutAlphaFragment<ClientFinancialOverviewViewModel>, ISpotlightContainerProvider
    {
        /// <summary>
        /// Both X deltas are zero, so the slide animations move the panel only vertically.
        /// </summary>
        private const int FromXDelta = 0;
        private const int ToXDelta = 0;
        /// <summary>
        /// Resting vertical offset of the panel, meaning its laid-out position.
        /// </summary>
        private const int DefaultPosition = 0;
        /// <summary>
        /// Wait before the first slide down; SlideDown reads the panel's Height afterwards, and a
        /// view that has not been laid out reports a Height of 0.
        /// </summary>
        private readonly TimeSpan _delayAnimationOnResume = TimeSpan.FromMilliseconds(100);

        /// <summary>
        /// Action run when the slide-up animation ends; each SlideUp call replaces it.
        /// </summary>
        private Action _actionOnAnimationEnd;
        private TranslateAnimation _slideDownTranslateAnimation;
        private TranslateAnimation _slideUpTranslateAnimation;
        private View _topBarSeparator;
        private AccountSwitcher _accountSwitcher;
        /// <summary>
        /// Set only by the slide-down end handler; SlideDown does nothing once it is set, and
        /// SlideUp does nothing until it is set.
        /// </summary>
        private bool _isViewShown;
        /// <summary>
        /// Set when a slide starts and cleared by the end handlers; any slide request made while it
        /// is set is dropped.
        /// </summary>
        private bool _isAnimationInProgress;
        private ClientFinancialMarginDetails _clientFinancialMarginDetailsView;
        private FrameLayout _marginContainer;
        /// <summary>
        /// Checked after the delay in SlideDown, so the panel's views are not touched once the
        /// fragment has been destroyed.
        /// </summary>
        private bool _destroyed;

        public int SpotlightContainerId => Resource.Id.spotlightContainer;
        /// <summary>
        /// Looked up again on every access rather than cached.
        /// </summary>
        public SpotlightContainer SpotlightContainer => FindViewById<SpotlightContainer>(SpotlightContainerId);

        public IMvxCommand CloseCommand { get; set; }
        public IMvxCommand<FundsActionType> FundsButtonClickedCommand { get; set; }
        public ClientFinancialMarginDetails ClientFinancialMarginDetailsView
        {
            get => _clientFinancialMarginDetailsView;
            set
            {
                // Assigning the same non-null instance returns early, so the view is not removed
                // and added again; null still falls through and clears the current view.
                if (value != null && (value?.Equals(_clientFinancialMarginDetailsView) ?? false))
                    return;

                // The previous view is unbound and removed from the container before the new one
                // replaces it.
                if (_clientFinancialMarginDetailsView != null)
                {
                    RemoveClientFinancialMarginDetailsView();
                }

                _clientFinancialMarginDetailsView = value;

                if (_clientFinancialMarginDetailsView != null)
                {
                    // Full width, with height wrapping the content.
                    FrameLayout.LayoutParams layoutParams = new FrameLayout.LayoutParams(
                        ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                    _clientFinancialMarginDetailsView.LayoutParameters = layoutParams;
                    // The margin view binds against this fragment's view model.
                    _clientFinancialMarginDetailsView.DataContext = ViewModel;

                    _marginContainer.AddView(_clientFinancialMarginDetailsView, layoutParams);
                }
            }
        }

        protected override int FragmentId => Resource.Layout.fragment_client_financial_overview;
        protected override bool ShouldAlphaLayerBeOverBottomNavigation { get => true; }

        private ConstraintLayout ClientFinancialOverviewConstraintLayout => FindViewById<ConstraintLayout>(Resource.Id.clientFinancialOverviewConstraintLayout);
        private ImageView CloseImageView => FindViewById<ImageView>(Resource.Id.imageViewClose);
        private View ClosingView => FindViewById<View>(Resource.Id.closingView);
        private CiButton AddFundsButton => FindViewById<CiButton>(Resource.Id.addFundsButton);
        private CiButton WithdrawFundsButton => FindViewById<CiButton>(Resource.Id.withdrawFundsButton);

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            // Kept invisible until SlideDown starts, so the panel does not flash at its resting
            // position before sliding in.
            ClientFinancialOverviewConstraintLayout.Visibility = ViewStates.Invisible;

            return FragmentView;
        }

        public override void OnDestroyView()
        {
            // The field is cleared directly instead of through the setter, so the container is not
            // touched a second time.
            RemoveClientFinancialMarginDetailsView();
            _clientFinancialMarginDetailsView = null;

            base.OnDestroyView();
        }

        /// <summary>
        /// async void because this is a lifecycle override; the await only delays the slide, not
        /// the base call.
        /// </summary>
        public override async void OnResume()
        {
            base.OnResume();
            
            // After the first completed slide down, later resumes do not replay the animation.
            if (!_isViewShown)
                await SlideDown(_delayAnimationOnResume);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();

            _destroyed = true;
        }

        protected override void AttachEvents()
        {
            base.AttachEvents();

            // The close icon and the backdrop view both lead to the same slide-up-and-close path.
            CloseImageView.Click += OnCloseClick;
            ClosingView.Click += OnCloseClick;
            AddFundsButton.Click += AddFundsButtonOnClick;
            WithdrawFundsButton.Click += WithdrawFundsButtonOnClick;
            // This handler is not removed in DetachEvents; DialogOnKeyPress removes it itself once
            // it starts closing.
            Dialog.KeyPress += DialogOnKeyPress;
        }

        protected override void DetachEvents()
        {
            base.DetachEvents();

            CloseImageView.Click -= OnCloseClick;
            ClosingView.Click -= OnCloseClick;
            AddFundsButton.Click -= AddFundsButtonOnClick;
            WithdrawFundsButton.Click -= WithdrawFundsButtonOnClick;

            // These animations exist only after a slide has started, so null is expected here.
            if (_slideDownTranslateAnimation != null)
                _slideDownTranslateAnimation.AnimationEnd -= SlideDownAnimationOnAnimationEnd;

            if (_slideUpTranslateAnimation != null)
                _slideUpTranslateAnimation.AnimationEnd -= SlideUpAnimationOnAnimationEnd;
        }

        protected override void BeforeBinding()
        {
            base.BeforeBinding();

            _marginContainer = FindViewById<FrameLayout>(Resource.Id.marginContainer);
            _topBarSeparator = FindViewById<View>(Resource.Id.topSeparator);
            _accountSwitcher = FindViewById<AccountSwitcher>(Resource.Id.accountBar);
        }

        protected override void SetupTexts()
        {
            base.SetupTexts();

            ILocalizationProvider localizationProvider = ViewModel.LocalizationProvider;
            WithdrawFundsButton.Text = localizationProvider["ClientFinancialOverviewWithdrawFundsButton"];
            AddFundsButton.Text = localizationProvider["ClientFinancialOverviewAddFundsButton"];
        }

        protected override void SetupStyles()
        {
            base.SetupStyles();

            WithdrawFundsButton.ButtonStyle = ButtonStyle.SecondaryGreenAll;
            AddFundsButton.ButtonStyle = ButtonStyle.PrimaryGreenAll;

            _topBarSeparator.SetBackgroundColor("isoBorderColor");
        }

        protected override void Bind()
        {
            var set = this.CreateBindingSet<ClientFinancialOverviewFragment, ClientFinancialOverviewViewModel>();

            set.Bind(this).For(f => f.CloseCommand).To(vm => vm.CloseCommand);
            set.Bind(this).For(f => f.FundsButtonClickedCommand).To(vm => vm.FundsButtonClickedCommand);
            // The converter builds the margin details view from UserRoles using Context, and the
            // result goes through the setter above.
            set.Bind(this)
                .For(vc => vc.ClientFinancialMarginDetailsView)
                .To(vm => vm.UserRoles)
                .WithConversion<UserRolesToClientFinancialMarginDetailsViewConverter>(Context);
            set.Bind(WithdrawFundsButton).For(vc => vc.Enabled).To(vm => vm.CanWithdrawFunds);
            set.Bind(AddFundsButton).For(vc => vc.Enabled).To(vm => vm.CanAddFunds);

            set.Bind(_accountSwitcher).For(s => s.DataContext).To(vm => vm.AccountSwitcherPO);
            // OneTime binds the account switcher click to the command once, with no later updates.
            set.Bind(_accountSwitcher).For(v => v.BindClick()).To(vm => vm.OpenAccountListCommand).OneTime();
            set.Bind(_accountSwitcher).For(v => v.Enabled).To(vm => vm.AccountSwitcherPO.ExpandEnabled);
            set.Apply();
        }

        private void OnCloseClick(object sender, EventArgs e)
        {
            SlideUpAndClose();
        }

        private void WithdrawFundsButtonOnClick(object sender, EventArgs e)
        {
            // The funds command runs only after the panel has slid up, and the click is dropped if
            // a slide is running or the panel is not shown.
            SlideUp(() => FundsButtonClickedCommand?.Execute(FundsActionType.Withdraw));
        }

        private void AddFundsButtonOnClick(object sender, EventArgs e)
        {
            SlideUp(() => FundsButtonClickedCommand?.Execute(FundsActionType.Add));
        }

        private async Task SlideDown(TimeSpan delayAnimation)
        {
            if (_isViewShown || _isAnimationInProgress) return;
            _isAnimationInProgress = true;

            await Task.Delay(delayAnimation);

            // The fragment may have been destroyed during the delay; the in-progress flag then
            // stays set, but nothing else uses it.
            if (_destroyed)
                return;

            // Made visible before the animation starts so the slide is drawn.
            ClientFinancialOverviewConstraintLayout.Visibility = ViewStates.Visible;
            // Starts a full panel height above the resting position, so a height of 600 animates
            // from -600 to 0.
            _slideDownTranslateAnimation = CreateVerticalSlideAnimation(-ClientFinancialOverviewConstraintLayout.Height, DefaultPosition);
            // Removing the handler before adding it keeps exactly one subscription.
            _slideDownTranslateAnimation.AnimationEnd -= SlideDownAnimationOnAnimationEnd;
            _slideDownTranslateAnimation.AnimationEnd += SlideDownAnimationOnAnimationEnd;
            ClientFinancialOverviewConstraintLayout.StartAnimation(_slideDownTranslateAnimation);
        }

        private void SlideDownAnimationOnAnimationEnd(object sender, Animation.AnimationEndEventArgs e)
        {
            _isViewShown = true;
            _isAnimationInProgress = false;

            ShowSpotlight();
        }

        private void SlideUp(Action actionOnAnimationEnd)
        {
            if (!_isViewShown || _isAnimationInProgress) return;
            _isAnimationInProgress = true;

            _actionOnAnimationEnd = actionOnAnimationEnd;
            // Moves from 0 to -Height; FillAfter keeps the panel off its resting position after
            // the animation ends, while the stored action runs.
            _slideUpTranslateAnimation = CreateVerticalSlideAnimation(DefaultPosition, -ClientFinancialOverviewConstraintLayout.Height);
            _slideUpTranslateAnimation.AnimationEnd -= SlideUpAnimationOnAnimationEnd;
            _slideUpTranslateAnimation.AnimationEnd += SlideUpAnimationOnAnimationEnd;
            ClientFinancialOverviewConstraintLayout.StartAnimation(_slideUpTranslateAnimation);
        }

        private void SlideUpAnimationOnAnimationEnd(object sender, Animation.AnimationEndEventArgs e)
        {
            // The action runs before the flag is cleared, and _isViewShown stays true, so another
            // SlideUp is possible afterwards.
            _actionOnAnimationEnd.Invoke();
            _isAnimationInProgress = false;
        }

        private void SlideUpAndClose()
        {
            SlideUp(() => CloseCommand?.Execute());
        }

        private TranslateAnimation CreateVerticalSlideAnimation(int from, int to)
        {
            // The four-number constructor takes absolute pixel offsets: X from 0 to 0, Y from the
            // given start to the given end, over 300 ms.
            var translateAnimation = new TranslateAnimation(FromXDelta, ToXDelta, from, to);
            translateAnimation.Duration = 300;
            translateAnimation.FillAfter = true;

            return translateAnimation;
        }

        private void DialogOnKeyPress(object sender, DialogKeyEventArgs e)
        {
            // Acting only on key release keeps a single back press from firing twice, once on down
            // and once on up.
            if (e.KeyCode == Keycode.Back && e.Event.Action == KeyEventActions.Up)
            {
                // Marking the key as handled stops the default back handling from dismissing the
                // dialog immediately, so the slide-up can play first.
                e.Handled = true;

                // When a spotlight is showing, this back press only ends the spotlight and the
                // panel stays open.
                var isSpotVisible = TryFinishSpotlight();

                if (!isSpotVisible)
                {
                    SlideUpAndClose();

                    var dialog = Dialog;
                    if (dialog != null)
                    {
                        // Once closing has begun, further back presses are no longer routed here.
                        dialog.KeyPress -= DialogOnKeyPress;
                    }
                }
            }
        }

        private void RemoveClientFinancialMarginDetailsView()
        {
            if (_clientFinancialMarginDetailsView != null)
            {
                _clientFinancialMarginDetailsView.DataContext = null;
                // _marginContainer is assigned in BeforeBinding, so the null-conditional covers
                // removal before that has run.
                _marginContainer?.RemoveView(_clientFinancialMarginDetailsView);
            }
        }
    }
}
