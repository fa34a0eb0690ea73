using System;
using System.Collections.Generic;
using FenvaRex.Mobile.Core.PresentationObjects.Dev.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Dev.Interfaces
{
    /// <summary>
    /// Prepares the app usage statistics and hands them to the given consumer.
    /// </summary>
    public interface IPrepareAppStatisticsAction
    {
        Action<Action<IEnumerable<IAppStatisticsPO>>> Action { get; }
    }
}
