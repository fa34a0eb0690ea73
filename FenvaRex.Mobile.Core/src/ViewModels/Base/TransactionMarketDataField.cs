using System;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.ViewModels.Base
{
	/// <summary>
	/// The market data a transaction screen takes its values from; its value source (a signal's key)
	/// is the transaction's source.
	/// </summary>
	public class TransactionMarketDataField
	{
		private readonly Action<string> _setSource;

		public TransactionMarketDataField(Action<string> setSource) => _setSource = setSource;

		public Task InitializeValueSourceAsync(string valueSource)
		{
			_setSource(valueSource);
			return Task.CompletedTask;
		}
	}
}
