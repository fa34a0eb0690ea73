/*
 * Collapsed netted position cell variant that reports true for AddEditMenu, can hide its profit
 * and loss label, and holds a field for a TransactionOptionsView. Its Bind override takes the
 * PositionAggregateTableViewCellBase binding set, which places the netted collapsed base in that
 * cell hierarchy, and forwards to the base bindings unchanged.
 */
using System;
using FenvaRex.Mobile.iOS.UILibrary;
using UIKit;
using Foundation;
using MvvmCross.Binding.BindingContext;
using FenvaRex.Mobile.Core.Controls;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.TableView.Content;
using FenvaRex.Mobile.iOS.Views.Portfolio;
using MvvmCross.Plugin.Color.Platforms.Ios;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions.Positions.Position
{
    [Register("PositionNettedCollapsedWithOptionsTableViewCell")]
    public class PositionNettedCollapsedWithOptionsTableViewCell : PositionNettedCollapsedTableViewCell
    {
        #region Constants
        public static readonly NSString Key = new NSString("PositionNettedCollapsedWithOptionsTableViewCell");
        #endregion

        public override bool AddEditMenu
        {
            get
            {
                return true;
            }
        }

        [NonSerialized]
        private TransactionOptionsView _transactionOptionsView;

        [NonSerialized]
        private bool _showPnl;

        /// <summary>
        /// Stores the flag and sets LabelPnl.Hidden to its inverse, so false hides the label.
        /// </summary>
        public bool ShowPnL
        {
            set
            {
                _showPnl = value;

                LabelPnl.Hidden = !_showPnl;
            }
        }

        protected override void Bind(MvxFluentBindingDescriptionSet<PositionAggregateTableViewCellBase, IPositionsAggregatePO> set)
        {
            base.Bind(set);
        }

        #region Private methods

        /// <summary>
        /// Builds the options view around ContentView and adds it as a subview.
        /// </summary>
        private void AddTransactionOptions()
        {
            _transactionOptionsView = new TransactionOptionsView(ContentView);

            ContentView.AddSubview(_transactionOptionsView);
        }
        #endregion
    }
}
