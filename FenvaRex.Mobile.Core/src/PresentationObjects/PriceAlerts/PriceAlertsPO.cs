/*
 * Keeps an observable list of price alert rows in step with the alert pool, showing one market's
 * alerts or, when no market is set, every market's. Initialize maps the pool's current alerts into
 * rows and subscribes to the pool's collection, and Cleanup clears the rows and detaches. Alerts
 * added to the pool are inserted through the task factory just before the footer row, which the
 * change handler makes sure exists. Deletion with undo goes through AlertForDeletionInfo:
 * SendAlertDeletionRequest drops the pending row, removes the alert from the pool and stores its
 * id, and the next Subscribe runs the delete-and-hide-snackbar action for that id once.
 */
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Actions.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.Commands.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.ConstantsAndEnums;
using FenvaRex.Mobile.Core.Custom.Collections;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.Models;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Domain.Collections.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts
{
    public class PriceAlertsPO : POBase, IPriceAlertsPO
    {
        private readonly IDeleteWithUndoPriceAlertCommandBuilder _deleteWithUndoPriceAlertCommandBuilder;
        private readonly IPriceAlertPool _priceAlertPool;
        private readonly IPriceAlertPOFactory _priceAlertPOFactory;
        private readonly IDeleteAlertAndHideSnackbarAction _deleteAlertAndHideSnackbarAction;
        private readonly ITaskFactory _taskFactory;
        private readonly IMvxMessenger _messenger;
        /// <summary>
        /// Snackbar keys that RequestDismissingSnackbars asks the messenger to remove, fixed at
        /// construction.
        /// </summary>
        private readonly string[] _snackbarsToDismiss;
        /// <summary>
        /// A single command instance, built with this object, that every alert row shares for both
        /// its swipe-menu and full-swipe delete.
        /// </summary>
        private readonly IMvxCommand<IPriceAlertItemPO> _deletePriceAlertCommand;

        /// <summary>
        /// The pool collection that the handler was attached to, kept so Unsubscribe detaches from
        /// that same instance.
        /// </summary>
        private IReadOnlyObservableCollection<IPriceAlert> _source;

        private bool _isInitialized;
        /// <summary>
        /// The id stored by SendAlertDeletionRequest. Subscribe consumes it and resets it to null,
        /// so the delete-and-hide-snackbar action runs once per removal.
        /// </summary>
        private int? _removedPriceAlertId;
        /// <summary>
        /// The alert that is pending deletion. A null value means nothing is pending, which makes
        /// RequestDismissingSnackbars and SendAlertDeletionRequest return without doing anything.
        /// </summary>
        private AlertForDeletionInfo _alertForDeletionInfo;
        private bool _isBusy;
        private string _busyLabel;
        private bool _selected;
        
        public IMvxCommand AddAlertCommand { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public IMarketPO MarketPO { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public IMvxCommand<IPriceAlertItemPO> PriceAlertSelectedCommand { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        /// <summary>
        /// Holds both alert rows and, at most times, one footer row, so code that needs only alerts
        /// filters by IPriceAlertPO.
        /// </summary>
        public ICiConcurrentObservableCollection<IPriceAlertItemPO> PriceAlerts
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        } = new CiConcurrentObservableCollection<IPriceAlertItemPO>();
        public AlertForDeletionInfo AlertForDeletionInfo { [MethodImpl(MethodImplOptions.NoInlining)] get => _alertForDeletionInfo; [MethodImpl(MethodImplOptions.NoInlining)] set => _alertForDeletionInfo = value; }

        /// <summary>
        /// Only IPriceAlertPO rows count here, so a list holding just the footer still reports that
        /// there are no alerts.
        /// </summary>
        public bool IsNoAlertsInfoVisible { [MethodImpl(MethodImplOptions.NoInlining)] get => !PriceAlerts.OfType<IPriceAlertPO>().Any(); }
        /// <summary>
        /// A null MarketPO means the list spans all markets, and IsShown then lets every alert
        /// through.
        /// </summary>
        public bool IsMultipleMarketsView { [MethodImpl(MethodImplOptions.NoInlining)] get => MarketPO == null; }
        public bool IsBusy { [MethodImpl(MethodImplOptions.NoInlining)] get => _isBusy; [MethodImpl(MethodImplOptions.NoInlining)] set => _isBusy = value; }
        public string BusyLabel { [MethodImpl(MethodImplOptions.NoInlining)] get => _busyLabel; [MethodImpl(MethodImplOptions.NoInlining)] set => _busyLabel = value; }

        public string Title { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public bool Selected { [MethodImpl(MethodImplOptions.NoInlining)] get => _selected; [MethodImpl(MethodImplOptions.NoInlining)] set => _selected = value; }
        /// <summary>
        /// Null whenever MarketPO is null, and IsShown relies on that to decide whether to filter.
        /// </summary>
        public IMarket Market { [MethodImpl(MethodImplOptions.NoInlining)] get => MarketPO?.Market; }
        public bool IsOpenedWithIntention { get; set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PriceAlertsPO(
            IMarketPO marketPO, 
            IShowPriceAlertDetailsCommandBuilder showPriceAlertDetailsCommandBuilder, 
            IAddPriceAlertCommandBuilder addPriceAlertCommandBuilder,
            IDeleteWithUndoPriceAlertCommandBuilder deleteWithUndoPriceAlertCommandBuilder,
            IPriceAlertPool priceAlertPool,
            IPriceAlertPOFactory priceAlertPOFactory,
            IDeleteAlertAndHideSnackbarAction deleteAlertAndHideSnackbarAction,
            ITaskFactory taskFactory,
            IMvxMessenger messenger)
        {
            _deleteWithUndoPriceAlertCommandBuilder = deleteWithUndoPriceAlertCommandBuilder;
            _priceAlertPool = priceAlertPool;
            _priceAlertPOFactory = priceAlertPOFactory;
            _deleteAlertAndHideSnackbarAction = deleteAlertAndHideSnackbarAction;
            _taskFactory = taskFactory;
            _messenger = messenger;
            // The builder receives this object before MarketPO and Title are assigned.
            _deletePriceAlertCommand = deleteWithUndoPriceAlertCommandBuilder.Get(this);
            _snackbarsToDismiss = new[]
            {
                SnackbarTypes.ToastSuccess,
                SnackbarTypes.AccountSuspendedUnknown,
                SnackbarTypes.InvalidLoginUnknownUser
            };
            
            AddAlertCommand = addPriceAlertCommandBuilder.Get(this);
            PriceAlertSelectedCommand = showPriceAlertDetailsCommandBuilder.Get(this);
            MarketPO = marketPO;
            Title = LocalizationProvider["PriceAlertsTitle"];
        }

        public void RequestDismissingSnackbars()
        {
            // The snackbars are dismissed only while an alert is pending deletion.
            if (_alertForDeletionInfo is null)
            {
                return;
            }

            _messenger.Publish(new SnackbarRemovalRequestedByKeysMessage<PriceAlertsPO>(this, _snackbarsToDismiss));
        }

        public void SendAlertDeletionRequest()
        {
            if (_alertForDeletionInfo is null)
            {
                return;
            }

            // The id is read first because DeletePendingPriceAlert sets AlertForDeletionInfo to
            // null; reading it afterwards would dereference null.
            var alertId = _alertForDeletionInfo.AlertId;
            DeletePendingPriceAlert();
            _priceAlertPool.RemovePriceAlert(alertId);
            // Remembered so that the next Subscribe, on the next Initialize, can run the
            // delete-and-hide-snackbar action for this id.
            _removedPriceAlertId = alertId;
        }

        /// <summary>
        /// Builds rows from the pool's alerts, every market's. If the pool has no list yet, the rows
        /// are left as they are, but subscription still happens.
        /// </summary>
        public void Initialize()
        {
            if (_priceAlertPool.PriceAlerts is not null)
            {
                // Captured here so that the handler attached in Subscribe is the one Cleanup later
                // removes.
                _source = _priceAlertPool.PriceAlerts;

                var priceAlertsMappedToPriceAlertPOList = _source.Where(IsShown).Select(GetPriceAlertPO)
                    .ToArray();

                // The rows become the filtered alerts mapped to row objects, in pool order.
                PriceAlerts.ReplaceWith(priceAlertsMappedToPriceAlertPOList);
            }

            // Subscribe runs even when the pool list is null, so a stored removed id is still
            // processed.
            Subscribe();

            _isInitialized = true;
        }

        public void Cleanup()
        {
            // The rows are cleared before detaching, and _source is kept as it is.
            PriceAlerts.Clear();
            _isInitialized = false;
            
            Unsubscribe();
        }

        /// <summary>
        /// Removes the id from the pool, then drops the rows that match the pending
        /// AlertForDeletionInfo (not necessarily this id) and clears that info.
        /// </summary>
        public void DeletePriceAlert(int id)
        {
            _priceAlertPool.RemovePriceAlert(id);
            DeletePendingPriceAlert();
        }
        
        /// <summary>
        /// Adds a footer only when none exists, so repeated calls do not add a second footer.
        /// </summary>
        public void AddOrRemovePriceAlertFooterPO()
        {
            bool FilterPriceAlertOrFooterFunction(IPriceAlertItemPO priceAlert)
            {
                return priceAlert is IPriceAlertFooterPO;
            }
            
            if (PriceAlerts.Any(FilterPriceAlertOrFooterFunction))
            {
                return;
            }

            PriceAlerts.Add(_priceAlertPOFactory.GetCreateNewAlertFooter(AddAlertCommand));
        }
        
        private void DeletePendingPriceAlert()
        {
            bool FilterAlertsForDeletion(IPriceAlertItemPO priceAlert)
            {
                // With no pending info nothing matches, so no rows are removed, but
                // AlertForDeletionInfo is still reset afterwards.
                if (_alertForDeletionInfo?.AlertId != null
                    && priceAlert is IPriceAlertPO priceAlertPO
                    && priceAlertPO.AlertId == _alertForDeletionInfo.AlertId)
                {
                    return true;
                }

                return false;
            }
            
            // The matches are copied to an array before removing, so the collection is not changed
            // while it is being enumerated.
            var alertsForDeletion = PriceAlerts.Where(alert => FilterAlertsForDeletion(alert)).ToArray();

            foreach (var alert in alertsForDeletion)
            {
                PriceAlerts.Remove(alert);
            }

            AlertForDeletionInfo = null;
        }

        /// <summary>
        /// The footer is ensured synchronously before the pool check, so it is added even when the
        /// pool has no list. The inserts then run through the task factory and are awaited inside
        /// an async void handler.
        /// </summary>
        private async void OnSourceChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            AddOrRemovePriceAlertFooterPO();

            if (_priceAlertPool.PriceAlerts is null)
            {
                return;
            }

            await _taskFactory.CreateAndRun(() => RefreshPriceAlertsList(e));
        }

        private void AddNewlyCreatedPriceAlert(IPriceAlert newPriceAlert)
        {
            var po = GetPriceAlertPO(newPriceAlert);

            // Last needs a non-empty list; on the OnSourceChanged path, the footer added
            // beforehand provides at least one row.
            var lastPriceAlert = PriceAlerts
                .Last();

            // For example, rows [A, B, Footer] give a count of 3 and index 2, so the new row lands
            // before the footer; rows [A, B] give index 2, so it is appended.
            var index = !(lastPriceAlert is IPriceAlertFooterPO) 
                ? PriceAlerts.Count() 
                : PriceAlerts.Count() - 1;

            PriceAlerts.Insert(index, po);
        }

        private void RefreshPriceAlertsList(NotifyCollectionChangedEventArgs e)
        {
            // Only NewItems are handled; when NewItems is null, as for removals, an empty list is
            // used and nothing is inserted.
            foreach (var newItem in (e.NewItems?.Cast<IPriceAlert>() ?? new List<IPriceAlert>()).Where(IsShown))
            {
                AddNewlyCreatedPriceAlert(newItem);
            }
        }
        
        private void PriceAlertsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Task.Run(() =>
            {
                foreach (var newItem in e.NewItems?.Cast<IPriceAlert>() ?? new List<IPriceAlert>())
                {
                    var po = _priceAlertPOFactory.Get(newItem);

                    var lastPriceAlert = PriceAlerts.Last();

                    var index = !(lastPriceAlert is IPriceAlertFooterPO) ? PriceAlerts.Count() :
                        PriceAlerts.Count() - 1;
                    
                    PriceAlerts.Insert(index, po);
                }
            });
        }

        /// <summary>
        /// An alert row, deleted (with undo) by either swipe.
        /// </summary>
        private IPriceAlertItemPO GetPriceAlertPO(IPriceAlert priceAlert)
        {
            // The cast assumes the factory returns an IPriceAlertPO for an alert; any other item
            // type throws InvalidCastException.
            var po = (IPriceAlertPO)_priceAlertPOFactory.Get(priceAlert);
            // Both swipe gestures on every row run the same shared undo-capable delete command.
            po.DeletePriceAlertSwipeMenuCommand = po.DeletePriceAlertFullSwipeCommand = _deletePriceAlertCommand;
            return po;
        }

        /// <summary>
        /// A market's list shows its own alerts; the list of every market shows them all.
        /// </summary>
        private bool IsShown(IPriceAlert priceAlert) => Market == null || priceAlert.Market?.Id == Market.Id;

        private void Unsubscribe()
        {
            // _source is null until Initialize has found a pool list, and in that case there is
            // nothing to detach.
            if (_source != null)
            {
                _source.CollectionChanged -= OnSourceChanged;
            }
        }

        private void Subscribe()
        {
            // If SendAlertDeletionRequest stored an id, the action runs for it and the id is
            // cleared, so a later Subscribe does not repeat the action.
            _removedPriceAlertId.AsOptional().IfPresent(id =>
                {
                    _deleteAlertAndHideSnackbarAction.Do(id);
                    _removedPriceAlertId = null;
                });

            if (_source != null)
            {
                // Cleanup must run before Initialize is called again; otherwise this handler is
                // attached a second time and each added alert gets inserted twice.
                _source.CollectionChanged += OnSourceChanged;
            }
        }
    }
}
