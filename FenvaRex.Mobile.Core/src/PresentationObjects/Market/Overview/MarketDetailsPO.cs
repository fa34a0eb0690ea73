/*
 * Presentation object for a market's overview tab. It holds the market, a selection flag and a
 * command, built from this object, that opens the market chart fullscreen. Only Selected raises a
 * change notification. Initialize and Cleanup do nothing, and Dispose only forwards to an empty
 * virtual hook.
 */
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.MarketDetails.Interfaces;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.Market.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.PresentationObjects.Market.Overview
{
    public class MarketDetailsPO : POBase, IMarketDetailsPO
    {
        #region Fields

        private readonly IMarketDetailsChartPO _marketDetailsChartPO;
        private readonly string _title;
        private bool _selected;
        private readonly IMvxAsyncCommand<bool> _openFullscreenMarketChartCommand;
        #endregion

        public MarketDetailsPO(
            IMarketPO marketPO,
            INavigateToFullscreenChartCommandBuilder navigateToFullscreenChartCommandBuilder,
            IMarketDetailsChartPOFactory marketDetailsChartPOFactory
            )
        {
            // A literal English string, not read from the localized resources.
            _title = "Overview";

            // The builder receives this object before MarketPO is assigned, so MarketPO is still
            // null during that call.
            _openFullscreenMarketChartCommand = navigateToFullscreenChartCommandBuilder.Get(this);
            MarketPO = marketPO;

            Initialize();
        }

        #region Properties

        public string Title => _title;

        public bool Selected
        {
            get => _selected;
            set => SetProperty(ref _selected, value);
        }

        public bool IsOpenedWithIntention { get; set; }

        public IMvxAsyncCommand<bool> OpenFullscreenMarketChartCommand => _openFullscreenMarketChartCommand;

        /// <summary>
        /// Publicly settable and raises no change notification when replaced.
        /// </summary>
        public IMarketPO MarketPO { get; set; }
        #endregion

        #region Methods
        public void Initialize()
        {
            // Do nothing
        }

        public void Cleanup()
        {
            // Do nothing
        }

        public void Dispose()
        {
            Dispose(disposing: true);
        }

        /// <summary>
        /// Empty hook for subclasses to override; the public Dispose always passes true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }
        #endregion
    }
}
