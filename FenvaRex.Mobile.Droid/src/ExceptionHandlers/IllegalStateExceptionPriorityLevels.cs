/*
 * Priority levels for illegal state exceptions; only None is defined.
 */
namespace FenvaRex.Mobile.Droid.ExceptionHandlers
{
    public enum IllegalStateExceptionPriorityLevels
    {
        None,
    }
}
