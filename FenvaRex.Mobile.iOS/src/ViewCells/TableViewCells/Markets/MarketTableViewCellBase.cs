/*
 * Market rows in a table shared by the plain and quick-trading market cells. Subclasses supply
 * their designer outlets through the abstract *Base properties, and this class styles them and
 * binds them to the market presentation object. AwakeFromNib defers market binding until a data
 * context exists, while SetupAndBindMenus wires both swipe menus in one binding set. Market status
 * visibility switches which top constraint anchors the left side.
 */
using FenvaRex.Mobile.Core.PresentationObjects.QuickTrading;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Common;
using UIKit;
using MarketCloudContracts.Models.Instrument;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding;
using MvvmCross.Platforms.Ios.Binding.Views;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using static FenvaRex.Mobile.Core.Constants.Constants;
using static FenvaRex.Mobile.iOS.Constants.Constants;
using System.Runtime.CompilerServices;
using Foundation;
using FenvaRex.Mobile.iOS.Controls;
using PresentationObjects.Watchlists;
using FenvaRex.Mobile.Shared.Infrastructure.Managers.Decimals;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Markets
{
    public abstract class MarketTableViewCellBase : MarketStatusSwipeViewCell
    {
		/// <summary>
		/// Passes the subclass's status view to the swipe cell base, which drives the market status
		/// display.
		/// </summary>
		protected override MarketStatusView ViewMarketStatus => MarketStatusViewBase;

        /// <summary>
        /// Yields null when the data context is missing or is not an IMarketPO.
        /// </summary>
        private IMarketPO MarketPO => this.DataContext as IMarketPO;

        protected abstract UIView MarketBackgroundBase { get; }

        protected abstract CiLabel NameBase { get; }

        protected abstract CiLabel BuyBase { get; }

        protected abstract CiLabel SellBase { get; }

        protected abstract CiLabel DailyChangeValueBase { get; }

        protected abstract UIView RightSideContainerBase { get; }

        protected abstract UIView SeparatorViewBase { get; }

        protected abstract MarketStatusView MarketStatusViewBase { get; }

        protected abstract NSLayoutConstraint LeftSideTopToMarketStatusConstraintBase { get; }

        /// <summary>
        /// Base setup must run first so the nib's outlets exist before any binding is queued.
        /// </summary>
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
            // DelayBind holds BindMarket back until MvvmCross gives the cell a data context, so
            // cells reused from the nib bind only once data arrives.
            this.DelayBind(() => BindMarket());
        }

        /// <summary>
        /// Uses MarketPO as the binding source type, so the bound properties and command come from
        /// MarketPO.
        /// </summary>
        public override void SetupAndBindMenus()
        {
            CreateSideMenus(this.CreateBindingSet<MarketTableViewCellBase, MarketPO>());
        }

        /// <summary>
        /// Only one of the two top constraints is active at a time: it anchors the left side to the
        /// status view when status shows, otherwise to the cell top. When LeftSideToTopConstraint
        /// is null, nothing changes.
        /// </summary>
        protected override void SetMarketStatusConstraints(bool isMarketStatusVisible)
        {
            if (LeftSideToTopConstraint != null)
            {
                if (isMarketStatusVisible)
                {
                    // The old constraint is switched off before the new one is switched on, so the
                    // two never conflict in Auto Layout.
                    LeftSideToTopConstraint.Active = false;
                    LeftSideTopToMarketStatusConstraintBase.Active = true;
                }
                else
                {
                    LeftSideTopToMarketStatusConstraintBase.Active = false;
                    LeftSideToTopConstraint.Active = true;
                }
            }
        }

        /// <summary>
        /// Subclasses call base first and can then restyle; MarketTableViewCell re-applies the bold
        /// primary style to its name.
        /// </summary>
        protected virtual void SetStyles()
        {
            NameBase.SetStyle(DefaultStyles.LabelBoldPrimaryStyleKey);
            BuyBase.SetStyle(DefaultStyles.LabelBoldSecondaryStyleKey);
            SellBase.SetStyle(DefaultStyles.LabelBoldSecondaryStyleKey);
            DailyChangeValueBase.BackgroundColor = UIColor.Orange;
            DailyChangeValueBase.TextColor = UIColor.White;
            RightSideContainerBase.Hidden = false;

            // A clear selected background keeps a tapped row from showing the default selection
            // highlight.
            SelectedBackgroundView = new UIView { BackgroundColor = UIColor.Clear };
        }

        private void CreateSideMenus(MvxFluentBindingDescriptionSet<MarketTableViewCellBase, MarketPO> set)
        {
            SetupLeftMenu(set);
            SetupRightMenu(set);
            // Apply runs once, after both menus have added their bindings, and that is what
            // activates them.
            set.Apply();
        }

        /// <summary>
        /// Visibility follows HasLeftSwipeMenu. The menu's data context is the CombinedType, and a
        /// click runs TradeCommand with the whole presentation object as its parameter.
        /// </summary>
        private void SetupLeftMenu(MvxFluentBindingDescriptionSet<MarketTableViewCellBase, MarketPO> set)
        {
            set.Bind(MenuLeft)
                .For(v => v.BindVisible())
                .To(vm => vm.HasLeftSwipeMenu);

            set.Bind(MenuLeft)
                .For(v => v.BindDataContext())
                .To(vm => vm.CombinedType);

            set.Bind(MenuLeft)
                .For(v => v.BindClick())
                .To(vm => vm.TradeCommand)
                .CommandParameter(vm => vm);
        }
        /// <summary>
        /// Mirrors the left menu: it shares the same data context and command, and only the
        /// visibility flag differs.
        /// </summary>
        private void SetupRightMenu(MvxFluentBindingDescriptionSet<MarketTableViewCellBase, MarketPO> set)
        {

            set.Bind(MenuRight)
                .For(v => v.BindVisible())
                .To(vm => vm.HasRightSwipeMenu);

            set.Bind(MenuRight)
                .For(v => v.BindDataContext())
                .To(vm => vm.CombinedType);

            set.Bind(MenuRight)
                .For(v => v.BindClick())
                .To(vm => vm.TradeCommand)
                .CommandParameter(vm => vm);
        }
    }
}
