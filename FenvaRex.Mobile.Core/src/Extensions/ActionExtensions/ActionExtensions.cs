/*
 * Declares the static class ActionExtensions, which declares no members.
 */
namespace FenvaRex.Mobile.Core.Extensions.ActionExtensions
{
    using System.Runtime.CompilerServices;

    public static class ActionExtensions
    {
    }
}
