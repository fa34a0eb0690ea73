namespace FenvaRex.Domain.Adapter.Common
{
	/// <summary>
	/// Texts raised from the adapter carry their translation key; below the app's localization
	/// layer the default (English) text is the one given.
	/// </summary>
	public static class Localization
	{
		public static string localize(string key, string defaultText) => defaultText;
	}
}
