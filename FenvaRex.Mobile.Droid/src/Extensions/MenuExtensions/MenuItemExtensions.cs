/*
 * Styles menu items and routes their clicks. The color helpers recolor a title through a span, or
 * an icon through a source-atop color filter. SetIconWithColor loads a drawable by name and tints
 * it before assigning it. HandleClick maps the item id back to a NavigationActionItemType to find
 * and run that action's command.
 */
using System.Drawing;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using FenvaRex.Mobile.Core.Models.Common;
using Environment = System.Environment;

namespace FenvaRex.Mobile.Droid.Extensions.MenuExtensions
{
    public static class MenuItemExtensions
    {
        public static void SetTextColor(this IMenuItem menuItem, Android.Graphics.Color color)
        {
            var spannableString = new SpannableString(menuItem.TitleFormatted);
            
            // The span covers the whole title, from 0 to its length, with no flags.
            spannableString.SetSpan(new ForegroundColorSpan(color), 0, spannableString.Length(), 0);
            
            menuItem.SetTitle(spannableString);
        }
        
        public static void SetIconColor(this IMenuItem menuItem, Android.Graphics.Color color)
        {
            var icon = menuItem.Icon;
            // Mutate is called first so the filter is not shared with other drawables built from
            // the same state. Source-atop paints the color only where the icon is opaque.
            icon.Mutate();
            var colorFilter = new PorterDuffColorFilter(color, PorterDuff.Mode.SrcAtop);
            icon.SetColorFilter(colorFilter);
        }

        public static void SetIconColor(this IMenuItem menuItem, int color)
        {
            menuItem.SetIconColor(new Android.Graphics.Color(color));
        }

        public static void SetIconWithColor(this IMenuItem menuItem, Context context, string iconName, System.Drawing.Color iconColor)
        {
            var toolbarIcon = context.GetDrawable(iconName);
            
            var toolBarIconFilter =
                new PorterDuffColorFilter(iconColor.ToAndroidColor(), PorterDuff.Mode.SrcAtop);
            
            toolbarIcon.SetColorFilter(toolBarIconFilter);
            
            menuItem?.SetIcon(toolbarIcon);
        }

        public static void HandleClick(this IMenuItem menuItem, NavigationBarActions navigationActionItems)
        {
            // A null action collection, or an id with no matching item, leaves the click
            // unhandled.
            var navigationActionItem = navigationActionItems?.GetItem(menuItem.ToNavigationActionItemType());
            
            if (navigationActionItem is null)
            {
                return;
            }
            
            navigationActionItem.Command?.Execute();
        }
    }
}
