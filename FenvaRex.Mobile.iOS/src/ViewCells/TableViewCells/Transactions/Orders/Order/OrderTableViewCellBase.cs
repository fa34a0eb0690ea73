/*
 * Abstract base for order list cells with swipe menus and a market status view. Subclasses supply
 * the concrete views through the abstract properties, and the base styles them in AwakeFromNib.
 * SetupAndBindMenus builds one binding set over an IOrderPO and gives both swipe menus the order's
 * TransactionItemMenu and cancel styling. It then lets the subclass add bindings through
 * CustomBind, restyles the labels and applies the set. Showing or hiding the market status is
 * handled by switching one constraint.
 */
using System.Linq;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Models;
using FenvaRex.Mobile.Core.Schemes.Fonts;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.BottomSheetViewModel.Menu;
using FenvaRex.Mobile.Core.ViewModels.Transactions.All;
using FenvaRex.Mobile.Core.ViewModels.Transactions.All.Item;
using FenvaRex.Mobile.iOS.Controls;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Common;
using FenvaRex.Mobile.iOS.Views;
using CoreGraphics;
using Foundation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.Touch;
using FenvaRex.Mobile.iOS.UILibrary.Helpers;
using FenvaRex.Mobile.Core.Messages.MarketThemes;
using MvvmCross.Plugin.Messenger;
using FenvaRex.Mobile.Core.Models.FormattedText;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions.Orders.Order
{
    public abstract class OrderTableViewCellBase : MarketStatusSwipeViewCell
    {
        #region Properties
        public abstract MarketStatusView MarketStatus { get; }

        public abstract CiLabel LabelMarketName { get; }

        public abstract CiLabel LabelPointsAway { get; }

        public abstract UIView ViewOrderBackground { get; }

        public abstract UIView ViewSeparator { get; }

        public abstract NSLayoutConstraint MarketStatusVisibleConstraint { get; }

        protected abstract CiLabel DetailsLabel { get; }

        private int? _previousDistanceTextLength;
        private object _distance;

        /// <summary>
        /// Write-only. The value is stored unless it is the same reference, because == on object
        /// compares references; two boxed 5s therefore still count as different.
        /// </summary>
        public object Distance
        {
            set
            {
                if (_distance == value)
                {
                    return;
                }
                _distance = value;
            }
        }

        /// <summary>
        /// Setting it writes straight to the points-away label's TextAttributed, and nothing is
        /// stored.
        /// </summary>
        public FormattedText FormattedText
        {
            set => LabelPointsAway.TextAttributed = value;
        }
        #endregion

        #region Methods

        #region Public methods

        public abstract void CustomBind(MvxFluentBindingDescriptionSet<OrderTableViewCellBase, IOrderPO> set);

        protected override MarketStatusView ViewMarketStatus => MarketStatus;

        /// <summary>
        /// True when the market name's color differs from the status view's offline label color.
        /// With a null LabelMarketName the null-conditional yields null, which also differs, so the
        /// result is true.
        /// </summary>
        protected bool MarketIsNotDMA => LabelMarketName?.TextColor != MarketStatus.TradingStatusOfflineLabelColor;

        #endregion

        #region Implementations
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();

            ViewOrderBackground.BackgroundColor = ThemeRepository.GetColor(ColorIdentifiers.OrdersViewCellColor);
            ViewSeparator.BackgroundColor = ThemeRepository.GetColor(ColorIdentifiers.OrdersViewCellSeparatorColor);
            LabelMarketName.Font = ThemeRepository.GetFont(FontIdentifiers.OrderCellMarketName);
            LabelMarketName.TextColor = ThemeRepository.GetColor(ColorIdentifiers.OrdersViewCellColor);
            // These points-away settings are overwritten by SetLabelStyles when SetupAndBindMenus
            // runs.
            LabelPointsAway.Font = ThemeRepository.GetFont(FontIdentifiers.OrdersViewCellPointsAway);
            LabelPointsAway.TextColor = ThemeRepository.GetColor(ColorIdentifiers.OrdersViewCellPointsAwayColor);
        }

        public override void SetupAndBindMenus()
        {
            // The set is applied explicitly at the end, after both menus are set up and CustomBind
            // has added the subclass bindings.
            var set = this.CreateBindingSet<OrderTableViewCellBase, IOrderPO>();

            SetupMenu(LeftSwipeMenu, set);
            SetupMenu(RightSwipeMenu, set);

            CustomBind(set);

            SetLabelStyles();

            set.Apply();   
        }

        protected override void SetMarketStatusConstraints(bool isMarketStatusVisible)
        {
            // Uses the first entry in the status view's Constraints; First throws if that view has
            // no constraints.
            TryActivateMarketStatusConstraints(isMarketStatusVisible, ViewMarketStatus.Constraints.First(), MarketStatusVisibleConstraint);
        }

        private void SetupMenu(UISwipeMenu menu, MvxFluentBindingDescriptionSet<OrderTableViewCellBase, IOrderPO> set)
        {
            // Null when the data context is not an IOrderPO, which leaves the menu without a
            // context.
            menu.DataContext = (DataContext as IOrderPO)?.TransactionItemMenu;

            menu.MenuBackgroundColor = ThemeRepository.GetColor(ColorIdentifiers.OrdersViewCellCancelColor);
            menu.MenuItemNormalState.BackgroundColor = ThemeRepository.GetColor(ColorIdentifiers.OrdersViewCellCancelColor);
            menu.MenuItemNormalState.TextAttributes = TextAttributes.CreateFromFont(ThemeRepository.GetFont(FontIdentifiers.OrdersViewCellCancel));
        }

        private void SetLabelStyles()
        {
            DetailsLabel.Font = ThemeRepository.GetFont(FontIdentifiers.OrdersViewCellTitle);
            DetailsLabel.TextColor = ThemeRepository.GetColor(ColorIdentifiers.OrdersViewCellColor);

            LabelPointsAway.Font = ThemeRepository.GetFont(FontIdentifiers.OrdersViewCellDescription);
            LabelPointsAway.TextColor = ThemeRepository.GetColor(ColorIdentifiers.OrdersViewCellDescriptionColor);
        }
        #endregion
        #endregion
    }
}
