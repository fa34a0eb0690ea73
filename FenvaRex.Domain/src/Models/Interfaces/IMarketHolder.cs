/*
 * Exposes the one IMarket an object belongs to; IOrder builds on it.
 */
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Interfaces;

namespace FenvaRex.Domain.Models.Interfaces
{
	public interface IMarketHolder
	{
		IMarket Market { get; }
	}
}
