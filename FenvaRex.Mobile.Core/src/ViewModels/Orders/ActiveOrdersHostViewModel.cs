using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.ViewModels
{
    /// <summary>
    /// The screen hosting the active orders; it stays open when a conditional order changes.
    /// </summary>
    public abstract class ActiveOrdersHostViewModel : MvxViewModel
    {
    }
}
