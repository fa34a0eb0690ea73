/*
 * Contract for a knockout level picker prepared with knockout level parameters. As an MvvmCross
 * view model with a result type, it hands an IKnockoutLevelPO back to the caller that navigated to
 * it once it closes.
 */
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Knockouts.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross.Commands;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    public interface IKnockoutLevelsViewModel : IViewModelBase<IKnockoutLevelsViewModelParams>, IMvxViewModel<IKnockoutLevelsViewModelParams, IKnockoutLevelPO>, IKnockoutLevelsListHolder
    {
        /// <summary>
        /// KnockoutLevels is settable, so the whole collection can be swapped rather than only its
        /// items being changed.
        /// </summary>
        ICiObservableCollection<IKnockoutLevelPO> KnockoutLevels { get; set; }
        IKnockoutLevelPO SelectedKnockoutLevel { get; set; }
        IMvxAsyncCommand LoadMoreItemsCommand { get; }
        bool IsLoadingMoreItems { get; set; }
        IMvxAsyncCommand DoneCommand { get; }
        IMarketPO MarketPO { get; }
    }
}
