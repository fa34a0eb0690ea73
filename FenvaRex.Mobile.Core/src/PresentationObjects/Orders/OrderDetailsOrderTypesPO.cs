/*
 * Holds a bindable list of collection items together with the currently selected item, and each
 * assignment goes through SetProperty so bound views get PropertyChanged. Dispose disposes the
 * list when it implements IDisposable and then empties both properties.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Orders.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross.ViewModels;
using JetBrains.Annotations;

namespace FenvaRex.Mobile.Core.PresentationObjects.Orders
{
    public class OrderDetailsOrderTypesPO : MvxNotifyPropertyChanged, IOrderDetailsOrderTypesPO
    {
        private ICiObservableCollection<ICollectionItem> _collectionItems;
        [PublicAPI]
        [NotNull]
        public ICiObservableCollection<ICollectionItem> CollectionItems
        {
            get => _collectionItems;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => SetProperty(ref _collectionItems, value);
        }

        private ICollectionItem _selectedCollectionItem;
        [PublicAPI]
        [NotNull]
        public ICollectionItem SelectedCollectionItem
        {
            get => _selectedCollectionItem;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => SetProperty(ref _selectedCollectionItem, value);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            (CollectionItems as System.IDisposable)?.Dispose();
            // Clearing through the setters rather than the fields raises PropertyChanged for each
            // value that was not already null, so views release the old list and selection.
            CollectionItems = null;
            SelectedCollectionItem = null;
        }
    }
}
