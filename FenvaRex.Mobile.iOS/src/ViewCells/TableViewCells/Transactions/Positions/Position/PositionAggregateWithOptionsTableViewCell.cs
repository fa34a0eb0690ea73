/*
 * Aggregated position cell variant that also carries a TransactionOptionsView and can hide its
 * profit and loss label. Initialize runs the base initialization first and then adds the options
 * view to ContentView. Bind keeps the base bindings unchanged.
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
using MvvmCross.Views;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions.Positions.Position
{
    [Register("PositionAggregateWithOptionsTableViewCell")]
    public class PositionAggregateWithOptionsTableViewCell : PositionAggregateTableViewCell
    {
        #region Constants
        /// <summary>
        /// NSString key equal to the name the class is registered under.
        /// </summary>
        public static readonly NSString Key = new NSString("PositionAggregateWithOptionsTableViewCell");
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
        /// Stores the flag and sets LabelPnl.Hidden to its inverse, so false hides the label and
        /// true shows it.
        /// </summary>
        public bool ShowPnL
        {
            set
            {
                _showPnl = value;

                LabelPnl.Hidden = !_showPnl;
            }
        }

        /// <summary>
        /// The base initialization runs before the options view is added, so the new view goes on
        /// top of whatever ContentView already holds.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            AddTransactionOptions();
        }

        protected override void Bind(MvxFluentBindingDescriptionSet<PositionAggregateTableViewCellBase, IPositionsAggregatePO> set)
        {
            base.Bind(set);
        }

        #region Private methods

        private void AddTransactionOptions()
        {
            // The options view is constructed with ContentView and then added to it as a subview.
            _transactionOptionsView = new TransactionOptionsView(ContentView);

            ContentView.AddSubview(_transactionOptionsView);
        }
        #endregion
    }
}
