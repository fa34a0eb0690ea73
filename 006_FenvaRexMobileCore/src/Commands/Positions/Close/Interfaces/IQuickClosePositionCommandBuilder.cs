using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Preferences.Common;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.PushNotifications.Constants;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Responses;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Common.Constants;
using FenvaRex.Mobile.Core.Commands.Positions.Close.Base;
using FenvaRex.Mobile.Core.Commands.Positions.Close.Constants;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Exceptions;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.Requests;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;
using FenvaRex.Mobile.CoreBootstrap.Constants;
using FenvaRex.Solriro.CrossCutting.DataFlow;
using MapsterMapper;
using MvvmCross.Plugin.Messenger;
using SOLRIRO.Analytics.Interfaces;
using SOLRIRO.Common.LimitedResource.Common.Extensions;
using SOLRIRO.Common;
using SOLRIRO.Trading.Contract.TradingContext;
using SOLRIRO.Trading.Infrastructure.Trading.OrderPlacement;
using SOLRIRO.Trading;
using Solriro.Configuration.Namespaces;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Threading;
using System;

namespace FenvaRex.Mobile.Core.Commands.Positions.Close.Interfaces
{
    /// <summary>
    /// Builds the command of QuickClosePositionCommandBuilder.
    /// </summary>
    public interface IQuickClosePositionCommandBuilder : IAsyncGuardedCommandBuilder<IPOBase>
    {
    }
}
