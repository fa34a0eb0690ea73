/*
 * Holds one shared key/value pair whose key is the property's own name, "DoNotUpdateBottomNavBar",
 * and whose value is bool.TrueString, "True".
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.NavigationParams
{
    public static class PresentationValues
    {
        public static KeyValuePair<string, string> DoNotUpdateBottomNavBar { [MethodImpl(MethodImplOptions.NoInlining)] get; } =
            new KeyValuePair<string, string>(nameof(DoNotUpdateBottomNavBar), bool.TrueString);
    }
}
