namespace FenvaRex.Domain.Models.Interfaces
{
	/// <summary>
	/// One knockout level the calculator offers for a market.
	/// </summary>
	public interface IKnockoutLevel
	{
		decimal Value { get; }

		/// <summary>
		/// A buffer level of a spread-bettable ticket.
		/// </summary>
		bool IsSpreadBettable { get; }

		/// <summary>
		/// The level nearest the price, offered first.
		/// </summary>
		bool IsInitialLevel { get; }
	}
}
