/*
 * Supports a market detail tab that shows a web page. Initialize starts the subclass's address
 * preparation on the initialization task factory and stores the result in Url. Url raises a change
 * notification, so a bound view can load the page when it arrives. Title and Selected are ordinary
 * notifying properties, and Title can be set only by subclasses.
 */
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Factories.Other;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using TaskFactory = SOLRIRO.Shared.Abstractions.Factories.TaskFactory;

namespace FenvaRex.Mobile.Core.PresentationObjects.Market.Overview
{
    /// <summary>
    /// Base for market detail tabs that show a web page; subclasses supply the address through
    /// PrepareUrl and run Initialize once their fields are set.
    /// </summary>
    public abstract class MarketDetailsWebViewPOBase : POBase, IMarketDetailsWebViewPO, IInitialize
    {
        #region Fields
        private readonly TaskFactory _taskFactory;
        private bool _initializing;
        private bool _initialized;
        private string _title;
        private bool _selected;
        private string _url;
        /// <summary>
        /// Fixed at construction and exposed through Market for subclasses building the address.
        /// </summary>
        private readonly IMarket _market;
        #endregion

        #region Methods

        protected abstract Task<string> PrepareUrl();

        protected MarketDetailsWebViewPOBase(IMarket market, TaskFactory taskFactory)
        {
            _taskFactory = taskFactory;
            _market = market;
        }
        #endregion

        #region Properties
        public string Title
        {
            get => _title;
            protected set => SetProperty(ref _title, value);
        }

        public bool Selected
        {
            get => _selected;
            set => SetProperty(ref _selected, value);
        }

        public string Url
        {
            get => _url;
            // Private, so the address reaches Url only through Initialize.
            private set => SetProperty(ref _url, value);
        }

        public IMarket Market => _market;
        #endregion
        #region Methods
        public void Initialize()
        {
            // The started task is not awaited, so Initialize returns at once and Url is filled in
            // later. Each call starts another preparation, and the last to finish sets Url.
            _taskFactory.ForInitialization().StartNew(async () =>
            {
                Url = await PrepareUrl();
            });
        }
        #endregion
    }
}
