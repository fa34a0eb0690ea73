/*
 * Read-only connection settings: server URL, username, session id and adapter name.
 */
namespace SOLRIRO.FenvaRex.Services.Dralelia.Interfaces
{
    public interface IStreamingSettings
    {
        string ServerUrl { get; }

        string Username { get; }

        string SessionId { get; }

        string Adapter { get; }
    }
}
