namespace FenvaRex.Mobile.Core.ViewModels.LogIn.Interfaces
{
    /// <summary>
    /// The first-time set-up page that introduces the platform tooltips.
    /// </summary>
    public interface IPlatformTooltipsSetUpViewModel : ISetUpViewModel
    {
    }
}
