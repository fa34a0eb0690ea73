/*
 * Navigation parameter for the two-factor authentication screen, carrying the authentication
 * details and typed to return a two-factor result.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Services.Navigation;

namespace FenvaRex.Mobile.Core.ViewModels;

public interface ITwoFactorAuthenticationViewModelParameter : IResultParameter<ITwoFactorAuthenticationViewModelResult>
{
    IAuthenticationDetails AuthDetails { get; set; }
}
