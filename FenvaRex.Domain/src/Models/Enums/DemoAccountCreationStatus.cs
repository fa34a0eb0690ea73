namespace FenvaRex.Domain.Models.Enums
{
    /// <summary>
    /// How the server answered a demo account registration.
    /// </summary>
    public enum DemoAccountCreationStatus
    {
        Successful,
        Queued,
        Error
    }
}
