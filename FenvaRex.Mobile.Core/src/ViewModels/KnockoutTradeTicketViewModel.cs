/*
 * This view model backs a knockout trade ticket for a market and its paired market. Prepare takes
 * the market from the navigation parameters, then starts the paired-market load and two
 * initialisation actions, each attached to this ticket as data context. While events are attached,
 * losing internet turns off the paired market's bet window, resets the loaded flag and clears the
 * min-distance pool for both markets; regaining internet reloads the paired market. Each pool
 * refresh pushes new up and down minimum distances into every knockout level and rebuilds the
 * selected level's error message.
 */
using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Mobile.Core.Actions.Knockouts.Interfaces;
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Trade.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Extensions;
using TaskExtensions = FenvaRex.Mobile.Core.Extensions.TaskExtensions.TaskExtensions;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Base;
using FenvaRex.Mobile.Core.PresentationObjects.Knockouts.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Trade;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross.Commands;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Common.Enums;
using SOLRIRO.FenvaRex.Common.Events;

namespace FenvaRex.Mobile.Core.ViewModels
{
    public partial class KnockoutTradeTicketViewModel : ViewModelBase<IKnockoutTradeTicketViewModelParams>, IKnockoutTradeTicketViewModel
    {
        private readonly IKnockoutMinDistancePool _knockoutMinDistancePool;
        private readonly IInitializeKnockoutTradeTicketViewModelAction _initializeKnockoutTradeTicketViewModelAction;
        private readonly IInitializeKnockoutLevelsListAction _initializeKnockoutLevelsListAction;
        private readonly ILoadPairedMarketAction _loadPairedMarketAction;
        private readonly IConnectivityWatcher _connectivityWatcher;

        private IKnockoutLevelPO _selectedKnockoutLevel;

        private bool _knockoutMarketDirectionLoaded;
        private bool _pairedMarketLoaded;

        public KnockoutTradeTicketViewModel(IInitializeKnockoutTradeTicketViewModelAction initializeKnockoutTradeTicketViewModelAction,
            ISelectKnockoutLevelCommandBuilder selectKnockoutLevelCommandBuilder,
            IInitializeKnockoutLevelsListAction initializeKnockoutLevelsListAction, IKnockoutMinDistancePool knockoutMinDistancePool,
            ILoadPairedMarketAction loadPairedMarketAction, IConnectivityWatcher connectivityWatcher)
        {
            // The builder receives this ticket, so the command it returns acts on this view model.
            this.SelectKnockoutLevelCommand = selectKnockoutLevelCommandBuilder.Get(this);
            this.ChangeKnockoutMarketCommand = ActionCommand(ChangeKnockoutMarket);
            this._initializeKnockoutTradeTicketViewModelAction = initializeKnockoutTradeTicketViewModelAction;
            this._initializeKnockoutLevelsListAction = initializeKnockoutLevelsListAction;
            this._knockoutMinDistancePool = knockoutMinDistancePool;
            this._loadPairedMarketAction = loadPairedMarketAction;
            this._connectivityWatcher = connectivityWatcher;
        }

        public bool IsKnockoutLevelInitialized { private get; set; }

        public IMarketPO MarketPO { get; set; }

        public IMarketPO PairedMarketPO { private get; set; }

        public ICiObservableCollection<IKnockoutLevelPO> KnockoutLevels { get; set; }

        /// <summary>
        /// This is true only for NetworkAccess.Internet; any other access value is treated as no
        /// connection.
        /// </summary>
        private bool _isAnInternetConnection => this._connectivityWatcher.CurrentNetworkAccess == NetworkAccess.Internet;

        public IMvxAsyncCommand ChangeKnockoutMarketCommand { get; private set; }

        public IKnockoutLevelPO SelectedKnockoutLevel
        {
            get { return this._selectedKnockoutLevel; }
            // The callback is invoked on every assignment, even when the same level is set again,
            // and it always runs on the main thread.
            set
            {
                this._selectedKnockoutLevel = value;
                if (this.OnSelectedKnockoutLevelChanged == null)
                {
                    return;
                }

                InvokeOnMainThread(this.OnSelectedKnockoutLevelChanged);
            }
        }

        public Action OnSelectedKnockoutLevelChanged { private get; set; }

        public string SelectedKnockoutLevelError { get; set; }

        public decimal KnockoutLevelMaxDecimalPlaces { get; private set; }

        public KnockoutUpDownMarketSelectionPO KnockoutUpDownMarketSelectionPO { get; set; }

        public KnockoutOpenClosePriceSelectionPO KnockoutOpenClosePriceSelectionPO { get; set; }

        public IMvxCommand SelectKnockoutLevelCommand { get; }
        
        public TaskCompletionSource<bool> PairedMarketLoadTaskCompletionSource { private get; set; }

        public override void Prepare(IKnockoutTradeTicketViewModelParams parameter)
        {
            // MarketPO must be set before LoadPairedMarket, which does nothing while MarketPO or
            // its MarketId is null.
            base.Prepare(parameter);
            this.MarketPO = parameter.MarketPO;
            this.LoadPairedMarket();

            // The paired market and both initialisations start together without being awaited, so their completion order
            // is not fixed and Prepare returns before either finishes.
            TaskExtensions.SafeFireAndForget(() => this._initializeKnockoutLevelsListAction.AttachDataContext(this).ExecuteGuarded(
                this.CreateKnockoutLevelsParam(parameter.MarketPO, parameter.Direction, this.IsKnockoutLevelInitialized)));

            TaskExtensions.SafeFireAndForget(() => this._initializeKnockoutTradeTicketViewModelAction.AttachDataContext(this).ExecuteGuarded(parameter));
        }

        public override void OnAttachEvents()
        {
            // Each subscription here has a matching removal in OnDetachEvents; both use method
            // groups, so -= removes the same delegate.
            this._connectivityWatcher.ConnectivityChanged += ConnectivityWatcherOnConnectivityChanged;
            this._knockoutMinDistancePool.MinDistanceRefreshed += KnockoutMinDistancePoolOnMinDistanceRefreshed;
        }

        public override void OnDetachEvents()
        {
            this._connectivityWatcher.ConnectivityChanged -= ConnectivityWatcherOnConnectivityChanged;
            this._knockoutMinDistancePool.MinDistanceRefreshed -= KnockoutMinDistancePoolOnMinDistanceRefreshed;
        }

        private void ConnectivityWatcherOnConnectivityChanged(object sender, ConnectivityStatusChangedEventArgs e)
        {
            // Returning after the clean-up means a lost connection never triggers a reload; only a
            // change back to internet reaches LoadPairedMarket.
            if (this._isAnInternetConnection == false)
            {
                if (this.PairedMarketPO != null)
                {
                    // The paired market may not have loaded yet, so its bet window is only turned
                    // off when it exists.
                    this.PairedMarketPO.IsBetWindowActive = false;
                }

                this._pairedMarketLoaded = false;
                // The pool is cleared only after the flag reset, for whichever of the two markets
                // has an id.
                this.ClearMinDistancePool();
                return;
            }

            this.LoadPairedMarket();
        }

        private void LoadPairedMarket()
        {
            // With no market or no MarketId, no load is scheduled, whether the call comes from
            // Prepare or from a reconnect.
            if (this.MarketPO?.MarketId == null)
            {
                return;
            }

            // The action reads the ticket's market (and its paired id) when the task runs, not when it is scheduled.
            TaskExtensions.SafeFireAndForget(() => this._loadPairedMarketAction.AttachDataContext(this).ExecuteGuarded());
        }

        private void ClearMinDistancePool()
        {
            // The two markets are checked separately, so a missing paired market still lets the
            // main market's entry be cleared.
            if (this.MarketPO?.MarketId != null)
            {
                this._knockoutMinDistancePool.Clear(this.MarketPO.MarketId.Value);
            }

            if (this.PairedMarketPO?.MarketId != null)
            {
                this._knockoutMinDistancePool.Clear(this.PairedMarketPO.MarketId.Value);
            }
        }

        private void KnockoutMinDistancePoolOnMinDistanceRefreshed(object sender, EventArgs e)
        {
            // The same two lookups run for every level, so all levels get identical distances. The
            // up distance comes from the ticket's market and the down distance from the paired
            // market. GetValueOrDefault sends default(T) as the id when a MarketId is null.
            foreach (var knockoutLevel in this.KnockoutLevels)
            {
                knockoutLevel.KnockoutUpMinDistance = this._knockoutMinDistancePool.GetMinDistanceFor(this.MarketPO.MarketId.GetValueOrDefault());
                knockoutLevel.KnockoutDownMinDistance = this._knockoutMinDistancePool.GetMinDistanceFor(this.PairedMarketPO.MarketId.GetValueOrDefault());

                knockoutLevel.RefineKnockOuts();

                // Both sides are interface-typed, so == compares references; only the exact
                // selected instance updates the message.
                if (knockoutLevel == this._selectedKnockoutLevel)
                {
                    // Only the selected level sets the message; a level without an error clears it.
                    this.SelectedKnockoutLevelError = knockoutLevel.Error.HasValue
                        ? this.GetKnockoutError(knockoutLevel.Error.Value)
                        : null;
                }
            }
        }
    }                                    
}                                        
