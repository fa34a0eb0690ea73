/*
 * Shows a request-for-quote order confirmation as a dialog over the shell, bound to
 * RfqOrderV2ConfirmationViewModel. InitializeFields looks up every view from the inflated layout
 * in BeforeBinding, and Bind then wires those views to the view model. OnCreateView finishes by
 * filling fixed texts from the view model's localization provider and colors from its theme
 * repository. One IsWaitingForQuote flag switches the dialog between a spinner with a waiting
 * message and the quote content with its acceptance timer. ProcessingARequest locks dismissal and
 * marks the submit button busy.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using FenvaRex.Mobile.Core.Converters;
using FenvaRex.Mobile.Core.Converters.Common;
using FenvaRex.Mobile.Core.Converters.Time;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Bindings;
using FenvaRex.Mobile.Droid.Controls.Transactions;
using FenvaRex.Mobile.Droid.Converters.Base;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Plugin.Visibility;
using SOLRIRO.TradeTicketV2.Application.ViewModels;

namespace FenvaRex.Mobile.Droid.Fragments.Transactions.TradesV2
{
    /// <summary>
    /// Cancelable = true here is only the starting value; Bind later drives Cancelable from
    /// ProcessingARequest.
    /// </summary>
    [CiDialogPresentation(
        fitSystemWindow: true,
        toolbarAnimation: null,
        enterDrawableResourceId: Resource.Animation.zoom_in_animation_in,
        exitDrawableResourceId: Resource.Animation.zoom_in_animation_out,
        popEnterDrawableResourceId: Resource.Animation.zoom_in_animation_in,
        popExitDrawableResourceId: Resource.Animation.zoom_in_animation_out,
        Cancelable = true,
        AddToBackStack = true,
        ActivityHostViewModelType = typeof(ShellViewModel)
    )]
    [Register("fenvarex.mobile.droid.fragments.RfqOrderV2ConfirmationViewModel")]
    public class RfqOrderV2ConfirmationFragment : FadeInOutAlphaFragment<RfqOrderV2ConfirmationViewModel>
    {
        /// <summary>
        /// Every id looked up in InitializeFields must exist in this layout; FindViewById returns
        /// null for a missing id.
        /// </summary>
        protected override int FragmentId => Resource.Layout.rfq_order_confirmation_fragment;
        protected override bool ShouldShowBottomNavigationBar => false;
        protected override bool IgnoreBottomBarVisibilityChanges => true;

        private CiTextView _titleTextView;
        private CiTextView _marketDetailsTextView;
        private CashEquityOrderSummaryTable _orderSummaryTable;
        private CiButton _cancelButton;
        private CiButton _submitButton;
        private View _titleSeparator;
        private View _marketDetailsSeparator;
        private View _bottomSeparator;
        private ConstraintLayout _dialogContainer;
        private ViewGroup _contentContainer;
        private CiTextView _acceptanceTimerTextView;
        private ProgressBar _waitingForQuoteProgressBar;
        private CiTextView _waitingForQuoteMessageTextView;

        public override View OnCreateView(
            LayoutInflater inflater,
            ViewGroup container,
            Bundle savedInstanceState)
        {
            // SetTexts and SetStyles dereference the view fields and ViewModel, so they run only
            // after the base call has produced FragmentView; the fields themselves come from
            // InitializeFields in BeforeBinding.
            base.OnCreateView(inflater, container, savedInstanceState);
            SetTexts();
            SetStyles();

            return FragmentView;
        }

        protected override void BeforeBinding()
        {
            // Bind reads these fields, so they are assigned here first.
            InitializeFields();
        }

        protected override void Bind()
        {
            base.Bind();
            // None of the bindings below take effect until set.Apply runs at the end of the
            // method.
            var set = this.CreateBindingSet<RfqOrderV2ConfirmationFragment, RfqOrderV2ConfirmationViewModel>();
            set.Bind(_titleTextView)
                .For(v => v.Text)
                .To(vm => vm.Title);

            // The countdown label follows QuoteExpirationTime, turned into a string by
            // TimeSpanToStringConverter on each change.
            set.Bind(_acceptanceTimerTextView)
                .For(v => v.Text)
                .To(vm => vm.QuoteExpirationTime)
                .WithConversion<TimeSpanToStringConverter>();

            // IsWaitingForQuote drives four views: the timer here and the content container
            // through inverted converters, and the progress bar and waiting message further down
            // through BoolToInvisibleConverter. ViewStates.Gone is the converter parameter for
            // three of them.
            set.Bind(_acceptanceTimerTextView)
                .For(v => v.Visibility)
                .To(vm => vm.IsWaitingForQuote)
                .WithConversion<InvertedBoolToVisibilityConverter>(ViewStates.Gone);

            // DirectionStateManager reaches FormattedTextConverter through SingleValueParameter;
            // the trade confirmation dialog uses the same setup for its info text.
            set.Bind(_marketDetailsTextView)
                .For(v => v.FormattedText)
                .To(vm => vm.InfoFormattedText)
                .WithConversion<FormattedTextConverter>(
                    new SingleValueParameter
                    {
                        StateManagerType =
                            typeof(FenvaRex.Mobile.Core.StateManagers.DirectionStateManager)
                    }
                );

            // The summary table gets OrderSummaryPO as its own DataContext, so its internal
            // bindings resolve against that object rather than this view model.
            set.Bind(_orderSummaryTable)
                .For(v => v.DataContext)
                .To(vm => vm.OrderSummaryPO);

            set.Bind(_cancelButton)
                .To(vm => vm.CancelCommand);

            // While ProcessingARequest is true, the inverted value makes the dialog
            // non-cancelable, so it cannot be dismissed mid-request.
            set.Bind(this)
                .For(v => v.Cancelable)
                .To(vm => vm.ProcessingARequest)
                .WithConversion<InvertedBoolConverter>();

            set.Bind(_submitButton)
                .To(vm => vm.SubmitCommand);

            // The submit button shows its busy state for the same flag that blocks dismissal.
            set.Bind(_submitButton)
                .For(v => v.IsBusy)
                .To(vm => vm.ProcessingARequest);

            // The MvvmCross visibility plugin's inverted converter hides the quote content while
            // IsWaitingForQuote is true.
            set.Bind(_contentContainer)
                .For(v => v.Visibility)
                .To(vm => vm.IsWaitingForQuote)
                .WithConversion<MvxInvertedVisibilityValueConverter>(true);

            set.Bind(_waitingForQuoteProgressBar)
                .For(v => v.Visibility)
                .To(vm => vm.IsWaitingForQuote)
                .WithConversion<BoolToInvisibleConverter>(ViewStates.Gone);

            set.Bind(_waitingForQuoteMessageTextView)
                .For(v => v.Visibility)
                .To(vm => vm.IsWaitingForQuote)
                .WithConversion<BoolToInvisibleConverter>(ViewStates.Gone);

            // LabelStyle follows AcceptTimerLabelStyle, so the view model can change the timer's
            // style at run time, apart from the rounded background set in SetStyles.
            set.Bind(_acceptanceTimerTextView)
                .For(v => v.LabelStyle)
                .To(vm => vm.AcceptTimerLabelStyle);

            set.Apply();
        }

        private void SetTexts()
        {
            // Strings are read once here and not bound, so they do not follow later changes in the
            // localization provider.
            var localization = ViewModel.LocalizationProvider;

            _waitingForQuoteMessageTextView.Text = localization["WaitingForQuote"];
            _submitButton.Text = localization["AcceptQuote"];
            _cancelButton.Text = localization["Cancel"];
        }

        private void SetStyles()
        {
            // Colors are read once from the view model's ThemeRepository; the trade confirmation
            // dialog gets its theme from ThemeRepositoryLocator.Repository instead.
            var themeRepository = ViewModel.ThemeRepository;

            _waitingForQuoteProgressBar.IndeterminateTintList = Android.Content.Res.ColorStateList
                .ValueOf(themeRepository["activityIndicatorColor"].ToAndroidColor());

            // borderColor is shared by the three separators and the timer's rounded background, so
            // one theme key, underlineColor, controls all four.
            var borderColor = themeRepository["underlineColor"].ToAndroidColor();
            var backgroundColor = themeRepository["secondaryBackgroundColor"].ToAndroidColor();
            _titleSeparator.SetBackgroundColor(borderColor);
            _marketDetailsSeparator.SetBackgroundColor(borderColor);
            _bottomSeparator.SetBackgroundColor(borderColor);
            // The timer's rounded background takes Color.Transparent and borderColor, with sizes
            // given in dp and converted through Context.DpToPx.
            _acceptanceTimerTextView.SetRoundedBackground(
                Context.DpToPx(4),
                Context.DpToPx(4),
                Context.DpToPx(4),
                Context.DpToPx(4),
                Color.Transparent.ToArgb(),
                Context.DpToPx(1),
                borderColor.ToArgb(),
                false,
                false,
                false,
                false
            );

            // A new GradientDrawable filled with secondaryBackgroundColor replaces whatever
            // background the layout gave the container, and SetBorderTheme then receives the same
            // color.
            var containerBackground = new GradientDrawable();
            containerBackground.SetColor(backgroundColor);
            _dialogContainer.Background = containerBackground;
            _dialogContainer.SetBorderTheme(
                backgroundColor,
                new BorderProperties(Context, 4)
            );
        }

        private void InitializeFields()
        {
            // SetTexts and SetStyles dereference most of these fields without null checks, so each
            // id must match rfq_order_confirmation_fragment.
            _titleTextView = FragmentView.FindViewById<CiTextView>(Resource.Id.dialogTitleTextView);
            _marketDetailsTextView = FragmentView.FindViewById<CiTextView>(Resource.Id.marketDetailsTextView);
            _waitingForQuoteProgressBar = FragmentView.FindViewById<ProgressBar>(Resource.Id.waitingForQuoteProgressBar);
            _waitingForQuoteMessageTextView = FragmentView.FindViewById<CiTextView>(Resource.Id.waitingForQuoteMessageTextView);
            _orderSummaryTable = FragmentView.FindViewById<CashEquityOrderSummaryTable>(Resource.Id.v2ConfirmOrderSummaryTable);
            _cancelButton = FragmentView.FindViewById<CiButton>(Resource.Id.cancelButton);
            // The submit button sits under the applyButton id and the timer under
            // acceptedTimerTextView in the layout.
            _submitButton = FragmentView.FindViewById<CiButton>(Resource.Id.applyButton);
            _titleSeparator = FragmentView.FindViewById<View>(Resource.Id.titleSeparator);
            _marketDetailsSeparator = FragmentView.FindViewById<View>(Resource.Id.marketDetailsSeparator);
            _acceptanceTimerTextView = FragmentView.FindViewById<CiTextView>(Resource.Id.acceptedTimerTextView);
            _contentContainer = FragmentView.FindViewById<ViewGroup>(Resource.Id.transactionsV2ConfirmContent);
            _bottomSeparator = FragmentView.FindViewById<View>(Resource.Id.bottomSeparator);
            _dialogContainer = FragmentView.FindViewById<ConstraintLayout>(Resource.Id.dialogContainer);
        }
    }
}
