/*
 * Screen for creating, updating or deleting a price alert on one market, built on a base that adds
 * a simple market chart above the form. InitializeViewFields resolves the views; SetupTexts,
 * SetupColors and Bind then fill them from the view model's localization provider, theme
 * repository and properties. Two constraint groups swap between the cancel/try-again buttons and
 * the delete/update buttons, driven by separate view model flags. A long press on the toolbar
 * opens a QA market tool. The listener for it is set in AttachEvents and cleared in DetachEvents.
 */
using System.Collections.Generic;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Controls.Transactions;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Fragments.Charts;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Droid.Utilities;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Plugin.Visibility;
using SOLRIRO.PriceAlerts.Application.ViewModels;

namespace FenvaRex.Mobile.Droid.Fragments.PriceAlerts;

[CiDetailPresentation(
    typeof(ShellViewModel),
    Resource.Id.container_content_principal,
    false,
    Resource.Animation.slide_up,
    Resource.Animation.slide_up_to_down,
    Resource.Animation.slide_up,
    Resource.Animation.slide_up_to_down,
    AddToBackStack = true
)]

[Register(nameof(PriceAlertDetailsFragment))]
public class PriceAlertDetailsFragment
    : MarketSimpleChartFragmentBase<PriceAlertDetailsViewModel>, View.IOnLongClickListener

{
    /// <summary>
    /// Fields assigned in InitializeViewFields; every later step calls the base first and then
    /// reads these, so lookup must happen before texts, colours and bindings.
    /// </summary>
    private CiMarketDirectionSegmentedControlView _marketDirectionSelection;
    private FenvaRex.Mobile.Droid.UILibrary.TextInputs.CiDecimalTextInput _priceAlertEntry;
    private View _topSeparatorView;
    private PriceAlertExpiryOptionsView _priceAlertExpiryOptionsView;

    private View _buttonsBackgroundView;
    private LinearLayout _alertErrorView;
    private TextView _alertErrorTextView;

    /// <summary>
    /// Constraint groups that toggle several buttons at once: the first holds the cancel and
    /// try-again buttons, the second the delete and update buttons.
    /// </summary>
    private Group _transactionErrorVisibilityGroup;
    private Group _transactionErrorInvertedVisibilityGroup;

    private FenvaRex.Mobile.Droid.UILibrary.CiButton _updateButton;
    private FenvaRex.Mobile.Droid.UILibrary.CiButton _deleteButton;
    private FenvaRex.Mobile.Droid.UILibrary.CiButton _cancelButton;
    private FenvaRex.Mobile.Droid.UILibrary.CiButton _tryAgainButton;
    private FenvaRex.Mobile.Droid.UILibrary.CiButton _placeAlertButton;

    /// <summary>
    /// Runs the base texts first, then sets the price input labels and every button caption from
    /// the view model's localization provider.
    /// </summary>
    protected override void SetupTexts()
    {
        base.SetupTexts();

        var localizationProvider = ViewModel.LocalizationProvider;

        _priceAlertEntry.Title = localizationProvider["Price"];
        _priceAlertEntry.Placeholder = localizationProvider["PriceAlertsHint"];

        _updateButton.Text = localizationProvider["UpdatePriceAlert"];
        _deleteButton.Text = localizationProvider["DeletePriceAlert"];
        _cancelButton.Text = localizationProvider["Cancel"];
        _tryAgainButton.Text = localizationProvider["TryAgain"];
        _placeAlertButton.Text = localizationProvider["CreateAlert"];
    }

    protected override void SetupColors()
    {
        base.SetupColors();

        IThemeRepository theme = ViewModel.ThemeRepository;

        // Colours come from theme keys converted to Android colours; the chart container gets the
        // secondary background so it stands apart from the form.
        ChartContainer.SetBackgroundColor(theme["secondaryBackgroundColor"].ToAndroidColor());

        // This view is the layout_price_alert_content container, the same id the chart is placed
        // under.
        _buttonsBackgroundView.SetBackgroundColor(theme["tradeTicketSimulationBackgroundColor"].ToAndroidColor());

        _alertErrorView.SetBackgroundColor(theme["transactionErrorBannerColor"].ToAndroidColor());
        _topSeparatorView.SetBackgroundColor(theme["underlineColor"].ToAndroidColor());
    }

    /// <summary>
    /// Adds this screen's bindings to the set the base class created; the base bindings come first,
    /// and the set is applied by the caller.
    /// </summary>
    protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<IMvxFragmentView<PriceAlertDetailsViewModel>, PriceAlertDetailsViewModel> set)
    {
        base.Bind(set);

        // Binds the fragment's own ChartVisible, which KeyboardStateVolatileControls reads to
        // decide whether the chart container is included.
        set.Bind(this)
            .For(p => p.ChartVisible)
            .To(vm => vm.ChartVisible);

        set.Bind(_marketDirectionSelection)
            .For(p => p.DataContext)
            .To(vm => vm.MarketDirectionSelection);

        // The price input is bound four ways: error text, allowed decimals from the market's price
        // precision, the alert price value, and a hint showing the distance in points.
        set.Bind(_priceAlertEntry)
            .For(p => p.Error)
            .To(vm => vm.PriceError);
        // With PriceDecimalPlaces of 2, for example, the input limits entry to two decimal places.
        set.Bind(_priceAlertEntry)
            .For(p => p.MaxDecimalPlaces)
            .To(vm => vm.Market.PriceDecimalPlaces);
        set.Bind(_priceAlertEntry)
            .For(p => p.DecimalValue)
            .To(vm => vm.AlertPrice);
        set.Bind(_priceAlertEntry)
            .For(p => p.Hint)
            .To(vm => vm.DistanceInPoints);

        // The expiry options view gets the expiration option object as its own data context.
        set.Bind(_priceAlertExpiryOptionsView)
            .For(v => v.DataContext)
            .To(po => po.PriceAlertExpirationTypeOption);

        // The floating chart button shows only when ChartHookVisible is true, and tapping it runs
        // ChangeChartVisibility.
        set.Bind(this.ChartFloatingButton)
          .For(p => p.Visibility)
          .To(vm => vm.ChartHookVisible)
          .WithConversion<MvxVisibilityValueConverter>();
        set.Bind(this.ChartFloatingButton)
           .To(vm => vm.ChangeChartVisibility);

        // "HtmlText" is a custom binding target named by string, so the compiler does not check
        // it; the error message is shown as HTML.
        set.Bind(_alertErrorTextView)
            .For("HtmlText")
            .To(vm => vm.AlertError);

        // Each group is driven by its own flag, so the view model decides whether the two button
        // sets can be visible together.
        set.Bind(_transactionErrorVisibilityGroup)
            .For(p => p.Visibility)
            .To(vm => vm.ShowCancelTryAgainButtons)
            .WithConversion<MvxVisibilityValueConverter>();
        set.Bind(_transactionErrorInvertedVisibilityGroup)
            .For(p => p.Visibility)
            .To(vm => vm.ShowDeleteUpdateButtons)
            .WithConversion<MvxVisibilityValueConverter>();

        set.Bind(_updateButton)
            .To(vm => vm.UpdateButtonCommand);
        set.Bind(_deleteButton)
            .To(vm => vm.DeleteButtonCommand);
        set.Bind(_cancelButton)
            .To(vm => vm.CancelButtonCommand);
        set.Bind(_tryAgainButton)
            .To(vm => vm.TryAgainCommand);
        // The create button has both its command and its visibility bound; ShowSetPriceAlertButton
        // hides it when an existing alert is being edited.
        set.Bind(_placeAlertButton)
            .To(vm => vm.CreateButtonCommand);
        set.Bind(_placeAlertButton)
            .For(p => p.Visibility)
            .To(vm => vm.ShowSetPriceAlertButton)
            .WithConversion<MvxVisibilityValueConverter>();

    }

    /// <summary>
    /// Outer layout inflated by the base class; the content layout below is placed into the
    /// container id that follows.
    /// </summary>
    protected override int FragmentId => Resource.Layout.fragment_price_alert_details;

    protected override int FragmentContentViewId => Resource.Layout.pricealert_details_content;

    protected override int FragmentContentViewContainerId => Resource.Id.container_content_principal;

    protected override bool IsBottomBarVisible => false;

    /// <summary>
    /// MvvmCross binding text that links the toolbar title to the market name.
    /// </summary>
    protected override string TitleBindingText => "Text Market.Name";

    protected override int ViewToPutChartUnderResourceId => Resource.Id.layout_price_alert_content;

    /// <summary>
    /// Same id as _placeAlertButton; the base class uses it as the screen's main button.
    /// </summary>
    protected override int MainButtonResourceId => Resource.Id.create_button;

    protected override int ConstraintLayoutForAnimationResourceId => Resource.Id.layout_price_pricealert_animation;

    /// <summary>
    /// Views the base class treats specially while the keyboard changes state. The list is built on
    /// each enumeration, so ChartVisible is read at that moment: with the chart hidden it yields
    /// only the floating button and the shadow.
    /// </summary>
    protected override IEnumerable<View> KeyboardStateVolatileControls
    {
        get
        {
            yield return this.ChartFloatingButton;

            if (this.ChartVisible)
            {
                yield return this.ChartContainer;
            }

            yield return this.ShadowForChartContainer;
        }
    }

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
        // Set before the base call so this screen creates no options menu.
        HasOptionsMenu = false;

        base.OnCreateView(inflater, container, savedInstanceState);

        // Runs after the base call, once the toolbar exists.
        this.AdjustToolbarTitleHorizontalPosition();
        return FragmentView;
    }

    /// <summary>
    /// Opens the QA market tool for the current market id. Returning false leaves the long click
    /// unconsumed, so other handling can still run.
    /// </summary>
    public bool OnLongClick(View v)
    {
        QAMarketTools.ShowQAMarketTool(this.ViewModel?.Market.Id);

        return false;
    }

    /// <summary>
    /// Paired with DetachEvents: the listener is added here and removed there.
    /// </summary>
    protected override void AttachEvents()
    {
        base.AttachEvents();

        this.Toolbar.SetOnLongClickListener(this);
    }

    protected override void DetachEvents()
    {
        base.DetachEvents();

        // Passing null removes the listener, so the toolbar no longer calls this fragment after
        // detach.
        this.Toolbar.SetOnLongClickListener(null);
    }

    protected override void InitializeViewFields()
    {
        base.InitializeViewFields();

        _marketDirectionSelection = this.FindViewById<CiMarketDirectionSegmentedControlView>(Resource.Id.direction_segmented_control_view);
        _priceAlertEntry = this.FindViewById<FenvaRex.Mobile.Droid.UILibrary.TextInputs.CiDecimalTextInput>(Resource.Id.price_alert_entry);
        _topSeparatorView = this.FindViewById<View>(Resource.Id.top_separator_view);
        _priceAlertExpiryOptionsView = this.FindViewById<PriceAlertExpiryOptionsView>(Resource.Id.price_alert_expiry_options);

        // This is the same content container that hosts the form, used here only as the coloured
        // background behind the buttons.
        _buttonsBackgroundView = this.FindViewById<View>(Resource.Id.layout_price_alert_content);

        _alertErrorView = this.FindViewById<LinearLayout>(Resource.Id.transaction_error_container_view);
        _alertErrorTextView = this.FindViewById<TextView>(Resource.Id.transaction_error_text_view);

        _transactionErrorVisibilityGroup = this.FindViewById<Group>(Resource.Id.transaction_error_retry_view);
        _transactionErrorInvertedVisibilityGroup = this.FindViewById<Group>(Resource.Id.transaction_edit_buttons_group);

        _updateButton = this.FindViewById<FenvaRex.Mobile.Droid.UILibrary.CiButton>(Resource.Id.update_button);
        _deleteButton = this.FindViewById<FenvaRex.Mobile.Droid.UILibrary.CiButton>(Resource.Id.delete_button);
        _cancelButton = this.FindViewById<FenvaRex.Mobile.Droid.UILibrary.CiButton>(Resource.Id.cancel_transaction_button);
        _tryAgainButton = this.FindViewById<FenvaRex.Mobile.Droid.UILibrary.CiButton>(Resource.Id.retry_transaction_button);
        _placeAlertButton = this.FindViewById<FenvaRex.Mobile.Droid.UILibrary.CiButton>(Resource.Id.create_button);
    }

}
