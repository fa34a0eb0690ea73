/*
 * Maps navigation action types to menu item ids and back. Four types use fixed menu resource ids,
 * and any other type uses its own enum value as the id. The reverse lookup undoes both cases:
 * CREATE_ALERT becomes menu_price_alerts, and a menu_price_alerts item becomes CREATE_ALERT again.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using FenvaRex.Mobile.Core.Enums;

namespace FenvaRex.Mobile.Droid.Extensions.MenuExtensions
{
    public static class NavigationActionItemTypeExtensions
    {
        private static readonly Dictionary<NavigationActionItemType, int> TypeWithKnownIdDictionary = new Dictionary<NavigationActionItemType, int>
        {
            { NavigationActionItemType.CREATE_ALERT, Resource.Id.menu_price_alerts },
            { NavigationActionItemType.ADD_WATCHLIST, Resource.Id.menu_watchlist },
            { NavigationActionItemType.SEARCH, Resource.Id.menu_search },
            { NavigationActionItemType.REMOVE_WATCHLIST, Resource.Id.menu_watchlist_remove }
        };

        public static int ToKnownResourceId(this NavigationActionItemType navigationActionItemType)
        {
            return TypeWithKnownIdDictionary.TryGetValue(navigationActionItemType, out var resourceId) 
                ? resourceId 
                : (int)navigationActionItemType;
        }

        public static NavigationActionItemType ToNavigationActionItemType(this IMenuItem menuItem)
        {
            var resourceId = menuItem.ItemId;
            
            // ContainsValue and First scan the dictionary linearly, and an id not found in it is
            // cast straight back to the enum.
            return TypeWithKnownIdDictionary.ContainsValue(resourceId) 
                ? TypeWithKnownIdDictionary.First(t => t.Value == resourceId).Key
                : (NavigationActionItemType)resourceId;
        }
    }
}
