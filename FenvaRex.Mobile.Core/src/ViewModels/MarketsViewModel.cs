/*
 * Shows a list of markets, keeps the navigation info it was opened with, and exposes a command for
 * picking a market. The constructor creates the empty list and hands this view model to the
 * injected fill action's execution context. Prepare stores the navigation info and then runs that
 * action to fill the list. When the view finishes, every market in the list is unsubscribed before
 * base cleanup runs.
 */
namespace FenvaRex.Mobile.Core.ViewModels
{
	using FenvaRex.Mobile.Core.Actions.Markets.Interfaces;
	using FenvaRex.Mobile.Core.Attributes;
	using FenvaRex.Mobile.Core.Common;
	using FenvaRex.Mobile.Core.Common.Interfaces;
	using FenvaRex.Mobile.Core.Commands.Markets.Interfaces;
	using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
	using FenvaRex.Mobile.Core.Extensions;
	using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
	using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
	using FenvaRex.Mobile.Core.PresentationObjects.Market;
	using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;
	using FenvaRex.Mobile.Core.ViewModels.Base;
	using FenvaRex.Mobile.Core.ViewModels.Interfaces;
	using MvvmCross.Commands;

	[Title("MarketsTitle")]
	public class MarketsViewModel
		: ViewModelBase<INavigationBehavior<IMarketPrepareParam>>, IMarketsViewModel
	{
		private readonly IFillMarketsAction _fillPopularMarketsAction;
		private readonly IMarketSelectedCommandBuilder _marketSelectedCommandBuilder;
		private IMarketPrepareParam _marketPrepareParam;
		private IMvxCommand<IMarketPO>? _marketSelectedCommand;

		public MarketsViewModel(
				IFillMarketsAction fillPopularMarketsAction,
				IMarketSelectedCommandBuilder marketSelectedCommandBuilder)
			: base()
		{
			_fillPopularMarketsAction = fillPopularMarketsAction;
			_marketSelectedCommandBuilder = marketSelectedCommandBuilder;

			// The list is created before this view model is attached to the action, so the action
			// never sees a null list through it.
			Items = new CiObservableCollection<IPOBase>();
			// The action fills this view model's list, so it is its data context.
			_fillPopularMarketsAction.ExecutionContext?.Attach(ExecutionContextKeys.DataContext, this);
		}

		public IMarketPrepareParam MarketPrepareParam { get => _marketPrepareParam; private set => _marketPrepareParam = value; }
		public ICiObservableCollection<IPOBase> Items { get; }

		/// <summary>
		/// The command is built on first read and then cached, so every later read returns the same
		/// instance.
		/// </summary>
		public IMvxCommand<IMarketPO> MarketSelectedCommand => _marketSelectedCommand ?? (_marketSelectedCommand = _marketSelectedCommandBuilder.BuildCommand());

		/// <summary>
		/// Cleanup runs only when the view is finishing; a destroy that leaves the view alive keeps
		/// market subscriptions.
		/// </summary>
		public override void ViewDestroy(bool viewFinishing = true)
		{
			// Without this check, a view that stays alive would lose its live market updates.
			if (viewFinishing)
			{
				UnsubscribeMarkets();
			}
			base.ViewDestroy(viewFinishing);
		}
		/// <summary>
		/// Because this method is async void, the caller returns before the fill completes. The
		/// parameter is stored before the await, so it is already set while the action runs.
		/// </summary>
		public override async void Prepare(INavigationBehavior<IMarketPrepareParam> parameter)
		{
			MarketPrepareParam = parameter.NavigationInfo;
			await _fillPopularMarketsAction.ExecuteGuarded();
		}

		/// <summary>
		/// Items that do not implement IMarketPO are skipped.
		/// </summary>
		private void UnsubscribeMarkets() { foreach (var market in Items.OfType<IMarketPO>()) market.Unsubscribe(); }
	}
}
