using FenvaRex.Mobile.Core.Commands.Base;

namespace FenvaRex.Mobile.Core.Commands.Positions
{
    /// <summary>
    /// The navigation to a position's details, either fresh from a positions list or back to the
    /// details it came from.
    /// </summary>
    public class NavigateToPositionTransaction : NavigationTransaction
    {
        public bool BackToPositionDetails { get; set; }
    }
}
