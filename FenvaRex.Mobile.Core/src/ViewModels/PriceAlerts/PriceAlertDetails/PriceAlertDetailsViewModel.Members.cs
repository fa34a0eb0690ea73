using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Mobile.Core.Actions.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.Services;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross.Commands;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.ViewModels.PriceAlerts.PriceAlertDetails
{
    /// <summary>
    /// What the screen's callers and its own code use beside the first part: its form, built empty
    /// over the user's alerts, and the initialization that hands the form the alert it was opened for.
    /// </summary>
    public partial class PriceAlertDetailsViewModel : IMvxViewModel<IPriceAlertPrepareParams>
    {
        private readonly IInitializePriceAlertDetailsAction _initializePriceAlertDetailsAction;
        private readonly IPriceAlertPool _priceAlertPool;
        private IPriceAlert _priceAlertCopyForEdit;

        public PriceAlertDetailsViewModel(IPriceAlertPool priceAlertPool,
            IInitializePriceAlertDetailsAction initializePriceAlertDetailsAction,
            ICreatePriceAlertCommandBuilder createPriceAlertCommandBuilder,
            IUpdatePriceAlertCommandBuilder updatePriceAlertCommandBuilder)
        {
            _priceAlertPool = priceAlertPool;
            _initializePriceAlertDetailsAction = initializePriceAlertDetailsAction;
            _priceAlertPO = new PriceAlertPO(priceAlertPool.PriceAlerts);
            SnackbarDismisser = new SnackbarDismisser();
            BusyHandler = new ScreenBusyHandler(this, SnackbarDismisser);
            Source = priceAlertPool.PriceAlerts;
            CreateButtonCommand = createPriceAlertCommandBuilder.Get(this);
            UpdateButtonCommand = updatePriceAlertCommandBuilder.Get(this);
        }

        /// <summary>
        /// The form's create (a new alert) and save (an edited one), as the heads' alert views bind them.
        /// </summary>
        public IMvxAsyncCommand CreateButtonCommand { get; }

        public IMvxAsyncCommand UpdateButtonCommand { get; }

        public ScreenBusyHandler BusyHandler { get; }

        public SnackbarDismisser SnackbarDismisser { get; }

        /// <summary>
        /// The toast that offered a retry, set by the head while one is shown.
        /// </summary>
        public ToastFacadeBase ToastFacadeBase { get; set; }

        public int Id => _priceAlertPO.Id;

        public decimal? MinimumAlertValue => IsRising ? null : AlertPrice;

        public decimal? MaximumAlertValue => IsRising ? AlertPrice : null;

        /// <summary>
        /// An alert, new or edited, rises when its level is above the market's price on the selected side.
        /// </summary>
        private bool IsRising => AlertPrice >= (_directionSelection?.SelectedDirection == Direction.Sell ? MarketPO?.BidValue : MarketPO?.OfferValue);

        public int AlertsCount => _priceAlertPool.PriceAlerts.Count;

        public decimal? CurrentAlertPrice => _priceAlertPO.AlertPrice;

        /// <summary>
        /// The alert the screen edits: a copy of the stored one, handed to the form.
        /// </summary>
        public IPriceAlert PriceAlertCopyForEdit
        {
            get => _priceAlertCopyForEdit;
            set
            {
                _priceAlertCopyForEdit = value;
                if (value == null)
                    return;

                _priceAlertPO.SetAlert(value);
                Alert = value;
                AlertPrice = _priceAlertPO.AlertPrice;
                RaisePropertyChanged(nameof(PriceAlertCopyForEdit));
            }
        }

        void IMvxViewModel<IPriceAlertPrepareParams>.Prepare(IPriceAlertPrepareParams parameter)
        {
            NavigationParameter = parameter;
            Prepare(parameter);
        }

        protected override async Task InitializeViewModel()
        {
            await base.InitializeViewModel();

            _initializePriceAlertDetailsAction.AttachDataContext(this);
            await _initializePriceAlertDetailsAction.ExecuteGuarded();
        }

        /// <summary>
        /// The alerts have been read again: the form takes the stored alert's new state.
        /// </summary>
        private void AlertModify()
        {
            var alert = _priceAlertPool.PriceAlerts.FirstOrDefault(priceAlert => priceAlert.AlertId == _priceAlertPO.Id);
            if (alert != null && _priceAlertPO.State == State.Update)
                PriceAlertCopyForEdit = alert;
        }
    }
}
