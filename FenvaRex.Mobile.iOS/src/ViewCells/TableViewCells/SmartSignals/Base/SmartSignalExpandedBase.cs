/*
 * Abstract base for expanded smart-signal rows, built on a plain MvxTableViewCell rather than the
 * swipeable one. Subclasses supply the title, the entry, current, stop-loss and take-profit
 * label/value pairs, a separator and the status view. Only ExpandCellInteraction is tracked, and
 * AttachEvents and DetachEvents set and clear it. Bind adds descriptions to a set owned by the
 * caller. AwakeFromNib applies the styling and then attaches events.
 */
using System;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.PresentationObjects.SmartSignals.Interfaces;
using FenvaRex.Mobile.iOS.ActionPopovers;
using FenvaRex.Mobile.iOS.Controls.SmartSignals;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.UILibrary.SmartSignals;
using FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Interfaces;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.SmartSignals.Base
{
    public abstract class SmartSignalExpandedBase : MvxTableViewCell, IEventsHoldingTableViewCell
    {
        ICiInteraction _expandCellInteraction;

        protected SmartSignalExpandedBase(IntPtr handle) : base(handle) { }

        protected abstract CiLabel LabelSignalTitle { get; }
        protected abstract CiLabel LabelEntryPrice { get; }
        protected abstract CiLabel ValueEntryPrice { get; }
        protected abstract CiLabel LabelCurrentPrice { get; }
        protected abstract CiLabel ValueCurrentPrice { get; }
        protected abstract CiLabel LabelStopLoss { get; }
        protected abstract CiLabel ValueStopLoss { get; }
        protected abstract CiLabel LabelTakeProfit { get; }
        protected abstract CiLabel ValueTakeProfit { get; }
        protected abstract UIView ViewSeparator { get; }

        protected abstract SignalStatusView ViewSignalStatus { get; }

        /// <summary>
        /// Unsubscribes the previous interaction before storing the new one, so a reused cell never
        /// keeps a handler on an old item; assigning null only clears it.
        /// </summary>
        public ICiInteraction ExpandCellInteraction
        {
            set
            {
                if (this._expandCellInteraction != null)
                    this._expandCellInteraction.Requested -= this.ExpandCellInteractionRequested;

                this._expandCellInteraction = value;
                if (this._expandCellInteraction != null)
                    this._expandCellInteraction.Requested += this.ExpandCellInteractionRequested;
            }
        }

        public void AttachEvents()
        {
            // DataContext should be an ISmartSignalPO; a null context leaves the cell with no
            // expand interaction until events are attached again.
            this.ExpandCellInteraction = ((ISmartSignalPO)this.DataContext)?.ExpandCellInteraction;
        }

        /// <summary>
        /// Clearing through the setter unsubscribes the handler.
        /// </summary>
        public void DetachEvents()
        {
            this.ExpandCellInteraction = null;
        }

        /// <summary>
        /// Binds the four value labels to Title, EntryPrice, CurrentPrice, StopLoss and TakeProfit,
        /// along with the title. The separator colour follows IsUnread as in the collapsed row:
        /// true gives BackgroundColor and false gives TableSeparator1Color. The caller creates and
        /// applies the set.
        /// </summary>
        protected virtual void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<SmartSignalExpandedBase, ISmartSignalPO> set)
        {
            set.Bind(this.LabelSignalTitle)
               .To(p => p.Title);
            set.Bind(this.ValueEntryPrice)
               .To(p => p.EntryPrice);
            set.Bind(this.ValueCurrentPrice)
               .To(p => p.CurrentPrice);
            set.Bind(this.ValueStopLoss)
               .To(p => p.StopLoss);
            set.Bind(this.ValueTakeProfit)
               .To(p => p.TakeProfit);
            set.Bind(this.ViewSeparator)
               .For(p => p.BackgroundColor)
               .To(p => p.IsUnread)
               .WithConversion("ConditionalColorConverter", new ConditionalUIColorConverterParameter()
               {
                   ValueForTrue = Appearance.BackgroundColor,
                   ValueForFalse = Appearance.TableSeparator1Color
               });
            // To(p => p) passes the whole ISmartSignalPO, not a single property, to the status
            // view as its ViewModel.
            set.Bind(this.ViewSignalStatus)
                .For(p => p.ViewModel)
                .To(p => p);
        }

        void ExpandCellInteractionRequested(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Unlike the collapsed base, this has no try/catch, so an exception from a missing outlet
        /// or from styling propagates out of AwakeFromNib.
        /// </summary>
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();

            this.Styles(setter =>
            {
                setter.RegularAppearance(_ =>
                {
                    // The initial separator colour here is BorderLine1Color, while the IsUnread
                    // binding chooses between BackgroundColor and TableSeparator1Color.
                    this.ViewSeparator.BackgroundColor = Appearance.BorderLine1Color;
                    this.BackgroundColor = Appearance.BackgroundColor;

                    this.LabelSignalTitle.ApplyStyling(lbl =>
                    {
                        lbl.TextStyle = CiLabelTextStyle.BodyHeavy1SpaceNeutral;
                        lbl.TextColorToken = CiCustomTextColorToken.Brand;
                    }).ConfigureBasicLabel();

                    this.LabelEntryPrice.ApplyStyling(lbl =>
                    {
                        lbl.TextColorToken = CiCustomTextColorToken.Primary;
                        lbl.BackgroundColorToken = CiCustomBackgroundColorToken.ScreenDefaultBg;
                    }).ConfigureBasicLabel();
                    this.ValueEntryPrice.ApplyStyling(lbl =>
                    {
                        lbl.TextStyle = CiLabelTextStyle.BodyRegular2;
                        lbl.TextColorToken = CiCustomTextColorToken.Primary;
                        lbl.BackgroundColorToken = CiCustomBackgroundColorToken.ScreenDefaultBg;
                    }).ConfigureBasicLabel();

                    // For each remaining pair, the caption gets the Secondary text token and the
                    // value gets Primary, all drawn on ScreenDefaultBg with BodyRegular1.
                    this.LabelCurrentPrice.ApplyStyling(lbl =>
                    {
                        lbl.TextStyle = CiLabelTextStyle.BodyRegular1;
                        lbl.TextColorToken = CiCustomTextColorToken.Secondary;
                        lbl.BackgroundColorToken = CiCustomBackgroundColorToken.ScreenDefaultBg;
                    }).ConfigureBasicLabel();
                    this.ValueCurrentPrice.ApplyStyling(lbl =>
                    {
                        lbl.TextStyle = CiLabelTextStyle.BodyRegular1;
                        lbl.TextColorToken = CiCustomTextColorToken.Primary;
                        lbl.BackgroundColorToken = CiCustomBackgroundColorToken.ScreenDefaultBg;
                    }).ConfigureBasicLabel();

                    this.LabelStopLoss.ApplyStyling(lbl =>
                    {
                        lbl.TextStyle = CiLabelTextStyle.BodyRegular1;
                        lbl.TextColorToken = CiCustomTextColorToken.Secondary;
                        lbl.BackgroundColorToken = CiCustomBackgroundColorToken.ScreenDefaultBg;
                    }).ConfigureBasicLabel();
                    this.ValueStopLoss.ApplyStyling(lbl =>
                    {
                        lbl.TextStyle = CiLabelTextStyle.BodyRegular1;
                        lbl.TextColorToken = CiCustomTextColorToken.Primary;
                        lbl.BackgroundColorToken = CiCustomBackgroundColorToken.ScreenDefaultBg;
                    }).ConfigureBasicLabel();

                    this.LabelTakeProfit.ApplyStyling(lbl =>
                    {
                        lbl.TextStyle = CiLabelTextStyle.BodyRegular1;
                        lbl.TextColorToken = CiCustomTextColorToken.Secondary;
                        lbl.BackgroundColorToken = CiCustomBackgroundColorToken.ScreenDefaultBg;
                    }).ConfigureBasicLabel();
                    this.ValueTakeProfit.ApplyStyling(lbl =>
                    {
                        lbl.TextStyle = CiLabelTextStyle.BodyRegular1;
                        lbl.TextColorToken = CiCustomTextColorToken.Primary;
                        lbl.BackgroundColorToken = CiCustomBackgroundColorToken.ScreenDefaultBg;
                    }).ConfigureBasicLabel();
                });
            });

            // Runs after styling; it subscribes only if the DataContext is set before the nib wakes.
            this.AttachEvents();
        }
    }
}
