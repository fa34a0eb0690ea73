/*
 * Price alerts screen shown as a tab in the ShellViewModel host. Its toolbar and options menu
 * exist only when the presentation object is in the multiple-markets view. Besides the bindings,
 * it handles the contextual menu item, shows a one-time spotlight that points at that menu, and
 * lets the back button close an open spotlight. The list view is disposed when the view is
 * destroyed and again when the fragment is disposed.
 */
using System.Threading.Tasks;
using Android.OS;
using Android.Runtime;
using Android.Views;
using FenvaRex.Mobile.Core.Enums.Spotlight;
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight;
using FenvaRex.Mobile.Core.Spotlight.Orchestrators.Abstractions;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Controls.Common;
using FenvaRex.Mobile.Droid.Controls.PriceAlerts;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Fragments.Base;
using Google.Android.Material.AppBar;
using FenvaRex.Mobile.Droid.Fragments.Interfaces;
using SOLRIRO.PriceAlerts.Application.ViewModels;

namespace FenvaRex.Mobile.Droid.Fragments.PriceAlerts;

[CiTabPresentation(
    typeof(ShellViewModel),
    Resource.Id.container_content_principal,
    false,
    Resource.Animation.slide_up,
    Resource.Animation.slide_up_to_down,
    Resource.Animation.slide_up,
    Resource.Animation.slide_up_to_down,
    int.MinValue,
    null,
    true,
    nameof(PriceAlertsFragment)
)]

[Register("fenvarex.mobile.droid.fragments.PriceAlertsFragment")]
public partial class PriceAlertsFragment : AsyncFragmentBase<PriceAlertsViewModel>, IHandleBackButtonPressed, ITabFragmentBase
{
    private PriceAlertsView _priceAlertsView;
    private AppBarLayout _includedToolbar;
    private PageTitleWithOptionsView _pageTitleWithOptionsView;

    public override string ScreenName => "Price Alerts";
    public override int ToolbarId => Resource.Id.price_alerts_toolbar;

    protected override int FragmentId => Resource.Layout.fragment_pricealerts;

    /// <summary>
    /// Uses the same flag as HasOptionsMenu in OnCreateView, so the toolbar and the menu appear
    /// together.
    /// </summary>
    protected override bool ShouldCreateToolbar => this.ViewModel.PresentationObject.IsMultipleMarketsView;
    protected override bool ShouldShowSpotlightOnResume => true;
    protected override int? MenuResourceId => Resource.Menu.contextual_menu;
    protected override int FragmentContentViewId => Resource.Layout.container_recyclerview_priceAlert;
    protected override string MenuIconColor => "cfoMoreMenuIconColor";

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
        base.OnCreateView(inflater, container, savedInstanceState);
        // Set after the base call, using the view model, so the menu appears only in the
        // multiple-markets view.
        HasOptionsMenu = this.ViewModel.PresentationObject.IsMultipleMarketsView;
        return this.FragmentView;
    }

    public override void OnDestroyView()
    {
        base.OnDestroyView();

        // The list view is released here and in Dispose; both use the null-conditional call in
        // case lookup never ran.
        _priceAlertsView?.Dispose();
    }

    public override bool OnOptionsItemSelected(IMenuItem item)
    {
        switch (item.ItemId)
        {
            // Only the contextual menu item is handled here; every item, this one included, still
            // goes on to the base handler, and its result is returned.
            case Resource.Id.menu_action_contextual_menu:
                this.ViewModel.ContextualMenuCommand.Execute();
                break;
        }

        return base.OnOptionsItemSelected(item);
    }

    public override bool CanShowSpotlight()
    {
        // Adds a per-screen check, so the spotlight is shown only if it has not been shown before
        // for price alerts.
        return base.CanShowSpotlight() && !SpotlightInteractor.HasBeenShown(SpotlightScreen.PriceAlerts);
    }

    public override async Task<SpotlightOrchestratorBase> ShowSpotlightIfNeeded(View root)
    {
        // Awaiting a completed task only satisfies the async signature; the method runs
        // synchronously.
        await Task.CompletedTask;

        // Returns null, meaning no spotlight, when the user has hidden it or CanShowSpotlight
        // fails.
        if (SpotlightInteractor.IsHidden(SpotlightScreen.PriceAlerts) || !CanShowSpotlight())
        {
            return null;
        }

        // Wraps the menu item's view with the price alerts action menu spotlight data so the
        // orchestrator can highlight it.
        var actionMenu = root.FindViewById(Resource.Id.menu_action_contextual_menu).ToCiBogusView(
            SpotlightPOs.PriceAlerts.ActionMenu
        );

        // The IsVisible lambda is read later, so the spotlight can check whether the fragment is
        // still visible when it actually shows.
        return SpotlightDroidInteractor.ShowSpotlightIfNeeded(
            SpotlightScreen.PriceAlerts,
            () => IsVisible,
            actionMenu
        );
    }

    /// <summary>
    /// A back press is used up only when an open spotlight is finished; otherwise normal back
    /// handling goes ahead.
    /// </summary>
    public bool TryHandleBackButton() => TryFinishSpotlight();

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            _priceAlertsView?.Dispose();
        }
        base.Dispose(disposing);
    }
}
