/*
 * Two adapter name constants. Because they are const, their values compile into callers, so
 * changing one means recompiling those callers.
 */
namespace SOLRIRO.FenvaRex.Services.Dralelia.Constants
{
    public class AdapterConstants
    {
        public const string StreamingAll = "STREAMINGALL";
        public const string FixDMA = "FIXDMA";
    }
}
