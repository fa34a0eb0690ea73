/*
 * Declares the static StringExtensions class, which has no members here.
 */
namespace FenvaRex.Mobile.Core.Extensions
{
    public static class StringExtensions
    {
    }
}
