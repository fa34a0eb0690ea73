/*
 * A tabbed table-view base whose top bar uses flexible-width tab cells. It supplies only the
 * layout and the cell reuse key, and otherwise defers to TableViewWithTabsControllerBase.
 */
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.iOS.Views;
using FenvaRex.Mobile.iOS.Views.CollectionViewLayouts;
using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.Base.Pager
{
    public abstract class FlexibleWidthTableControllerBase<TViewModel> : TableViewWithTabsControllerBase<TViewModel>
        where TViewModel : ViewModelBase
    {
        #region Class Variables

        /// <summary>
        /// Created when the controller is constructed, so the layout exists before any base setup
        /// reads TopBarCollectionViewLayout.
        /// </summary>
        TopBarFlexibleWidthCollectionViewLayout _topBarFlexibleCollectionViewLayout = new TopBarFlexibleWidthCollectionViewLayout();

        #endregion

        #region Abstract Properties

        protected override UICollectionViewFlowLayout TopBarCollectionViewLayout
        {
            get
            {
                return _topBarFlexibleCollectionViewLayout;
            }
        }

        protected override NSString TopBarCollectionViewCellKey
        {
            get
            {
                // The top-bar cells are dequeued with TestBridgeViewCell's identifier, so the
                // registered cell class must use this same key.
                return TestBridgeViewCell.CellId;
            }
        }

        #endregion

        #region Methods

        protected override void BeforeBinding()
        {
            base.BeforeBinding();
        }

        #endregion
    }
}
