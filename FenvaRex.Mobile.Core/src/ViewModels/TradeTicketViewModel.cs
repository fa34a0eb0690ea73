/*
 * Drives the full trade ticket. It gets its knockout market command, NIGO message command and NIGO
 * service through Inject calls, and derives the place button's state from that service. ViewStart
 * ties TransactionUnitsDisplay to PositionToMoveTo and OrderId and hooks a PropertyChanging
 * handler, which ViewEnd unhooks. Placement branches on knockout mode and shown exclamation marks
 * into a preview step or a confirmation step. It does not first check whether the data is up to
 * date.
 */
using FenvaRex.Mobile.Core.Commands.Trade.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.User.Interfaces;
using FenvaRex.Mobile.Core.Enums.Trade;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.Messenger.Observers.Trade;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Trade;
using FenvaRex.Mobile.Core.Services;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Trade;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;
using MvvmCross.Commands;
using MvvmCross.Navigation;

namespace FenvaRex.Mobile.Core.ViewModels
{
    public class TradeTicketViewModel : TradeTicketViewModelBase, ITradeTicketViewModel, IInjector<IChangeKnockoutMarketCommandBuilder>, IInjector<IShowNIGOMessageIfNeededCommandBuilder>, IInjector<INIGOService>
    {
        public IKnockoutTradeTicketViewModel KnockoutTradeTicketViewModel { get; set; }

        public ObservableValue<TicketMessagePO> PerUnptPartialCloseMessageObject { get; } = new ObservableValue<TicketMessagePO>();

        public ObservableValue<TicketMessagePO> DisableAmountMessageObject { get; set; } = new ObservableValue<TicketMessagePO>();

        /// <summary>
        /// The knockout part's change of market runs through the ticket's command.
        /// </summary>
        public void Inject(IChangeKnockoutMarketCommandBuilder service) => ChangeKnockoutMarketCommand = service.Get(this);

        /// <summary>
        /// The place button's click while it is disabled: the NIGO message, when the account is not in good order.
        /// </summary>
        public IMvxAsyncCommand ShowNIGOMessageIfNeededCommand { get; private set; }

        /// <summary>
        /// Unlike the knockout market command, this command is built without a reference to the
        /// ticket.
        /// </summary>
        public void Inject(IShowNIGOMessageIfNeededCommandBuilder service) => ShowNIGOMessageIfNeededCommand = service.BuildCommand();

        /// <summary>
        /// Null until Inject runs. TransactionPossibilityState treats null as not NIGO, so the
        /// button stays CandidateForPossibility.
        /// </summary>
        private INIGOService _nigoService;

        public void Inject(INIGOService service) => _nigoService = service;

        /// <summary>
        /// The place button's state (the heads enable it at CandidateForPossibility): blocked while the account is not in good order.
        /// </summary>
        public TransactionPossibilityState TransactionPossibilityState =>
            _nigoService?.CheckIsNIGO() == true ? TransactionPossibilityState.Blocked : TransactionPossibilityState.CandidateForPossibility;

        public override void ViewStart()
        {
            base.ViewStart();
            MvvmBindUtils.Bind(PositionToMoveTo, nameof(PositionToMoveTo), this, nameof(TransactionUnitsDisplay));
            MvvmBindUtils.Bind(OrderId, nameof(OrderId), this, nameof(TransactionUnitsDisplay));
            PropertyChanging += OnPropertyChanging;
            // Invoked directly here, so its effect applies to the values present at start and not
            // only after a later change.
            LevelsShownPropertyChanged();
        }

        /// <summary>
        /// Its place button follows a change of the user's contract while the ticket shows.
        /// </summary>
        public override void OnAttachEvents()
        {
            base.OnAttachEvents();
            this.SubscribeAllMessenger(this, new IMessageObserver[] { new ContractChangedTradeTicketObserver(this) });
        }

        public override void ViewResume()
        {
            base.ViewResume();
            // The ticket refreshes on resume only when both knockout mode and exclamation marks
            // are shown.
            if (ShowKnockoutViewModel.Value && AreExclamationMarksShown) RefreshData();
        }

        public override void ViewEnd()
        {
            base.ViewEnd();
            // The handler is removed here to pair with the one added in ViewStart, so repeated
            // start and end cycles do not stack handlers.
            PropertyChanging -= OnPropertyChanging;
        }

        /// <summary>
        /// Each step's task is discarded, so this method returns before the step completes. For
        /// example, in non-knockout mode with marks shown, a ConfirmationPreviewPrepareParams
        /// preview is prepared. Without marks, the placement result is cast to
        /// TradeTransactionResult.
        /// </summary>
        public override void DecideTicketMode()
        {
            if (ShowKnockoutViewModel.Value)
            {
                if (AreExclamationMarksShown)
                    _ = PrepareKnockoutConfirmationStepAsync<KnockoutConfirmationPreviewPrepareParams>();
                else
                    _ = PushConfirmationStepAsync(() => new KnockoutConfirmationPrepareParams((KnockoutTransactionResult)GetPositionPlacementResult()));
            }
            else
            {
                if (AreExclamationMarksShown)
                    _ = PrepareConfirmationStepAsync<ConfirmationPreviewPrepareParams>();
                else
                    _ = PushConfirmationStepAsync(() => new TradeConfirmationPrepareParams((TradeTransactionResult)GetPositionPlacementResult()));
            }
        }

        public void RefreshPropertiesDependentOnSelectedKnockoutLevel()
        {
            // Nothing is refreshed until both the margin handling and the knockout prices exist.
            if (MarginHandling == null || KnockoutPrices == null)
                return;

            // When margin handling is without price exclamation marks, UndefinedId is used
            // whatever level is selected. Otherwise the possibly null SelectedLevelId is passed
            // on.
            int? selectedLevelId = MarginHandling.WithoutPriceExclamationMarks
                ? PriceExclamationMarksSupport.UndefinedId
                : KnockoutPrices.SelectedLevelId;
            // The call is not awaited.
            RefreshPropertiesDependentOnSelectedPriceAndStopLevelAsync(selectedLevelId);
        }
    }
}
