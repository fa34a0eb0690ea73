/*
 * Selects an item within a holder of selectable collection items. T must be a class that
 * implements ICollectionItem, and each call also passes a setFirstTime flag.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Models.Common.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Extensions.CollectionViewModelExtensions.Implementations.Interfaces
{
    public interface ISelectableCollectionItemsHolderExtensionsService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SelectItem<T>(
            ISelectableCollectionItemsHolder<T> selectableCollectionItemsHolder,
            T selectedItem, 
            bool setFirstTime)
            where T : class, ICollectionItem;
    }
}
