/*
 * Options page for choosing a price type, built from the generic options fragment with the
 * PriceType enum; the Register attribute fixes its Java class name.
 */
using Android.Runtime;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Fragments.Base;
using SOLRIRO.Charts.Application.Enums;
using SOLRIRO.Charts.Application.ViewModels.ChartSettings;

namespace FenvaRex.Mobile.Droid.Fragments.Settings
{
    [Register("fenvarex.mobile.droid.fragments.PriceTypeOptionsFragment")]
    public class PriceTypeOptionsFragment : OptionsFragmentBase<PriceTypeOptionsViewModel, PriceType> { }
}
