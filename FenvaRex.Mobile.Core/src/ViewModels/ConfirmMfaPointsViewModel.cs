using FenvaRex.Mobile.Core.ViewModels.Base;

namespace FenvaRex.Mobile.Core.ViewModels
{
    /// <summary>
    /// The screen confirming the multi-factor authentication points; while it is on top of the
    /// history, views appearing under it do not enter the history (ViewModelBase.ViewAppeared). Its
    /// screen's members are not in the tree.
    /// </summary>
    public class ConfirmMfaPointsViewModel : ViewModelBase
    {
    }
}
