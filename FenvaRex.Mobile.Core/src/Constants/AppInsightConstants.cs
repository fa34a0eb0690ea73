/*
 * Holds shared metric names and buffer sizes for memory and garbage-collection tracking.
 */
namespace FenvaRex.Mobile.Core.Constants
{
    public class AppInsightConstants
    {
        /// <summary>
        /// nameof makes the value the literal string "GarbageCollections".
        /// </summary>
        public const string GarbageCollections = nameof(GarbageCollections);
        public const string GarbageCollectionPerMinuteTimeUsage = "Garbage collection total time per minute of application usage, ms";

        public const int MemoryBufferCount = 30;
        public const int GarbageCollectionInfoMemoryBufferCount = 20;
    }
}
