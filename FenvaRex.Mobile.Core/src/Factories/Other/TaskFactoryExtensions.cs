using FenvaRex.Domain.Factories.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.Other
{
    public static class TaskFactoryExtensions
    {
        /// <summary>
        /// Starts the work an object does to initialize itself, off the caller.
        /// </summary>
        public static System.Threading.Tasks.TaskFactory ForInitialization(this ITaskFactory taskFactory) =>
            System.Threading.Tasks.Task.Factory;
    }
}
