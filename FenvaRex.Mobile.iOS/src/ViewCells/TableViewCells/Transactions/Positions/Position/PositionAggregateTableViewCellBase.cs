/*
 * Abstract base for a swipeable table cell that shows one aggregated position. Subclasses supply
 * the views; this class styles them, sets up the swipe menus and binds the market status.
 * AwakeFromNib styles the labels and sizes the gap on the name-to-status constraint, then holds
 * the binding work until a data context arrives. At that point the menus are configured and
 * MarketStatus is bound to MarketStatusVisible, whose setter shows or hides the status view and
 * toggles the constraint. ProfitAndLoss is a public setter that writes its text to LabelPnl.
 */
using FenvaRex.Mobile.iOS.UILibrary;
using UIKit;
using MvvmCross.Binding.BindingContext;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Controls;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.TableView.ContextActions;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.PositionsTable;
using FenvaRex.Mobile.iOS.Controls;
using MvvmCross;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions.Positions.Position
{
    public abstract class PositionAggregateTableViewCellBase: SwipeableViewCell
    {
        private bool _marketStatusVisible;
        private FormattedText _profitAndLoss;
        /// <summary>
        /// Length of the text last written to LabelPnl, or null when null text was written.
        /// ProfitAndLoss compares the next value against it.
        /// </summary>
        private int? _previousPnlTextLength;

        #region Abstract properties

        public abstract UIView ViewBackground { get; }

        public abstract CiLabel LabelMarketName { get; }

        public abstract MarketStatusView ViewMarketStatus { get; }

        public abstract NSLayoutConstraint ConstraintMarketNameToMarketStatus { get; }

        protected abstract CiLabel LabelDetails { get; }

        protected abstract CiLabel LabelPnl { get; }

        #endregion

        #region Properties

        public FormattedText ProfitAndLoss
        {
            set
            {
                // The label is refreshed when there is no earlier value, when the earlier text was
                // empty, or when the new value is non-null. For a null value, it is refreshed only
                // if the stored length is not null. Example: after "+12.50" (length 6), setting
                // null gives null != 6, so the label is cleared and the stored length becomes
                // null.
                var updateLabel = _profitAndLoss == null ||
                                  string.IsNullOrEmpty(_profitAndLoss.Text) ||
                                  (value != null || 
                                   value?.Text?.Length != _previousPnlTextLength);

                // The field is replaced even when the label is left alone, so the next comparison
                // starts from this value.
                _profitAndLoss = value;

                if (updateLabel)
                {
                    LabelPnl.Text = _profitAndLoss?.Text;
                    _previousPnlTextLength = _profitAndLoss?.Text?.Length;
                }
            }
        }

        public virtual bool AddEditMenu
        {
            set
            {
            }
        }

        public string CloseLabelText
        {
            set
            {

            }
        }

        public bool MarketStatusVisible
        {
            set
            {
                _marketStatusVisible = value;

                // Every assignment reapplies visibility, including a repeat of the same value.
                HandleMarketStatusChanged();
            }
        }

        protected bool MarketIsNotDMA => true;

        /// <summary>
        /// Null when DataContext is not an IPositionsAggregatePO.
        /// </summary>
        private IPositionsAggregatePO Item => DataContext as IPositionsAggregatePO;
        #endregion

        #region Methods

        #region Private
        private bool _isCfd;
        private string _cfdMarginType;

        /// <summary>
        /// Both menus share one binding set, which is applied once after each menu has been
        /// configured.
        /// </summary>
        public override void SetupAndBindMenus()
        {
            var set = this.CreateBindingSet<PositionAggregateTableViewCellBase, IPositionsAggregatePO>();

            SetupMenu(LeftUiSwipeMenu, set);

            SetupMenu(RightUiSwipeMenu, set);

            set.Apply();
        }

        public override void AwakeFromNib()
        {
            ViewBackground.BackgroundColor = ColorConstants.ContainerDim;

            SetLabelsStyles();

            SetConstraints();

            // DelayBind holds this work until the cell has a data context, so menus and bindings
            // are set up against an actual item rather than at nib load.
            this.DelayBind(() =>
                               {
                                   SetupAndBindMenus();

                                   var set = this.CreateBindingSet<PositionAggregateTableViewCellBase, IPositionsAggregatePO>();

                                   Bind(set);

                                   set.Apply();
                               });
        }

        /// <summary>
        /// Subclasses override this to add bindings to the same set, and calling base keeps the
        /// market status binding. The value converter is referenced by its registered name.
        /// </summary>
        protected virtual void Bind(MvxFluentBindingDescriptionSet<PositionAggregateTableViewCellBase, IPositionsAggregatePO> set)
        {
            set.Bind(this)
                .For(nameof(MarketStatusVisible))
                .To(vm => vm.MarketStatus)
                .WithConversion("NullSafeMarketStatusVisible");
        }

        private void SetupMenu(UISwipeMenu menu, MvxFluentBindingDescriptionSet<PositionAggregateTableViewCellBase, IPositionsAggregatePO> set)
        {
            menu.SelectAction = SwipeAction.Last;
        }

        private void HandleMarketStatusChanged()
        {
            // MarketIsNotDMA always returns true, so visibility is applied on every call. Hiding
            // the status view also deactivates the constraint that spaces the market name from it,
            // and showing it reactivates that constraint.
            if (MarketIsNotDMA)
            {
                if (!_marketStatusVisible)
                {
                    ViewMarketStatus.Hidden = true;

                    ConstraintMarketNameToMarketStatus.Active = false;
                }
                else
                {
                    ViewMarketStatus.Hidden = false;

                    ConstraintMarketNameToMarketStatus.Active = true;
                }
            }
        }

        private void SetConstraints()
        {
            // The gap equals the status view's width plus padding, so while the constraint is
            // active it leaves room for the status view.
            ConstraintMarketNameToMarketStatus.Constant = AppConstants.CiMarketStatusViewWidth + AppConstants.CiViewPadding;
        }

        private void SetLabelsStyles()
        {
            LabelMarketName.Style = CiLabelStyle.CellUpperLeftColor;
            LabelDetails.Style = CiLabelStyle.CellLowerLeft;
            LabelPnl.Style = CiLabelStyle.CellLowerRightColor;
        }

        #endregion
        #endregion
    }
}
