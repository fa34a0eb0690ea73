/*
 * Declares the static class ExpirationTypeOptionSegmentsExtensions, which declares no members.
 */
namespace FenvaRex.Mobile.Core.Extensions.EnumExtensions
{
    using System.Runtime.CompilerServices;

    public static class ExpirationTypeOptionSegmentsExtensions
    {
    }
}
