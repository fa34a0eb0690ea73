/*
 * Result of the linked accounts screen: the chosen linked account, or null.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Settings.Account.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.AppSettings.Interfaces;

public interface ILinkedAccountsViewModelResult
{
    ILinkedAccountPO? LinkedAccountPO { get; set; }
}
