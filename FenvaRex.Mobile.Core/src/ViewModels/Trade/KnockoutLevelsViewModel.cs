/*
 * Shows a list of knockout levels for a market, lets the user pick one, and hands the pick back to
 * the screen that opened it. Prepare builds the list through the injected initialize action, which
 * also supplies the observables that the load-more command reads, so paging continues from the
 * same source. Tapping a level only selects it. Done closes with the selected level as the
 * navigation result. Whoever opened the screen can also wait on CloseCompletionSource, which is
 * completed either by Done or by ViewDestroy, whichever runs first.
 */
using System;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;
using FenvaRex.Mobile.Core.Commands.Trade.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Knockouts.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.Commands;
using MvvmCross.Commands;
using FenvaRex.Mobile.Core.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.ViewModels.Trade
{
    public class KnockoutLevelsViewModel : ViewModelBase<IKnockoutLevelsViewModelParams>, IKnockoutLevelsViewModel, IKnockoutLevelsListHolder
    {
        /// <summary>
        /// Used twice: Prepare asks it for the starting list, and the load-more command asks it for
        /// LoadMoreItemsObservables each time the command runs.
        /// </summary>
        private readonly IInitializeKnockoutLevelsListAction _initializeKnockoutLevelsListAction;
        private IKnockoutLevelPO _selectedKnockoutLevel;
        private ICiObservableCollection<IKnockoutLevelPO> _knockoutLevels;
        private readonly IMvxAsyncCommand _loadMoreItemsCommand;
        private readonly IMvxCommand _knockoutLevelClickedCommand;
        private readonly IMvxAsyncCommand _doneCommand;
        /// <summary>
        /// The load-more command's view-update callback sets this back to false; the view can bind
        /// to it to show a paging indicator.
        /// </summary>
        private bool _isLoadingMoreItems = false;
        private IMarketPO _marketPO;
        /// <summary>
        /// Set by the caller through CloseCompletionSource; it stays null if the caller never sets
        /// it, and both uses of it allow for that.
        /// </summary>
        private TaskCompletionSource<object> _closeCompletionSource;

        #region Constructor

        [MethodImpl(MethodImplOptions.NoInlining)]
        public KnockoutLevelsViewModel(IInitializeKnockoutLevelsListAction initializeKnockoutLevelsListAction, ILoadNextKnockoutLevelsCommandBuilder loadNextKnockoutLevelsCommandBuilder)
        {
            // The builder's view-update callback clears IsLoadingMoreItems when a page arrives.
            // The observable getter is a lambda, so it reads the action's current
            // LoadMoreItemsObservables at the time the command runs, not when it is built.
            _initializeKnockoutLevelsListAction = initializeKnockoutLevelsListAction;

            // Init commands
            _loadMoreItemsCommand = loadNextKnockoutLevelsCommandBuilder
                .WithUpdateViewAction(() => IsLoadingMoreItems = false)
                .WithLoadMoreItemsObservableGetter(() => _initializeKnockoutLevelsListAction.LoadMoreItemsObservables)
                .GetCommand();
            // A tap only changes SelectedKnockoutLevel; the screen stays open until Done.
            _knockoutLevelClickedCommand = new MvxCommand<IKnockoutLevelPO>(OnKnockoutLevelClickedCommand);
            _doneCommand = new MvxAsyncCommand(async () => 
            {
                // With no selection, or a selection whose Id is null, Done does nothing and the
                // screen stays open.
                if (_selectedKnockoutLevel?.Id == null)
                    return;

                var result = await NavigationService.Close(this, _selectedKnockoutLevel, CancellationToken);
                // The waiting caller is completed only when the close really happened; if Close
                // returns false, the source is left for ViewDestroy.
                if (result)
                    _closeCompletionSource?.TrySetResult(_closeCompletionSource);
            });
        }

        #endregion

        #region Bindable properties

        public ICiObservableCollection<IKnockoutLevelPO> KnockoutLevels
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _knockoutLevels;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Reference comparison, so assigning the same collection again raises no change
                // notification.
                if (_knockoutLevels != value)
                {
                    _knockoutLevels = value;
                    RaisePropertyChanged(() => KnockoutLevels);
                }
            }
        }

        public IMvxAsyncCommand LoadMoreItemsCommand { [MethodImpl(MethodImplOptions.NoInlining)] get => _loadMoreItemsCommand; }
        public IMvxCommand KnockoutLevelClickedCommand { [MethodImpl(MethodImplOptions.NoInlining)] get => _knockoutLevelClickedCommand; }
        public IMvxAsyncCommand DoneCommand { [MethodImpl(MethodImplOptions.NoInlining)] get => _doneCommand; }

        public bool IsLoadingMoreItems
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _isLoadingMoreItems;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (_isLoadingMoreItems != value)
                {
                    _isLoadingMoreItems = value;
                    RaisePropertyChanged(() => IsLoadingMoreItems);
                }
            }
        }

        public IMarketPO MarketPO
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _marketPO;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (_marketPO != value)
                {
                    _marketPO = value;
                    RaisePropertyChanged(() => MarketPO);
                }
            }
        }

        public IKnockoutLevelPO SelectedKnockoutLevel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _selectedKnockoutLevel;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (_selectedKnockoutLevel != value)
                {
                    _selectedKnockoutLevel = value;
                    RaisePropertyChanged(() => SelectedKnockoutLevel);
                }
            }
        }

        /// <summary>
        /// Write-only: the caller that opened this screen hands in a source to await; it is
        /// completed with the source itself after a successful Done, or with null when the view is
        /// destroyed without a successful Done.
        /// </summary>
        public TaskCompletionSource<object> CloseCompletionSource
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _closeCompletionSource = value;
        }

        #endregion

        #region Public Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Prepare(IKnockoutLevelsViewModelParams parameter)
        {
            try
            {
                // The knockout level passed in supplies the price divider, the rounding and the
                // symbol the list is built with. If this throws, the catch below leaves
                // KnockoutLevels and MarketPO unassigned.
                KnockoutLevels = _initializeKnockoutLevelsListAction.Initialize(parameter.KnockoutLevel.PriceDividerFormatted, parameter.KnockoutLevel.PriceRound, parameter.KnockoutLevel.Symbol);
                // The levels handed in (the ticket's) are listed, the ticket's level selected.
                MarketPO = parameter.MarketPO;
                // A null list makes the comparison false, so both a null list and an empty one
                // skip preselection.
                if (parameter.KnockoutLevels?.Count > 0)
                    this.InitializeKnockoutLevelListAndSelectItemAsync(parameter.KnockoutLevels, parameter.SelectedKnockoutLevel, true);
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown, so the screen still opens with whatever
                // was assigned before the failure.
                Log.ErrorFormat(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewDestroy(bool viewFinishing = true)
        {
            // The base teardown runs before the list is disposed and before the caller is
            // released.
            base.ViewDestroy(viewFinishing);

            try
            {
                if (_knockoutLevels != null)
                { 
                    // The field is cleared directly rather than through the property, so no change
                    // notification is raised. A disposal error is only logged, so the completion
                    // step below still runs.
                    _knockoutLevels.Dispose();
                    _knockoutLevels = null;
                }
            }
            catch (Exception ex)
            {
                Log.ErrorFormat(ex);
            }

            // Closing without Done (back button, dismiss) completes the waiting caller with
            // null so it is not left hanging, even if a level was tapped. When Done succeeded,
            // DoneCommand has already set the result, and TrySetResult on an already-completed
            // source does nothing.
            if (_closeCompletionSource != null)
                _closeCompletionSource.TrySetResult(null);
        }

        #endregion

        #region Private Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnKnockoutLevelClickedCommand(IKnockoutLevelPO knockoutLevelPo)
        {
            SelectedKnockoutLevel = knockoutLevelPo;
        }

        #endregion
    }
}
