/*
 * Base for actions that set chart data on a view model directly: it holds the mapper, the chart
 * transactions service and the current user for subclasses, and returns true for
 * ShouldNotifyAboutLongOperation by default.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Core.Services.Charts.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MapsterMapper;

namespace FenvaRex.Mobile.Core.Actions.Charts.Prepare
{
    public abstract partial class PrepareChartOnViewModelActionBase<T> : GuardedDataContextAction<T>
    {
        protected readonly IMapper Mapper;
        protected readonly IUser User;
        protected readonly IChartTransactionsService ChartTransactionsService;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected PrepareChartOnViewModelActionBase(
            IMapper mapper,
            IChartTransactionsService chartTransactionsService,
            IUserRepository userRepository)
        {
            Mapper = mapper;
            ChartTransactionsService = chartTransactionsService;
            
            // Read once at construction, so subclasses see whatever TryGetUser returned at that
            // time.
            User = userRepository.TryGetUser();
        }

        protected override bool ShouldNotifyAboutLongOperation => true;
    }
}
