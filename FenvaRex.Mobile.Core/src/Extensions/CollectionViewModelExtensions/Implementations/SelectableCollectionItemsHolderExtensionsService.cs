/*
 * Implements item selection for selectable collection holders. An item becomes the holder's
 * selection only if Items contains it. The service then marks whether the selection was made with
 * intention, records the item's index and publishes a CollectionItemSelectedMessage through the
 * MvvmCross messenger. Intention comes from the invocation-origin container or from the current
 * history entry.
 */
using System;
using SOLRIRO.FenvaRex.Common;
using MvvmCross;
using MvvmCross.Plugin.Messenger;
using MvvmCross.UI;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Extensions.CollectionViewModelExtensions.Implementations.Interfaces;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Core.Models.Common.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Extensions.CollectionViewModelExtensions.Implementations
{
    [ManualIoCRegistration]
    public class SelectableCollectionItemsHolderExtensionsService : ISelectableCollectionItemsHolderExtensionsService
    {
        private readonly IHistoryService _historyService;
        private readonly ICollectionViewModelInvocationOriginContainer _invocationOriginContainer;

        public SelectableCollectionItemsHolderExtensionsService(IHistoryService historyService,
            ICollectionViewModelInvocationOriginContainer invocationOriginContainer)
        {
            _historyService = historyService;
            _invocationOriginContainer = invocationOriginContainer;
        }

        public void SelectItem<TItem>(ISelectableCollectionItemsHolder<TItem> selectableCollectionItemsHolder,
            TItem? selectedItem, bool setFirstTime)
            where TItem : class, ICollectionItem
        {
            // Computed before anything changes, so the state on entry decides: true if internal
            // data sources are in use or the current history entry was opened WithIntention.
            var wasOpenedWithIntention = _invocationOriginContainer.IsWorkingWithInternalDataSources ||
                                         _historyService.GetCurrentHistoryEntryInvocationOrigin() ==
                                         InvocationOrigin.WithIntention;

            // A null item, or one that Items does not hold, clears the selection.
            selectableCollectionItemsHolder.SelectedItem = selectableCollectionItemsHolder.Items.Contains(selectedItem) ?
                selectedItem :
                null;

            // A null item stops here, with no flags, index or message; a non-null item that Items
            // lacks still goes on, even though SelectedItem was cleared.
            if (selectedItem is null) return;

            selectedItem.IsOpenedWithIntention = selectableCollectionItemsHolder.ItemHasBeenSelected =
                wasOpenedWithIntention;
            selectableCollectionItemsHolder.SelectedItemIndex = selectableCollectionItemsHolder.Items.IndexOf(selectedItem);

            // In manual mode, the container is told to hold a new history entry origin and to mark
            // internal data sources as in use.
            if (_invocationOriginContainer.IsHandledManually)
            {
                _invocationOriginContainer.ContainNewHistoryEntryInvocationOrigin();
                _invocationOriginContainer.ContainIsWorkingWithInternalDataSources(true);
            }

            // The messenger is resolved from the IoC container on each call instead of being
            // injected.
            Mvx.IoCProvider!.Resolve<IMvxMessenger>().Publish(new CollectionItemSelectedMessage(selectedItem, setFirstTime));
        }
    }
}
