using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Models.Common.Interfaces
{
    /// <summary>
    /// Generalizes <see cref="ICollectionItemsHolder{TItemType}"/> persistence between various requests.
    /// </summary>
    /// <typeparam name="TItemType">Type of collection item.</typeparam>
    public interface ICollectionItemsHolder<TItemType>
    {
        /// <summary>
        /// Gets collection items.
        /// </summary>
        [UiMethod(UiThreadUsage.NotApplicable)]
        ICiObservableCollection<TItemType> CollectionItems { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
