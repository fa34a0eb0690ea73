/*
 * Shows the confirmation dialog for a trade order, bound to TradeOrderV2ConfirmationViewModel.
 * Views are looked up in InitializeFields during BeforeBinding, where the estimated-values list
 * also receives its items provider. Bind wires titles, info text, summary items and commands, and
 * OnCreateView then sets the fixed localized texts and the dialog's background and separator
 * colors. The submit label and summary rows are one-time bindings and reflect the view model only
 * when the set applies. ProcessingARequest keeps updating dismissal and the submit button's busy
 * state.
 */
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;
using FenvaRex.Mobile.Core.Converters;
using FenvaRex.Mobile.Core.Converters.Common;
using FenvaRex.Mobile.Core.Converters.Trade;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Bindings;
using FenvaRex.Mobile.Droid.Controls.Transactions;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding;
using SOLRIRO.TradeTicketV2.Application.ViewModels;

namespace FenvaRex.Mobile.Droid.Fragments.Transactions.TradesV2
{
    /// <summary>
    /// As in the RFQ dialog, Cancelable = true is only the initial value; Bind ties it to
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
    [Register("fenvarex.mobile.droid.fragments.TradeOrderV2ConfirmationViewModel")]
    public class TradeOrderV2ConfirmationFragment : FadeInOutAlphaFragment<TradeOrderV2ConfirmationViewModel>
    {
        protected override int FragmentId => Resource.Layout.v2_confirm_trade_fragment_layout;
        protected override bool ShouldShowBottomNavigationBar => false;
        protected override bool IgnoreBottomBarVisibilityChanges => true;

        private CiTextView _titleTextView;
        private CiTextView _infoTextView;
        private CiTextView _estimatedValuesTextView;
        private CiTextView _turnOffMessageTextView;
        private CiTwoColumnsStackView _estimatedValuesControl;
        private CiButton _cancelButton;
        private CiButton _submitButton;
        private View _titleSeparator;
        private ConstraintLayout _dialogContainer;

        public override View OnCreateView(
            LayoutInflater inflater,
            ViewGroup container,
            Bundle savedInstanceState)
        {
            // InitializeTexts and SetupStyles dereference view fields assigned in
            // InitializeFields, so they run only after the base call has produced FragmentView.
            base.OnCreateView(inflater, container, savedInstanceState);
            InitializeTexts();
            SetupStyles();

            return FragmentView;
        }

        protected override void BeforeBinding()
        {
            InitializeFields();
        }

        protected override void Bind()
        {
            base.Bind();
            var set = this.CreateBindingSet<TradeOrderV2ConfirmationFragment, TradeOrderV2ConfirmationViewModel>();

            // The title is computed from TransactionType by a converter, so it changes whenever
            // TransactionType changes.
            set.Bind(_titleTextView)
                .For(v => v.Text)
                .To(vm => vm.TransactionType)
                .WithConversion<TransactionTypeV2ToConfirmLabelTitleConverter>();

            set.Bind(_infoTextView)
                .For(v => v.FormattedText)
                .To(vm => vm.InfoFormattedText)
                .WithConversion<FormattedTextConverter>(new SingleValueParameter
                {
                    StateManagerType = typeof(FenvaRex.Mobile.Core.StateManagers.DirectionStateManager)
                });

            // Unlike the title above, the submit label is computed once when the set applies and
            // is not updated if TransactionType changes later.
            set.Bind(_submitButton)
                .For(v => v.Text)
                .To(vm => vm.TransactionType)
                .WithConversion<TransactionTypeV2WithDirectionToConfirmationSubmitButtonTitleConverter>()
                .OneTime();

            // Dismissal is blocked through the inverted value while ProcessingARequest is true.
            set.Bind(this)
                .For(v => v.Cancelable)
                .To(vm => vm.ProcessingARequest)
                .WithConversion<InvertedBoolConverter>();

            // Also one-time, so the rows come from SummaryItems as it is when bindings apply;
            // replacing OrderSummaryPO or its SummaryItems afterwards does not rebind the control.
            set.Bind(_estimatedValuesControl)
                .For(v => v.ItemsSource)
                .To(vm => vm.OrderSummaryPO.SummaryItems)
                .OneTime();

            set.Bind(_cancelButton)
                .To(vm => vm.CancelCommand);

            set.Bind(_submitButton)
                .To(vm => vm.SubmitCommand);

            // The submit button shows busy while a request is processing.
            set.Bind(_submitButton)
                .For(v => v.IsBusy)
                .To(vm => vm.ProcessingARequest);

            set.Bind(_submitButton)
                .For(v => v.IsBusy)
                .To(vm => vm.ProcessingARequest);

            // BindVisible targets the view's visibility, so the estimated-values heading shows
            // only when OrderSummaryPO.IsEstimatedValueTitleVisible is true.
            set.Bind(_estimatedValuesTextView)
                .For(v => v.BindVisible())
                .To(vm => vm.OrderSummaryPO.IsEstimatedValueTitleVisible);

            // This label is bound, unlike the fixed strings in InitializeTexts, so it follows
            // TurnOffConfirmationLabelText.
            set.Bind(_turnOffMessageTextView)
                .For(v => v.Text)
                .To(vm => vm.TurnOffConfirmationLabelText);

            set.Apply();
        }

        private void InitializeFields()
        {
            // InitializeTexts, SetupStyles and the provider assignment below dereference several
            // of these without null checks, so each id must match
            // v2_confirm_trade_fragment_layout.
            _titleTextView = FragmentView.FindViewById<CiTextView>(Resource.Id.titleTextView);
            _infoTextView = FragmentView.FindViewById<CiTextView>(Resource.Id.infoTextView);
            _estimatedValuesTextView = FragmentView.FindViewById<CiTextView>(Resource.Id.estimatedValuesTextView);
            _turnOffMessageTextView = FragmentView.FindViewById<CiTextView>(Resource.Id.turnOffMessageTextView);
            _estimatedValuesControl = FragmentView.FindViewById<CiTwoColumnsStackView>(Resource.Id.estimatedValuesControl);
            _cancelButton = FragmentView.FindViewById<CiButton>(Resource.Id.cancelButton);
            _submitButton = FragmentView.FindViewById<CiButton>(Resource.Id.submitButton);
            _titleSeparator = FragmentView.FindViewById<View>(Resource.Id.titleSeparator);
            _dialogContainer = FragmentView.FindViewById<ConstraintLayout>(Resource.Id.dialogContainer);
            // The items provider is assigned here in BeforeBinding, right after the lookup and
            // ahead of the one-time ItemsSource binding set up in Bind.
            _estimatedValuesControl.ItemsProvider = new OrderSummaryItemsProvider();
        }


        private void InitializeTexts()
        {
            // Only the estimated-values heading and the cancel text are set here; the title and
            // submit label come from bindings.
            var localization = ViewModel.LocalizationProvider;
            _estimatedValuesTextView.Text = localization["TradeConfirmationEstimatedValues"];
            _cancelButton.Text = localization["Cancel"];
        }

        private void SetupStyles()
        {
            // This overload takes a theme key name instead of a resolved color.
            _titleSeparator.SetBackgroundColor("orderConfirmationSeparatorColor");

            // The theme comes from the static ThemeRepositoryLocator rather than from the view
            // model.
            var theme = FenvaRex.Mobile.Core.Services.Themes.ThemeRepositoryLocator.Repository;
            var backgroundColor = theme["secondaryBackgroundColor"].ToAndroidColor();

            // As in the RFQ dialog, a fresh GradientDrawable filled with secondaryBackgroundColor
            // replaces the container background before SetBorderTheme receives the same color.
            var containerBackground = new GradientDrawable();
            containerBackground.SetColor(backgroundColor);
            _dialogContainer.Background = containerBackground;
            _dialogContainer.SetBorderTheme(
                 backgroundColor,
                 new BorderProperties(Context, 4)
             );
        }
    }
}
