/*
 * Linked-accounts list element whose title comes from the primary constructor.
 */
using FenvaRex.Mobile.Core.Models;

namespace FenvaRex.Mobile.Core.PresentationObjects.Settings.Account;

public class LinkedAccountsSection(
    string title) : ILinkedAccountsElement
{
    public string Title { get; } = title;
}
