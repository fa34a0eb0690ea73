/*
 * Keeps a tab view's selected tab in sync with a collection item in both directions. Values from
 * the source are written to SelectedTab. A weak subscription to the tab bar's OnTabChanged event
 * reports the tab bar's selected item back to the source. Dispose releases that subscription.
 */
using System;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Droid.Controls.App.TabLayout.Base;
using FenvaRex.Mobile.Droid.Controls.App.TabView;
using FenvaRex.Mobile.Droid.Bindings.Base;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.WeakSubscription;

namespace FenvaRex.Mobile.Droid.Bindings;

public class TabViewSelectedTabBinding : CiAndroidTargetBinding<TabViewBase, ICollectionItem>
{
    private const string BindingName = "SelectedTab";

    private IDisposable _subscription;
    public TabViewSelectedTabBinding(TabViewBase view) : base(view) {}
    public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

    public override void SubscribeToEvents()
    {
        var tabBar = Target?.TabBar;
        // If the tab view has no tab bar when events are subscribed, no subscription is made and
        // user tab changes never reach the source.
        if (tabBar == null) return;

        // A weak subscription keeps the tab bar from holding this binding alive after its view
        // goes away.
        _subscription = tabBar.WeakSubscribe<TabLayoutBase, int>(nameof(TabLayoutBase.OnTabChanged), OnTabChanged);
    }

    protected override void SetValueImpl(TabViewBase target, ICollectionItem value)
    {
        if (target == null) return;

        target.SelectedTab = value;
    }

    protected override void Dispose(bool isDisposing)
    {
        if (isDisposing)
        {
            _subscription?.Dispose();
            _subscription = null;
        }
        base.Dispose(isDisposing);
    }
    
    /// <summary>
    /// The changed index is not used; the item is read from the tab bar's SelectedItem so the
    /// source receives the collection item itself.
    /// </summary>
    private void OnTabChanged(object sender, int newTab)
    {
        var tabBar = Target?.TabBar;
        if (tabBar == null) return;

        var selectedTab = tabBar.SelectedItem;
        FireValueChanged(selectedTab);
    }
    
    public static void Register(IMvxTargetBindingFactoryRegistry registry)
    {
        registry.RegisterFactory(new MvxCustomBindingFactory<TabViewBase>(BindingName,
            view => new TabViewSelectedTabBinding(view)));
    }
}
