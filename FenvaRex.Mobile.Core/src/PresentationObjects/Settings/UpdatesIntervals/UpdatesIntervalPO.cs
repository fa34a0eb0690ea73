/*
 * Presentation object that carries one integer update interval, set once by the constructor and
 * exposed read-only.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.PresentationObjects.Settings.UpdatesIntervals
{
    public class UpdatesIntervalPO : POBase
    {
        private readonly int exc;

        public UpdatesIntervalPO(int updatesInterval)
        {
            UpdatesInterval = updatesInterval;

        }
        /// <summary>
        /// Get-only, so the value passed to the constructor cannot change afterwards.
        /// </summary>
        public int UpdatesInterval { get; }
    }
}
