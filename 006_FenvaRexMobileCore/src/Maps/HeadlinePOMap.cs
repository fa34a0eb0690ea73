using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;

namespace FenvaRex.Mobile.Core.Maps
{
    /// <summary>
    /// Registration for headline screen objects, with a user repository, a task factory and a timer
    /// wrapper factory injected and kept in readonly fields.
    /// </summary>
    public class HeadlinePOMap : IMap
    {
        readonly IUserRepository _userRepository;
        readonly ITaskFactory _taskFactory;
        readonly ITimerWrapperFactory _timerWrapperFactory;
        public HeadlinePOMap(
            IUserRepository userRepository, ITaskFactory taskFactory, ITimerWrapperFactory timerWrapperFactory)
        {
            _userRepository = userRepository;
            _taskFactory = taskFactory;
            _timerWrapperFactory = timerWrapperFactory;
        }

        public void Register()
        {
        }
    }
}
