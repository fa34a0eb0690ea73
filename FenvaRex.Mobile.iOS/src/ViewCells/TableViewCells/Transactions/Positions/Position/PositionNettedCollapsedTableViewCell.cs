/*
 * Builds a collapsed netted position cell in code rather than from a nib. Initialize creates a
 * PositionNettedCollapsedView, adds it to ContentView and pins it to all four edges, and the
 * overridden properties then forward each member PositionAggregateTableViewCellBase declares to
 * the matching part of that view. Every property but ViewBackground dereferences MainView, so
 * Initialize must run before any of them is read.
 */
using UIKit;
using Foundation;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Netted;
using FenvaRex.Mobile.Core.ViewModels.Transaction.Positions;
using FenvaRex.Mobile.Application.UiLibrary.ApplicationStyles;
using FenvaRex.Mobile.iOS.Controls;
using FenvaRex.Mobile.iOS.Utilities.Styling;
using FenvaRex.Mobile.iOS.ValueConverters;
using FenvaRex.Mobile.iOS.UILibrary;
using CoreGraphics;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions.Positions.Position
{
    /// <summary>
    /// Netted position cell view
    /// </summary>
    public class PositionNettedCollapsedTableViewCell : PositionAggregateTableViewCellBase
    {
        #region Properties

        /// <summary>
        /// Cell identifier
        /// </summary>
        public static readonly NSString Key = new NSString("PositionNettedCollapsedTableViewCell");

        /// <summary>
        /// Main content view of the cell
        /// </summary>
        protected PositionNettedCollapsedViewBase MainView;


        #region Overridden properties

        public override UIView ViewBackground => MainView;

        /// <summary>
        /// These reads throw a NullReferenceException if MainView has not been created yet.
        /// </summary>
        public override CiLabel LabelMarketName => MainView.LabelMarketName;

        public override MarketStatusView ViewMarketStatus => MainView.MarketStatusView;

        public override NSLayoutConstraint ConstraintMarketNameToMarketStatus => MainView.ConstraintMarketNameToMarketStatus;

        protected override CiLabel LabelDetails => MainView.LabelDetails;

        protected override CiLabel LabelPnl => MainView.LabelPnl;

        #endregion

        #endregion


        #region Private methods

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        protected virtual void Initialize()
        {
            // Virtual so subclasses can add setup steps; CreateMainView is private, so this is the
            // only route to it in the code here.
            CreateMainView();
        }


        /// <summary>
        /// Creates the main view.
        /// </summary>
        private void CreateMainView()
        {
            // Autoresizing-mask translation is turned off so UIKit does not add its own
            // frame-based constraints that would clash with the four edge constraints below.
            MainView = new PositionNettedCollapsedView {TranslatesAutoresizingMaskIntoConstraints = false};
            ContentView.AddSubview(MainView);
            // Top and leading put MainView at ContentView's edges, while bottom and trailing name
            // ContentView first; with multipliers of 1 and constants of 0, the four together make
            // MainView fill ContentView exactly.
            ContentView.AddConstraint(NSLayoutConstraint.Create(MainView, NSLayoutAttribute.Top, NSLayoutRelation.Equal, ContentView,
                NSLayoutAttribute.Top, 1, 0));
            ContentView.AddConstraint(NSLayoutConstraint.Create(ContentView, NSLayoutAttribute.Bottom, NSLayoutRelation.Equal,
                MainView, NSLayoutAttribute.Bottom, 1, 0));
            ContentView.AddConstraint(NSLayoutConstraint.Create(MainView, NSLayoutAttribute.Leading, NSLayoutRelation.Equal, ContentView,
                NSLayoutAttribute.Leading, 1, 0));
            ContentView.AddConstraint(NSLayoutConstraint.Create(ContentView, NSLayoutAttribute.Trailing, NSLayoutRelation.Equal,
                MainView, NSLayoutAttribute.Trailing, 1, 0));
        }

        #endregion
    }
}
