/*
 * Options page for choosing a chart time frame, built from the generic options fragment with the
 * TimeFrame enum and registered under a fixed Java name.
 */
using Android.Runtime;
using FenvaRex.Domain.Enums.Chart;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Fragments.Base;
using SOLRIRO.Charts.Application.ViewModels.ChartSettings;


namespace FenvaRex.Mobile.Droid.Fragments.Settings
{
    [Register("fenvarex.mobile.droid.fragments.TimeFrameOptionsFragment")]
    public class TimeFrameOptionsFragment : OptionsFragmentBase<TimeFrameOptionsViewModel, TimeFrame> { }
}
