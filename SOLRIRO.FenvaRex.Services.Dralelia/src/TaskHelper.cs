/*
 * Forwards to Task.Delay: -1 waits forever, and values below -1 throw.
 */
using System.Threading.Tasks;

namespace SOLRIRO.FenvaRex.Services.Dralelia
{
    public static class TaskHelper
    {
        public static Task DelayTask(int milliseconds) => Task.Delay(milliseconds);
    }
}
