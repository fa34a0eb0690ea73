/*
 * A table source that reports every scroll to ScrolledCommand as a flag. The flag is true whenever
 * ContentOffset.Y is above 0.
 */
using FenvaRex.Mobile.iOS.DataSources.TableSources.Base;
using MvvmCross.Commands;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.News
{
    public class NewsTableViewSource : CiTableViewSource
    {
        public IMvxAsyncCommand<bool> ScrolledCommand { get; set; }

        public override void Scrolled(UIScrollView scrollView)
        {
            ScrolledCommand?.ExecuteAsync(scrollView.ContentOffset.Y > 0);
        }
    }
}
