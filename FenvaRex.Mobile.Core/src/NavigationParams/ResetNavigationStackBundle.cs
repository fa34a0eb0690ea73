/*
 * Navigation bundle that pairs NavigationModeKey with ClearStackValue and AnimatedKey with the
 * animated flag as text ("True" or "False"). The flag defaults to not animated.
 */
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.NavigationParams
{
    public class ResetNavigationStackBundle : MvxBundle
    {
        public const string NavigationModeKey = "NavigationMode";
        public const string ClearStackValue = "ClearStack";
        public const string AnimatedKey = "Animated";

        public ResetNavigationStackBundle(bool animated = false) : base(new Dictionary<string, string>
        {
            { NavigationModeKey, ClearStackValue },
            { AnimatedKey, animated.ToString() },
        })
        { }
    }
}
