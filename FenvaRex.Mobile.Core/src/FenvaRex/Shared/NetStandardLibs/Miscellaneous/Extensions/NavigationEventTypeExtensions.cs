/*
 * Turns a navigation event kind into a fixed lower-case, underscore-separated label. Each of the
 * four named members maps to its own label, so renaming a member does not change the text written.
 */
namespace FenvaRex.Shared.NetStandardLibs.Miscellaneous.Extensions
{
    public static class NavigationEventTypeExtensions
    {
        /// <summary>
        /// The event's name as the navigation log writes it.
        /// </summary>
        public static string GetDescription(this NavigationEventType navigationEventType)
        {
            switch (navigationEventType)
            {
                case NavigationEventType.BeforeNavigate:
                    return "before_navigate";
                case NavigationEventType.AfterNavigate:
                    return "after_navigate";
                case NavigationEventType.BeforeClose:
                    return "before_close";
                case NavigationEventType.AfterChangePresentation:
                    return "after_change_presentation";
                default:
                    // Any other value, such as an integer cast to the enum, falls back to
                    // ToString, which gives its number.
                    return navigationEventType.ToString();
            }
        }
    }
}
