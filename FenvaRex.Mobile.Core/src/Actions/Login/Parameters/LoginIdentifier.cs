/*
 * Lists the two kinds of identifier a login can use: username or phone number.
 */
using System.Diagnostics.CodeAnalysis;

namespace FenvaRex.Mobile.Core.Actions.Login.Parameters;

public enum LoginIdentifier
{
    Username,
    PhoneNumber
}
