namespace FenvaRex.Mobile.Core.ViewModels.AppSettings.Interfaces;

/// <summary>
/// What opens the linked accounts screen hands it: the step to run with the account picked.
/// </summary>
public interface ILinkedAccountsViewModelParameter
{
    Func<ILinkedAccountsViewModelResult, Task> OnResult { get; set; }
}
