/*
 * Immutable bundle of what a portfolio item's more menu is opened with: a callback that dismisses
 * snackbars, two view flags and the items.
 */
using System;
using System.Collections.Generic;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.Actions.ActionsParameters.Portfolio
{
    public class PortfolioItemMoreMenuParams
    {
        public PortfolioItemMoreMenuParams(
            Action requestDismissingSnackbars,
            bool isAdvancedView,
            bool hasAnyItemsToClose,
            IEnumerable<IPOBase> items)
        {
            RequestDismissingSnackbars = requestDismissingSnackbars;
            IsAdvancedView = isAdvancedView;
            HasAnyItemsToClose = hasAnyItemsToClose;
            Items = items;
        }

        public Action RequestDismissingSnackbars { get; }
        
        public bool IsAdvancedView { get; }

        public bool HasAnyItemsToClose { get; }

        /// <summary>
        /// Keeps a reference to the caller's sequence rather than a copy, so a deferred query is
        /// evaluated again on every enumeration.
        /// </summary>
        public IEnumerable<IPOBase> Items { get; }
    }
}
