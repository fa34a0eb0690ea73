/*
 * Marker element with no data; only its type distinguishes it.
 */
using FenvaRex.Mobile.Core.Models;

namespace FenvaRex.Mobile.Core.PresentationObjects.Settings.Account;

public class LinkedAccountsSeparator : ILinkedAccountsElement
{
}
