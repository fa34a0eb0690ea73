/*
 * Adds a settable SelectedCollectionItem to the inherited CollectionItems. The interface itself
 * does not require the selected item to belong to that collection.
 */
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Models.Common.Interfaces
{
    public interface ISelectableCollectionItemsHolder<TItemType> : ICollectionItemsHolder<TItemType>
    {
        [UiMethod(UiThreadUsage.NotApplicable)]
        TItemType SelectedCollectionItem { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    }
}
