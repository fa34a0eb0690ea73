/*
 * Enumerates four sources a change can come from, such as API.
 */
namespace FenvaRex.Domain.ChangesNotifications
{
    public enum Origin
	{
		DraleLia,
		Snapshot,
		API,
		DatabaseInitialization
	}
}
