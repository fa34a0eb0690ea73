namespace FenvaRex.Mobile.Core.ViewModels
{
	using FenvaRex.Domain.Models.Interfaces;
	using FenvaRex.Mobile.Core.Attributes;
	using FenvaRex.Mobile.Core.Extensions;
	using FenvaRex.Mobile.Core.Factories.PresentationObjects.News.Interfaces;
	using FenvaRex.Mobile.Core.Messenger.Observers.Base;
	using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
	using FenvaRex.Mobile.Core.PresentationObjects.News.Interfaces;
	using FenvaRex.Mobile.Core.ViewModels.Base;
	using FenvaRex.Mobile.Core.ViewModels.Interfaces;

	[TabBarTitle("NewsTitle", "NewsTitle")]
	public partial class NewsViewModel : CollectionItemViewModelBase<IMarket>, INewsViewModel
	{
		private readonly INewsPO _newsPO;
		private bool _isViewVisible;

		public NewsViewModel(INewsPOFactory newsPOFactory) : base()
		{
			_newsPO = newsPOFactory.Build();
		}

		public INewsPO PresentationObject => _newsPO;

		/// <summary>
		/// The news list shows this market's headlines (all markets' for the News market).
		/// </summary>
		public override void Prepare(IMarket parameter)
		{
			base.Prepare(parameter);
			_newsPO.Market = parameter;
		}

		/// <summary>
		/// The headlines are fetched again each time the view starts.
		/// </summary>
		public override void ViewStart()
		{
			base.ViewStart();
			_newsPO.FetchHeadlinesAction.ExecuteGuarded(_newsPO.Market);
		}

		/// <summary>
		/// The flag is set before observers start, so handlers reacting to the first message
		/// already see the view as visible.
		/// </summary>
		public override void ViewResume()
		{
			base.ViewResume();
			_isViewVisible = true;
			StartPOMessageObservers();
		}

		/// <summary>
		/// Observers stop before the flag is cleared and before the base pause, so no message is
		/// handled while the view reads as visible but is paused.
		/// </summary>
		public override void ViewPause()
		{
			StopPOMessageObservers();
			_isViewVisible = false;
			base.ViewPause();
		}

		/// <summary>
		/// Also stops observers here, since destroy can arrive without a preceding pause.
		/// </summary>
		public override void ViewDestroy(bool viewFinishing = true)
		{
			StopPOMessageObservers();
			_isViewVisible = false;
			base.ViewDestroy(viewFinishing);
		}

		public override void ViewCreated()
		{
			base.ViewCreated();
		}

		private void StartPOMessageObservers() => _newsPO.Initialize();

		/// <summary>
		/// Only a started (visible) view has observers to stop.
		/// </summary>
		private void StopPOMessageObservers()
		{
			if (_isViewVisible)
				_newsPO.Cleanup();
		}
	}
}
