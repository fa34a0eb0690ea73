/*
 * Chart type options screen whose whole behaviour comes from OptionsFragmentBase, with
 * ChartTypeOptionsViewModel and the ChartType values as its options.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using FenvaRex.Mobile.Droid.TemplateSelectors.Common;
using SOLRIRO.Charts.Application.Enums;
using SOLRIRO.Charts.Application.ViewModels.ChartSettings;

namespace FenvaRex.Mobile.Droid.Fragments.Settings
{
    [Register("fenvarex.mobile.droid.fragments.ChartTypeOptionsFragment")]
    public class ChartTypeOptionsFragment : OptionsFragmentBase<ChartTypeOptionsViewModel, ChartType>
    {
    }
}
