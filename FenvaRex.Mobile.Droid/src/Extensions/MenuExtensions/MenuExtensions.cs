/*
 * Fills an Android options menu from a NavigationBarActions collection. Each non-null action
 * becomes an always-shown item. Its id comes from ToKnownResourceId, and it carries the action's
 * title, visibility and enabled flag. It gets an icon tinted with a theme color when both an image
 * name and a color are given.
 */
using System.Linq;
using Android.Content;
using Android.Views;
using FenvaRex.Mobile.Core.Models.Common;
using FenvaRex.Mobile.Core.Services.Interfaces;
using SOLRIRO.FenvaRex.Common.Extensions;

namespace FenvaRex.Mobile.Droid.Extensions.MenuExtensions
{
    public static class MenuExtensions
    {
        public static IMenu CreateMenu(this IMenu menu, Context context, IThemeRepository themeRepository, NavigationBarActions navigationBarActions)
        {
            // Null or empty actions return null instead of the menu, so the caller gets no menu
            // back.
            if (navigationBarActions == null || !navigationBarActions.Any())
            {
                return null;
            }

            // This value is passed as the order argument of Add, so items are ordered 1, 2, 3 in
            // enumeration order. Null actions are skipped before the counter moves.
            var groupId = 1;
            
            foreach (var (navigationActionItemType, navigationActionItem) in navigationBarActions)
            {
                if (navigationActionItem == null)
                {
                    continue;
                }

                var menuItem = menu.Add(0, navigationActionItemType.ToKnownResourceId(), groupId++, navigationActionItem.Title);

                if (menuItem == null)
                {
                    continue;    
                }

                menuItem.SetShowAsAction(ShowAsAction.Always);
                menuItem.SetVisible(navigationActionItem.IsVisible);
                menuItem.SetEnabled(navigationActionItem.IsEnabled);


                if (navigationActionItem.ImageName.IsNullOrEmpty() || navigationActionItem.ImageColor.IsNullOrEmpty())
                {
                    continue;
                }
                
                menuItem.SetIconWithColor(context, navigationActionItem.ImageName, themeRepository[navigationActionItem.ImageColor]);
            }

            return menu;
        }
    }
}
