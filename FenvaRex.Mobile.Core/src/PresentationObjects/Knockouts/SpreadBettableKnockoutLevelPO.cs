/*
 * A knockout level that adds nothing, typed as a spread-bettable buffer level.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Knockouts.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.Knockouts
{
    public class SpreadBettableKnockoutLevelPO : KnockoutLevelPO, ISpreadBettableKnockoutLevelPO
    {
    }
}
