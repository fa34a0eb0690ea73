/*
 * Distinguishes a simple login from a biometric one.
 */
namespace FenvaRex.Mobile.Core.Actions.Login.Parameters
{
    public enum LoginType
    {
        Simple,
        Biometric
    }
}
