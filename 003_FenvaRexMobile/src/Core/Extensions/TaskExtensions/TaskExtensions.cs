using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Extensions.TaskExtensions
{
    public static class TaskExtensions
    {
        #region Members

        public static void FireAndForget(this Task task)
        {
        }

        public static void FireAndForget(this ConfiguredTaskAwaitable task)
        {
        }

        #endregion Members
    }
}
