/*
 * Keeps one group of buttons selected while a table cell is unsubscribed and subscribed again,
 * storing the group's key in Xamarin.Essentials Preferences. SubscribeCell groups the cell's
 * buttons by their Tag text. If the saved key names one of those groups, it clicks each CiButton
 * in that group and deletes the key. UnsubscribeCell, when any tracked button is selected, clears
 * every selection and saves the selected group's key; otherwise it saves Guid.Empty's text. Both
 * methods work on one shared cache, which the latest SubscribeCell call fills.
 */
using System;
using System.Collections.Generic;
using Foundation;
using UIKit;
using System.Linq;
using FenvaRex.Mobile.iOS.UILibrary;

namespace FenvaRex.Mobile.iOS.Utilities
{
    public class SubscriberCellManager
    {
        private Dictionary<string, List<UIButton>> _visibleButtonCache;

        public void SubscribeCell(UITableViewCell cell)
        {
            // A new cache is made on each call, so only the most recently subscribed cell's
            // buttons are tracked.
            _visibleButtonCache = new Dictionary<string, List<UIButton>>();
            // Only direct subviews of ContentView are found; buttons nested deeper are not
            // grouped.
            var buttons = cell.ContentView.Subviews.OfType<UIButton>().ToList();

            // Buttons that share a Tag share a list: tags 1, 1 and 2 give key "1" with two buttons
            // and key "2" with one.
            foreach (var button in buttons)
            {
                if (_visibleButtonCache.ContainsKey(button.Tag.ToString()))
                {
                    _visibleButtonCache[button.Tag.ToString()].Add(button);
                }
                else
                {
                    _visibleButtonCache.Add(button.Tag.ToString(), new List<UIButton> { button });
                }
            }

            // With nothing saved, this returns Guid.Empty's text.
            var publicAndMarketingButtonClicked = Xamarin.Essentials.Preferences.Get("publicAndMarketingButtonShouldBeSelectedForClient", Guid.Empty.ToString());

            if (_visibleButtonCache.ContainsKey(publicAndMarketingButtonClicked))
            {
                var publicAndMarketing = _visibleButtonCache[publicAndMarketingButtonClicked];
                // Only CiButtons are clicked; plain UIButtons in the group are left as they are.
                var deselectableCiButtons = publicAndMarketing.OfType<CiButton>().ToList();
                foreach (var btn in deselectableCiButtons)
                {
                    btn.PerformClick();
                }

                // Removing the key means each saved selection is restored once.
                Xamarin.Essentials.Preferences.Remove("publicAndMarketingButtonShouldBeSelectedForClient");
            }
        }

        public void UnsubscribeCell(UITableViewCell cell)
        {
            if (_visibleButtonCache == null)
            {
                return;
            }
            // A lazy sequence over all groups, evaluated again at each use below.
            var publicAndMarketingButtonPressed = _visibleButtonCache.Values.SelectMany(x => x);
            // The key of the group holding a selected button is saved.
            var pamcKey = _visibleButtonCache.FirstOrDefault(kv => kv.Value.Any(b => b.Selected)).Key;

            // Any selected button decides whether the selection is saved.
            var pres = publicAndMarketingButtonPressed.FirstOrDefault(b => b.Selected);

            if (pres != null && pres.Selected)
            {
                // Every tracked button is deselected, not only those in the selected group.
                foreach (var btn in publicAndMarketingButtonPressed)
                {
                    btn.Selected = false;
                    var ciButton = btn as CiButton;
                    ciButton?.ChangeUnSelectedStyle();
                }
                // If the selected button's tag is 2, "2" is saved, and the next SubscribeCell
                // clicks the CiButtons in group 2.
                Xamarin.Essentials.Preferences.Set("publicAndMarketingButtonShouldBeSelectedForClient", pamcKey);
            }
            else
            {
                Xamarin.Essentials.Preferences.Set("publicAndMarketingButtonShouldBeSelectedForClient", Guid.Empty.ToString());
            }
        }
    }
}
