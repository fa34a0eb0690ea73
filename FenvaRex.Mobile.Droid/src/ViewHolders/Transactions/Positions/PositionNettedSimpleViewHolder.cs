/*
 * A position row in the netted positions list that provides its own close, edit and more swipe
 * menus and hides its bottom separator on the last position. The swipe-menu factories receive a
 * fluent binding set typed on the position presentation object and add their bindings to it. The
 * separator's visibility is bound through a delayed binding that applies once a data context is
 * available.
 */
using Android.Runtime;
using Android.Widget;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Android.Views;
using FenvaRex.Mobile.Core.Enums.UILibrary.Colors;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Droid.Adapters.Transactions.Positions;
using FenvaRex.Mobile.Droid.Controls.SwipeMenu;
using FenvaRex.Mobile.Droid.Extensions;
using SOLRIRO.Charts.Library.Common.Extensions;
using Object = Java.Lang.Object;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Plugin.Visibility;

namespace FenvaRex.Mobile.Droid.ViewHolders.Transactions.Positions;

public class PositionNettedSimpleViewHolder : PositionViewHolder
{
    private View _separator;

    public PositionNettedSimpleViewHolder(View itemView, IMvxAndroidBindingContext context, PortfolioAdapter portfolioAdapter) 
        : base(itemView, context, portfolioAdapter)
    {
        PrepareFields(itemView);
        // DelayBind defers Bind until the holder has a data context, so the separator binding
        // attaches to a real position object.
        this.DelayBind(Bind);
        StyleViews();
        ItemView.Id = Resource.Id.position_netted_simple_view_holder_container;
    }

    /// <summary>
    /// Constructor the Android runtime uses to wrap an existing Java peer; it looks up no views and
    /// sets up no bindings.
    /// </summary>
    public PositionNettedSimpleViewHolder(IntPtr handle, JniHandleOwnership ownership) 
        : base(handle, ownership)
    {
    }
        
    protected override SwipeMenuView GetCloseMenu(MvxFluentBindingDescriptionSet<PositionViewHolder, IPositionPO> set, Placement placement)
    {
        // The menu id depends on placement: Placement.Left gives
        // position_netted_swipe_menu_close_left, any other placement gives the right-hand id.
        var menu = new SwipeMenuView(Android.App.Application.Context, Resource.Layout.view_holder_position_netted_swipe_menu)
        {
            SwipeStyle = SwipeStyle.Expanded,
            Id = placement == Placement.Left ? Resource.Id.position_netted_swipe_menu_close_left : Resource.Id.position_netted_swipe_menu_close_right
        };
            
        // The title is copied once from the adapter's text, not bound, so it does not follow later
        // changes to that text.
        menu.TitleLabel.Text = PortfolioAdapter.CloseLabelText;
            
        // The menu's data context is the position itself, while the tap and full-swipe commands
        // come from the row's presentation object: a tap opens the close flow and a full swipe
        // runs the quick close.
        set.Bind(menu).For(v => v.DataContext).To(vm => vm.Position);
        set.Bind(menu).For(v => v.ClickCommand).To(vm => vm.OpenClosePositionCommand);
        set.Bind(menu).For(v => v.FullSwipeCommand).To(vm => vm.QuickClosePositionCommand);

        return menu;
    }

    protected override SwipeMenuView GetEditMenu(MvxFluentBindingDescriptionSet<PositionViewHolder, IPositionPO> set, Placement placement)
    {
        var menu = new SwipeMenuView(Android.App.Application.Context, Resource.Layout.view_holder_position_netted_swipe_menu)
        {
            SwipeStyle = SwipeStyle.CollapsedWithLabel,
            ShouldAddSeparator = true,
            Id = placement == Placement.Left ? Resource.Id.position_netted_swipe_menu_edit_left : Resource.Id.position_netted_swipe_menu_edit_right
        };
            
        // The edit menu takes the whole presentation object as its context, and its "Edit" title
        // stays bound, so it updates if the localized text changes.
        set.Bind(menu).For(v => v.DataContext).To(vm => vm);
        set.Bind(menu.TitleLabel).To(vm => vm.LocalizationProvider["Edit"]);
        set.Bind(menu).For(v => v.ClickCommand).To(vm => vm.EditPositionCommand);
            
        return menu;
    }

    protected override SwipeMenuView GetMoreMenu(MvxFluentBindingDescriptionSet<PositionViewHolder, IPositionPO> set, Placement placement)
    {
        var menu = new SwipeMenuView(Android.App.Application.Context, Resource.Layout.view_holder_position_netted_swipe_menu)
        {
            SwipeStyle = SwipeStyle.CollapsedWithIcon,
            ShouldAddShadow = true,
            Id = placement == Placement.Left ? Resource.Id.position_netted_swipe_menu_more_left : Resource.Id.position_netted_swipe_menu_more_right
        };
            
        // OneTime reads the localized "More" title once, when the binding is applied.
        set.Bind(menu.TitleLabel).To(vm => vm.LocalizationProvider["More"]).OneTime();            
        // The menu's data context is the position's market, while the click command still comes
        // from the row's presentation object.
        set.Bind(menu).For(v => v.DataContext).To(vm => vm.Position.Market);            
        set.Bind(menu).For(v => v.ClickCommand).To(vm => vm.OpenMoreMenuCommand);

        return menu;
    }
        
        
    private void PrepareFields(View itemView)
    {
        _separator = itemView.FindViewById<View>(Resource.Id.position_netted_simple_view_holder_separator);
    }
        
    private void StyleViews()
    {
        _separator.SetBackgroundColor(ColorStyleName.UnderlineColor);
    }

    private void Bind()
    {
        var set = this.CreateBindingSet<PositionNettedSimpleViewHolder, IPositionPO>();
            
        // The inverted converter turns IsLastPosition true into a hidden separator and false into
        // a visible one, so the last row draws no divider below it.
        set.Bind(_separator).For(v => v.Visibility).To(po => po.IsLastPosition)
            .WithConversion<MvxInvertedVisibilityValueConverter>().OneWay();
            
        // The bindings collected in the set do nothing until Apply is called.
        set.Apply();
    }
}
