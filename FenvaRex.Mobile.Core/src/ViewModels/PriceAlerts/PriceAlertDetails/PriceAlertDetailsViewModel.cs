using System;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Timers;
using FenvaRex.Mobile.BackdoorsLog;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Commands.Positions.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Exceptions;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.NavigationResult.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Charts;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Positions;
using FenvaRex.Domain.Collections.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FluentValidation;
using FluentValidation.Results;
using MvvmCross.Commands;
using SOLRIRO.Shared.Abstractions.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;
using System.Diagnostics;
using SOLRIRO.Shared.Abstractions.Providers;

namespace FenvaRex.Mobile.Core.ViewModels.PriceAlerts.PriceAlertDetails
{
    [Title("AlertEditTitle")]
    public partial class PriceAlertDetailsViewModel : ChartContainerViewModelBase<IPriceAlertPrepareParams>, IPriceAlertDetailsViewModel
    {
        private readonly IPriceAlertPO _priceAlertPO;

        private bool _isNavigatedFromSearchMarket;

        private TaskCompletionSource<object> _closeCompletionSource;

        private IPriceAlertExpirationTypeOption _priceAlertExpirationTypeOption;
        private string _alertError;
        private IReadOnlyObservableCollection<IPriceAlert> _source;
        private IMarketDirectionSelectionPO _directionSelection;
        private bool _alertIsBeingCreated;
        private bool _updateIsPossible;
        private State _state;
        private bool _createAlertButtonEnabled;

        private bool _setToDefaultOnViewStart = true;
        private IMvxCommand _tryAgainCommand;
        public bool SetToDefaultOnViewStart
        {
            get => _setToDefaultOnViewStart;
            set
            {
                if (_setToDefaultOnViewStart == value)
                {
                    return;
                }

                _setToDefaultOnViewStart = value;
            }
        }

        public IMvxCommand TryAgainCommand
        {
            get => _tryAgainCommand;
            set
            {
                if (_tryAgainCommand == value)
                {
                    return;
                }

                _tryAgainCommand = value;
                RaisePropertyChanged(nameof(TryAgainCommand));
            }
        }

        private IList<ValidationFailure> _errors;
        public IList<ValidationFailure> Errors
        {
            get => _errors;
            set
            {
                if (_errors == value)
                {
                    return;
                }

                _errors = value;
                RaisePropertyChanged(nameof(Errors));
            }
        }

        private IPriceAlert _alert;
        public IPriceAlert Alert
        {
            get => _alert;
            set
            {
                if (_alert == value)
                {
                    return;
                }

                _alert = value;
                UpdateDistanceAway();
            }
        }

        public IMarketPO MarketPO
        {
            get => _priceAlertPO.MarketPO;
            set
            {
                if (_priceAlertPO.MarketPO == value)
                {
                    return;
                }

                _priceAlertPO.MarketPO = value;
                RaisePropertyChanged(nameof(MarketPO));
                UpdateDistanceAway();
                ValidateCanExecuteOfMainAction();
            }
        }

        private decimal? _alertPrice;
        public decimal? AlertPrice
        {
            get => _alertPrice;
            set
            {
                if (_alertPrice == value)
                {
                    return;
                }

                _alertPrice = value;
                _priceAlertPO.AlertPrice = value;
                UpdateDistanceAway();
                RaisePropertyChanged(nameof(AlertPrice));
                ValidateCanExecuteOfMainAction();
            }
        }

        private string _distanceInPoints;
        public string DistanceInPoints
        {
            get => _distanceInPoints;
            set
            {
                if (_distanceInPoints == value)
                {
                    return;
                }

                _distanceInPoints = value;
                RaisePropertyChanged(nameof(DistanceInPoints));
            }
        }

        private bool _isAlertPriceEditing;
        public bool IsAlertPriceEditing
        {
            get => _isAlertPriceEditing;
            set
            {
                if (_isAlertPriceEditing == value)
                {
                    return;
                }

                _isAlertPriceEditing = value;
                RaisePropertyChanged(nameof(IsAlertPriceEditing));
            }
        }

        public IPriceAlertExpirationTypeOption PriceAlertExpirationTypeOption
        {
            get => _priceAlertExpirationTypeOption;
            set
            {
                if (_priceAlertExpirationTypeOption == value)
                {
                    return;
                }

                if (_priceAlertExpirationTypeOption != null)
                {
                    _priceAlertExpirationTypeOption.OnPropertyChanging -= OnPriceAlertExpirationTypeOptionChanged;
                }

                _priceAlertExpirationTypeOption = value;

                if (_priceAlertExpirationTypeOption != null)
                {
                    _priceAlertExpirationTypeOption.OnPropertyChanging += OnPriceAlertExpirationTypeOptionChanged;
                }
            }
        }

        public IMarketDirectionSelectionPO MarketDirectionSelection
        {
            set
            {
                if (_directionSelection == value)
                {
                    return;
                }

                if (_directionSelection != null)
                {
                    _directionSelection.OnPropertyChanging -= OnPriceAlertChanged;
                }

                _directionSelection = value;

                if (_directionSelection != null)
                {
                    _directionSelection.OnPropertyChanging += OnPriceAlertChanged;
                }
            }
        }

        public State State
        {
            set
            {
                // A new alert is titled by its market, as the heads title the screen.
                if (value == State.Create)
                    Title = MarketPO?.Name;

                if (_state == value)
                {
                    return;
                }

                _state = value;
            }
        }

        public int? AlertId
        {
            set
            {
                if (_priceAlertPO.Id == value ||
                    value == null)
                {
                    return;
                }

                var id = (int) value;

                _priceAlertPO.Id = id;
            }
        }

        public bool IsNavigatedFromSearchMarket
        {
            get => _isNavigatedFromSearchMarket;
            private set
            {
                if (_isNavigatedFromSearchMarket == value)
                {
                    return;
                }

                _isNavigatedFromSearchMarket = value;
            }
        }

        public string AlertError
        {
            get => _alertError;
            set
            {
                if (_alertError == value)
                {
                    return;
                }

                _alertError = value;
                RaisePropertyChanged(nameof(AlertError));
            }
        }

        public IReadOnlyObservableCollection<IPriceAlert> Source
        {
            set
            {
                if (_source == value)
                {
                    return;
                }

                if (_source != null)
                {
                    _source.PropertyChanged -= OnSourcePropertyChanged;
                }

                _source = value;

                if (_source != null)
                {
                    _source.PropertyChanged += OnSourcePropertyChanged;
                }
            }
        }

        public bool AlertIsBeingCreated
        {
            set
            {
                if (_alertIsBeingCreated == value)
                {
                    return;
                }

                _alertIsBeingCreated = value;
                RaisePropertyChanged(nameof(AlertIsBeingCreated));
            }
        }

        public bool UpdateIsPossible
        {
            set
            {
                if (_updateIsPossible == value)
                {
                    return;
                }

                _updateIsPossible = value;
                RaisePropertyChanged(nameof(UpdateIsPossible));
            }
        }

        public bool CreateAlertButtonEnabled
        {
            get => _createAlertButtonEnabled;
            set
            {
                if (_createAlertButtonEnabled == value)
                {
                    return;
                }

                _createAlertButtonEnabled = value;
                RaisePropertyChanged(nameof(CreateAlertButtonEnabled));
            }
        }

        public TaskCompletionSource<object> CloseCompletionSource
        {
            get => _closeCompletionSource;
            set
            {
                if (_closeCompletionSource == value)
                {
                    return;
                }

                _closeCompletionSource = value;
                RaisePropertyChanged(nameof(CloseCompletionSource));
            }
        }

        public override void Prepare(IPriceAlertPrepareParams parameter)
        {
            if (parameter == null)
            {
                return;
            }

            ValidateCanExecuteOfMainAction();
            IsNavigatedFromSearchMarket = parameter.IsNavigatedFromSearchMarket;
            if (parameter.IsNavigatedFromSearchMarket)
            {
                if (!_setToDefaultOnViewStart)
                {
                    throw new InvalidOperationException($"{nameof(SetToDefaultOnViewStart)} should be true to return to default on first view start");
                }

                _priceAlertPO.State = State.Create;
                _priceAlertPO.IsAlertToBeSetOnUpdatedQuote = false;
            }

            UpdateDistanceAway();
        }

        public void RequestDismissingSnackbars()
        {
            BusyHandler.RequestDismissingCurrentSnackbars();
        }

        public void UpdateDistanceAway()
        {
            if (_priceAlertPO.MarketPO == default || _priceAlertPO.AlertPrice.HasValue == false)
            {
                DistanceInPoints = default;
                return;
            }

            var alertPrice = _priceAlertPO.AlertPrice.Value;

            var marketPrice = _directionSelection.SelectedDirection == Direction.Sell
                ? _priceAlertPO.MarketPO.BidValue
                : _priceAlertPO.MarketPO.OfferValue;

            var priceDifference = alertPrice - marketPrice;

            DistanceInPoints = PriceHelper.PrependSignValueToPrice(priceDifference);
        }

        public override void OnConnectionRestored()
        {
            TryAgainCommand?.Execute();
        }

        public override void ViewResume()
        {
            if (_setToDefaultOnViewStart)
            {
                _priceAlertPO.State = State.Create;
                _priceAlertPO.IsAlertToBeSetOnUpdatedQuote = false;
                _priceAlertPO.SetToDefaultOnViewStart();
            }
        }

        public override void OnAttachEvents()
        {
            base.OnAttachEvents();

            MarketPO?.Subscribe();
            SubscribeEventsFromMarketDirectionSelection();
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            if (CloseCompletionSource != null)
            {
                PriceAlertExpirationTypeOption.Destroy();
                PriceAlertExpirationTypeOption = null;

                CloseCompletionSource = null;
            }

            base.ViewDestroy(viewFinishing);
        }

        public override void OnDetachEvents()
        {
            base.OnDetachEvents();

            MarketPO?.Unsubscribe();
            UnsubscribeEventsFromMarketDirectionSelection();
        }

        private void UnsubscribeEventsFromMarketDirectionSelection()
        {
            if (_directionSelection != null)
            {
                _directionSelection.OnPropertyChanging -= OnPriceAlertChanged;
            }
        }

        private void SubscribeEventsFromMarketDirectionSelection()
        {
            if (_directionSelection != null)
            {
                _directionSelection.OnPropertyChanging += OnPriceAlertChanged;
            }
        }

        private void OnSourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IReadOnlyObservableCollection<IPriceAlert>.Item))
            {
                ValidateCanExecuteOfMainAction();
            }

            if (e.PropertyName == nameof(IReadOnlyObservableCollection<IPriceAlert>.IsBusy)
                && _source.IsBusy == false
                && _source.IsDeserialized)
            {
                AlertModify();
            }
        }

        private void Validate()
        {
            if (_priceAlertPO.State == State.Create)
            {
                _priceAlertPO.AlertValidator.PerformValidation(_priceAlertPO.Model);
            }
            else if (_priceAlertPO.State == State.Update)
            {
                _priceAlertPO.AlertValidator.PerformValidation(_priceAlertPO.Model, _priceAlertPO.Model.Id);
            }
            else
            {
                _priceAlertPO.Source.Source.RequestDeserialization();
            }
        }

        private void PerformValidation()
        {
            Validate();
        }

        private void TryAgainAction()
        {
            CoroutineHandler.CreateInstance(BusyHandler)
                            .AddAction(ValidateCanExecuteOfMainAction)
                            .AddAction(() => SnackbarDismisser?.DimissUnhandledSnackbars(nameof(PriceAlertDetailsViewModel)))
                            .AddAction(() => ToastFacadeBase?.ProcessActionRetry())
                            .Start();
        }

        private void OnPriceAlertExpirationTypeOptionChanged(object sender, PropertyChangedEventArgs e)
        {
            var option = sender as IPriceAlertExpirationTypeOption;
            if (option == null)
            {
                return;
            }

            switch (option.PriceAlertExpirationTypeEnum)
            {
                case PriceAlertExpirationTypeEnum.GTC:
                    _priceAlertPO.Model.GoodUntilDate = null;
                    break;
                case PriceAlertExpirationTypeEnum.Date:
                    _priceAlertPO.Model.GoodUntilDate = _priceAlertExpirationTypeOption.Date;
                    break;
            }
        }

        private void OnPriceAlertChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateDistanceAway();
            ValidateCanExecuteOfMainAction();
        }
        private void ValidateCanExecuteOfMainAction()
        {
            var validationResults = _priceAlertPO.AlertValidator.Validate(_priceAlertPO.Model);
            if (validationResults)
            {
                CreateAlertButtonEnabled = true;
                Errors = null;
                AlertError = null;
            }
            else
            {
                if (_priceAlertPO.Source.Source.IsBusy && _priceAlertPO.State == State.View)
                {
                    CreateAlertButtonEnabled = false;
                    Errors = null;
                    return;
                }

#if DEBUG
                var sb = string.Join(Environment.NewLine, _priceAlertPO.AlertValidator.Errors.Reverse().Select(selector: x => $"{x.PropertyName} - {x.ErrorMessage}"));
                Debug.WriteLine($"CanExecute = false:{Environment.NewLine}{sb}");
#endif

                CreateAlertButtonEnabled = false;
                Errors = _priceAlertPO.AlertValidator.Errors.ToList();
            }
        }
    }
}
