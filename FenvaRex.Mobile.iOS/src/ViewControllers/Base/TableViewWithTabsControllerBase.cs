/*
 * A tabbed controller whose main content is a subclass-supplied table view. In BeforeBinding it
 * attaches the subclass's table source after the base class has built and constrained the top bar
 * and the table view.
 */
using FenvaRex.Mobile.Core.ViewModels.Base;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.Base
{
    public abstract class TableViewWithTabsControllerBase<TViewModel> : TabsControllerBase<TViewModel> where TViewModel : ViewModelBase
    {
        protected abstract UITableViewSource ItemsTableViewSource { get; }

        protected abstract UITableView ItemsTableView { get;  }

        protected override UIView MainContent => ItemsTableView;

        protected TableViewWithTabsControllerBase(string nibName) : base(nibName)
        {
        }

        protected override void BeforeBinding()
        {
            base.BeforeBinding();

            ItemsTableView.Source = ItemsTableViewSource;
        }
    }
}
