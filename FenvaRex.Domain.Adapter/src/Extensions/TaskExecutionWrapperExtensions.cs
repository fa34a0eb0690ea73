/*
 * Declares a static extension class that has no members.
 */
namespace FenvaRex.Domain.Adapter.Extensions
{
    public static class TaskExecutionWrapperExtensions
    {
    }
}
