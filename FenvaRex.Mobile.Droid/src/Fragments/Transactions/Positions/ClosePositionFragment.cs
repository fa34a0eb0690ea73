/*
 * Runs the Android screen for closing a position. It finds its views, then wires them to a
 * ClosePositionViewModel through MvvmCross binding sets, and fills texts and colors from the view
 * model's localization provider and theme repository. The binding, text, color and keyboard
 * methods all dereference fields that InitializeViewFields fills, so they rely on it having run
 * first. Quote controls appear or hide according to the quote status. A layout listener hides the
 * bottom panel when the keyboard covers it, and returning from a pause cancels any pending quote.
 */
using AndroidX.ConstraintLayout.Widget;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.StateManagers;
using FenvaRex.Mobile.Core.ViewModels.Positions;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Fragments.Charts;
using FenvaRex.Mobile.Droid.Listeners;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Droid.UILibrary.TextInputs;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Plugin.Visibility;
using Microsoft.Maui.ApplicationModel;
using MvvmCross.Binding.BindingContext;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Converters.Common;
using FenvaRex.Mobile.Core.Converters.Positions;
using FenvaRex.Mobile.Core.Converters.Trade;
using FenvaRex.Mobile.Core.Converters.Base;
using FenvaRex.Mobile.Core.Converters.Quotes;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Extensions.CurrentActivityExtensions;
using FenvaRex.Mobile.Droid.Utilities;
using FenvaRex.Mobile.Droid.Converters.Common;
using FenvaRex.Mobile.Droid.Converters.Quotes;

namespace FenvaRex.Mobile.Droid.Fragments.Transactions.Positions
{
  /// <summary>
  /// The attribute arguments host the fragment in fragmentContentViewContainer under ShellViewModel
  /// and add it to the back stack, while Register fixes the class name seen from Java.
  /// </summary>
  [CiDetailPresentation(typeof(ShellViewModel), Resource.Id.fragmentContentViewContainer, AddToBackStack = true)]
	[Register("fenvarex.mobile.droid.fragments.ClosePositionFragment")]
	public class ClosePositionFragment : MarketSimpleChartFragmentBase<ClosePositionViewModel>,
		View.IOnLongClickListener
  {
    #region Methods

    /// <summary>
    /// Sets the pause flag so the next OnResume can tell a return from background apart from the
    /// first showing. It also restores the activity's default soft input mode, because OnResume
    /// replaces that mode.
    /// </summary>
    public override void OnPause()
    {
      base.OnPause();

      _paused = true;
      Activity.SetDefaultSoftInputMode();
    }

    public override void OnResume()
    {
      base.OnResume();

      // On the first resume after creation _paused is still false, so nothing is cancelled. Every
      // later resume cancels the quote through the view model and shows a snackbar; the
      // null-conditional skips this if no view model is set.
      if (_paused)
      {
        ViewModel?.CancelQuoteWithSnackbar();
      }

      _paused = false;
      // With AdjustNothing the window does not resize for the keyboard, so HandleKeyboardVisible
      // hides the bottom controls itself instead.
      Activity.ChangeSoftInputMode(SoftInput.AdjustNothing);
    }

    #endregion Methods

    #region Protected Methods

    protected override void SetupTexts()
    {
      base.SetupTexts();

      var localizationProvider = ViewModel.LocalizationProvider;

      // The "Cancel" key is used twice, for both _cancelQuoteButton and _cancelButton.
      _quantityDecimalTextInput.Title = localizationProvider["CloseAmount"];
      _quantityDecimalTextInput.Placeholder = localizationProvider["CloseAmountPlaceholder"];
      _cancelQuoteRequestButton.Text = localizationProvider["CancelRequest"];
      _cancelQuoteButton.Text = localizationProvider["Cancel"];
      _acceptQuoteButton.Text = localizationProvider["AcceptQuote"];
      _cancelButton.Text = localizationProvider["Cancel"];
      _tryAgainButton.Text = localizationProvider["TryAgain"];
    }

    protected override void SetupColors()
    {
      base.SetupColors();

      var themeRepository = ViewModel.ThemeRepository;

      // Three background views share the tradeTicketSimulationBackgroundColor theme key, so
      // changing that key recolors all of them.
      _transactionFailedButtonsBackgroundView.SetBackgroundColor(themeRepository["tradeTicketSimulationBackgroundColor"].ToAndroidColor());
      _bottomButtonsView.SetBackgroundColor(themeRepository["tradeTicketSimulationBackgroundColor"].ToAndroidColor());
      _quoteInfoView.SetBackgroundColor(themeRepository["quoteColor"].ToAndroidColor());
      _quoteButtonsBackgroundView.SetBackgroundColor(themeRepository["tradeTicketSimulationBackgroundColor"].ToAndroidColor());
      _pnlLabel.SetTextColor(themeRepository["mediumEmphasisTextColor"].ToAndroidColor());
    }

    protected override void BindTitle()
    {
      // The title uses its own binding set, applied at once and separate from the set passed to
      // Bind.
      var set = this.CreateBindingSet<ClosePositionFragment, ClosePositionViewModel>();

      // OneTime means the title is set once and later changes to TitleFormatted are not shown. The
      // converter receives DirectionStateManager and styled-text index 1 as its parameter.
      set.Bind(ToolbarTitleTextView).For(p => p.FormattedText)
        .To(vm => vm.TitleFormatted)
        .WithConversion<FormattedTextConverter>(
          new SingleValueParameter
          {
            StateManagerType = typeof(DirectionStateManager),
            StyledTextIndex = 1
          })
        .OneTime();

      set.Apply();
    }

    protected override void Bind(MvxFluentBindingDescriptionSet<IMvxFragmentView<ClosePositionViewModel>, ClosePositionViewModel> set)
    {
      // Base bindings are added first; the calls below only add more bindings to the same set.
      base.Bind(set);

      set.Bind(this).For(p => p.ChartVisible)
       .To(vm => vm.ChartVisible);

      // The knockout control gets the selection object as its data context. Its visibility comes
      // from whether that same object is null.
      set.Bind(_knockoutDirectionView).For(p => p.DataContext)
        .To(vm => vm.KnockoutUpDownMarketSelection);

      set.Bind(_knockoutDirectionView).For(p => p.Visibility)
        .To(vm => vm.KnockoutUpDownMarketSelection)
        .WithConversion<ObjectIsNullToVisibilityConverter>();

      set.Bind(_marketDirectionSelection).For(p => p.DataContext)
        .To(vm => vm.MarketDirectionSelection);

      BindQuantityDecimalTextInput(set);

      BindBottomPanelView(set);

      BindQuotes(set);

      set.Bind(_chartFloatingButton).To(vm => vm.ChangeChartVisibility);
      set.Bind(_chartFloatingButton).For(v => v.Visibility)
        .To(vm => vm.ChartHookVisible)
        .WithConversion<MvxVisibilityValueConverter>();

      // The banner's title and message both come from TradeError, each through its own converter.
      set.Bind(_transactionFailedBanner).For(p => p.Title)
		 .To(vm => vm.TradeError)
         .WithConversion<TradeErrorToTitleConverter>();
      set.Bind(_transactionFailedBanner).For(p => p.Message)
		 .To(vm => vm.TradeError)
		 .WithConversion<TradeErrorToMessageConverter>();
    }

    private void BindBottomPanelView(MvxFluentBindingDescriptionSet<IMvxFragmentView<ClosePositionViewModel>, ClosePositionViewModel> set)
    {
      set.Bind(_tradeInfoLabel).For(v => v.FormattedText)
        .To(vm => vm.TradeInfoFormatted);

      // Binds to HtmlText by property name rather than through a lambda.
      set.Bind(_pnlLabel).For(nameof(_pnlLabel.HtmlText))
        .To(vm => vm.PnLText);

      set.Bind(_pnLValue)
        .To(vm => vm.ProfitAndLoss.FormattedWithCurrencySymbol);

      // The text color follows ProfitAndLoss.Value through the converter registered under the
      // PlatformColorConverterBase<ProfitAndLossStateManager> name, with no converter parameter.
      set.Bind(_pnLValue).For(nameof(_pnLValue.TextColor))
        .To(po => po.ProfitAndLoss.Value)
        .WithConversion(PlatformColorConverterBase<ProfitAndLossStateManager>.Name, null);

      // The close button takes its title from CloseButtonTitleState, runs ClosePositionCommand and
      // is enabled only while CanClose is true.
      set.Bind(_closePositionButton).For(v => v.Text)
        .To(vm => vm.CloseButtonTitleState)
        .WithConversion<CloseButtonStateToTitleConverter>();

      set.Bind(_closePositionButton).To(vm => vm.ClosePositionCommand);
      set.Bind(_closePositionButton).For(v => v.Enabled).To(vm => vm.CanClose);
    }

    private void BindQuantityDecimalTextInput(MvxFluentBindingDescriptionSet<IMvxFragmentView<ClosePositionViewModel>, ClosePositionViewModel> set)
    {
      // This is OneTime. For example, a market with QuantityDecimalPlaces 2 caps the input at two
      // decimals when the binding is applied, and later changes to the market are not picked up.
      set.Bind(_quantityDecimalTextInput).For(p => p.MaxDecimalPlaces)
        .To(vm => vm.PositionsAggregate.Market.QuantityDecimalPlaces)
        .OneTime();

      set.Bind(_quantityDecimalTextInput).For(p => p.DecimalValue)
        .To(vm => vm.QuantityToClose);

      // The quantity input locks whenever QuantityChangesAllowed is false. Error and Hint come
      // straight from the view model.
      set.Bind(_quantityDecimalTextInput).For(p => p.Enabled)
        .To(vm => vm.QuantityChangesAllowed);

      set.Bind(_quantityDecimalTextInput).For(p => p.Error)
        .To(vm => vm.Error);

      set.Bind(_quantityDecimalTextInput).For(p => p.Hint)
        .To(vm => vm.Hint);
    }

    private void BindQuotes(MvxFluentBindingDescriptionSet<IMvxFragmentView<ClosePositionViewModel>, ClosePositionViewModel> set)
    {
      // The whole quote group shows while IsQuotingInProgress is true. Inside the group,
      // QuoteCurrentStatus picks the controls: Requesting shows the spinner and the cancel-request
      // button, and Quoted shows the timer, the cancel button and the accept button.
      set.Bind(_quoteVisibilityGroup).For(p => p.Visibility)
               .To(vm => vm.IsQuotingInProgress)
               .WithConversion<MvxVisibilityValueConverter>();

      set.Bind(_quoteInfoLabel).For(p => p.Text)
                .To(vm => vm.QuoteCurrentStatus)
                .WithConversion<QuoteStatusToStringConverter>();

      set.Bind(_quoteTimer).For(nameof(_quoteTimer.HtmlText))
                .To(vm => vm.QuoteExpirationTime);

      set.Bind(_quoteTimer).For(p => p.Visibility)
                .To(vm => vm.QuoteCurrentStatus)
                .WithConversion<QuoteStatusToVisibilityConverter>(QuoteStatus.Quoted);

      set.Bind(_quoteActivityIndicator).For(p => p.Visibility)
                .To(vm => vm.QuoteCurrentStatus)
                .WithConversion<QuoteStatusToVisibilityConverter>(QuoteStatus.Requesting);

      // Both cancel buttons run the same CancelQuoteCommand; only the status that shows each one
      // differs.
      set.Bind(_cancelQuoteRequestButton).To(vm => vm.CancelQuoteCommand);
      set.Bind(_cancelQuoteRequestButton).For(v => v.Visibility)
        .To(vm => vm.QuoteCurrentStatus)
        .WithConversion<QuoteStatusToVisibilityConverter>(QuoteStatus.Requesting);

      set.Bind(_cancelQuoteButton).To(vm => vm.CancelQuoteCommand);
      set.Bind(_cancelQuoteButton).For(v => v.Visibility)
        .To(vm => vm.QuoteCurrentStatus)
        .WithConversion<QuoteStatusToVisibilityConverter>(QuoteStatus.Quoted);

      // Accepting a quote runs ClosePositionCommand, the same command as the main close button.
      set.Bind(_acceptQuoteButton).To(vm => vm.ClosePositionCommand);
      set.Bind(_acceptQuoteButton).For(v => v.Visibility)
        .To(vm => vm.QuoteCurrentStatus)
        .WithConversion<QuoteStatusToVisibilityConverter>(QuoteStatus.Quoted);

      set.Bind(_cancelButton).To(vm => vm.CloseCommand);

      set.Bind(_tryAgainButton).To(vm => vm.TryAgainCommand);
      // This group's visibility follows ChartHookVisible, the same flag that shows the chart
      // button.
      set.Bind(_transactionErrorInvertedVisibilityGroup).For(p => p.Visibility)
               .To(vm => vm.ChartHookVisible)
               .WithConversion<MvxVisibilityValueConverter>();

      set.Bind(_transactionErrorVisibilityGroup).For(p => p.Visibility)
               .To(vm => vm.HasTransactionFailed)
               .WithConversion<MvxVisibilityValueConverter>();
    }
    /// <summary>
    /// These resource ids tie the base class to this screen's layouts. The chart is placed under
    /// bottomButtonsView, and the bottom bar stays hidden.
    /// </summary>
    protected override int ConstraintLayoutForAnimationResourceId => Resource.Id.transactionContainer;

    protected override int FragmentId => Resource.Layout.include_fragment_close_position;

    protected override int FragmentContentViewId => Resource.Layout.include_fragment_close_position_content;

    protected override int FragmentContentViewContainerId => Resource.Id.fragmentContentViewContainer;

    protected override bool IsBottomBarVisible => false;

    protected override int ViewToPutChartUnderResourceId => Resource.Id.bottomButtonsView;

    /// <summary>
    /// The listener is kept so that DetachEvents can remove the same instance AttachEvents added.
    /// </summary>
    private Android.Views.ViewTreeObserver.IOnGlobalLayoutListener GlobalLayoutListener { get; set; }

    protected override void AttachEvents()
    {
      base.AttachEvents();

      // HandleKeyboardVisible runs on every global layout pass of the fragment view, including the
      // passes caused by the keyboard opening or closing.
      GlobalLayoutListener = new OnGlobalLayoutListener
      {
        OnGlobalLayoutAction = HandleKeyboardVisible
      };
      FragmentView.ViewTreeObserver.AddOnGlobalLayoutListener(GlobalLayoutListener);

      // Registers this fragment as the toolbar's long-click handler. DetachEvents clears it again.
      Toolbar.SetOnLongClickListener(this);
    }

    /// <summary>
    /// Removing the stored listener keeps attach and detach paired. Without it, each new attach
    /// would stack another listener on the view tree.
    /// </summary>
    protected override void DetachEvents()
    {
      base.DetachEvents();

      FragmentView.ViewTreeObserver.RemoveOnGlobalLayoutListener(GlobalLayoutListener);

      Toolbar.SetOnLongClickListener(null);
    }

    public bool OnLongClick(View v)
    {
      // The market id may reach the tool as null through the null-conditional chain. Returning
      // false reports the long click as not consumed.
      QAMarketTools.ShowQAMarketTool(ViewModel?.MarketPO?.Market?.Id);
      return false;
    }

    #endregion Protected Methods

    #region Private Members

    /// <summary>
    /// Hides or shows the bottom controls to match the keyboard.
    /// </summary>
    private void HandleKeyboardVisible()
    {
      // Layout passes can arrive before InitializeViewFields has filled the fields; a null
      // _bottomButtonsView stops the method then.
      if (_bottomButtonsView is null)
      {
        return;
      }

      // The current activity's root view height is what IsKeyboardVisible uses to decide whether
      // the keyboard is open.
      var activityRootView = Microsoft.Maui.ApplicationModel.Platform.CurrentActivity.GetBaseActivity().Root;
      var isKeyboardOpened = Context.IsKeyboardVisible(activityRootView.Height);

      // If the keyboard is open but does not cover the input relative to the bottom buttons, the
      // current visibility is left as it is. If the keyboard is open and does cover it, the
      // controls are hidden. If the keyboard is closed, they are shown.
      if (!Context.DoesKeyboardHideView(_quantityDecimalTextInput, _bottomButtonsView) && isKeyboardOpened)
      {
        return;
      }

      if (isKeyboardOpened)
      {
        // The knockout control is touched only for knockout markets; for other markets its
        // visibility is left to its null-based binding.
        if (ViewModel.PositionsAggregate.Market.IsKnockout)
          _knockoutDirectionView.Visibility = ViewStates.Gone;

        _bottomButtonsView.Visibility = ViewStates.Gone;
        _tradeInfoLabel.Visibility = ViewStates.Gone;
        _pnlLabel.Visibility = ViewStates.Gone;
        _pnLValue.Visibility = ViewStates.Gone;
        _closePositionButton.Visibility = ViewStates.Gone;
      }
      else
      {
        if (ViewModel.PositionsAggregate.Market.IsKnockout)
          _knockoutDirectionView.Visibility = ViewStates.Visible;

        _bottomButtonsView.Visibility = ViewStates.Visible;
        _tradeInfoLabel.Visibility = ViewStates.Visible;
        _pnlLabel.Visibility = ViewStates.Visible;
        _pnLValue.Visibility = ViewStates.Visible;
        _closePositionButton.Visibility = ViewStates.Visible;
      }
    }

    /// <summary>
    /// Searched in the toolbar on every access; nothing is cached.
    /// </summary>
    private CiTextView ToolbarTitleTextView => Toolbar.FindViewById<CiTextView>(Resource.Id.toolbarTitle);

    protected override void InitializeViewFields()
    {
      // The base fields come first. Every lookup below returns the view for its resource id, and
      // the fields stay null until this method runs.
      base.InitializeViewFields();

      _knockoutDirectionView = FindViewById<CiMarketDirectionSegmentedControlView>(Resource.Id.knockoutView);
      _marketDirectionSelection = FindViewById<CiMarketDirectionSegmentedControlView>(Resource.Id.marketDirectionSelection);
      _quantityDecimalTextInput = FindViewById<CiDecimalTextInput>(Resource.Id.decimalPartInput);
      _bottomButtonsView = FindViewById<View>(Resource.Id.bottomButtonsView);
      _tradeInfoLabel = FindViewById<CiTextView>(Resource.Id.positionInfoLabel);
      _pnlLabel = FindViewById<CiTextView>(Resource.Id.pnlLabel);
      _pnLValue = FindViewById<CiTextView>(Resource.Id.pnlValue);
      _closePositionButton = FindViewById<CiButton>(Resource.Id.closePositionButton);
      _chartFloatingButton = FindViewById<CiButton>(Resource.Id.chartFloatingButton);

      _quoteVisibilityGroup = FindViewById<Group>(Resource.Id.groupQuote);
      _quoteInfoView = FindViewById<View>(Resource.Id.quoteInfoView);
      _quoteInfoLabel = FindViewById<CiTextView>(Resource.Id.quoteInfoLabel);
      _quoteTimer = FindViewById<CiTextView>(Resource.Id.quoteTimer);
      _quoteActivityIndicator = FindViewById<ProgressBar>(Resource.Id.quoteActivityIndicator);
      _quoteButtonsBackgroundView = FindViewById<View>(Resource.Id.quoteButtonsBackgroundView);
      _cancelQuoteRequestButton = FindViewById<CiButton>(Resource.Id.cancelQuoteRequestButton);
      _cancelQuoteButton = FindViewById<CiButton>(Resource.Id.cancelQuoteButton);
      _acceptQuoteButton = FindViewById<CiButton>(Resource.Id.acceptQuoteButton);

      _transactionErrorVisibilityGroup = FindViewById<Group>(Resource.Id.groupTransactionError);
      _transactionFailedBanner = FindViewById<CiBanner>(Resource.Id.groupTransactionFailedBanner);
      _transactionFailedButtonsBackgroundView = FindViewById<View>(Resource.Id.transactionFailedButtonsBackgroundView);
      _cancelButton = FindViewById<CiButton>(Resource.Id.cancelButton);
      _tryAgainButton = FindViewById<CiButton>(Resource.Id.tryAgainButton);
      _transactionErrorInvertedVisibilityGroup = FindViewById<Group>(Resource.Id.groupInvertedTransactionError);
    }

    #endregion

    #region Private Fields
		/// <summary>
		/// True between OnPause and the next OnResume. OnResume reads it to decide whether to
		/// cancel the quote.
		/// </summary>
		private bool _paused;
    private CiDecimalTextInput _quantityDecimalTextInput;
    private CiTextView _tradeInfoLabel;
    private CiTextView _pnlLabel;
    private CiTextView _pnLValue;
    private CiTextView _quoteInfoLabel;
    private CiTextView _quoteTimer;

    private CiButton _closePositionButton;
    private CiButton _chartFloatingButton;

    private CiButton _cancelQuoteRequestButton;
    private CiButton _cancelQuoteButton;
    private CiButton _tryAgainButton;
    private CiButton _cancelButton;
    private CiButton _acceptQuoteButton;
    private CiBanner _transactionFailedBanner;

    private CiMarketDirectionSegmentedControlView _knockoutDirectionView;
    private CiMarketDirectionSegmentedControlView _marketDirectionSelection;
    private View _quoteInfoView;
    private View _quoteButtonsBackgroundView;
    private View _transactionFailedButtonsBackgroundView;
    private View _bottomButtonsView;
		private ProgressBar _quoteActivityIndicator;

    private Group _quoteVisibilityGroup;
    private Group _transactionErrorVisibilityGroup;
    private Group _transactionErrorInvertedVisibilityGroup;

    #endregion
  }
}
