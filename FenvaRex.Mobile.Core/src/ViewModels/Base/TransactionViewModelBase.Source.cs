namespace FenvaRex.Mobile.Core.ViewModels.Base
{
	/// <summary>
	/// The source of the transaction, as the screen fills it from a signal.
	/// </summary>
	public abstract partial class TransactionViewModelBase
	{
		private TransactionMarketDataField _marketDataField;

		public TransactionMarketDataField MarketDataField => _marketDataField ??= new TransactionMarketDataField(source => Source = source);

		/// <summary>
		/// The screen shows the source it now has.
		/// </summary>
		public void UpdateEditingControl() => RaisePropertyChanged(nameof(Source));
	}
}
