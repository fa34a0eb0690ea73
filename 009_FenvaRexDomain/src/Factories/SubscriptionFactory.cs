namespace FenvaRex.Domain.Factories
{
    #region

    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using FenvaRex.Domain.Factories.Interfaces;
    using FenvaRex.Domain.Models.Interfaces;
    using FenvaRex.Domain.Services.Interfaces;

    #endregion

    /// <summary>
    /// Builds subscription models from subscription replies. It receives the time-span and task
    /// factories, which control timing and background work for each subscription.
    /// </summary>
    public class SubscriptionFactory : ISubscriptionFactory
    {
        private readonly ITimeSpanProvider _timeSpanProvider;

        private readonly ITaskFactory _taskFactory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SubscriptionFactory(ITimeSpanProvider timeSpanProvider, ITaskFactory taskFactory)
        {
        }
    }
}
