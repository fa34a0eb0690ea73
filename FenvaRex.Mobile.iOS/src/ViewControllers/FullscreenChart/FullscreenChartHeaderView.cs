/*
 * Defines an MvvmCross header view for the fullscreen chart that binds itself to a
 * FullscreenChartViewModel once a data context is available. Both constructors defer the work
 * through DelayBind. Bind then builds one typed binding set, fills it through BindValues and
 * BindSegmentedControlActualButtons, and applies it. The view's visibility and the close button
 * follow the view model directly. The trade order selector takes five style properties from each
 * of four selection flags, with the same fallback per property, plus one last corner-radius
 * binding.
 */
using FenvaRex.Mobile.Core.ViewModels.Charts;
using FenvaRex.Mobile.iOS.Constants;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.UILibrary.Extensions;
using Foundation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding.Views;
using System;
using System.Drawing;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.FullscreenChart
{
    /// <summary>
    /// Register exposes the class to the Objective-C runtime under its own name, so native layout
    /// files can name it as a view class.
    /// </summary>
    [Register(nameof(FullscreenChartHeaderView))]
    public class FullscreenChartHeaderView : MvxView
    {
        public static readonly UINib Nib;
        public static readonly NSString Key;

        /// <summary>
        /// Outlet properties are filled by the native runtime from interface connections, not by
        /// this class; binding them while still null would leave those bindings without a target.
        /// </summary>
        [Outlet]
        private UIView ActualTradeDirectionSelectionView { get; set; }
        [Outlet]
        private UIButton CloseMiniTradeTicketButton { get; set; }
        [Outlet]
        private CiSegmentedControlView TradeOrderSelector { get; set; }

        /// <summary>
        /// Used when the view is built in code with a frame; binding waits for a data context
        /// because the view model's properties are not available until then.
        /// </summary>
        public FullscreenChartHeaderView(RectangleF bounds)
            : base(bounds)
        {
            this.DelayBind(Bind);
        }

        /// <summary>
        /// Used when the runtime wraps an existing native instance, for example one made from a
        /// layout file; it defers binding just like the frame constructor.
        /// </summary>
        public FullscreenChartHeaderView(IntPtr handle)
            : base(handle)
        {
            this.DelayBind(Bind);
        }

        private void Bind()
        {
            // The set is typed to FullscreenChartViewModel, so the property expressions below are
            // checked against that type when compiled.
            var set = this.CreateBindingSet<FullscreenChartHeaderView, FullscreenChartViewModel>();
            BindValues(set);
            // Nothing added to the set takes effect until Apply runs, so every binding must be
            // added before this call.
            set.Apply();
        }

        private void BindValues(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<FullscreenChartHeaderView, FullscreenChartViewModel> set)
        {
            // The header hides whenever market search and selection mode is on.
            set.Bind(this.BindInverseVisibility())
                .For(v => v.Hidden)
                .To(vm => vm.MarketSearchAndSelectionMode);

            // The "Tap" target runs DismissMiniTradeTicketCommand each time the close button is
            // tapped.
            set.Bind(CloseMiniTradeTicketButton)
                .For("Tap")
                .To(vm => vm.DismissMiniTradeTicketCommand);

            // Selector styling is kept in its own method because it adds twenty-one bindings to
            // the same set.
            BindSegmentedControlActualButtons(set);
        }

        /// <summary>
        /// Each selection flag feeds every style property of the selector; whichever flag changes
        /// last sets the look.
        /// </summary>
        private void BindSegmentedControlActualButtons(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<FullscreenChartHeaderView, FullscreenChartViewModel> set)
        {
            // Fallbacks apply when the source can't supply a value, so the selector keeps a
            // default style.
            set.Bind(TradeOrderSelector)
                .For(vm => vm.ButtonTitleColor)
                .To(vm => vm.GreenOrderTypeIsSelected)
                .WithFallback(Theme.ColorPalette.SecondaryText);

            // Each flag's group binds the same five properties in the same order: title color,
            // border color, corner radius, font, background. Only the source flag differs.
            set.Bind(TradeOrderSelector)
                .For(vm => vm.ButtonBorderColor)
                .To(vm => vm.GreenOrderTypeIsSelected)
                .WithFallback(Theme.ColorPalette.SeperatorLineDark);

            set.Bind(TradeOrderSelector)
                .For(vm => vm.ButtonCornerRadis)
                .To(vm => vm.GreenOrderTypeIsSelected)
                .WithFallback(CiConstants.ButtonCornerRadius4);

            set.Bind(TradeOrderSelector)
                .For(vm => vm.ButtonFont)
                .To(vm => vm.GreenOrderTypeIsSelected)
                .WithFallback(Theme.FontSetting.BoldSubTitleMainFontSize);

            set.Bind(TradeOrderSelector)
                .For(vm => vm.ButtonBackgroundColor)
                .To(vm => vm.GreenOrderTypeIsSelected)
                .WithFallback(Theme.ColorPalette.Primary);

            // The red, buy and sell groups repeat the green group's fallbacks exactly. So if any
            // one flag cannot supply a value, the selector gets the same default look, for example
            // a Primary background and a four-point-radius constant.
            set.Bind(TradeOrderSelector)
                .For(vm => vm.ButtonTitleColor)
                .To(vm => vm.RedOrderTypeIsSelected)
                .WithFallback(Theme.ColorPalette.SecondaryText);

            set.Bind(TradeOrderSelector)
                .For(vm => vm.ButtonBorderColor)
                .To(vm => vm.RedOrderTypeIsSelected)
                .WithFallback(Theme.ColorPalette.SeperatorLineDark);

            set.Bind(TradeOrderSelector)
                .For(vm => vm.ButtonCornerRadis)
                .To(vm => vm.RedOrderTypeIsSelected)
                .WithFallback(CiConstants.ButtonCornerRadius4);

            set.Bind(TradeOrderSelector)
                .For(vm => vm.ButtonFont)
                .To(vm => vm.RedOrderTypeIsSelected)
                .WithFallback(Theme.FontSetting.BoldSubTitleMainFontSize);

            set.Bind(TradeOrderSelector)
                .For(vm => vm.ButtonBackgroundColor)
                .To(vm => vm.RedOrderTypeIsSelected)
                .WithFallback(Theme.ColorPalette.Primary);

            // With several sources bound to one target, a change to BuyOrderTypeIsSelected pushes
            // its value even when the green or red binding set that property earlier.
            set.Bind(TradeOrderSelector)
                .For(vm => vm.ButtonTitleColor)
                .To(vm => vm.BuyOrderTypeIsSelected)
                .WithFallback(Theme.ColorPalette.SecondaryText);

            set.Bind(TradeOrderSelector)
                .For(vm => vm.ButtonBorderColor)
                .To(vm => vm.BuyOrderTypeIsSelected)
                .WithFallback(Theme.ColorPalette.SeperatorLineDark);

            set.Bind(TradeOrderSelector)
                .For(vm => vm.ButtonCornerRadis)
                .To(vm => vm.BuyOrderTypeIsSelected)
                .WithFallback(CiConstants.ButtonCornerRadius4);

            set.Bind(TradeOrderSelector)
                .For(vm => vm.ButtonFont)
                .To(vm => vm.BuyOrderTypeIsSelected)
                .WithFallback(Theme.FontSetting.BoldSubTitleMainFontSize);

            set.Bind(TradeOrderSelector)
                .For(vm => vm.ButtonBackgroundColor)
                .To(vm => vm.BuyOrderTypeIsSelected)
                .WithFallback(Theme.ColorPalette.Primary);

            // Sell is the last of the four flag groups, so at the first update its values are
            // pushed after the others.
            set.Bind(TradeOrderSelector)
                .For(vm => vm.ButtonTitleColor)
                .To(vm => vm.SellOrderTypeIsSelected)
                .WithFallback(Theme.ColorPalette.SecondaryText);

            set.Bind(TradeOrderSelector)
                .For(vm => vm.ButtonBorderColor)
                .To(vm => vm.SellOrderTypeIsSelected)
                .WithFallback(Theme.ColorPalette.SeperatorLineDark);

            set.Bind(TradeOrderSelector)
                .For(vm => vm.ButtonCornerRadis)
                .To(vm => vm.SellOrderTypeIsSelected)
                .WithFallback(CiConstants.ButtonCornerRadius4);

            set.Bind(TradeOrderSelector)
                .For(vm => vm.ButtonFont)
                .To(vm => vm.SellOrderTypeIsSelected)
                .WithFallback(Theme.FontSetting.BoldSubTitleMainFontSize);

            set.Bind(TradeOrderSelector)
                .For(vm => vm.ButtonBackgroundColor)
                .To(vm => vm.SellOrderTypeIsSelected)
                .WithFallback(Theme.ColorPalette.Primary);

            // Bound last, so the resource radius overrides radii from the selection flags.
            set.Bind(TradeOrderSelector)
                .For(vm => vm.ButtonCornerRadis)
                .To(vm => vm.ButtonResourceCornerRadis);
        }

        private void XibLoad()
        {
        }

        private void ReleaseDesignerOutlets()
        {
        }

        static FullscreenChartHeaderView()
        {
        }
    }
}
