/*
 * A contract that lets an implementer swap in a whole new set of streaming settings.
 */
namespace SOLRIRO.FenvaRex.Services.Dralelia.Interfaces
{
    public interface IStreamingClientSettings
    {
        void ReplaceSettings(IStreamingSettings streamingSettings);
    }
}
