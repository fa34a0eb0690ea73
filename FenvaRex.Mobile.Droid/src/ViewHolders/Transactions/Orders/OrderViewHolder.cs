/*
 * Binds one order row in a swipeable portfolio list to an IOrderPO presentation object. The
 * constructor looks up the child views, defers Bind through DelayBind, and sets the localized
 * stop-loss and take-profit labels once. Bind wires price, description, distance, quantity,
 * stop/limit values, market name and market status. SetupMenuAndBind puts delete, optional edit
 * and more actions on both swipe menus. The LimitState and StopState properties turn the
 * presentation object's states into the label state and border colour.
 */
using System;
using System.Linq.Expressions;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using FenvaRex.Mobile.Core.Converters.Common;
using FenvaRex.Mobile.Core.Converters.Market;
using FenvaRex.Mobile.Core.Enums.UILibrary.States;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.StateManagers;
using FenvaRex.Mobile.Droid.Adapters.Transactions.Positions;
using FenvaRex.Mobile.Droid.Controls.Markets;
using FenvaRex.Mobile.Droid.Controls.SwipeMenu;
using FenvaRex.Mobile.Droid.Converters.Base;
using FenvaRex.Mobile.Droid.Converters.Common;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Droid.ViewHolders.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Plugin.Visibility;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.ViewHolders.Transactions.Orders
{
  public class OrderViewHolder : SwipeMenuViewHolder
  {
    #region FIELDS

    private CiTextView _currentPriceTextView;
    private CiTextView _detailsTextView;
    private CiTextView _distanceTextView;
    private CiTextView _remainingQuantityTextView;
    private View _separatorView;
    private LinearLayout _profitLossInnerLayout;
    private CiTextView _stopLossValueTextView;
    private CiTextView _stopLossLabelTextView;
    private CiTextView _takeProfitValueTextView;
    private CiTextView _takeProfitLabelTextView;
    private CiTextView _marketNameValueTextView;
    private MarketStatusView _marketStatusView;
    private View _marketStatusPlaceholderView;

    #endregion

    #region Properties

    /// <summary>
    /// Bound to the presentation object's LimitState; the take-profit label's integer State holds
    /// the value, so reading it back gives the same enum.
    /// </summary>
    public LimitStopState LimitState
    {
      get { return (LimitStopState)_takeProfitLabelTextView.State; }
      set
      {
        _takeProfitLabelTextView.State = (int)value;
        // Inactive picks the inactive colour resource key; every other state shares the active
        // one.
        _takeProfitLabelTextView?.SetDrawableStrokeColor(value == LimitStopState.Inactive
                                   ? "takeProfitAndStopLossInactiveColor"
                                   : "takeProfitAndStopLossActiveColor");
      }
    }

    /// <summary>
    /// Mirrors LimitState for the stop-loss label: the value is kept in the label's State and also
    /// picks its border colour.
    /// </summary>
    public LimitStopState StopState
    {
      get { return (LimitStopState)_stopLossLabelTextView.State; }
      set
      {
        _stopLossLabelTextView.State = (int)value;
        _stopLossLabelTextView?.SetDrawableStrokeColor(value == LimitStopState.Inactive
                                 ? "takeProfitAndStopLossInactiveColor"
                                 : "takeProfitAndStopLossActiveColor");
      }
    }

    #endregion

    #region Constructors

    public OrderViewHolder(View itemView,
                           IMvxAndroidBindingContext context,
                           PortfolioAdapter ordersAdapter)
      : base(itemView, context, ordersAdapter)
    {
      // The view lookups must come first, because Bind and AssignOneTimeValues use these fields.
      InitializeViews(itemView);
      // DelayBind holds Bind back until a data context is set, so the binding paths resolve
      // against a real IOrderPO.
      this.DelayBind(Bind);

      AssignOneTimeValues();

      ItemView.Id = Resource.Id.item_order_root;
    }

    /// <summary>
    /// Runtime constructor for wrapping an existing Java object; it skips the view lookup and
    /// binding that the main constructor does.
    /// </summary>
    public OrderViewHolder(nint handle, JniHandleOwnership ownership)
      : base(handle, ownership)
    {
    }

    protected override void SetupMenuAndBind()
    {
      // Both swipe menus share this one set, so the single Apply call turns on every menu binding
      // together with the swipe command binding.
      var bindingSet = this.CreateBindingSet<OrderViewHolder, IOrderPO>();

      //set up menu
      SetupMenu(RightMenu, bindingSet);
      SetupMenu(LeftMenu, bindingSet);

      //common binding
      bindingSet.Bind(this)
                .For(vh => vh.SwipeStartedCommand)
                .To(po => po.SwipeStartedCommand);

      bindingSet.Apply();
    }

    private void Bind()
    {
      var bindings = this.CreateBindingSet<OrderViewHolder, IOrderPO>();

      bindings.Bind(_currentPriceTextView)
              .For(v => v.FormattedText)
              .To(po => po.CurrentPriceFormatted)
              .WithConversion<FormattedTextConverter>(new SingleValueParameter {StateManagerType = typeof(MarketStatusSummaryToPriceColorStateManager)});

      bindings.Bind(_detailsTextView)
              .For(v => v.FormattedText)
              .To(po => po.OrderDescription)
              .OneWay();

      // One-time binding: the order id is read once for the content description and is not tracked
      // afterwards.
      bindings.Bind(_detailsTextView)
              .For(v => v.ContentDescription)
              .To(po => po.OrderId)
              .OneTime();

      bindings.Bind(_distanceTextView)
              .For(v => v.FormattedText)
              .To(po => po.Distance)
              .OneWay();

      bindings.Bind(_distanceTextView)
              .For(v => v.Visibility)
              .To(po => po.IsDistanceVisible)
              .WithConversion<BoolToInvisibleConverter>()
              .OneWay();

      bindings.Bind(_remainingQuantityTextView)
              .For(v => v.FormattedText)
              .To(po => po.RemainingQuantity)
              .OneWay();

      // Visibility follows the same RemainingQuantity value as the text, so the row hides when the
      // converter finds no quantity to show.
      bindings.Bind(_remainingQuantityTextView)
              .For(v => v.Visibility)
              .To(po => po.RemainingQuantity)
              .WithConversion<FormattedTextToVisibilityConverter>()
              .OneWay();

      bindings.Bind(_stopLossValueTextView)
              .For(v => v.FormattedText)
              .To(po => po.FormattedStop);

      bindings.Bind(_takeProfitValueTextView)
              .For(v => v.FormattedText)
              .To(po => po.FormattedLimit);

      bindings.Bind(_marketNameValueTextView)
              .For(v => v.BindText())
              .To(po => po.MarketName)
              .OneWay();

      bindings.Bind(_marketNameValueTextView)
              .For(v => v.ContentDescription)
              .To(po => po.Order.Market.Id)
              .OneTime();

      //Take profit and stop loss
      bindings.Bind(_profitLossInnerLayout)
              .For(v => v.Visibility)
              .To(vm => vm.IsTakeProfitAndStopLossVisible)
              .WithConversion<MvxVisibilityValueConverter>()
              .OneWay();

      bindings.Bind(this)
              .For(v => v.LimitState)
              .To(po => po.LimitState);

      bindings.Bind(this)
              .For(v => v.StopState)
              .To(po => po.StopState);

      //market status
      bindings.Bind(_marketStatusView)
              .For(v => v.DataContext)
              .To(vm => vm);

      bindings.Bind(_marketStatusView)
              .For(v => v.BindVisible())
              .To(vm => vm.MarketStatusSummary)
              .WithConversion<MarketStatusSummaryToVisibleConverter>();

      // Same source and converter as the status view, but bound as hidden, so the placeholder
      // shows exactly when the status view does not.
      bindings.Bind(_marketStatusPlaceholderView)
              .For(v => v.BindHidden())
              .To(vm => vm.MarketStatusSummary)
              .WithConversion<MarketStatusSummaryToVisibleConverter>();

      // IsDMA drives whether SetupMenu adds the edit item, so its value at the moment the menus
      // are built matters.
      bindings.Bind(this)
              .For(v => v.IsDMA)
              .To(po => po.Order.Market.IsDMA);

      bindings.Apply();
    }

    /// <summary>
    /// Builds a fresh set of items for each menu passed in, so the right and left menus never share
    /// a SwipeMenuView instance.
    /// </summary>
    private void SetupMenu(SwipeMenuControl menu, MvxFluentBindingDescriptionSet<OrderViewHolder, IOrderPO> set)
    {
      //delete menu - static
      var deleteMenu = GetDeleteMenu(set);
      menu.AddSwipeMenuItem(deleteMenu);

      //edit menu - static
      if (!IsDMA)
      {
        var editMenu = GetEditMenu(set);
        menu.AddSwipeMenuItem(editMenu);
      }

      //more menu - static
      var moreMenu = GetMoreMenu(set);
      menu.AddSwipeMenuItem(moreMenu);
    }

    private SwipeMenuView GetDeleteMenu(MvxFluentBindingDescriptionSet<OrderViewHolder, IOrderPO> set)
    {
      var menuView = new SwipeMenuView(Android.App.Application.Context, Resource.Style.AppTheme)
      {
        SwipeStyle = SwipeStyle.DeleteSwipeStyle,
        Id = Resource.Id.item_order_swipe_right_menu_delete
      };

      //context
      set.Bind(menuView)
         .For(v => v.DataContext)
         .To(vm => vm.Order);

      //title
      set.Bind(menuView.TitleLabel)
         .To(vm => vm.LocalizationProvider["Delete"]);

      //click/command
      set.Bind(menuView)
         .For(v => v.ClickCommand)
         .To(vm => vm.CancelOrderCommand);

      return menuView;
    }

    private SwipeMenuView GetEditMenu(MvxFluentBindingDescriptionSet<OrderViewHolder, IOrderPO> set)
    {
      var menuView = new SwipeMenuView(Android.App.Application.Context, Resource.Style.AppTheme)
      {
        SwipeStyle = SwipeStyle.EditSwipeStyle,
        ShouldAddSeparator = true,
        Id = Resource.Id.item_order_swipe_right_menu_edit
      };

      //context
      set.Bind(menuView)
         .For(v => v.DataContext)
         .To(vm => vm);

      //title
      set.Bind(menuView.TitleLabel)
         .To(vm => vm.LocalizationProvider["Edit"]);

      //click/command
      set.Bind(menuView)
         .For(v => v.ClickCommand)
         .To(vm => vm.EditOrderCommand);

      return menuView;
    }

    private SwipeMenuView GetMoreMenu(MvxFluentBindingDescriptionSet<OrderViewHolder, IOrderPO> set)
    {
      var menuView = new SwipeMenuView(Android.App.Application.Context, Resource.Style.AppTheme)
      {
        SwipeStyle = SwipeStyle.MoreSwipeStyle,
        ShouldAddShadow = true,
        Id = Resource.Id.item_order_swipe_right_menu_more
      };

      //title
      set.Bind(menuView.TitleLabel)
         .To(vm => vm.LocalizationProvider["More"])
         .OneTime();

      //context
      set.Bind(menuView)
         .For(v => v.DataContext)
         .To(vm => vm.Order.Market);

      //click/command
      set.Bind(menuView)
         .For(v => v.ClickCommand)
         .To(vm => vm.OpenMoreMenuCommand);

      return menuView;
    }

    #endregion

    #region Methods - Private

    private void InitializeViews(View itemView)
    {
      // Each lookup uses an id from the item layout; any id missing from that layout leaves its
      // field null.
      _profitLossInnerLayout = itemView.FindViewById<LinearLayout>(Resource.Id.InnerProfitLossLinearLayout);
      _currentPriceTextView = itemView.FindViewById<CiTextView>(Resource.Id.CurrentPriceLabel);
      _detailsTextView = itemView.FindViewById<CiTextView>(Resource.Id.DetailsValueLabel);

      _distanceTextView = itemView.FindViewById<CiTextView>(Resource.Id.DistanceValueLabel);
      _remainingQuantityTextView = itemView.FindViewById<CiTextView>(Resource.Id.lblRemainingQuantityValue);

      _separatorView = itemView.FindViewById<View>(Resource.Id.item_order_bottom_border);
      // The bottom border takes the underlineColor resource here, once per holder, rather than
      // through a binding.
      _separatorView.SetBackgroundColor("underlineColor");

      _stopLossValueTextView = itemView.FindViewById<CiTextView>(Resource.Id.StopLossValueLabel);
      _stopLossLabelTextView = itemView.FindViewById<CiTextView>(Resource.Id.StopLossLabel);

      _takeProfitValueTextView = itemView.FindViewById<CiTextView>(Resource.Id.TakeProfitValueLabel);
      _takeProfitLabelTextView = itemView.FindViewById<CiTextView>(Resource.Id.TakeProfitLabel);

      _marketNameValueTextView = itemView.FindViewById<CiTextView>(Resource.Id.MarketNameValueLabel);

      _marketStatusView = itemView.FindViewById<MarketStatusView>(Resource.Id.MarketStatusView);
      _marketStatusPlaceholderView = itemView.FindViewById<View>(Resource.Id.MarketStatusPlaceholderView);
    }

    /// <summary>
    /// Label texts do not depend on the bound order, so they are set once from the global
    /// localization provider; the null checks cover layouts that lack these labels.
    /// </summary>
    private void AssignOneTimeValues()
    {
      if (_stopLossLabelTextView != null)
        _stopLossLabelTextView.Text = LocalizationProviderLocator.LocalizationProvider["StopLossShortLabel"];

      if (_takeProfitLabelTextView != null)
        _takeProfitLabelTextView.Text = LocalizationProviderLocator.LocalizationProvider["TakeProfitShortLabel"];
    }
    #endregion

    /// <summary>
    /// Written by the binding to Order.Market.IsDMA and read by SetupMenu.
    /// </summary>
    public bool IsDMA { get; set; }
  }
}
