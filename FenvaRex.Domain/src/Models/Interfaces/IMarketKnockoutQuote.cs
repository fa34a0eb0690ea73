namespace FenvaRex.Domain.Models.Interfaces
{
	/// <summary>
	/// A market's knockout quote: the default level, the level a buy (updated) and a sell
	/// (downgraded) move to, and each side's price per point at it.
	/// </summary>
	public interface IMarketKnockoutQuote
	{
		decimal? DefaultLevel { get; }

		decimal? UpdatedLevel { get; }

		decimal? DowngradedLevel { get; }

		IKnockoutQuoteSide Buy { get; }

		IKnockoutQuoteSide Sell { get; }
	}

	public interface IKnockoutQuoteSide
	{
		decimal? PricePerPoint { get; }
	}
}
