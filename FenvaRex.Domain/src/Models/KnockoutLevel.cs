/*
 * Immutable knockout level: a value plus spread-bettable and initial-level flags, all fixed by the
 * constructor and read-only afterwards.
 */
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Models
{
	public class KnockoutLevel : IKnockoutLevel
	{
		public KnockoutLevel(decimal value, bool isSpreadBettable, bool isInitialLevel)
		{
			Value = value;
			IsSpreadBettable = isSpreadBettable;
			IsInitialLevel = isInitialLevel;
		}

		public decimal Value { get; }

		public bool IsSpreadBettable { get; }

		public bool IsInitialLevel { get; }
	}
}
