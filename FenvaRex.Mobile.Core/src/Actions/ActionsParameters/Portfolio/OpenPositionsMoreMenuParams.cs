/*
 * Extends the shared portfolio more-menu parameters with one extra flag that is fixed at
 * construction and read back through a property.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.Actions.ActionsParameters.Portfolio
{
    /// <summary>
    /// Adds a net flag for the open-positions menu to the shared portfolio menu parameters.
    /// </summary>
    public class OpenPositionsMoreMenuParams : PortfolioItemMoreMenuParams
    {
        /// <summary>
        /// Readonly, so the flag cannot change after the constructor sets it.
        /// </summary>
        private readonly bool _itemsInNet;

        /// <summary>
        /// Only the last argument is kept here; the other four go to the base constructor in the
        /// same order.
        /// </summary>
        public OpenPositionsMoreMenuParams(Action requestDismissingSnackbars, bool isAdvancedView, bool hasAnyItemsToClose,
            IEnumerable<IPOBase> items, bool itemsInNet)
            : base(requestDismissingSnackbars, isAdvancedView, hasAnyItemsToClose, items)
        {
            _itemsInNet = itemsInNet;
        }

        public bool ItemsInNet
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _itemsInNet;
        }
    }
}
