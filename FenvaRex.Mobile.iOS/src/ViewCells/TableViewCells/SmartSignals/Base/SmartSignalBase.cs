/*
 * Abstract base for collapsed smart-signal rows built on a swipeable cell. Subclasses supply the
 * title and entry-price labels, a separator and a status view. AttachEvents subscribes to three
 * ICiInteraction objects taken from the ISmartSignalPO DataContext, and DetachEvents releases
 * them. Their Requested events reveal the swipe menu, re-run the table's row layout, or rebuild
 * the swipe menus and bindings. AwakeFromNib styles the labels and attaches events only when a
 * context already exists; any exception there is logged instead of thrown.
 */
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.PresentationObjects.SmartSignals.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.SmartSignals.Lists.Interfaces;
using FenvaRex.Mobile.iOS.Controls.SmartSignals;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Interfaces;
using FenvaRex.Mobile.Shared.Infrastructure.Logger;
using Foundation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding.Views;
using System;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.SmartSignals.Base
{
    public abstract class SmartSignalBase : SwipeableViewCell, IEventsHoldingTableViewCell
    {
        ICiInteraction _expandCellInteraction;
        ICiInteraction _hideOptionsInteraction;
        ICiInteraction _reSetupSwipeMenuInteraction;

        protected abstract CiLabel LabelSignalTitle { get; }
        protected abstract CiLabel LabelEntryPrice { get; }
        protected abstract CiLabel ValueEntryPrice { get; }
        protected abstract UIView ViewSeparator { get; }
        protected abstract SignalStatusView ViewSignalStatus { get; }

        /// <summary>
        /// All three setters follow one pattern: unsubscribe the old object before storing the new
        /// one, so a reused cell stops reacting to the previous item. Null clears the subscription,
        /// and reassigning the same instance leaves exactly one handler.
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

        public ICiInteraction HideOptionsInteraction
        {
            set
            {
                if (this._hideOptionsInteraction != null)
                    this._hideOptionsInteraction.Requested -= this.HideOptionsInteractionRequested;

                this._hideOptionsInteraction = value;
                if (this._hideOptionsInteraction != null)
                    this._hideOptionsInteraction.Requested += this.HideOptionsInteractionRequested;
            }
        }

        public ICiInteraction ReSetupSwipeMenuInteraction
        {
            set
            {
                if (this._reSetupSwipeMenuInteraction != null)
                    this._reSetupSwipeMenuInteraction.Requested -= this.ReSetupSwipeMenuInteractionRequested;

                this._reSetupSwipeMenuInteraction = value;
                if (this._reSetupSwipeMenuInteraction != null)
                    this._reSetupSwipeMenuInteraction.Requested += this.ReSetupSwipeMenuInteractionRequested;
            }
        }

        /// <summary>
        /// Casts DataContext directly: a null context throws NullReferenceException and a context
        /// of another type throws InvalidCastException, which is why AwakeFromNib checks for null
        /// before calling this.
        /// </summary>
        public void AttachEvents()
        {
            this.ExpandCellInteraction = ((ISmartSignalPO)this.DataContext).ExpandCellInteraction;
            this.HideOptionsInteraction = ((ISmartSignalPO)this.DataContext).HideSwipeMenuOptionsInteraction;
            this.ReSetupSwipeMenuInteraction = ((ISmartSignalPO)this.DataContext).ReSetupSwipeMenuInteraction;
        }

        /// <summary>
        /// Going through the setters unsubscribes all three handlers, leaving nothing attached.
        /// </summary>
        public void DetachEvents()
        {
            this.ExpandCellInteraction = null;
            this.HideOptionsInteraction = null;
            this.ReSetupSwipeMenuInteraction = null;
        }

        /// <summary>
        /// Adds descriptions to a set it does not own; the caller creates and applies it. When
        /// IsUnread is true the separator takes the background colour, and when false it takes
        /// TableSeparator1Color. LabelEntryPrice is not bound and keeps its nib text.
        /// </summary>
        protected virtual void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<SmartSignalBase, ISmartSignalPO> set)
        {
            set.Bind(this.LabelSignalTitle)
               .To(p => p.Title);
            set.Bind(this.ValueEntryPrice)
               .To(p => p.EntryPrice);
            set.Bind(this.ViewSeparator)
               .For(p => p.BackgroundColor)
               .To(p => p.IsUnread)
               .WithConversion("ConditionalColorConverter", new ConditionalUIColorConverterParameter()
               {
                   ValueForTrue = Appearance.BackgroundColor,
                   ValueForFalse = Appearance.TableSeparator1Color
               });
        }

        /// <summary>
        /// The swipe menus are rebuilt before the descriptions are added, and disposing the set at
        /// the end of the using block applies them.
        /// </summary>
        protected virtual void ReSetupMenuAndBind()
        {
            using (MvxFluentBindingDescriptionSet<SmartSignalBase, ISmartSignalPO> set = this.CreateBindingSet<SmartSignalBase, ISmartSignalPO>())
            {
                this.ReSetupSwipeMenus();
                this.Bind(set);
            }
        }

        /// <summary>
        /// When neither side has any buttons the request is ignored; otherwise the cell is swiped
        /// right-to-left to reveal its buttons.
        /// </summary>
        void ExpandCellInteractionRequested(object sender, EventArgs e)
        {
            if (this.LeftButtons.Length > 0 || this.RightButtons.Length > 0)
                this.Swipe(MGSwipeDirection.RightToLeft, true);
        }

        /// <summary>
        /// An empty BeginUpdates/EndUpdates pair makes the containing table recompute row heights
        /// and animate its layout without changing any data.
        /// </summary>
        void HideOptionsInteractionRequested(object sender, EventArgs e)
        {
            this.OnContainingTableView(tableView =>
            {
                tableView.BeginUpdates();
                tableView.EndUpdates();
            });
        }

        void ReSetupSwipeMenuInteractionRequested(object sender, EventArgs e)
        {
            // ReSetupMenuAndBind is virtual, so a subclass override also handles this request.
            this.ReSetupMenuAndBind();
        }
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();

            try
            {
                // The styling callback sets the separator and background colours and the text
                // tokens for the title and both entry-price labels. The caption uses the Secondary
                // token and the value uses Primary.
                this.Styles(setter =>
                {
                    setter.RegularAppearance(_ =>
                    {
                        this.ViewSeparator.BackgroundColor = Appearance.TableSeparator1Color;
                        this.BackgroundColor = Appearance.BackgroundColor;

                        this.LabelSignalTitle.ApplyStyling(lbl =>
                        {
                            lbl.TextStyle = CiLabelTextStyle.BodyHeavy1SpaceNeutral;
                            lbl.TextColorToken = CiCustomTextColorToken.Brand;
                        }).ConfigureBasicLabel();

                        this.LabelEntryPrice.ApplyStyling(lbl =>
                        {
                            lbl.TextStyle = CiLabelTextStyle.BodyRegular2;
                            lbl.TextColorToken = CiCustomTextColorToken.Secondary;
                            lbl.BackgroundColorToken = CiCustomBackgroundColorToken.ScreenDefaultBg;
                        }).ConfigureBasicLabel(LabelAppearance.PriceDefault);

                        this.ValueEntryPrice.ApplyStyling(lbl =>
                        {
                            lbl.TextStyle = CiLabelTextStyle.BodyRegular2;
                            lbl.TextColorToken = CiCustomTextColorToken.Primary;
                            lbl.BackgroundColorToken = CiCustomBackgroundColorToken.ScreenDefaultBg;
                        }).ConfigureBasicLabel(LabelAppearance.PriceDefault);
                    });
                });

                // Subscribes before a context may be set; if DataContext is still null the
                // subscription is skipped.
                if (this.DataContext != null)
                    this.AttachEvents();
                this.NeedsUpdateConstraints();
            }
            catch (Exception ex)
            {
                // The log entry names the concrete cell type and its assembly. The exception is
                // swallowed, so the cell can be left partly styled or without subscriptions.
                LogService.ReportIssue($"Exception in {this.GetType().Name}.AwakeFromNib in {this.GetType().Assembly.GetName().Name} assembly.", ex, new NLog.LogFactory());
            }
        }
    }
}
