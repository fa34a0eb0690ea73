namespace FenvaRex.Domain.Enums
{
	/// <summary>
	/// Will generate the appropriate link to open a new FenvaRex account.
	/// </summary>
	public enum OpenAccountLinkType
	{
		/// <summary>
		/// Numbered implicitly from 0 with Demo first; inserting a member renumbers the rest.
		/// </summary>
		Demo,
		Standard,
		/// <summary>
		/// Standard Account with Higher Commission
		/// </summary>
		Commission,
		DMA,
		DemoMT4,
		DemoMT5,
		MT4,
		MT5,
		FxDemo,
		CfdDemo,
		SpreadDemo
	}
}
