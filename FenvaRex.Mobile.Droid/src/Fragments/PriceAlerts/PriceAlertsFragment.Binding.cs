/*
 * Binding half of the price alerts list screen. It resolves the toolbar, the list view and the
 * title view. It binds toolbar visibility, background colour and the list's data context, and sets
 * the page title.
 */
using FenvaRex.Mobile.Droid.Controls.Common;
using FenvaRex.Mobile.Droid.Controls.PriceAlerts;
using FenvaRex.Mobile.Droid.Converters.Base;
using Google.Android.Material.AppBar;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Plugin.Visibility;
using SOLRIRO.PriceAlerts.Application.ViewModels;

namespace FenvaRex.Mobile.Droid.Fragments.PriceAlerts;

public partial class PriceAlertsFragment
{
    protected override void InitializeViewFields()
    {
        base.InitializeViewFields();

        // The toolbar is looked up even when it will be hidden; the binding below decides its
        // visibility.
        _includedToolbar = FindViewById<AppBarLayout>(Resource.Id.includedViewToolbar);
        _priceAlertsView = FindViewById<PriceAlertsView>(Resource.Id.layout_price_alert_recyclerview);
        _pageTitleWithOptionsView = FindViewById<PageTitleWithOptionsView>(Resource.Id.page_title_with_options_view);
    }

    protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Platforms.Android.Views.IMvxFragmentView<SOLRIRO.PriceAlerts.Application.ViewModels.PriceAlertsViewModel>, SOLRIRO.PriceAlerts.Application.ViewModels.PriceAlertsViewModel> set)
    {
        base.Bind(set);

        // OneTime: the toolbar shows only in the multiple-markets view, and that is decided once
        // when the screen binds.
        set.Bind(this._includedToolbar)
           .For(v => v.Visibility)
           .To(vm => vm.PresentationObject.IsMultipleMarketsView)
           .WithConversion<MvxVisibilityValueConverter>()
           .OneTime();


        // The background is bound through a theme key, and PlatformColorConverter turns the theme
        // value into a platform colour.
        set.Bind(FragmentView)
            .For("BackgroundColor")
            .To(vm => vm.ThemeRepository["backgroundColor"])
            .WithConversion(new PlatformColorConverter());

        // The list view gets the whole presentation object as its data context and binds its own
        // rows from it.
        set.Bind(_priceAlertsView)
            .For(v => v.DataContext)
            .To(vm => vm.PresentationObject);
    }

    protected override void SetupTexts()
    {
        base.SetupTexts();

        _pageTitleWithOptionsView.Title = ViewModel.LocalizationProvider["PriceAlertsTitle"];
    }
}
