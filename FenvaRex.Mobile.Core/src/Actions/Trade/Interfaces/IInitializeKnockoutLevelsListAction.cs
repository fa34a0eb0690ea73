using System;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.Models.Knockouts;
using FenvaRex.Mobile.Core.PresentationObjects.Knockouts.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Trade.Interfaces
{
    /// <summary>
    /// What callers of InitializeKnockoutLevelsListAction use of it.
    /// </summary>
    public interface IInitializeKnockoutLevelsListAction : IGuardedDataContextAction<IKnockoutLevelsListHolder, KnockoutLevelsShouldSelectDefaultParam>
    {
        /// <summary>
        /// Each list holder the action is attached to, to load more levels into.
        /// </summary>
        IObservable<IKnockoutLevelsListHolder> LoadMoreItemsObservables { get; }

        /// <summary>
        /// The list a levels screen opens with: the given level at the given precision, selected; the action's run fills the rest.
        /// </summary>
        ICiObservableCollection<IKnockoutLevelPO> Initialize(IFormattedDecimal priceDividerFormatted, int priceRound, string symbol);
    }
}
