/*
 * Inactivity timeout options screen whose whole behaviour comes from OptionsFragmentBase, with
 * InactivityTimeoutViewModel and InactivityTimeout values as its options.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using FenvaRex.Mobile.Core.Models;
using FenvaRex.Mobile.Core.ViewModels.AppSettings;
using FenvaRex.Mobile.Droid.TemplateSelectors.Common;

namespace FenvaRex.Mobile.Droid.Fragments.Settings
{
    [Register("fenvarex.mobile.droid.fragments.InactivityTimeoutFragment")]
    public class InactivityTimeoutFragment : OptionsFragmentBase<InactivityTimeoutViewModel, InactivityTimeout>
    {
    }
}
