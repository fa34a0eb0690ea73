namespace FenvaRex.Domain.Enums
{
    /// <summary>
    /// Whether the server answered a simulation or a trade at another price than the one asked.
    /// </summary>
    public enum RequoteResult
    {
        None,

        Requoted
    }
}
