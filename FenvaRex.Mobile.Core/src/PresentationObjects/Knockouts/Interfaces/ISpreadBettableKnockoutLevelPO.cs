namespace FenvaRex.Mobile.Core.PresentationObjects.Knockouts.Interfaces
{
    /// <summary>
    /// A buffer level of a spread-bettable ticket.
    /// </summary>
    public interface ISpreadBettableKnockoutLevelPO : IKnockoutLevelPO
    {
    }
}
