/*
 * Pairs an order with its parent, typed as the non-generic ITransactionResultBase.
 */
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Models.Interfaces.Base;

namespace FenvaRex.Domain.Models.Interfaces
{
	public interface IOrderWithParent
	{
		IOrder Order { get; }
		ITransactionResultBase ParentOrder { get; }
	}
}
