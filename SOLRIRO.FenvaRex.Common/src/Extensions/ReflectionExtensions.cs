/*
 * Declares a static class, ReflectionExtensions, that has no members.
 */
namespace SOLRIRO.FenvaRex.Common.Extensions
{
    public static class ReflectionExtensions
    {
    }
}
