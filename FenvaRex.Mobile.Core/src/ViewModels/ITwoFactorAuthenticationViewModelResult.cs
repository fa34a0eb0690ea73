/*
 * Result of the two-factor authentication screen, held as a single boolean flag.
 */
namespace FenvaRex.Mobile.Core.ViewModels;

public interface ITwoFactorAuthenticationViewModelResult
{
    bool Result { get; set; }
}
