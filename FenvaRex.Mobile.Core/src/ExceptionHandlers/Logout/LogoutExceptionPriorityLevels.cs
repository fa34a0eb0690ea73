/*
 * Enumerates logout exception priority levels, with High at zero and Low last.
 */
namespace FenvaRex.Mobile.Core.ExceptionHandlers.Logout;

public enum LogoutExceptionPriorityLevels
{
    High,
    Midium,
    Low
}
