/*
 * Base for the version 2 trade and order confirmation screens, which close with an
 * ITradeOrderV2ConfirmationResultParams result. Prepare copies the order summary, transaction type
 * and direction from the parameter, then asks the subclass for the info text. Cancel closes with a
 * null result. Submit is left entirely to the subclass's ExecuteSubmitCommand, which is also
 * responsible for any closing on success.
 */
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.NavigationResult;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Services.LocalizedFormattedText.Interfaces;
using FenvaRex.Mobile.Core.Services.Navigation;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Domain.Enums;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Commands;
using FenvaRex.Mobile.Core.Extensions;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.ViewModels.TradeV2.Base
{
    public abstract class TradeOrderV2ConfirmationViewModelBase<TParameter> : ResultViewModelBase<TParameter, ITradeOrderV2ConfirmationResultParams> where TParameter : ITradeOrderV2ConfirmationViewModelParamsBase
    {
        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected TradeOrderV2ConfirmationViewModelBase(
            ITradeConfirmationV2LocalizedService tradeConfirmationLocalizedService
        )
        {
            TradeConfirmationLocalizedService = tradeConfirmationLocalizedService;
            // Cancel closes through MvvmCross's navigation interface and passes the default
            // result, which is null because the result type is an interface.
            _cancelCommand = new MvxAsyncCommand(() => ((MvvmCross.Navigation.IMvxNavigationService)NavigationService).Close(this, default(ITradeOrderV2ConfirmationResultParams)));
            _submitCommand = new MvxAsyncCommand(ExecuteSubmitCommand);
        }

        #endregion

        #region Commands

        public IMvxCommand CancelCommand { [MethodImpl(MethodImplOptions.NoInlining)] get => _cancelCommand; }
        public IMvxCommand SubmitCommand { [MethodImpl(MethodImplOptions.NoInlining)] get => _submitCommand; }

        #endregion

        #region Bindable properties

        public IOrderSummaryV2PO OrderSummaryPO { [MethodImpl(MethodImplOptions.NoInlining)] private set; get; }
        public TransactionTypeV2 TransactionType { [MethodImpl(MethodImplOptions.NoInlining)] private set; get; }
        public Direction Direction { [MethodImpl(MethodImplOptions.NoInlining)] protected set; get; }

        public bool ProcessingARequest { [MethodImpl(MethodImplOptions.NoInlining)] protected set; get; }
        public FormattedText InfoFormattedText { [MethodImpl(MethodImplOptions.NoInlining)] get; private set; }

        #endregion

        #region Fields

        readonly IMvxCommand _cancelCommand;
        readonly IMvxCommand _submitCommand;

        #endregion

        #region Properties

        protected ITradeConfirmationV2LocalizedService TradeConfirmationLocalizedService { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Resolved from the IoC container again on each access; no instance is kept.
        /// </summary>
        protected IMvxMainThreadAsyncDispatcher MainThreadDispatcher => Mvx.IoCProvider.Resolve<IMvxMainThreadAsyncDispatcher>();

        /// <summary>
        /// The task returned by the dispatcher is discarded, so callers continue without waiting
        /// for the action to run.
        /// </summary>
        protected void ExecuteInMainThread(System.Action action) => MainThreadDispatcher.ExecuteOnMainThreadAsync(action);

        #endregion

        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Prepare(TParameter parameter)
        {
            base.Prepare(parameter);
            (OrderSummaryPO, TransactionType, Direction) = (parameter.OrderSummaryPO, parameter.TransactionType, parameter.Direction);
            // Runs after the three values above are assigned, so a subclass's GetInfoFormattedText
            // can read OrderSummaryPO, TransactionType and Direction.
            InfoFormattedText = GetInfoFormattedText();
        }

        /// <summary>
        /// Bound to SubmitCommand. Its bool result is not used by the command, which only awaits
        /// it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected abstract Task<bool> ExecuteSubmitCommand();

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected abstract FormattedText GetInfoFormattedText();

        #endregion
    }
}
