using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Enums.Navigation;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.ViewModels
{
    /// <summary>
    /// The orders screen whose tabs list the orders as trees (an order with its conditional orders).
    /// </summary>
    public abstract class OrdersRootViewModel : MvxViewModel
    {
        public abstract Task UpdateOrderItemTrees(OrderTabType orderTabType);
    }
}
