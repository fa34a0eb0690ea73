/*
 * Drives the mini trade ticket's placement. DecideTicketMode picks one of four paths from knockout
 * mode and the parent's exclamation-mark flag, then hands the work to SetDecisionAsync.
 * SetDecisionAsync places only when the data is up to date or a backup is forced; otherwise it
 * backs up and refreshes. Confirmation view models are resolved by type and opened as a dialog. A
 * command set from outside runs once when the view ends.
 */
using System;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces.Base;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Trade;
using FenvaRex.Mobile.Core.ViewModels.Trade.Base;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;
using MvvmCross.Commands;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using MvvmCross.Presenters;
using SOLRIRO.Shared.Abstractions.PresentationObjects.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels
{
    public partial class MiniTradeTicketViewModel : TradeTicketViewModelBase, IMiniTradeTicketViewModel
    {
        /// <summary>
        /// Runs once in ViewEnd and is then cleared, so it fires again only if it is set again.
        /// </summary>
        public IMvxCommand PerformInsteadOfCloseCommand { private get; set; }
        public IMiniConfirmationViewModel MiniTradeTicketConfirmationViewModel { private get; set; }
        
        public void CreateConfirmationViewModel<TViewModel, TParam>(ITradeConfirmationPrepareParams<TParam> confirmationPrepareParams)
            where TViewModel : IMiniConfirmationViewModel where TParam : ITransactionResultBase
        {
            // The prepare params become the resolved type's constructor argument. The as cast
            // yields null when the object does not implement IMiniConfirmationViewModel.
            MiniTradeTicketConfirmationViewModel = InstanceProvider.Resolve(typeof(TViewModel), new object[] { confirmationPrepareParams }) as IMiniConfirmationViewModel;

            if (MiniTradeTicketConfirmationViewModel == null)
            {
                LoggingService.Log(MvxLogLevel.Error, () => $"Cannot instantiate mini trade ticket confirmation view model.");
                return;
            }

            // Neither task is awaited, so the dialog opening can start before PrepareAndRefresh
            // has finished.
            _ = MiniTradeTicketConfirmationViewModel.PrepareAndRefresh();
            _ = InstanceProvider.Resolve<IFurtherViewModelLoader>().OpenMiniTradeTicketConfirmationDialogAsync(MiniTradeTicketConfirmationViewModel);
        }

        public override void ViewStart()
        {
            base.ViewStart();
            MvvmBindUtils.Bind(PositionToMoveTo, nameof(PositionToMoveTo), this, nameof(Amount));
            MvvmBindUtils.Bind(OrderId, nameof(OrderId), this, nameof(Amount));
        }

        public override void ViewEnd()
        {
            base.ViewEnd();
            PerformInsteadOfCloseCommand?.Execute();

            PerformInsteadOfCloseCommand = null;
        }

        /// <summary>
        /// The flag checked is the parent's AreExclamationMarksShown, not this ticket's. For
        /// example, with knockout shown and no marks, the result is cast to
        /// KnockoutTransactionResult and wrapped with null and false.
        /// </summary>
        public override async void DecideTicketMode()
        {
            if (ShowKnockoutViewModel.Value)
            {
                if (Parent.AreExclamationMarksShown)
                    await SetDecisionAsync(result => PushOffLevelsPreviewStepAsync<KnockoutConfirmationPrepareParams>(result));
                else
                    await SetDecisionAsync(async result => await PushConfirmationStepAsync(() => new KnockoutConfirmationPrepareParams((KnockoutTransactionResult)result, null, false)));
            }
            else
            {
                if (Parent.AreExclamationMarksShown)
                    await SetDecisionAsync(result => PushOffLevelsPreviewStepAsync<TradeConfirmationPrepareParams>(result));
                else
                    await SetDecisionAsync(async result => await PushConfirmationStepAsync(() => new TradeConfirmationPrepareParams((TradeTransactionResult)result, null, false)));
            }
        }

        private async Task<bool> SetDecisionAsync(Func<ITransactionResultBase, Task<bool>> positionPlacementFunc)
        {
            // If the data is neither up to date nor forced, the ticket backs up and refreshes, and
            // it returns false without calling positionPlacementFunc.
            if (IsUpToDate || ForceBackup)
            {
                UpdateRiskState();
                // Both flags are reset before placing, so the next attempt must again be up to
                // date or forced.
                ForceBackup = ForceProceedWithTransaction.Value = false;
                var result = GetPositionPlacementResult();
                return await positionPlacementFunc(result);
            }
            else
            {
                Backup();
                RefreshData();
                return false;
            }
        }
    }
}
