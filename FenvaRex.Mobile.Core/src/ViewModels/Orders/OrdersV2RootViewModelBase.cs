using System.Threading.Tasks;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.ViewModels
{
    /// <summary>
    /// A V2 orders screen with tabs; the streamed order changes refresh the tab shown.
    /// </summary>
    public abstract class OrdersV2RootViewModelBase : MvxViewModel
    {
        public abstract Task UpdateActiveTab();
    }
}
