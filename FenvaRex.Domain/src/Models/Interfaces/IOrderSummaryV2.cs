/*
 * A summary contract with a single member, the AreEmpty flag.
 */
namespace FenvaRex.Domain.Models.Interfaces
{
	public interface IOrderSummaryV2
	{
		bool AreEmpty { get; }
	}
}
