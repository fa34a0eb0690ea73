using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Enums;

namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2
{
    public partial class TradeTicketOrderTypesPO
    {
        /// <summary>
        /// The selected order type's transaction for the direction.
        /// </summary>
        public TransactionTypeWithDirectionV2 GetCurrentTransactionTypeWithDirection(Direction direction) =>
            SelectedCollectionItem.GetTransactionTypeWithDirection(direction);

        private bool SetAutoNotifyingBackingFieldProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null) =>
            SetProperty(ref field, value, propertyName);
    }
}
