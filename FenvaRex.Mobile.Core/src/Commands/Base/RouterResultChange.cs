namespace FenvaRex.Mobile.Core.Commands.Base
{
    /// <summary>
    /// What is done to the screens on the way once a transaction's navigation completes.
    /// </summary>
    public enum RouterResultChange
    {
        None,
        DismissAll,
        PopOnce
    }
}
