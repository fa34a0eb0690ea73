/*
 * Holds the iOS backdoor selector name; its trailing colon is Objective-C selector syntax for a
 * method that takes one argument.
 */
using System.Runtime.CompilerServices;
using Newtonsoft.Json.Linq;
using FenvaRex.Mobile.UITests.Backdoors.Common.Models;

namespace FenvaRex.Mobile.UITests.Backdoors.Common.Constants
{
    public static class BackdoorConstants
    {
        public const string iOSBackdoorName = "invokeBackdoor:";
    }
}
