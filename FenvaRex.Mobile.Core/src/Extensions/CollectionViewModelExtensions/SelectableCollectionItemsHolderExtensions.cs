/*
 * Extension-method front for item selection that forwards each call to a service kept in a static
 * field.
 */
using MvvmCross.UI;
using FenvaRex.Mobile.Core.Extensions.CollectionViewModelExtensions.Implementations.Interfaces;
using FenvaRex.Mobile.Core.Models.Common.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Extensions.CollectionViewModelExtensions
{
    public static class SelectableCollectionItemsHolderExtensions
    {
        /// <summary>
        /// Null until SetImplementation runs, so calling SelectItem before then, or after
        /// ClearImplementation, throws NullReferenceException.
        /// </summary>
        private static ISelectableCollectionItemsHolderExtensionsService _implementation = null!;

        public static void SetImplementation(ISelectableCollectionItemsHolderExtensionsService implementation) =>
            _implementation = implementation;

        public static void ClearImplementation() => _implementation = null!;

        public static void SelectItem<T>(this ISelectableCollectionItemsHolder<T> selectableCollectionItemsHolder,
            T selectedItem, bool setFirstTime)
            where T : class, ICollectionItem =>
            _implementation.SelectItem(selectableCollectionItemsHolder, selectedItem, setFirstTime);
    }
}
