/*
 * Declares the static class FunctionExtensions, which declares no members.
 */
namespace FenvaRex.Mobile.Core.Extensions
{
    using System.Runtime.CompilerServices;

    public static class FunctionExtensions
    {
    }
}
