using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.Models.Knockouts;

namespace FenvaRex.Mobile.Core.Actions.Trade.Interfaces
{
    /// <summary>
    /// What callers of InitializeKnockoutLevelsListAction use of it.
    /// </summary>
    public interface IInitializeKnockoutLevelsListAction : IGuardedDataContextAction<IKnockoutLevelsListHolder, KnockoutLevelsShouldSelectDefaultParam>
    {
    }
}
