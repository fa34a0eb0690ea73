using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Dev.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    /// <summary>
    /// It encapsulates logic for getting and displaying the app statistic for current user
    /// </summary>
    public interface IAppUsageStatisticsViewModel : IViewModelBase
    {
        /// <summary>
        /// A collection of user's PO. Represents app statistic
        /// </summary>
        ICiObservableCollection<IAppStatisticsPO> AppStatisticsPOs { get; }

        /// <summary>
        /// A command is called when the user presses the "send by email" button. Sends the statistics data by e-mail
        /// </summary>
        IMvxAsyncCommand SendUsageDataToEmailCommand { get; }
    }
}
