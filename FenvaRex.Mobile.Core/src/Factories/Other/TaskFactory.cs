/*
 * Implements ITaskFactory with no state; within this namespace its name hides
 * System.Threading.Tasks.TaskFactory.
 */
using FenvaRex.Domain.Factories.Interfaces;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Factories.Other
{
    public class TaskFactory : ITaskFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TaskFactory()
        {
        }
    }
}
