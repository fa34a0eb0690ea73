/*
 * Just the knockout minimum distance and its units, a subset of what IMarketKnockout exposes.
 */
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;

namespace FenvaRex.Domain.Models.Interfaces
{
	public interface IMarketKnockoutMinDistance
	{
		decimal? KnockoutMinDistance { get; }
		KnockoutDistanceUnits KnockoutMinDistanceUnits { get; }
	}
}
