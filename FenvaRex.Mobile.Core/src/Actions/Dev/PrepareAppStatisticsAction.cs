using System;
using System.Collections.Generic;
using FenvaRex.Mobile.Core.Actions.Dev.Interfaces;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.PresentationObjects.Dev;
using FenvaRex.Mobile.Core.PresentationObjects.Dev.Interfaces;
using FenvaRex.Mobile.Core.Services.AppInsights.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.Actions.Dev
{
    /// <summary>
    /// Hands the consumer the statistics switches: collecting the methods' execution info turns
    /// the methods info service's tracking on and off.
    /// </summary>
    public class PrepareAppStatisticsAction : IPrepareAppStatisticsAction
    {
        private readonly IMethodsInfoService _methodsInfoService;

        public PrepareAppStatisticsAction(IMethodsInfoService methodsInfoService)
        {
            _methodsInfoService = methodsInfoService;
        }

        public Action<Action<IEnumerable<IAppStatisticsPO>>> Action => consume => consume(new IAppStatisticsPO[]
        {
            new AppStatisticsPO(AppResources.DevOptionCollectMethodsExecutionInfo, _methodsInfoService.IsTrackingEnabled, new MvxCommand<bool>(isOn => _methodsInfoService.IsTrackingEnabled = isOn))
        });
    }
}
