/*
 * More-menu for the open positions list. It extends the shared portfolio menu with one extra
 * option that switches between netted and individual rows, labelled by the current mode. It also
 * supplies the close-all title and the close-all step, which passes the items to the close-all
 * positions action. The base shows the sheet and decides when close-all runs.
 */
#region using

using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.Portfolio;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Actions.Portfolio.CloseAll.Interfaces;
using FenvaRex.Mobile.Core.Actions.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Resources;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Libs.Miscellaneous.Extensions;
using MvvmCross.Base;
using MvvmCross.Plugin.Visibility;

#endregion

namespace FenvaRex.Mobile.Core.Actions.Portfolio
{
    public class OpenPositionsMoreMenuAction : PortfolioItemMoreMenuActionBase<OpenPositionsMoreMenuParams>,
        IOpenPositionsMoreMenuAction
    {
        /// <summary>
        /// Id 2 keeps this option apart from the base's ids 0 and 1, because the base matches the
        /// picked option by id.
        /// </summary>
        public const int SwitchAggregationTypeOption = 2;

        private readonly ICloseAllPositionsAction _closeAllPositionsAction;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OpenPositionsMoreMenuAction(
            IDialogService dialogService,
            IMvxMainThreadAsyncDispatcher mainThreadAsyncDispatcher,
            ICloseAllPositionsAction closeAllPositionsAction)
            : base(dialogService, mainThreadAsyncDispatcher)
        {
            _closeAllPositionsAction = closeAllPositionsAction;
        }

        protected override ActionSheetOption[] AdditionalOptions(OpenPositionsMoreMenuParams parameter) =>
            new[] { new ActionSheetOption(SwitchAggregationTypeOption, parameter.ItemsInNet ? AppResources.SwitchToIndividualView : AppResources.SwitchToNettedView) };

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override Task CloseAllItemsAction(IEnumerable<IPOBase> items, CancellationToken cancellationToken) =>
            _closeAllPositionsAction.ExecuteGuarded(items, cancellationToken);

        protected override string CloseAllItemsOptionTitle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string closeAllTitle = AppResources.CloseAllPositions;
                return closeAllTitle;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnBusyHandlerAttached(Type busyHandlerType)
        {
            base.OnBusyHandlerAttached(busyHandlerType);
        }
    }
}
