/*
 * Picks the layout for each item in the settings list by its runtime type; the returned view type
 * is itself a layout id. Cases are checked top to bottom, so the first matching type pattern wins,
 * including for derived types.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Menu;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.Themes;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;

namespace FenvaRex.Mobile.Droid.TemplateSelectors;

public class SettingsTemplateSelector : IMvxTemplateSelector
{
    public int ItemTemplateId { get; set; }

    public int GetItemViewType(object forItemObject)
    {
        switch (forItemObject)
        {
            case MenuSectionPO:
                return Resource.Layout.menuSection;

            case MenuHeaderPO:
                return Resource.Layout.menuHeaderItem;

            case MenuFooterPO:
                return Resource.Layout.menuFooterItem;

            case MenuItemPO:
                return Resource.Layout.menuItem;

            case ThemePO:
                return Resource.Layout.menuTheme;

            case UpDownThemePO:
                return Resource.Layout.menuUpDownTheme;

            // Only secondary switch items get this layout; a switch item with IsSecondaryOption
            // false, and any object no case matches, falls through to menuSwitchItem.
            case MenuSwitchItemPO menuSwitchItem when menuSwitchItem.IsSecondaryOption:
                return Resource.Layout.menuSwitchSecondaryItem;

            case MenuObsaToOneBannerPO:
                return Resource.Layout.menuObsaToOneBannerItem;

            default:
                return Resource.Layout.menuSwitchItem;
        }
    }

    /// <summary>
    /// View types are already layout ids, so they are returned unchanged.
    /// </summary>
    public int GetItemLayoutId(int fromViewType)
    {
        return fromViewType;
    }
}
